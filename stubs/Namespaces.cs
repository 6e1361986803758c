// Stand-in for WebView2.DevTools.Dom, Serenity.Services and Mapster (not served for net48): the project
// imports these namespaces and calls nothing of theirs, so they are declared empty.
namespace WebView2.DevTools.Dom
{
}

namespace Serenity.Services
{
}

namespace Mapster
{
}
