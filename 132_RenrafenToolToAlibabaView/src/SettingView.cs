// Per-tool copy of 137 Renrafen.Tool.UploadMoGuJie.View.SettingView (namespace changed), taken from 124's copy.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ToAlibaba.View
{
    /// <summary>
    /// 抓取商品设置
    /// </summary>
    public partial class SettingView : XtraForm
    {
        public SettingView()
        {
            InitializeComponent();
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
        }

        private void SettingView_Load(object sender, EventArgs e)
        {
            // The stored key is the inverse of the checkbox: "NoShowTipView" true means the guide
            // is off. The default "false" leaves the box checked.
            string showTip = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "Snatch", "NoShowTipView", "false");
            this.checkBox1.Checked = !DataConvert.ToBoolean(showTip);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Inverted back and written in lowercase, matching the "false" default format.
            bool check = !this.checkBox1.Checked;
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "Snatch", "NoShowTipView", check.ToString().ToLower());

            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
