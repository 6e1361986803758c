/*
 * Starting window with one button that opens a MideNo form. That form gets the session saved in
 * ZC.json in the startup folder, or a default session when the file is missing.
 */
using Newtonsoft.Json;
using Sunny.UI;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Obsalin
{
    public class FrmMenu : UIForm
    {
        private UIButton BtnMideNo;

        public FrmMenu()
        {
            BtnMideNo = new UIButton { Name = "BtnMideNo", Text = "MideNo", Bounds = new Rectangle(20, 20, 200, 40) };
            BtnMideNo.Click += BtnMideNo_Click;
            Controls.Add(BtnMideNo);
            Name = "FrmMenu";
            Text = "Menu";
            ClientSize = new Size(240, 80);
        }

        private void BtnMideNo_Click(object sender, EventArgs e)
        {
            string file = FrmMideNo.SessionFile("ZC");
            // When no file exists yet, this creates a fresh session under code "ZC" with default
            // AppSettings.
            AppSession session = File.Exists(file) ? JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(file)) : new AppSession("ZC", "MideNo", new AppSettings());
            // FrmMenu and Account are set by the initializer after the constructor has run, so
            // they are still unset inside FrmMideNo's constructor. Show is not modal, so each
            // click opens one more form.
            new FrmMideNo(session) { FrmMenu = this, Account = Environment.UserName }.Show();
        }

        public void CheckRDP(string account, string code)
        {
            // Outside a Remote Desktop session this does nothing.
            if (SystemInformation.TerminalServerSession)
                ShowWarningDialog($"This is a remote desktop session (account {account}, code {code}).");
        }
    }
}
