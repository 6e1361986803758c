/*
 * Base form carrying the opener's menu form and an account name, both set after construction.
 */
using Sunny.UI;
using System.Windows.Forms;

namespace Obsalin
{
    public class FrmWithCallBack : UIForm
    {
        public Form FrmMenu { get; set; }

        public string Account { get; set; }
    }
}
