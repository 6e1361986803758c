/*
 * xUnit tests for the options dialog that FrmMideNo's Options button opens. Each test drives the
 * real form and edits the modal dialog from a polling timer. It then presses OK and checks both
 * what the dialog showed and what reached the session's settings.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Obsalin.Tests
{
    public class OptionsDialogTests
    {
        /// <summary>
        /// Order matters: Shown reads the controls in this order, and the expected arrays in both
        /// tests follow it.
        /// </summary>
        static readonly string[] Fields = { "Username", "Password", "IntervalListMin", "IntervalListMax", "IntervalNextPageMin", "IntervalNextPageMax", "IntervalDetailMin", "IntervalDetailMax", "FilterUrls", "PhoneFormat" };

        static AppSession NewSession()
        {
            // The password is stored encrypted, and the dialog is expected to show it decrypted as
            // "secret".
            AppSettings cfg = new AppSettings { Username = "ann", Password = "secret".EncryptRSA("YOUR_PASSWORD_KEY"), IntervalListMin = 2, IntervalListMax = 6, IntervalNextPageMin = 3, IntervalNextPageMax = 7, IntervalDetailMin = 4, IntervalDetailMax = 8, FilterUrls = "a.com", PhoneFormat = "+(?{62}-?)" };
            return new AppSession("T", "MideNo", cfg);
        }

        // Opens the dialog with FrmMideNo's BtnOtherOptions, acts on it, then presses OK.
        static void EditOptions(AppSession session, Action<Form> act)
        {
            // The form must be shown for its buttons to be clickable through PerformClick.
            using (FrmMideNo form = new FrmMideNo(session))
            {
                form.Show();
                // The dialog hook must be set up before the press, because the press blocks in
                // ShowDialog until btnOK closes the dialog.
                Ui.OnDialog(f => f is FrmIndonetworkCoIdSetting, dialog =>
                {
                    act(dialog);
                    Ui.Press(dialog, "btnOK");
                });
                Ui.Press(form, "BtnOtherOptions");
            }
        }

        static string[] Shown(Form dialog)
        {
            return Fields.Select(name => Ui.Find<Control>(dialog, name).Text).ToArray();
        }

        [Fact]
        public void ShowsTheSettingsAndOkStoresThem()
        {
            AppSession session = NewSession();
            DateTime before = session.LastUpdate;
            string[] shown = null, reopened = null;
            string title = null, login = null;
            EditOptions(session, dialog =>
            {
                shown = Shown(dialog);
                title = dialog.Text;
                login = Ui.Find<Control>(dialog, "LblLogin").Text;
                Ui.Find<TextBox>(dialog, "Username").Text = "bob";
            });
            // Reopening on the same session proves that OK wrote the edited username back.
            EditOptions(session, dialog => reopened = Shown(dialog));

            Assert.Equal(new[] { "ann", "secret", "2", "6", "3", "7", "4", "8", "a.com", "+(?{62}-?)" }, shown);
            Assert.Equal(CT.Current.Options, title);
            Assert.Equal(CT.Current.Login, login);
            Assert.Equal(new[] { "bob", "secret", "2", "6", "3", "7", "4", "8", "a.com", "+(?{62}-?)" }, reopened);
            Assert.Equal("bob", session.Cfg.Username);
            // The stored password differs from the plain text, so the dialog encrypts it again on
            // OK.
            Assert.NotEqual("secret", session.Cfg.Password);
            Assert.Equal(8, session.Cfg.IntervalDetailMax);
            // OK is expected to refresh LastUpdate.
            Assert.NotEqual(before, session.LastUpdate);
        }

        [Fact]
        public void PrefixPreviewResetAndEmptyInterval()
        {
            AppSession session = NewSession();
            string prefixes = null, preview = null;
            string[] reset = null;
            EditOptions(session, dialog =>
            {
                TextBox filter = Ui.Find<TextBox>(dialog, "FilterPhoneInitial");
                // The box is expected to drop the typed "|", so it reads back "812,813".
                filter.Text = "812,813|";
                prefixes = filter.Text;
                preview = Ui.Find<Control>(dialog, "FilterPhoneInitialInfo").Text;
                Ui.Press(dialog, "BtnReset");
                reset = Shown(dialog);
                Ui.Find<TextBox>(dialog, "IntervalDetailMax").Text = "";
            });

            Assert.Equal("812,813", prefixes);
            // The preview wraps each prefix as shown, joins them with "|" and appends
            // CT.Current.PhoneInitial.
            Assert.Equal("62812)|62813) " + CT.Current.PhoneInitial, preview);
            // Reset blanks the text fields and sets every interval pair to 1 and 5.
            Assert.Equal(new[] { "", "", "1", "5", "1", "5", "1", "5", "", "" }, reset);
            // An emptied interval box saves as 0, while the other reset values are saved as shown,
            // such as 5.
            Assert.Equal(0, session.Cfg.IntervalDetailMax);
            Assert.Equal(5, session.Cfg.IntervalListMax);
        }
    }
}
