// Stand-in for the SunnyUI control library (namespace Sunny.UI), which is not served: only what this
// project calls, each a thin subclass of the Windows Forms control that does the real work.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIForm : Form
    {
        /// <summary>
        /// This stub ignores showMask and shows a plain form with a label and an OK button. SunnyUI
        /// draws its own styled message box and can dim the owner form when showMask is true.
        /// </summary>
        public void ShowWarningDialog(string message, bool showMask = false)
        {
            ShowSmallDialog("WarningDialog", "Warning", new Label { Text = message }, false);
        }

        public bool InputStringDialog(ref string value, string title = "Input")
        {
            TextBox box = new TextBox { Text = value };
            if (ShowSmallDialog("InputDialog", title, box, true) != DialogResult.OK)
                return false;
            value = box.Text;
            return true;
        }

        private DialogResult ShowSmallDialog(string name, string title, Control body, bool withCancel)
        {
            using (Form dialog = new Form { Name = name, Text = title, ClientSize = new Size(360, 120), FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false, StartPosition = FormStartPosition.CenterParent })
            {
                body.SetBounds(12, 12, 336, 60);
                dialog.Controls.Add(body);
                dialog.AcceptButton = AddButton(dialog, "OK", DialogResult.OK, withCancel ? 192 : 273);
                if (withCancel)
                    dialog.CancelButton = AddButton(dialog, "Cancel", DialogResult.Cancel, 273);
                return dialog.ShowDialog(this);
            }
        }

        private static Button AddButton(Form dialog, string text, DialogResult result, int x)
        {
            Button button = new Button { Name = "btn" + text, Text = text, DialogResult = result, Location = new Point(x, 84) };
            dialog.Controls.Add(button);
            return button;
        }
    }

    public class UIEditForm : UIForm
    {
        protected UIButton btnOK = new UIButton { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK };
        protected UIButton btnCancel = new UIButton { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };

        public UIEditForm()
        {
            FlowLayoutPanel bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            bottom.Controls.Add(btnCancel);
            bottom.Controls.Add(btnOK);
            Controls.Add(bottom);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }
    }

    public class BaseConfig<TConfig> where TConfig : new()
    {
        public static TConfig Current { get; } = new TConfig();
    }

    public class UITabControl : TabControl { }
    public class UITextBox : TextBox { }
    public class UILabel : Label { }
    public class UIButton : Button { }
    public class UISymbolButton : Button { }
    public class UICheckBox : CheckBox { }
    public class UIComboBox : ComboBox { }
    public class UIDataGridView : DataGridView { }
    public class UIProcessBar : ProgressBar { }

    /// <summary>
    /// SunnyUI's UIComboTreeView is a drop-down that shows its tree in a pop-up. This stub is a
    /// plain, always-visible TreeView with check boxes switched on.
    /// </summary>
    public class UIComboTreeView : TreeView
    {
        public UIComboTreeView()
        {
            CheckBoxes = true;
        }

        public override string Text => string.Join("; ", Checked(Nodes));

        private static IEnumerable<string> Checked(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => (n.Checked ? new[] { n.Text } : new string[0]).Concat(Checked(n.Nodes)));
        }
    }
}
