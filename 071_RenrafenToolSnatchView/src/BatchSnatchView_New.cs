// Batch entry (new form) of the snatch pages (Snatch, SnatchJD, SnatchPDD and ToAlibaba open this one copy).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.Snatch.View
{
    /// <summary>
    /// 批量抓取（新版）：粘贴商品链接，每行一个。
    /// 确定（OK）后 LinkInfoList 为输入的链接；点“使用旧版”时 ChangeBatchType 为 true 并以 Cancel 关闭。
    /// </summary>
    public class BatchSnatchView_New : XtraForm
    {
        private Label lblTip;
        /// <summary>
        /// Multiline with no word wrap, so each entry of Lines is one pasted line.
        /// </summary>
        private TextBox txtLinks;
        private LinkLabel lnkChangeType;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        /// <summary>
        /// 输入的商品链接（名称即链接）
        /// </summary>
        public List<LinkInfo> LinkInfoList { get; private set; }

        /// <summary>
        /// 是否改用旧版批量抓取
        /// </summary>
        public bool ChangeBatchType { get; private set; }

        public BatchSnatchView_New()
        {
            this.InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
            // Starts empty, so reading it after Cancel gives an empty list rather than null.
            this.LinkInfoList = new List<LinkInfo>();
        }

        private void InitializeComponent()
        {
            this.lblTip = new Label();
            this.txtLinks = new TextBox();
            this.lnkChangeType = new LinkLabel();
            this.btnOk = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.lblTip.AutoSize = true;
            this.lblTip.Location = new Point(12, 12);
            this.lblTip.Text = "请粘贴要抓取的商品链接，每行一个：";
            this.txtLinks.Location = new Point(12, 34);
            this.txtLinks.Multiline = true;
            this.txtLinks.ScrollBars = ScrollBars.Both;
            this.txtLinks.WordWrap = false;
            this.txtLinks.Size = new Size(536, 300);
            this.lnkChangeType.AutoSize = true;
            this.lnkChangeType.Location = new Point(12, 350);
            this.lnkChangeType.Text = "使用旧版批量抓取";
            this.lnkChangeType.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkChangeType_LinkClicked);
            this.btnOk.Location = new Point(380, 345);
            this.btnOk.Size = new Size(81, 23);
            this.btnOk.Text = "确定";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Location = new Point(467, 345);
            this.btnCancel.Size = new Size(81, 23);
            this.btnCancel.Text = "取消";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.ClientSize = new Size(560, 380);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.txtLinks);
            this.Controls.Add(this.lnkChangeType);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "批量抓取";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Rebuilt on every click. Each non-blank trimmed line becomes one link named after
            // itself; spaces inside a line are kept, and repeated lines are all kept.
            this.LinkInfoList = new List<LinkInfo>();
            foreach (string line in this.txtLinks.Lines)
            {
                string url = line.Trim();
                if (url.Length > 0)
                {
                    this.LinkInfoList.Add(new LinkInfo { LinkName = url, LinkUrl = url });
                }
            }
            // DialogResult stays unset, so the dialog remains open for more input.
            if (this.LinkInfoList.Count == 0)
            {
                XtraMessageBox.Show("请输入要抓取的商品链接", "批量抓取", MessageBoxButtons.OK);
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void lnkChangeType_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Set before closing so the caller can tell this Cancel apart from the Cancel button.
            this.ChangeBatchType = true;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
