/*
 * Dialog that lets the user pick one platform to fetch items from and returns that platform's sys
 * id in SelectedSysId with DialogResult.OK. The constructor reads a comma-separated list of system
 * names from config and adds a button for each name whose system info is found, storing the sys id
 * in the button's Tag. Clicking a button copies its id and closes the form; closing without a
 * click leaves SelectedSysId at 0.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.Tool.SnatchOther.IView;
using Renrafen.Tool.SnatchOther.ViewEntity;
using Renrafen.Tool.SnatchOther.IPresenter;
using DevExpress.XtraEditors;
using Renrafen.Tool.SnatchOther.Common;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SnatchOther.View
{
    public partial class SelectSnatchSys : DevExpress.XtraEditors.XtraForm
    {
        public int SelectedSysId { get; set; }
        public SelectSnatchSys()
        {
            InitializeComponent();
            // Set here and cleared in the Load handler, so the dialog opens above other windows
            // but does not stay there.
            this.TopMost = true;
            this.Load += SelectSnatchSys_Load;
            this.Icon = ToolServer.ToolBoxIcon;
            this.SelectedSysId = 0;

            // Entries are split on ',' without trimming. A name for which GetSysInfoById returns
            // null gets no button.
            string tmp = ToolServer.ConfigData.GetSysConfig("AppConfig", "AllCanSnatchSys", "SysNames", "");
            string[] arrsysname = tmp.Split(',');
            if (arrsysname != null && arrsysname.Length > 0)
            {
                int top = 0;
                int added = 0;
                for (int i = 0; i < arrsysname.Length; i++)
                {
                    string sysName = arrsysname[i];
                    int sysId = CommonClass.GetSysIdBySysName(sysName);
                    Sys_sysInfo sysInfo = ToolServer.SysData.GetSysInfoById(sysId);
                    if (sysInfo != null)
                    {
                        // Buttons go two per row. Every even count of added buttons starts a row
                        // 40 px lower, and x is 20 or 145. For example, added=0 gives (20,40),
                        // added=1 gives (145,40) and added=2 gives (20,80). Row and column follow
                        // the count of buttons added, so a skipped name leaves no gap.
                        if (added % 2 == 0)
                        {
                            top += 40;
                        }
                        SimpleButton sb = new SimpleButton();
                        sb.Anchor = AnchorStyles.None;
                        sb.Location = new System.Drawing.Point(125 * (added % 2) + 20, top);
                        sb.Name = "btnSnatch" + sysName;
                        sb.Size = new System.Drawing.Size(105, 23);
                        sb.Text = "到" + sysInfo.Name + "抓取";
                        sb.Tag = sysInfo.Id;
                        sb.Click += new EventHandler(addbtn_Click);
                        this.Controls.Add(sb);
                        added++;
                    }
                }
            }
        }
        /// <summary>
        /// Shared handler for the buttons added in the constructor. A button without a Tag still
        /// closes with OK but leaves SelectedSysId unchanged.
        /// </summary>
        private void addbtn_Click(object sender, EventArgs e)
        {
            SimpleButton btn=(SimpleButton)sender;
            if (btn.Tag != null)
            {
                this.SelectedSysId = Renrafen.CommonUtil.DataConvert.ToInt(btn.Tag);
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void SelectSnatchSys_Load(object sender, EventArgs e)
        {
            this.TopMost = false;
        }

        /// <summary>
        /// The designer buttons are hidden and use fixed sys ids (1 here, 7 and 2 below) rather
        /// than a config lookup.
        /// </summary>
        private void btnSnatchTaobao_Click(object sender, EventArgs e)
        {
            this.SelectedSysId = 1;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnSnatchAlibaba_Click(object sender, EventArgs e)
        {
            this.SelectedSysId = 7;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnSnatchPaipai_Click(object sender, EventArgs e)
        {
            this.SelectedSysId = 2;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
