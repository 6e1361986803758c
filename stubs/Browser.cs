// Stand-in for the WebView2 browser that FrmMideNo drives (WebView2 needs Windows and Edge's runtime):
// it keeps the proxy and marks itself ready; no page is loaded.
using System.Threading.Tasks;

namespace Obsalin
{
    public class Browser
    {
        public string Proxy { get; private set; }

        public bool IsReady { get; private set; }

        public Task InitDriver(string proxy)
        {
            Proxy = proxy;
            IsReady = true;
            return Task.CompletedTask;
        }
    }
}
