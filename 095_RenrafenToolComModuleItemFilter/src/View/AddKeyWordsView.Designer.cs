namespace Renrafen.Tool.ComModule.ItemFilter.View
{
    partial class AddKeyWordsView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lbllinkPage = new System.Windows.Forms.LinkLabel();
            this.lbllinkNextPage = new System.Windows.Forms.LinkLabel();
            this.lbllinkPreviousPage = new System.Windows.Forms.LinkLabel();
            this.lbllinkBackPage = new System.Windows.Forms.LinkLabel();
            this.lblTotalPage = new System.Windows.Forms.Label();
            this.tbKeyWord = new DevExpress.XtraEditors.TextEdit();
            this.tbGatherKeyWord = new DevExpress.XtraEditors.TextEdit();
            this.linkAllFalse = new System.Windows.Forms.LinkLabel();
            this.linkReverse = new System.Windows.Forms.LinkLabel();
            this.linkAll = new System.Windows.Forms.LinkLabel();
            this.txtIndex = new DevExpress.XtraEditors.TextEdit();
            this.linkSkip = new System.Windows.Forms.LinkLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tbKeyWord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbGatherKeyWord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIndex.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(15, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(353, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "A、您可以直接输入关键字（不超过10个字符,多个请以\"，\"隔开）";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(15, 79);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(203, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "B、也可以选择其他用户用过的关键字";
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(532, 73);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(96, 28);
            this.btnSearch.TabIndex = 13;
            this.btnSearch.Text = "查询";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(468, 377);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(74, 26);
            this.btnOK.TabIndex = 14;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(554, 377);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(74, 26);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(17, 107);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(611, 245);
            this.flowLayoutPanel1.TabIndex = 16;
            // 
            // lbllinkPage
            // 
            this.lbllinkPage.AutoSize = true;
            this.lbllinkPage.Location = new System.Drawing.Point(164, 362);
            this.lbllinkPage.Name = "lbllinkPage";
            this.lbllinkPage.Size = new System.Drawing.Size(31, 14);
            this.lbllinkPage.TabIndex = 17;
            this.lbllinkPage.TabStop = true;
            this.lbllinkPage.Text = "首页";
            this.lbllinkPage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbllinkPage_LinkClicked);
            // 
            // lbllinkNextPage
            // 
            this.lbllinkNextPage.AutoSize = true;
            this.lbllinkNextPage.Location = new System.Drawing.Point(196, 362);
            this.lbllinkNextPage.Name = "lbllinkNextPage";
            this.lbllinkNextPage.Size = new System.Drawing.Size(43, 14);
            this.lbllinkNextPage.TabIndex = 18;
            this.lbllinkNextPage.TabStop = true;
            this.lbllinkNextPage.Text = "上一页";
            this.lbllinkNextPage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbllinkNextPage_LinkClicked);
            // 
            // lbllinkPreviousPage
            // 
            this.lbllinkPreviousPage.AutoSize = true;
            this.lbllinkPreviousPage.Location = new System.Drawing.Point(242, 362);
            this.lbllinkPreviousPage.Name = "lbllinkPreviousPage";
            this.lbllinkPreviousPage.Size = new System.Drawing.Size(43, 14);
            this.lbllinkPreviousPage.TabIndex = 19;
            this.lbllinkPreviousPage.TabStop = true;
            this.lbllinkPreviousPage.Text = "下一页";
            this.lbllinkPreviousPage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbllinkPreviousPage_LinkClicked);
            // 
            // lbllinkBackPage
            // 
            this.lbllinkBackPage.AutoSize = true;
            this.lbllinkBackPage.Location = new System.Drawing.Point(288, 362);
            this.lbllinkBackPage.Name = "lbllinkBackPage";
            this.lbllinkBackPage.Size = new System.Drawing.Size(31, 14);
            this.lbllinkBackPage.TabIndex = 20;
            this.lbllinkBackPage.TabStop = true;
            this.lbllinkBackPage.Text = "尾页";
            this.lbllinkBackPage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbllinkBackPage_LinkClicked);
            // 
            // lblTotalPage
            // 
            this.lblTotalPage.AutoSize = true;
            this.lblTotalPage.Location = new System.Drawing.Point(19, 362);
            this.lblTotalPage.Name = "lblTotalPage";
            this.lblTotalPage.Size = new System.Drawing.Size(14, 14);
            this.lblTotalPage.TabIndex = 21;
            this.lblTotalPage.Text = "1";
            // 
            // tbKeyWord
            // 
            this.tbKeyWord.Location = new System.Drawing.Point(17, 40);
            this.tbKeyWord.Name = "tbKeyWord";
            this.tbKeyWord.Size = new System.Drawing.Size(356, 21);
            this.tbKeyWord.TabIndex = 25;
            // 
            // tbGatherKeyWord
            // 
            this.tbGatherKeyWord.Location = new System.Drawing.Point(238, 75);
            this.tbGatherKeyWord.Name = "tbGatherKeyWord";
            this.tbGatherKeyWord.Size = new System.Drawing.Size(230, 21);
            this.tbGatherKeyWord.TabIndex = 26;
            // 
            // linkAllFalse
            // 
            this.linkAllFalse.AutoSize = true;
            this.linkAllFalse.Font = new System.Drawing.Font("Tahoma", 9F);
            this.linkAllFalse.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkAllFalse.Location = new System.Drawing.Point(91, 389);
            this.linkAllFalse.Name = "linkAllFalse";
            this.linkAllFalse.Size = new System.Drawing.Size(43, 14);
            this.linkAllFalse.TabIndex = 29;
            this.linkAllFalse.TabStop = true;
            this.linkAllFalse.Text = "全不选";
            this.linkAllFalse.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAllFalse_LinkClicked);
            // 
            // linkReverse
            // 
            this.linkReverse.AutoSize = true;
            this.linkReverse.Font = new System.Drawing.Font("Tahoma", 9F);
            this.linkReverse.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkReverse.Location = new System.Drawing.Point(56, 389);
            this.linkReverse.Name = "linkReverse";
            this.linkReverse.Size = new System.Drawing.Size(31, 14);
            this.linkReverse.TabIndex = 28;
            this.linkReverse.TabStop = true;
            this.linkReverse.Text = "反选";
            this.linkReverse.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkReverse_LinkClicked);
            // 
            // linkAll
            // 
            this.linkAll.AutoSize = true;
            this.linkAll.Font = new System.Drawing.Font("Tahoma", 9F);
            this.linkAll.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkAll.Location = new System.Drawing.Point(21, 389);
            this.linkAll.Name = "linkAll";
            this.linkAll.Size = new System.Drawing.Size(31, 14);
            this.linkAll.TabIndex = 27;
            this.linkAll.TabStop = true;
            this.linkAll.Text = "全选";
            this.linkAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAll_LinkClicked);
            // 
            // txtIndex
            // 
            this.txtIndex.Location = new System.Drawing.Point(354, 359);
            this.txtIndex.Name = "txtIndex";
            this.txtIndex.Size = new System.Drawing.Size(56, 21);
            this.txtIndex.TabIndex = 30;
            this.txtIndex.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIndex_KeyPress);
            // 
            // linkSkip
            // 
            this.linkSkip.AutoSize = true;
            this.linkSkip.Font = new System.Drawing.Font("Tahoma", 9F);
            this.linkSkip.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkSkip.Location = new System.Drawing.Point(432, 362);
            this.linkSkip.Name = "linkSkip";
            this.linkSkip.Size = new System.Drawing.Size(31, 14);
            this.linkSkip.TabIndex = 31;
            this.linkSkip.TabStop = true;
            this.linkSkip.Text = "确定";
            this.linkSkip.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSkip_LinkClicked);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.Blue;
            this.label3.Location = new System.Drawing.Point(323, 364);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 32;
            this.label3.Text = "到第";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.Blue;
            this.label4.Location = new System.Drawing.Point(411, 364);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 33;
            this.label4.Text = "页";
            // 
            // AddKeyWordsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(641, 412);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.linkSkip);
            this.Controls.Add(this.txtIndex);
            this.Controls.Add(this.linkAllFalse);
            this.Controls.Add(this.linkReverse);
            this.Controls.Add(this.linkAll);
            this.Controls.Add(this.tbGatherKeyWord);
            this.Controls.Add(this.tbKeyWord);
            this.Controls.Add(this.lblTotalPage);
            this.Controls.Add(this.lbllinkBackPage);
            this.Controls.Add(this.lbllinkPreviousPage);
            this.Controls.Add(this.lbllinkNextPage);
            this.Controls.Add(this.lbllinkPage);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddKeyWordsView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "新增关键字";
            ((System.ComponentModel.ISupportInitialize)(this.tbKeyWord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbGatherKeyWord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIndex.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.LinkLabel lbllinkPage;
        private System.Windows.Forms.LinkLabel lbllinkNextPage;
        private System.Windows.Forms.LinkLabel lbllinkPreviousPage;
        private System.Windows.Forms.LinkLabel lbllinkBackPage;
        private System.Windows.Forms.Label lblTotalPage;
        private DevExpress.XtraEditors.TextEdit tbKeyWord;
        private DevExpress.XtraEditors.TextEdit tbGatherKeyWord;
        private System.Windows.Forms.LinkLabel linkAllFalse;
        private System.Windows.Forms.LinkLabel linkReverse;
        private System.Windows.Forms.LinkLabel linkAll;
        private DevExpress.XtraEditors.TextEdit txtIndex;
        private System.Windows.Forms.LinkLabel linkSkip;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
    }
}
