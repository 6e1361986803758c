/*
 * xUnit tests for the Start button. The first goes through the menu, adds two lists, starts with
 * an empty limit and debug on, checks the session and the locked controls, then reopens to see the
 * session restored from ZC.json. The second starts with no list checked and expects only a
 * warning.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Obsalin.Tests
{
    public class StartProcessTests
    {
        static FrmMideNo OpenFromMenu(FrmMenu menu)
        {
            Ui.Press(menu, "BtnMideNo");
            // Show is not modal, so the press returns with the form open, and Last picks the
            // newest one.
            return Application.OpenForms.OfType<FrmMideNo>().Last();
        }

        static ListGrid<Log> LogGrid(FrmMideNo form)
        {
            return Ui.Find<ListGrid<Log>>(form, "Log");
        }

        [Fact]
        public void StartRunsOnTheCheckedListsAndSavesTheSession()
        {
            // Deleting the file makes the first open start from a default session, so an earlier
            // run cannot leak in. File.Delete does not throw when the file is missing.
            File.Delete(Path.Combine(Application.StartupPath, "ZC.json"));
            using (FrmMenu menu = new FrmMenu())
            {
                menu.Show();
                FrmMideNo form = OpenFromMenu(menu);
                foreach (string name in new[] { "alpha", "beta" })
                {
                    // Each list needs its own hook, set before the press because the input dialog
                    // blocks. Each foreach iteration has its own name variable, so each lambda
                    // types the right one.
                    Ui.OnDialog(f => f.Name == "InputDialog", dialog =>
                    {
                        dialog.Controls.OfType<TextBox>().Single().Text = name;
                        Ui.Press(dialog, "btnOK");
                    });
                    Ui.Press(form, "BtnAddList");
                }
                // An empty limit is expected to become 1000 on start.
                Ui.Find<TextBox>(form, "LimitResults").Text = "";
                Ui.Find<CheckBox>(form, "IsDebug").Checked = true;
                Ui.Press(form, "BtnProses");

                AppSession session = (AppSession)Ui.Field(form, "Session");
                Assert.DoesNotContain(LogGrid(form).Datas, log => log.Message.StartsWith("RunLah"));
                Assert.Equal(new[] { "alpha", "beta" }, session.ListIdsStr);
                // The two names map to two distinct Guid keys.
                Assert.Equal(2, session.ListIds.Distinct().Count());
                Assert.Equal(1000, session.TargetLimit);
                Assert.True(session.IsDebug);
                // While a run is going, these inputs are expected to be disabled.
                Assert.All(new[] { "SaveToList", "Category", "LimitResults", "BtnAddList", "BtnProses", "BtnOtherOptions" }, name => Assert.False(Ui.Find<Control>(form, name).Enabled));
                Assert.Equal(CT.Current.Stop, Ui.Find<Control>(form, "BtnProses").Text);
                Assert.True(((Browser)Ui.Field(form, "Browser")).IsReady);
                form.Close();

                // Reopening reads ZC.json, so Start or closing the form must have saved the lists,
                // limit and debug flag.
                AppSession restored = (AppSession)Ui.Field(OpenFromMenu(menu), "Session");
                Assert.Equal(session.ListIds, restored.ListIds);
                Assert.Equal(session.ListIdsStr, restored.ListIdsStr);
                Assert.Equal(1000, restored.TargetLimit);
                Assert.True(restored.IsDebug);
            }
        }

        [Fact]
        public void StartWithNoListCheckedOnlyWarns()
        {
            // A fresh session under code "W", built in memory and never read from a file.
            AppSession session = new AppSession("W", "MideNo", new AppSettings());
            using (FrmMideNo form = new FrmMideNo(session))
            {
                form.Show();
                string warning = null;
                Ui.OnDialog(f => f.Name == "WarningDialog", dialog =>
                {
                    warning = dialog.Controls.OfType<Label>().Single().Text;
                    Ui.Press(dialog, "btnOK");
                });
                Ui.Press(form, "BtnProses");

                Assert.Equal(CT.Current.SelectListBeforeStart, warning);
                // An aborted start leaves the button enabled, writes no log, sets no processing
                // flag and keeps the limit at its default.
                Assert.True(Ui.Find<Control>(form, "BtnProses").Enabled);
                Assert.Empty(LogGrid(form).Datas);
                Assert.False(session.IsProcessing);
                Assert.Equal(Constant.Limit10, session.TargetLimit);
            }
        }
    }
}
