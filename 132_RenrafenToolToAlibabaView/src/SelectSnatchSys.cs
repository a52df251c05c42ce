// Per-tool copy of 071 Renrafen.Tool.Snatch.View.SelectSnatchSys (namespace changed), taken from 124's copy.
using System;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ToAlibaba.View
{
    /// <summary>
    /// 选择抓取商品的平台
    /// </summary>
    public partial class SelectSnatchSys : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// 选择的抓取系统
        /// </summary>
        public int SelectedSysId { get; set; }

        /// <summary>
        /// 抓取阿里巴巴
        /// </summary>
        public int SnatchAlibabaType { get; set; }

        /// <summary>
        /// 抓取淘宝：1 淘宝联盟
        /// </summary>
        public int SnatchTaobaoType { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public SelectSnatchSys()
        {
            InitializeComponent();

            // Set here so the dialog opens in front of other windows, then cleared on Load so it
            // does not stay above them.
            TopMost = true;
            Load += new EventHandler(SelectSnatchSys_Load);
            Icon = ToolServer.ToolBoxIcon;

            // Stays 0 if the window is closed without clicking a button, and DialogResult is then
            // not OK.
            SelectedSysId = 0;
        }

        /// <summary>
        /// 加载事件
        /// </summary>
        void SelectSnatchSys_Load(object sender, EventArgs e)
        {
            TopMost = false;
        }

        /// <summary>
        /// 淘宝
        /// </summary>
        private void btnSnatchTaobao_Click(object sender, EventArgs e)
        {
            SelectedSysId = 1;
            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// 阿里巴巴
        /// </summary>
        void btnSnatchAlibaba_Click(object sender, EventArgs e)
        {
            // SnatchAlibabaType is not set here, so a fresh dialog keeps its default 0.
            SelectedSysId = 7;
            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// 拍拍
        /// </summary>
        private void btnSnatchPaipai_Click(object sender, EventArgs e)
        {
            SelectedSysId = 2;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 淘宝联盟
        /// </summary>
        void btnSnatchTBLM_Click(object sender, EventArgs e)
        {
            // Shares system 1 with the Taobao button; SnatchTaobaoType 1 marks 淘宝联盟, as in TipsView.
            SelectedSysId = 1;
            SnatchTaobaoType = 1;
            DialogResult = DialogResult.OK;
            Close();
        }

        void btnSnatchSRJ_Click(object sender, EventArgs e)
        {
            // Shares system 7 with the 1688 button. SnatchAlibabaType picks the market: 1 微供, 2
            // 淘货源, 3 商人节.
            SelectedSysId = 7;
            SnatchAlibabaType = 3;
            DialogResult = DialogResult.OK;
            Close();
        }

        void btnSnatchWG_Click(object sender, EventArgs e)
        {
            SelectedSysId = 7;
            SnatchAlibabaType = 1;
            DialogResult = DialogResult.OK;
            Close();
        }

        void btnSnatchTHY_Click(object sender, EventArgs e)
        {
            SelectedSysId = 7;
            SnatchAlibabaType = 2;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
