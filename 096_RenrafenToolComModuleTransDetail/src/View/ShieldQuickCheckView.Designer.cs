namespace Renrafen.Tool.ComModule.TransDetail.View
{
    internal partial class ShieldQuickCheckView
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
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dgvItemInfo = new System.Windows.Forms.DataGridView();
            this.selectd = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.itemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tbcContent = new System.Windows.Forms.TabControl();
            this.tbpPC = new System.Windows.Forms.TabPage();
            this.flpContentPics = new System.Windows.Forms.FlowLayoutPanel();
            this.tbpWireless = new System.Windows.Forms.TabPage();
            this.flpContWPics = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.flpSellPics = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.flpMainPics = new System.Windows.Forms.FlowLayoutPanel();
            this.btnItemPicNext = new DevExpress.XtraEditors.SimpleButton();
            this.btnItemPicLast = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnKeyClearSItem = new DevExpress.XtraEditors.SimpleButton();
            this.btnKeyClearSPic = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItemInfo)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.tbcContent.SuspendLayout();
            this.tbpPC.SuspendLayout();
            this.tbpWireless.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer1);
            this.splitContainer2.Panel2.Controls.Add(this.btnItemPicNext);
            this.splitContainer2.Panel2.Controls.Add(this.btnItemPicLast);
            this.splitContainer2.Panel2.Controls.Add(this.btnClose);
            this.splitContainer2.Panel2.Controls.Add(this.btnSave);
            this.splitContainer2.Panel2.Controls.Add(this.btnKeyClearSItem);
            this.splitContainer2.Panel2.Controls.Add(this.btnKeyClearSPic);
            this.splitContainer2.Size = new System.Drawing.Size(1098, 701);
            this.splitContainer2.SplitterDistance = 644;
            this.splitContainer2.TabIndex = 1;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.dgvItemInfo);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox3);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox2);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer1.Size = new System.Drawing.Size(1098, 644);
            this.splitContainer1.SplitterDistance = 188;
            this.splitContainer1.TabIndex = 0;
            // 
            // dgvItemInfo
            // 
            this.dgvItemInfo.AllowUserToAddRows = false;
            this.dgvItemInfo.AllowUserToResizeColumns = false;
            this.dgvItemInfo.AllowUserToResizeRows = false;
            this.dgvItemInfo.BackgroundColor = System.Drawing.Color.White;
            this.dgvItemInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvItemInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvItemInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.selectd,
            this.itemName,
            this.itemId});
            this.dgvItemInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvItemInfo.GridColor = System.Drawing.SystemColors.Control;
            this.dgvItemInfo.Location = new System.Drawing.Point(0, 0);
            this.dgvItemInfo.Name = "dgvItemInfo";
            this.dgvItemInfo.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.dgvItemInfo.RowHeadersVisible = false;
            this.dgvItemInfo.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvItemInfo.RowTemplate.Height = 23;
            this.dgvItemInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvItemInfo.Size = new System.Drawing.Size(188, 644);
            this.dgvItemInfo.TabIndex = 1;
            this.dgvItemInfo.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvItemInfo_CellContentClick);
            // 
            // selectd
            // 
            this.selectd.HeaderText = "";
            this.selectd.Name = "selectd";
            this.selectd.Width = 20;
            // 
            // itemName
            // 
            this.itemName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.itemName.HeaderText = "商品名称";
            this.itemName.Name = "itemName";
            this.itemName.ReadOnly = true;
            // 
            // itemId
            // 
            this.itemId.HeaderText = "";
            this.itemId.Name = "itemId";
            this.itemId.Visible = false;
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.White;
            this.groupBox3.Controls.Add(this.tbcContent);
            this.groupBox3.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.groupBox3.Location = new System.Drawing.Point(3, 429);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(891, 210);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "详情图";
            // 
            // tbcContent
            // 
            this.tbcContent.Controls.Add(this.tbpPC);
            this.tbcContent.Controls.Add(this.tbpWireless);
            this.tbcContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcContent.Location = new System.Drawing.Point(3, 20);
            this.tbcContent.Name = "tbcContent";
            this.tbcContent.SelectedIndex = 0;
            this.tbcContent.Size = new System.Drawing.Size(885, 187);
            this.tbcContent.TabIndex = 3;
            // 
            // tbpPC
            // 
            this.tbpPC.Controls.Add(this.flpContentPics);
            this.tbpPC.Location = new System.Drawing.Point(4, 28);
            this.tbpPC.Name = "tbpPC";
            this.tbpPC.Padding = new System.Windows.Forms.Padding(3);
            this.tbpPC.Size = new System.Drawing.Size(877, 155);
            this.tbpPC.TabIndex = 0;
            this.tbpPC.Text = "PC详情";
            this.tbpPC.UseVisualStyleBackColor = true;
            // 
            // flpContentPics
            // 
            this.flpContentPics.AutoScroll = true;
            this.flpContentPics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpContentPics.Location = new System.Drawing.Point(3, 3);
            this.flpContentPics.Name = "flpContentPics";
            this.flpContentPics.Size = new System.Drawing.Size(871, 149);
            this.flpContentPics.TabIndex = 2;
            this.flpContentPics.Click += new System.EventHandler(this.flpContentPics_Click);
            // 
            // tbpWireless
            // 
            this.tbpWireless.Controls.Add(this.flpContWPics);
            this.tbpWireless.Location = new System.Drawing.Point(4, 28);
            this.tbpWireless.Name = "tbpWireless";
            this.tbpWireless.Padding = new System.Windows.Forms.Padding(3);
            this.tbpWireless.Size = new System.Drawing.Size(877, 155);
            this.tbpWireless.TabIndex = 1;
            this.tbpWireless.Text = "手机端详情";
            this.tbpWireless.UseVisualStyleBackColor = true;
            // 
            // flpContWPics
            // 
            this.flpContWPics.AutoScroll = true;
            this.flpContWPics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpContWPics.Location = new System.Drawing.Point(3, 3);
            this.flpContWPics.Name = "flpContWPics";
            this.flpContWPics.Size = new System.Drawing.Size(871, 149);
            this.flpContWPics.TabIndex = 3;
            this.flpContWPics.Click += new System.EventHandler(this.flpContWPics_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.White;
            this.groupBox2.Controls.Add(this.flpSellPics);
            this.groupBox2.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.groupBox2.Location = new System.Drawing.Point(6, 216);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(891, 210);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "属性图";
            // 
            // flpSellPics
            // 
            this.flpSellPics.AutoScroll = true;
            this.flpSellPics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpSellPics.Location = new System.Drawing.Point(3, 20);
            this.flpSellPics.Name = "flpSellPics";
            this.flpSellPics.Size = new System.Drawing.Size(885, 187);
            this.flpSellPics.TabIndex = 2;
            this.flpSellPics.Click += new System.EventHandler(this.flpSellPics_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.flpMainPics);
            this.groupBox1.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.groupBox1.Location = new System.Drawing.Point(6, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(894, 210);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "主图";
            // 
            // flpMainPics
            // 
            this.flpMainPics.AutoScroll = true;
            this.flpMainPics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpMainPics.Location = new System.Drawing.Point(3, 20);
            this.flpMainPics.Name = "flpMainPics";
            this.flpMainPics.Size = new System.Drawing.Size(888, 187);
            this.flpMainPics.TabIndex = 1;
            this.flpMainPics.Click += new System.EventHandler(this.flpMainPics_Click);
            // 
            // btnItemPicNext
            // 
            this.btnItemPicNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnItemPicNext.Location = new System.Drawing.Point(315, 14);
            this.btnItemPicNext.Name = "btnItemPicNext";
            this.btnItemPicNext.Size = new System.Drawing.Size(75, 25);
            this.btnItemPicNext.TabIndex = 8;
            this.btnItemPicNext.Text = "下一条";
            this.btnItemPicNext.Click += new System.EventHandler(this.btnItemPicNext_Click);
            // 
            // btnItemPicLast
            // 
            this.btnItemPicLast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnItemPicLast.Location = new System.Drawing.Point(228, 14);
            this.btnItemPicLast.Name = "btnItemPicLast";
            this.btnItemPicLast.Size = new System.Drawing.Size(75, 25);
            this.btnItemPicLast.TabIndex = 7;
            this.btnItemPicLast.Text = "上一条";
            this.btnItemPicLast.Click += new System.EventHandler(this.btnItemPicLast_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClose.Location = new System.Drawing.Point(995, 14);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 25);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSave.Location = new System.Drawing.Point(401, 14);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 25);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "保存修改";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnKeyClearSItem
            // 
            this.btnKeyClearSItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnKeyClearSItem.Location = new System.Drawing.Point(795, 14);
            this.btnKeyClearSItem.Name = "btnKeyClearSItem";
            this.btnKeyClearSItem.Size = new System.Drawing.Size(164, 25);
            this.btnKeyClearSItem.TabIndex = 4;
            this.btnKeyClearSItem.Text = "一键删除图盾商品";
            this.btnKeyClearSItem.Click += new System.EventHandler(this.btnKeyClearSItem_Click);
            // 
            // btnKeyClearSPic
            // 
            this.btnKeyClearSPic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnKeyClearSPic.Location = new System.Drawing.Point(621, 14);
            this.btnKeyClearSPic.Name = "btnKeyClearSPic";
            this.btnKeyClearSPic.Size = new System.Drawing.Size(164, 25);
            this.btnKeyClearSPic.TabIndex = 3;
            this.btnKeyClearSPic.Text = "一键清理图盾图片";
            this.btnKeyClearSPic.Click += new System.EventHandler(this.btnKeyClearSPic_Click);
            // 
            // ShieldQuickCheckView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1098, 701);
            this.Controls.Add(this.splitContainer2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ShieldQuickCheckView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "图盾快速审核";
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItemInfo)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.tbcContent.ResumeLayout(false);
            this.tbpPC.ResumeLayout(false);
            this.tbpWireless.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView dgvItemInfo;
        private System.Windows.Forms.DataGridViewCheckBoxColumn selectd;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemId;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.FlowLayoutPanel flpSellPics;
        private System.Windows.Forms.FlowLayoutPanel flpMainPics;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnKeyClearSItem;
        private DevExpress.XtraEditors.SimpleButton btnKeyClearSPic;
        private DevExpress.XtraEditors.SimpleButton btnItemPicNext;
        private DevExpress.XtraEditors.SimpleButton btnItemPicLast;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.FlowLayoutPanel flpContentPics;
        private System.Windows.Forms.TabControl tbcContent;
        private System.Windows.Forms.TabPage tbpPC;
        private System.Windows.Forms.TabPage tbpWireless;
        private System.Windows.Forms.FlowLayoutPanel flpContWPics;
    }
}
