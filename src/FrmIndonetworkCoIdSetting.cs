using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsalin
{
    /// <summary>
    /// The FrmIndonetworkCoIdSetting class.
    /// </summary>
    /// <seealso cref="UIEditForm" />
    public partial class FrmIndonetworkCoIdSetting : UIEditForm
    {
		private AppSession Session;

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
		private UILabel uiLabel11;
		private UITextBox IntervalListMax;
		private UILabel uiLabel7;
		private UITextBox IntervalNextPageMax;
		private UILabel LblSecond2;
		private UITextBox IntervalNextPageMin;
		private UILabel LblIntervalNextPage;
		private UILabel uiLabel1;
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
            TabOptions.BackColor = BackColor;
            TabFilters.BackColor = BackColor;
            App.TranslateForms.Add(this);
            TranslateForm();
        }

        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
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

			SdhInit = true;

			SetFilterPhoneInitial();
		}

        private void BtnReset_Click(object sender, EventArgs e)
        {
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
			int i = 0;

			try
			{				
				Session.Cfg.PhoneFormat = PhoneFormat.Text;
				Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

				i = 2;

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
				if (StringHelper.Right(FilterUrls.Text, 1) == Environment.NewLine)
				{
					FilterUrls.Text = StringHelper.Left(FilterUrls.Text, FilterUrls.Text.Length - 1);
				}

				i = 3;


				Session.Cfg.Username = Username.Text;
				Session.Cfg.Password = Password.Text.EncryptRSA("YOUR_PASSWORD_KEY");
				Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
				Session.Cfg.IntervalListMin = Convert.ToInt32(IntervalListMin.Text);
				Session.Cfg.IntervalListMax = Convert.ToInt32(IntervalListMax.Text);
				Session.Cfg.IntervalNextPageMin = Convert.ToInt32(IntervalNextPageMin.Text);
				Session.Cfg.IntervalNextPageMax = Convert.ToInt32(IntervalNextPageMax.Text);
				Session.Cfg.IntervalDetailMin = Convert.ToInt32(IntervalDetailMin.Text);
				Session.Cfg.IntervalDetailMax = Convert.ToInt32(IntervalDetailMax.Text);
				Session.Cfg.FilterUrls = FilterUrls.Text;

				Session.LastUpdate = DateTime.Now;
			}
			catch (Exception ex)
			{
				App.Debug($"tagInit.BtnOK_Click=>LINE_NUM={i} : {ex.Message}", "");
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
			Password.Text = "";

			FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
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

		public void TranslateForm()
        {
			CT ct = global::Obsalin.CT.Current;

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
			string s = "";

			try
			{
				FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace("|", "");
				Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

				if (string.IsNullOrEmpty(PhoneFormat.Text) == false && string.IsNullOrEmpty(FilterPhoneInitial.Text) == false)
				{
					string p = StringHelper.GetBetween(PhoneFormat.Text, "(?{", "}-?)");

					if (string.IsNullOrEmpty(FilterPhoneInitial.Text) == false)
					{
						string[] prefix = FilterPhoneInitial.Text.Split(',');

						List<string> list = new List<string>();
						foreach (string kdp in prefix)
							list.Add(p + kdp + ")");

						s = string.Join("|", list);
					}
				}
			}
			catch (Exception ex)
			{
				App.Debug($"FrmOptions=>SetFilterPhoneInitial[{s}] : {ex.Message}");
			}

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
