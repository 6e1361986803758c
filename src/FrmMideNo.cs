/*
 * Form that edits and runs one AppSession. The constructor builds the controls, keeps the session
 * and shows its target limit. Start calls StartProcess, Options opens the settings dialog on the
 * same session object, and SaveSession writes the session as indented JSON to the file that
 * FrmMenu reads back.
 */
using Newtonsoft.Json;
using Sunny.UI;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Timer = System.Timers.Timer;

namespace Obsalin
{
    public partial class FrmMideNo : FrmWithCallBack
    {
        private AppSession Session;

        private UILabel LblList;
        private UIComboTreeView SaveToList;
        private UIButton BtnAddList;
        private UIButton BtnRefreshList;
        private UILabel LblCategory;
        private UIComboBox Category;
        private UILabel LblLimit;
        private UITextBox LimitResults;
        private UICheckBox IsDebug;
        private UICheckBox IsLoadImages;
        private UIButton BtnProses;
        private UIButton BtnOtherOptions;
        private UIButton BtnActions;
        private UIButton BtnExportToExcel;
        private UIProcessBar Progres;
        private UILabel LblResult;
        private ListGrid<Lead> Result;
        private UILabel LblLog;
        private ListGrid<Log> Log;
        /// <summary>
        /// These timers are System.Timers.Timer, through the alias above, so their Elapsed events
        /// run on a pool thread rather than the UI thread. They are created here but not started.
        /// </summary>
        private Timer timerSaveSetting;
        private Timer timerSaveToDb;
        private Browser Browser = new Browser();

        public FrmMideNo(AppSession session)
        {
            // Must run first: the controls are null until it does, and the next lines write to
            // them.
            InitializeComponent();
            Session = session;
            // For a default session this shows 10, the value StartWithNoListCheckedOnlyWarns
            // expects to remain after an aborted start.
            LimitResults.Text = Session.TargetLimit.ToString();
        }

        private void InitializeComponent()
        {
            LblList = new UILabel { Name = "LblList", Text = "Save to lists", Bounds = new Rectangle(10, 10, 240, 20) };
            SaveToList = new UIComboTreeView { Name = "SaveToList", Bounds = new Rectangle(10, 32, 240, 150) };
            BtnAddList = new UIButton { Name = "BtnAddList", Text = "Add list", Bounds = new Rectangle(10, 188, 115, 28) };
            BtnRefreshList = new UIButton { Name = "BtnRefreshList", Text = "Refresh lists", Bounds = new Rectangle(135, 188, 115, 28) };
            LblCategory = new UILabel { Name = "LblCategory", Text = "Category", Bounds = new Rectangle(10, 228, 75, 20) };
            Category = new UIComboBox { Name = "Category", Bounds = new Rectangle(90, 225, 160, 23) };
            LblLimit = new UILabel { Name = "LblLimit", Text = "Limit", Bounds = new Rectangle(10, 260, 75, 20) };
            LimitResults = new UITextBox { Name = "LimitResults", Bounds = new Rectangle(90, 257, 160, 23) };
            IsDebug = new UICheckBox { Name = "IsDebug", Text = "Debug", Bounds = new Rectangle(10, 288, 100, 23) };
            IsLoadImages = new UICheckBox { Name = "IsLoadImages", Text = "Load images", Bounds = new Rectangle(120, 288, 130, 23) };
            BtnProses = new UIButton { Name = "BtnProses", Text = "Start", Bounds = new Rectangle(10, 322, 240, 36) };
            BtnOtherOptions = new UIButton { Name = "BtnOtherOptions", Text = "Options", Bounds = new Rectangle(10, 366, 115, 28) };
            BtnActions = new UIButton { Name = "BtnActions", Text = "Actions", Bounds = new Rectangle(135, 366, 115, 28) };
            BtnExportToExcel = new UIButton { Name = "BtnExportToExcel", Text = "Export to Excel", Bounds = new Rectangle(10, 402, 240, 28), Visible = false };
            Progres = new UIProcessBar { Name = "Progres", Bounds = new Rectangle(10, 438, 240, 20), Visible = false };
            LblResult = new UILabel { Name = "LblResult", Text = "Results", Bounds = new Rectangle(265, 10, 200, 20) };
            Result = new ListGrid<Lead> { Name = "Result", Bounds = new Rectangle(265, 32, 620, 290) };
            LblLog = new UILabel { Name = "LblLog", Text = "Log", Bounds = new Rectangle(265, 330, 200, 20) };
            Log = new ListGrid<Log> { Name = "Log", Bounds = new Rectangle(265, 352, 620, 236) };
            timerSaveSetting = new Timer();
            timerSaveToDb = new Timer();
            Controls.AddRange(new Control[] { LblList, SaveToList, BtnAddList, BtnRefreshList, LblCategory, Category, LblLimit, LimitResults, IsDebug, IsLoadImages,
                BtnProses, BtnOtherOptions, BtnActions, BtnExportToExcel, Progres, LblResult, Result, LblLog, Log });
            Name = "FrmMideNo";
            Text = "MideNo";
            ClientSize = new Size(900, 600);
            BtnProses.Click += BtnProses_Click;
            BtnAddList.Click += BtnAddList_Click;
            BtnOtherOptions.Click += BtnOtherOptions_Click;
        }

        private void BtnProses_Click(object sender, EventArgs e)
        {
            StartProcess();
        }

        private void BtnAddList_Click(object sender, EventArgs e)
        {
            string name = "";
            // A cancelled dialog or an empty name adds nothing. Each list gets a new Guid as its
            // node key and starts checked, so two lists with the same name still have distinct
            // keys.
            if (InputStringDialog(ref name, "List name") && name != "")
                SaveToList.Nodes.Add(Guid.NewGuid().ToString(), name).Checked = true;
        }

        private void BtnOtherOptions_Click(object sender, EventArgs e)
        {
            // Blocks until the dialog closes. The dialog edits this same session, so its changes
            // need no reload.
            new FrmIndonetworkCoIdSetting(Session).ShowDialog(this);
        }

        void AddLog(string text, string tag, bool always)
        {
            // Passing always=true logs whatever the debug setting is.
            if (always || Session.IsDebug)
                Log.AddData(new Log { Time = DateTime.Now, Tag = tag, Message = text });
        }

        void SaveSession(bool withData)
        {
            // True copies the live grid lists into the session before writing. False saves the
            // settings alone.
            if (withData)
                Session.SetData(Result.Datas, Log.Datas);
            File.WriteAllText(SessionFile(Session.Code), JsonConvert.SerializeObject(Session, Formatting.Indented));
        }

        public static string SessionFile(string code)
        {
            // For example, code "ZC" gives ZC.json in the startup folder.
            return Path.Combine(Application.StartupPath, code + ".json");
        }
    }
}
