/*
 * Settings dialog that shows and edits the login, phone filter, request interval and blocked URL
 * options held in Session.Cfg. The constructor builds the controls in code. Load then copies
 * Session.Cfg into them through SetCfg and only afterwards sets SdhInit, so the phone prefix
 * preview is built once, after loading, rather than on each field filled. Phone format, the
 * phone-only checkbox and the prefixes are written to Session.Cfg as soon as they change.
 * Credentials, intervals and URLs are copied across only when OK is clicked, which also stamps
 * Session.LastUpdate.
 */
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Obsalin
{
    /// <summary>
    /// The FrmIndonetworkCoIdSetting class.
    /// </summary>
    /// <seealso cref="UIEditForm" />
    public partial class FrmIndonetworkCoIdSetting : UIEditForm
    {
		/// <summary>
		/// Config the handlers edit in place; this form keeps no copy to roll back to.
		/// </summary>
		private AppSession Session;

		/// <summary>
		/// False until Load has filled the controls; the TextChanged and SelectedIndexChanged
		/// handlers check it so SetFilterPhoneInitial does not run midway through loading.
		/// </summary>
		private bool SdhInit;

		private System.ComponentModel.IContainer components;
		private UITabControl Tab1;
		private TabPage TabOptions;
		private TabPage TabFilters;
		private UITextBox FilterUrls;
		private UILabel LblFilterUrls;
		private UILabel LblSecond1;
		private UITextBox IntervalListMin;
		private UILabel LblIntervalList;
		private UILabel LblDash1;
		private UITextBox IntervalListMax;
		private UILabel LblDash2;
		private UITextBox IntervalNextPageMax;
		private UILabel LblSecond2;
		private UITextBox IntervalNextPageMin;
		private UILabel LblIntervalNextPage;
		private UILabel LblDash3;
		private UITextBox IntervalDetailMax;
		private UILabel LblSecond3;
		private UITextBox IntervalDetailMin;
		private UILabel LblIntervalDetail;
		private UISymbolButton BtnReset;
		private UITextBox Password;
		private UILabel LblPassword;
		private UITextBox Username;
		private UILabel LblUsername;
		private UILabel LblLogin;
		private UILabel LblInterval;
		private UILabel LblOptions;
		private UICheckBox IsSaveOnlyHasPhone;
		private UILabel FilterPhoneInitialInfo;
		private UITextBox FilterPhoneInitial;
		private UILabel LblPhoneFormat;
		private UILabel LblFilterPhoneInitial;
		/// <summary>
		/// SetFilterPhoneInitial takes the part of the selected item that GetBetween returns for
		/// the "(?{" and "}-?)" markers and uses it as the country code.
		/// </summary>
		private UIComboBox PhoneFormat;
    
		/// <summary>
		/// Initializes a new instance of the <see cref="FrmIndonetworkCoIdSetting"/> class.
		/// </summary>
		public FrmIndonetworkCoIdSetting(AppSession session)
        {
			SdhInit = false;
			components = null;

			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
            Session = session;     
            // Tab pages take the form's background colour so they blend with it.
            TabOptions.BackColor = BackColor;
            TabFilters.BackColor = BackColor;
            // The call to TranslateForm fills the label texts immediately after registration.
            App.TranslateForms.Add(this);
            TranslateForm();
        }

		/// <summary>
		/// Creates every control at fixed bounds and wires the handlers; btnOK comes from
		/// UIEditForm. LblPhoneFormat and LblFilterPhoneInitial get fixed text here that
		/// TranslateForm leaves unchanged.
		/// </summary>
		private void InitializeComponent()
		{
			Tab1 = new UITabControl { Name = "Tab1", Dock = DockStyle.Fill };
			TabOptions = new TabPage { Name = "TabOptions" };
			TabFilters = new TabPage { Name = "TabFilters" };
			LblLogin = new UILabel { Name = "LblLogin", Bounds = new Rectangle(15, 12, 300, 23), Font = new Font(Font, FontStyle.Bold) };
			LblUsername = new UILabel { Name = "LblUsername", Bounds = new Rectangle(30, 40, 115, 23) };
			Username = new UITextBox { Name = "Username", Bounds = new Rectangle(150, 38, 260, 23) };
			LblPassword = new UILabel { Name = "LblPassword", Bounds = new Rectangle(30, 70, 115, 23) };
			Password = new UITextBox { Name = "Password", Bounds = new Rectangle(150, 68, 260, 23), UseSystemPasswordChar = true };
			LblOptions = new UILabel { Name = "LblOptions", Bounds = new Rectangle(15, 105, 300, 23), Font = LblLogin.Font };
			IsSaveOnlyHasPhone = new UICheckBox { Name = "IsSaveOnlyHasPhone", Bounds = new Rectangle(30, 130, 400, 23) };
			LblPhoneFormat = new UILabel { Name = "LblPhoneFormat", Text = "Phone format", Bounds = new Rectangle(30, 162, 115, 23) };
			PhoneFormat = new UIComboBox { Name = "PhoneFormat", Bounds = new Rectangle(150, 160, 260, 23), DropDownStyle = ComboBoxStyle.DropDownList };
			PhoneFormat.Items.AddRange(new object[] { "+(?{62}-?)", "+(?{60}-?)", "+(?{65}-?)" });
			LblFilterPhoneInitial = new UILabel { Name = "LblFilterPhoneInitial", Text = "Phone prefixes", Bounds = new Rectangle(30, 192, 115, 23) };
			FilterPhoneInitial = new UITextBox { Name = "FilterPhoneInitial", Bounds = new Rectangle(150, 190, 260, 23) };
			FilterPhoneInitialInfo = new UILabel { Name = "FilterPhoneInitialInfo", Bounds = new Rectangle(150, 217, 300, 23) };
			LblInterval = new UILabel { Name = "LblInterval", Bounds = new Rectangle(15, 250, 300, 23), Font = LblLogin.Font };
			LblIntervalList = new UILabel { Name = "LblIntervalList", Bounds = new Rectangle(30, 280, 115, 23) };
			IntervalListMin = new UITextBox { Name = "IntervalListMin", Bounds = new Rectangle(150, 278, 50, 23) };
			LblDash1 = new UILabel { Name = "LblDash1", Text = "-", Bounds = new Rectangle(205, 280, 15, 23) };
			IntervalListMax = new UITextBox { Name = "IntervalListMax", Bounds = new Rectangle(225, 278, 50, 23) };
			LblSecond1 = new UILabel { Name = "LblSecond1", Bounds = new Rectangle(285, 280, 120, 23) };
			LblIntervalNextPage = new UILabel { Name = "LblIntervalNextPage", Bounds = new Rectangle(30, 310, 115, 23) };
			IntervalNextPageMin = new UITextBox { Name = "IntervalNextPageMin", Bounds = new Rectangle(150, 308, 50, 23) };
			LblDash2 = new UILabel { Name = "LblDash2", Text = "-", Bounds = new Rectangle(205, 310, 15, 23) };
			IntervalNextPageMax = new UITextBox { Name = "IntervalNextPageMax", Bounds = new Rectangle(225, 308, 50, 23) };
			LblSecond2 = new UILabel { Name = "LblSecond2", Bounds = new Rectangle(285, 310, 120, 23) };
			LblIntervalDetail = new UILabel { Name = "LblIntervalDetail", Bounds = new Rectangle(30, 340, 115, 23) };
			IntervalDetailMin = new UITextBox { Name = "IntervalDetailMin", Bounds = new Rectangle(150, 338, 50, 23) };
			LblDash3 = new UILabel { Name = "LblDash3", Text = "-", Bounds = new Rectangle(205, 340, 15, 23) };
			IntervalDetailMax = new UITextBox { Name = "IntervalDetailMax", Bounds = new Rectangle(225, 338, 50, 23) };
			LblSecond3 = new UILabel { Name = "LblSecond3", Bounds = new Rectangle(285, 340, 120, 23) };
			BtnReset = new UISymbolButton { Name = "BtnReset", Bounds = new Rectangle(30, 380, 160, 30) };
			TabOptions.Controls.AddRange(new Control[] { LblLogin, LblUsername, Username, LblPassword, Password, LblOptions, IsSaveOnlyHasPhone, LblPhoneFormat, PhoneFormat, LblFilterPhoneInitial, FilterPhoneInitial, FilterPhoneInitialInfo, LblInterval,
				LblIntervalList, IntervalListMin, LblDash1, IntervalListMax, LblSecond1, LblIntervalNextPage, IntervalNextPageMin, LblDash2, IntervalNextPageMax, LblSecond2, LblIntervalDetail, IntervalDetailMin, LblDash3, IntervalDetailMax, LblSecond3, BtnReset });
			LblFilterUrls = new UILabel { Name = "LblFilterUrls", Bounds = new Rectangle(15, 12, 400, 23) };
			FilterUrls = new UITextBox { Name = "FilterUrls", Bounds = new Rectangle(15, 40, 440, 370), Multiline = true, ScrollBars = ScrollBars.Vertical };
			TabFilters.Controls.AddRange(new Control[] { LblFilterUrls, FilterUrls });
			Tab1.TabPages.AddRange(new[] { TabOptions, TabFilters });
			Controls.Add(Tab1);
			Tab1.BringToFront();
			Name = "FrmIndonetworkCoIdSetting";
			ClientSize = new Size(480, 500);
			StartPosition = FormStartPosition.CenterParent;
			Load += FrmIndonetworkCoIdSetting_Load;
			PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
			IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
			FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
			BtnReset.Click += BtnReset_Click;
			btnOK.Click += btnOK_Click;
		}

        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
			// Written to the session at once, even while SetCfg selects the stored format during
			// Load.
			Session.Cfg.PhoneFormat = PhoneFormat.Text;

			if (SdhInit)
				SetFilterPhoneInitial();
		}

		/// <summary>
		/// Handles the Load event of the FrmIndonetworkCoIdSetting control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void FrmIndonetworkCoIdSetting_Load(object sender, EventArgs e)
        {
			SetCfg(Session.Cfg);

			// Set after SetCfg so that the events SetCfg raises skip the preview, and the single
			// call below builds it.
			SdhInit = true;

			SetFilterPhoneInitial();
		}

        private void BtnReset_Click(object sender, EventArgs e)
        {
			// A fresh AppSettings supplies the defaults. Because SdhInit is already true, each
			// phone format, checkbox or prefix control whose value changes writes the default
			// straight into Session.Cfg, while the other fields wait for OK.
			AppSettings cfg = new AppSettings();
			SetCfg(cfg);
        }

        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
			Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
		}

		/// <summary>
		/// Handles the Click event of the btnOK control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void btnOK_Click(object sender, EventArgs e)
        {
			// Records how far the method got, so the debug message shows which stage threw.
			int step = 0;

			try
			{				
				Session.Cfg.PhoneFormat = PhoneFormat.Text;
				Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

				step = 2;

				// An empty box becomes "0" so Convert.ToInt32 accepts it. Text such as "abc" still
				// throws FormatException; the catch logs it, the remaining assignments and
				// LastUpdate are skipped, and the earlier ones stay.
				if (IntervalListMin.Text == "")
				{
					IntervalListMin.Text = "0";
				}
				if (IntervalListMax.Text == "")
				{
					IntervalListMax.Text = "0";
				}
				if (IntervalNextPageMin.Text == "")
				{
					IntervalNextPageMin.Text = "0";
				}
				if (IntervalNextPageMax.Text == "")
				{
					IntervalNextPageMax.Text = "0";
				}
				if (IntervalDetailMin.Text == "")
				{
					IntervalDetailMin.Text = "0";
				}
				if (IntervalDetailMax.Text == "")
				{
					IntervalDetailMax.Text = "0";
				}
				// Strips one trailing line break, so "a\r\nb\r\n" becomes "a\r\nb"; with two
				// trailing breaks, one remains.
				if (StringHelper.Right(FilterUrls.Text, Environment.NewLine.Length) == Environment.NewLine)
				{
					FilterUrls.Text = StringHelper.Left(FilterUrls.Text, FilterUrls.Text.Length - Environment.NewLine.Length);
				}

				step = 3;


				Session.Cfg.Username = Username.Text;
				// Stored encrypted; SetCfg reverses it with DecryptRSA and the same key.
				Session.Cfg.Password = Password.Text.EncryptRSA("YOUR_PASSWORD_KEY");
				Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
				Session.Cfg.IntervalListMin = Convert.ToInt32(IntervalListMin.Text);
				Session.Cfg.IntervalListMax = Convert.ToInt32(IntervalListMax.Text);
				Session.Cfg.IntervalNextPageMin = Convert.ToInt32(IntervalNextPageMin.Text);
				Session.Cfg.IntervalNextPageMax = Convert.ToInt32(IntervalNextPageMax.Text);
				Session.Cfg.IntervalDetailMin = Convert.ToInt32(IntervalDetailMin.Text);
				Session.Cfg.IntervalDetailMax = Convert.ToInt32(IntervalDetailMax.Text);
				Session.Cfg.FilterUrls = FilterUrls.Text;

				// Reached only when every assignment above succeeded.
				Session.LastUpdate = DateTime.Now;
			}
			catch (Exception ex)
			{
				App.Debug($"tagInit.BtnOK_Click=>LINE_NUM={step} : {ex.Message}", "");
			}
		}

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
			if (SdhInit)
				SetFilterPhoneInitial();
		}

		public void SetCfg(AppSettings cfg)
        {
			Username.Text = cfg.Username;
			// Cleared first so that an empty stored password leaves the box blank rather than
			// keeping the previous text.
			Password.Text = "";

			FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
			// Selects the item whose text matches the stored format exactly.
			PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);

			if (string.IsNullOrEmpty(cfg.Password) == false)
			{
				Password.Text = cfg.Password.DecryptRSA("YOUR_PASSWORD_KEY");
			}

			IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;

			IntervalListMin.Text = cfg.IntervalListMin.ToString();
			IntervalListMax.Text = cfg.IntervalListMax.ToString();
			IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
			IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();
			IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
			IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();
			FilterUrls.Text = cfg.FilterUrls;
        }

		/// <summary>
		/// Copies strings from CT.Current onto the title, tabs, labels and button; the title and
		/// the options tab both use ct.Options.
		/// </summary>
		public void TranslateForm()
        {
			CT ct = CT.Current;

            Text = ct.Options;           
            TabOptions.Text = ct.Options;
            TabFilters.Text = ct.Filters;

            LblLogin.Text = ct.Login;
            LblUsername.Text = ct.Username;
            LblPassword.Text = ct.Password;
            LblOptions.Text = ct.Options;
            IsSaveOnlyHasPhone.Text = ct.IsSaveOnlyHasPhone;
            LblInterval.Text = ct.Interval;
            LblIntervalList.Text = ct.GetList;
            LblIntervalNextPage.Text = ct.NextPage;
            LblIntervalDetail.Text = ct.GetDetail;
            LblSecond1.Text = ct.Seconds;
            LblSecond2.Text = ct.Seconds;
            LblSecond3.Text = ct.Seconds;
            LblFilterUrls.Text = ct.FilterBlockedUrls;
            BtnReset.Text = ct.ResetDefault;
        }

		public void SetFilterPhoneInitial()
        {
			// Stays empty unless both format and prefixes are set, in which case the info label
			// shows only the trailing text.
			string s = "";

			try
			{
				// "|" is the separator of the built pattern, so it is removed from the input.
				// Changing Text raises TextChanged, which runs this method once more; that run
				// stops because no "|" remains.
				FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace("|", "");
				Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

				if (string.IsNullOrEmpty(PhoneFormat.Text) == false && string.IsNullOrEmpty(FilterPhoneInitial.Text) == false)
				{
					string countryCode = StringHelper.GetBetween(PhoneFormat.Text, "(?{", "}-?)");

					if (string.IsNullOrEmpty(FilterPhoneInitial.Text) == false)
					{
						// With country code C and prefixes "81,85" the result is "C81)|C85)"; a
						// trailing comma adds "C)" for the empty entry.
						string[] prefixes = FilterPhoneInitial.Text.Split(',');

						List<string> list = new List<string>();
						foreach (string prefix in prefixes)
							list.Add(countryCode + prefix + ")");

						s = string.Join("|", list);
					}
				}
			}
			catch (Exception ex)
			{
				App.Debug($"FrmOptions=>SetFilterPhoneInitial[{s}] : {ex.Message}");
			}

			// Runs even after a caught exception, showing whatever s held at that point.
			FilterPhoneInitialInfo.Text = s + " " + CT.Current.PhoneInitial;
		}

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Form" /> and its child controls and performs other cleanup operations before the <see cref="T:System.Windows.Forms.Form" /> is destroyed.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
