namespace Renrafen.Tool.ComModule.PicMove.View
{
    partial class PicMoveView
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblSpaceUsedInfo = new DevExpress.XtraEditors.LabelControl();
            this.btnMove = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.lnkCanBuyNewSpace = new System.Windows.Forms.LinkLabel();
            this.dgvMovePhotoList = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox();
            this.MoveState = new System.Windows.Forms.DataGridViewImageColumn();
            this.ItemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Remove = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Modify = new System.Windows.Forms.DataGridViewLinkColumn();
            this.RegainMove = new System.Windows.Forms.DataGridViewLinkColumn();
            this.ItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MovedMsg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.myGroupBox1 = new System.Windows.Forms.GroupBox();
            this.lblPictxt = new System.Windows.Forms.Label();
            this.nupdPicSize = new System.Windows.Forms.NumericUpDown();
            this.chKConfinePicSize = new System.Windows.Forms.CheckBox();
            this.lblShowText = new System.Windows.Forms.Label();
            this.chkMoveWeiboPic = new System.Windows.Forms.CheckBox();
            this.txtCategoryQianZui = new System.Windows.Forms.TextBox();
            this.renrafenProgressBar = new Renrafen.ToolBox.Controls.RenrafenProgressBar();
            this.txtCategoryName = new System.Windows.Forms.TextBox();
            this.chkboxAutoNext = new System.Windows.Forms.CheckBox();
            this.chkAutoClear = new System.Windows.Forms.CheckBox();
            this.btnCrtCategory = new DevExpress.XtraEditors.SimpleButton();
            this.btnUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.cobPicCategories = new System.Windows.Forms.ComboBox();
            this.cobSpaceType = new System.Windows.Forms.ComboBox();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.lblIntroduceInfo = new DevExpress.XtraEditors.LabelControl();
            this.lblMoveFinish = new DevExpress.XtraEditors.LabelControl();
            this.btnReMoveAndClear = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMovePhotoList)).BeginInit();
            this.myGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupdPicSize)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSpaceUsedInfo
            // 
            this.lblSpaceUsedInfo.Location = new System.Drawing.Point(20, 122);
            this.lblSpaceUsedInfo.Name = "lblSpaceUsedInfo";
            this.lblSpaceUsedInfo.Size = new System.Drawing.Size(4, 14);
            this.lblSpaceUsedInfo.TabIndex = 0;
            this.lblSpaceUsedInfo.Text = ".";
            // 
            // btnMove
            // 
            this.btnMove.Location = new System.Drawing.Point(583, 465);
            this.btnMove.Name = "btnMove";
            this.btnMove.Size = new System.Drawing.Size(75, 23);
            this.btnMove.TabIndex = 4;
            this.btnMove.Text = "立即搬家";
            this.btnMove.Click += new System.EventHandler(this.btnMove_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(664, 463);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 25);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lnkCanBuyNewSpace
            // 
            this.lnkCanBuyNewSpace.AutoSize = true;
            this.lnkCanBuyNewSpace.Location = new System.Drawing.Point(472, 121);
            this.lnkCanBuyNewSpace.Name = "lnkCanBuyNewSpace";
            this.lnkCanBuyNewSpace.Size = new System.Drawing.Size(103, 14);
            this.lnkCanBuyNewSpace.TabIndex = 1;
            this.lnkCanBuyNewSpace.TabStop = true;
            this.lnkCanBuyNewSpace.Text = "马上升级空间容量";
            this.lnkCanBuyNewSpace.Visible = false;
            this.lnkCanBuyNewSpace.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEnlargeSpace_LinkClicked);
            // 
            // dgvMovePhotoList
            // 
            this.dgvMovePhotoList.AllowUserToAddRows = false;
            this.dgvMovePhotoList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Info;
            this.dgvMovePhotoList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvMovePhotoList.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvMovePhotoList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvMovePhotoList.CheckBoxColumnVisible = false;
            this.dgvMovePhotoList.CheckedChangedWithRowSelected = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMovePhotoList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvMovePhotoList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvMovePhotoList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.MoveState,
            this.ItemId,
            this.Remove,
            this.Modify,
            this.RegainMove,
            this.ItemName,
            this.MovedMsg});
            this.dgvMovePhotoList.DispalyTotalInfo = true;
            this.dgvMovePhotoList.Location = new System.Drawing.Point(12, 12);
            this.dgvMovePhotoList.Name = "dgvMovePhotoList";
            this.dgvMovePhotoList.ReadOnly = true;
            this.dgvMovePhotoList.RowHeadersWidth = 60;
            this.dgvMovePhotoList.RowTemplate.Height = 18;
            this.dgvMovePhotoList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvMovePhotoList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMovePhotoList.Size = new System.Drawing.Size(727, 212);
            this.dgvMovePhotoList.TabIndex = 7;
            this.dgvMovePhotoList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMovePhotoList_CellContentClick);
            // 
            // MoveState
            // 
            this.MoveState.HeaderText = "";
            this.MoveState.Name = "MoveState";
            this.MoveState.ReadOnly = true;
            this.MoveState.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.MoveState.Width = 30;
            // 
            // ItemId
            // 
            this.ItemId.HeaderText = "ItemId";
            this.ItemId.Name = "ItemId";
            this.ItemId.ReadOnly = true;
            this.ItemId.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ItemId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ItemId.Visible = false;
            // 
            // Remove
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Remove.DefaultCellStyle = dataGridViewCellStyle3;
            this.Remove.HeaderText = "移除";
            this.Remove.Name = "Remove";
            this.Remove.ReadOnly = true;
            this.Remove.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Remove.Width = 50;
            // 
            // Modify
            // 
            this.Modify.HeaderText = "编辑";
            this.Modify.Name = "Modify";
            this.Modify.ReadOnly = true;
            this.Modify.Width = 50;
            // 
            // RegainMove
            // 
            this.RegainMove.HeaderText = "重新搬家";
            this.RegainMove.Name = "RegainMove";
            this.RegainMove.ReadOnly = true;
            this.RegainMove.Width = 80;
            // 
            // ItemName
            // 
            this.ItemName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ItemName.HeaderText = "商品名称";
            this.ItemName.Name = "ItemName";
            this.ItemName.ReadOnly = true;
            // 
            // MovedMsg
            // 
            this.MovedMsg.HeaderText = "搬家结果";
            this.MovedMsg.Name = "MovedMsg";
            this.MovedMsg.ReadOnly = true;
            this.MovedMsg.Width = 150;
            // 
            // myGroupBox1
            // 
            this.myGroupBox1.Controls.Add(this.lblPictxt);
            this.myGroupBox1.Controls.Add(this.nupdPicSize);
            this.myGroupBox1.Controls.Add(this.chKConfinePicSize);
            this.myGroupBox1.Controls.Add(this.lblShowText);
            this.myGroupBox1.Controls.Add(this.chkMoveWeiboPic);
            this.myGroupBox1.Controls.Add(this.txtCategoryQianZui);
            this.myGroupBox1.Controls.Add(this.renrafenProgressBar);
            this.myGroupBox1.Controls.Add(this.txtCategoryName);
            this.myGroupBox1.Controls.Add(this.chkboxAutoNext);
            this.myGroupBox1.Controls.Add(this.chkAutoClear);
            this.myGroupBox1.Controls.Add(this.btnCrtCategory);
            this.myGroupBox1.Controls.Add(this.btnUpdate);
            this.myGroupBox1.Controls.Add(this.cobPicCategories);
            this.myGroupBox1.Controls.Add(this.cobSpaceType);
            this.myGroupBox1.Controls.Add(this.label2);
            this.myGroupBox1.Controls.Add(this.label1);
            this.myGroupBox1.Controls.Add(this.lblIntroduceInfo);
            this.myGroupBox1.Controls.Add(this.lnkCanBuyNewSpace);
            this.myGroupBox1.Controls.Add(this.lblSpaceUsedInfo);
            this.myGroupBox1.Location = new System.Drawing.Point(12, 230);
            this.myGroupBox1.Name = "myGroupBox1";
            this.myGroupBox1.Size = new System.Drawing.Size(727, 223);
            this.myGroupBox1.TabIndex = 8;
            this.myGroupBox1.TabStop = false;
            this.myGroupBox1.Text = "商品图片管理";
            // 
            // lblPictxt
            // 
            this.lblPictxt.AutoSize = true;
            this.lblPictxt.Location = new System.Drawing.Point(534, 43);
            this.lblPictxt.Name = "lblPictxt";
            this.lblPictxt.Size = new System.Drawing.Size(119, 14);
            this.lblPictxt.TabIndex = 19;
            this.lblPictxt.Text = "像素,上传将自动压缩";
            // 
            // nupdPicSize
            // 
            this.nupdPicSize.Font = new System.Drawing.Font("Tahoma", 8F);
            this.nupdPicSize.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.nupdPicSize.Location = new System.Drawing.Point(483, 40);
            this.nupdPicSize.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nupdPicSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nupdPicSize.Name = "nupdPicSize";
            this.nupdPicSize.Size = new System.Drawing.Size(48, 20);
            this.nupdPicSize.TabIndex = 18;
            this.nupdPicSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nupdPicSize.Value = new decimal(new int[] {
            750,
            0,
            0,
            0});
            // 
            // chKConfinePicSize
            // 
            this.chKConfinePicSize.AutoSize = true;
            this.chKConfinePicSize.Checked = true;
            this.chKConfinePicSize.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chKConfinePicSize.ForeColor = System.Drawing.Color.Black;
            this.chKConfinePicSize.Location = new System.Drawing.Point(374, 42);
            this.chKConfinePicSize.Name = "chKConfinePicSize";
            this.chKConfinePicSize.Size = new System.Drawing.Size(110, 18);
            this.chKConfinePicSize.TabIndex = 17;
            this.chKConfinePicSize.Text = "将调整图片宽度";
            this.chKConfinePicSize.UseVisualStyleBackColor = true;
            // 
            // lblShowText
            // 
            this.lblShowText.AutoSize = true;
            this.lblShowText.Location = new System.Drawing.Point(17, 129);
            this.lblShowText.Name = "lblShowText";
            this.lblShowText.Size = new System.Drawing.Size(0, 14);
            this.lblShowText.TabIndex = 16;
            // 
            // chkMoveWeiboPic
            // 
            this.chkMoveWeiboPic.AutoSize = true;
            this.chkMoveWeiboPic.Checked = true;
            this.chkMoveWeiboPic.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMoveWeiboPic.ForeColor = System.Drawing.Color.Black;
            this.chkMoveWeiboPic.Location = new System.Drawing.Point(542, 17);
            this.chkMoveWeiboPic.Name = "chkMoveWeiboPic";
            this.chkMoveWeiboPic.Size = new System.Drawing.Size(146, 18);
            this.chkMoveWeiboPic.TabIndex = 14;
            this.chkMoveWeiboPic.Text = "搬家新浪微博地址图片";
            this.chkMoveWeiboPic.UseVisualStyleBackColor = true;
            this.chkMoveWeiboPic.Visible = false;
            // 
            // txtCategoryQianZui
            // 
            this.txtCategoryQianZui.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txtCategoryQianZui.Location = new System.Drawing.Point(620, 67);
            this.txtCategoryQianZui.MaxLength = 32;
            this.txtCategoryQianZui.Name = "txtCategoryQianZui";
            this.txtCategoryQianZui.Size = new System.Drawing.Size(101, 20);
            this.txtCategoryQianZui.TabIndex = 13;
            this.txtCategoryQianZui.Text = "云仓相册";
            this.txtCategoryQianZui.Visible = false;
            // 
            // renrafenProgressBar
            // 
            this.renrafenProgressBar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.renrafenProgressBar.Location = new System.Drawing.Point(6, 146);
            this.renrafenProgressBar.Name = "renrafenProgressBar";
            this.renrafenProgressBar.Size = new System.Drawing.Size(715, 70);
            this.renrafenProgressBar.TabIndex = 15;
            // 
            // txtCategoryName
            // 
            this.txtCategoryName.Location = new System.Drawing.Point(196, 117);
            this.txtCategoryName.Name = "txtCategoryName";
            this.txtCategoryName.Size = new System.Drawing.Size(66, 21);
            this.txtCategoryName.TabIndex = 12;
            this.txtCategoryName.Visible = false;
            // 
            // chkboxAutoNext
            // 
            this.chkboxAutoNext.AutoSize = true;
            this.chkboxAutoNext.Checked = true;
            this.chkboxAutoNext.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkboxAutoNext.ForeColor = System.Drawing.Color.Black;
            this.chkboxAutoNext.Location = new System.Drawing.Point(374, 68);
            this.chkboxAutoNext.Name = "chkboxAutoNext";
            this.chkboxAutoNext.Size = new System.Drawing.Size(246, 18);
            this.chkboxAutoNext.TabIndex = 11;
            this.chkboxAutoNext.Text = "分类满后，自动创建新分类，新分类前缀:";
            this.chkboxAutoNext.UseVisualStyleBackColor = true;
            this.chkboxAutoNext.Visible = false;
            // 
            // chkAutoClear
            // 
            this.chkAutoClear.AutoSize = true;
            this.chkAutoClear.Checked = true;
            this.chkAutoClear.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoClear.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.chkAutoClear.Location = new System.Drawing.Point(374, 17);
            this.chkAutoClear.Name = "chkAutoClear";
            this.chkAutoClear.Size = new System.Drawing.Size(158, 18);
            this.chkAutoClear.TabIndex = 10;
            this.chkAutoClear.Text = "自动清除搬家失败的图片";
            this.chkAutoClear.UseVisualStyleBackColor = true;
            // 
            // btnCrtCategory
            // 
            this.btnCrtCategory.Location = new System.Drawing.Point(141, 116);
            this.btnCrtCategory.Name = "btnCrtCategory";
            this.btnCrtCategory.Size = new System.Drawing.Size(50, 23);
            this.btnCrtCategory.TabIndex = 9;
            this.btnCrtCategory.Text = "新建";
            this.btnCrtCategory.Visible = false;
            this.btnCrtCategory.Click += new System.EventHandler(this.btnCrtCategory_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(306, 66);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(50, 23);
            this.btnUpdate.TabIndex = 9;
            this.btnUpdate.Text = "刷新";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // cobPicCategories
            // 
            this.cobPicCategories.FormattingEnabled = true;
            this.cobPicCategories.Location = new System.Drawing.Point(125, 66);
            this.cobPicCategories.Name = "cobPicCategories";
            this.cobPicCategories.Size = new System.Drawing.Size(175, 20);
            this.cobPicCategories.TabIndex = 7;
            // 
            // cobSpaceType
            // 
            this.cobSpaceType.FormattingEnabled = true;
            this.cobSpaceType.Location = new System.Drawing.Point(125, 17);
            this.cobSpaceType.Name = "cobSpaceType";
            this.cobSpaceType.Size = new System.Drawing.Size(175, 20);
            this.cobSpaceType.TabIndex = 7;
            this.cobSpaceType.SelectedIndexChanged += new System.EventHandler(this.cobSpaceType_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(22, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 14);
            this.label2.TabIndex = 6;
            this.label2.Text = "图片存放分类：";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(34, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 14);
            this.label1.TabIndex = 6;
            this.label1.Text = "图片保存到：";
            // 
            // lblIntroduceInfo
            // 
            this.lblIntroduceInfo.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.lblIntroduceInfo.Appearance.Options.UseForeColor = true;
            this.lblIntroduceInfo.Location = new System.Drawing.Point(20, 95);
            this.lblIntroduceInfo.Name = "lblIntroduceInfo";
            this.lblIntroduceInfo.Size = new System.Drawing.Size(652, 14);
            this.lblIntroduceInfo.TabIndex = 5;
            this.lblIntroduceInfo.Text = "图片搬家将会把存储在其他网站的图片复制到云仓相册中,同时系统会把商品详情中的图片链接替换成云仓相册地址";
            // 
            // lblMoveFinish
            // 
            this.lblMoveFinish.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblMoveFinish.Appearance.Options.UseForeColor = true;
            this.lblMoveFinish.Location = new System.Drawing.Point(14, 439);
            this.lblMoveFinish.Name = "lblMoveFinish";
            this.lblMoveFinish.Size = new System.Drawing.Size(4, 14);
            this.lblMoveFinish.TabIndex = 9;
            this.lblMoveFinish.Text = ".";
            // 
            // btnReMoveAndClear
            // 
            this.btnReMoveAndClear.Location = new System.Drawing.Point(408, 465);
            this.btnReMoveAndClear.Name = "btnReMoveAndClear";
            this.btnReMoveAndClear.Size = new System.Drawing.Size(169, 23);
            this.btnReMoveAndClear.TabIndex = 11;
            this.btnReMoveAndClear.Text = "重新搬家并自动清除失败图片";
            this.btnReMoveAndClear.Visible = false;
            this.btnReMoveAndClear.Click += new System.EventHandler(this.btnReMoveAndClear_Click);
            // 
            // PicMoveView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(754, 496);
            this.Controls.Add(this.btnReMoveAndClear);
            this.Controls.Add(this.lblMoveFinish);
            this.Controls.Add(this.myGroupBox1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnMove);
            this.Controls.Add(this.dgvMovePhotoList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "PicMoveView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "图片搬家( 将商品描述中的图片搬家到淘宝、拍拍或又拍图片空间中 )";
            this.Load += new System.EventHandler(this.PicMoveView_Load);
            this.SizeChanged += new System.EventHandler(this.PicMoveView_SizeChanged);
            this.VisibleChanged += new System.EventHandler(this.PicMoveView_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PicMoveView_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMovePhotoList)).EndInit();
            this.myGroupBox1.ResumeLayout(false);
            this.myGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupdPicSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblSpaceUsedInfo;
        private DevExpress.XtraEditors.SimpleButton btnMove;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private System.Windows.Forms.LinkLabel lnkCanBuyNewSpace;
        private Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox dgvMovePhotoList;
        private System.Windows.Forms.GroupBox myGroupBox1;
        private DevExpress.XtraEditors.LabelControl lblIntroduceInfo;
        private DevExpress.XtraEditors.LabelControl lblMoveFinish;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.SimpleButton btnUpdate;
        private System.Windows.Forms.ComboBox cobPicCategories;
        private System.Windows.Forms.ComboBox cobSpaceType;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.SimpleButton btnReMoveAndClear;
        private System.Windows.Forms.CheckBox chkAutoClear;
        private System.Windows.Forms.CheckBox chkboxAutoNext;
        private DevExpress.XtraEditors.SimpleButton btnCrtCategory;
        private System.Windows.Forms.TextBox txtCategoryName;
        private System.Windows.Forms.TextBox txtCategoryQianZui;
        private System.Windows.Forms.CheckBox chkMoveWeiboPic;
        private Renrafen.ToolBox.Controls.RenrafenProgressBar renrafenProgressBar;
        private System.Windows.Forms.DataGridViewImageColumn MoveState;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemId;
        private System.Windows.Forms.DataGridViewLinkColumn Remove;
        private System.Windows.Forms.DataGridViewLinkColumn Modify;
        private System.Windows.Forms.DataGridViewLinkColumn RegainMove;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn MovedMsg;
        private System.Windows.Forms.Label lblShowText;
        private System.Windows.Forms.CheckBox chKConfinePicSize;
        private System.Windows.Forms.NumericUpDown nupdPicSize;
        private System.Windows.Forms.Label lblPictxt;
    }
}
