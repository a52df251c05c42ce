// Batch entry of the snatch pages (Snatch, SnatchJD, SnatchPDD and ToAlibaba open this one copy).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.Snatch.View
{
    /// <summary>
    /// 批量抓取（旧版）：逐行填写商品名称和商品链接。
    /// 确定（OK）后 LinkInfoList 为填写了链接的行（没有名称的以链接为名称）；
    /// 点“使用新版”时 ChangeBatchType 为 true 并以 Cancel 关闭。
    /// </summary>
    public class BatchSnatchView : XtraForm
    {
        /// <summary>
        /// AllowUserToAddRows keeps a blank new row at the bottom; btnOk_Click skips it because its
        /// URL is empty.
        /// </summary>
        private DataGridView dgvLinks;
        private LinkLabel lnkChangeType;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        /// <summary>
        /// 填写的商品链接
        /// </summary>
        public List<LinkInfo> LinkInfoList { get; private set; }

        /// <summary>
        /// 是否改用新版批量抓取
        /// </summary>
        public bool ChangeBatchType { get; private set; }

        /// <summary>
        /// LinkInfoList starts empty, so a caller reading it after Cancel gets an empty list rather
        /// than null.
        /// </summary>
        public BatchSnatchView()
        {
            this.InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
            this.LinkInfoList = new List<LinkInfo>();
        }

        private void InitializeComponent()
        {
            this.dgvLinks = new DataGridView();
            this.lnkChangeType = new LinkLabel();
            this.btnOk = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.dgvLinks.Location = new Point(12, 12);
            this.dgvLinks.Size = new Size(536, 320);
            this.dgvLinks.AllowUserToAddRows = true;
            this.dgvLinks.Columns.Add(new DataGridViewTextBoxColumn { Name = "LinkName", HeaderText = "商品名称", Width = 200 });
            this.dgvLinks.Columns.Add(new DataGridViewTextBoxColumn { Name = "LinkUrl", HeaderText = "商品链接", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            this.lnkChangeType.AutoSize = true;
            this.lnkChangeType.Location = new Point(12, 350);
            this.lnkChangeType.Text = "使用新版批量抓取";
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
            this.Controls.Add(this.dgvLinks);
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
            // Rebuilt on every click, so pressing OK again after the warning does not duplicate
            // rows.
            this.LinkInfoList = new List<LinkInfo>();
            foreach (DataGridViewRow row in this.dgvLinks.Rows)
            {
                string url = DataConvert.ToString(row.Cells["LinkUrl"].Value).Trim();
                if (url.Length == 0)
                {
                    continue;
                }
                string name = DataConvert.ToString(row.Cells["LinkName"].Value).Trim();
                // A row without a name uses its URL. For example, name "" and URL " u " give name
                // "u" and URL "u".
                this.LinkInfoList.Add(new LinkInfo { LinkName = name.Length > 0 ? name : url, LinkUrl = url });
            }
            // No DialogResult is set here, so the dialog stays open until at least one link is
            // entered.
            if (this.LinkInfoList.Count == 0)
            {
                XtraMessageBox.Show("请填写要抓取的商品链接", "批量抓取", MessageBoxButtons.OK);
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void lnkChangeType_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The flag is what tells this Cancel apart from the Cancel button, which leaves it
            // false.
            this.ChangeBatchType = true;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
