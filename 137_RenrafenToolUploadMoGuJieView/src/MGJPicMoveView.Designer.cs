namespace Renrafen.Tool.UploadMoGuJie.View
{
    partial class MGJPicMoveView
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

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle alternatingRowsCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle columnHeadersCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle removeCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvMovePhotoList = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox();
            this.MoveState = new System.Windows.Forms.DataGridViewImageColumn();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ItemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Remove = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Modify = new System.Windows.Forms.DataGridViewLinkColumn();
            this.RegainMove = new System.Windows.Forms.DataGridViewLinkColumn();
            this.ItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MovedMsg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.renrafenProgressBar = new Renrafen.ToolBox.Controls.RenrafenProgressBar();
            this.btnReMoveAndClear = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnMove = new DevExpress.XtraEditors.SimpleButton();
            this.chkAutoClear = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMovePhotoList)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvMovePhotoList
            // 
            this.dgvMovePhotoList.AllowUserToAddRows = false;
            this.dgvMovePhotoList.AllowUserToDeleteRows = false;
            alternatingRowsCellStyle.BackColor = System.Drawing.SystemColors.Info;
            this.dgvMovePhotoList.AlternatingRowsDefaultCellStyle = alternatingRowsCellStyle;
            this.dgvMovePhotoList.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvMovePhotoList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvMovePhotoList.CheckBoxColumnVisible = false;
            this.dgvMovePhotoList.CheckedChangedWithRowSelected = true;
            columnHeadersCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            columnHeadersCellStyle.BackColor = System.Drawing.SystemColors.Control;
            columnHeadersCellStyle.Font = new System.Drawing.Font("Tahoma", 9F);
            columnHeadersCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeadersCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeadersCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeadersCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMovePhotoList.ColumnHeadersDefaultCellStyle = columnHeadersCellStyle;
            this.dgvMovePhotoList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvMovePhotoList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.MoveState,
            this.id,
            this.ItemId,
            this.Remove,
            this.Modify,
            this.RegainMove,
            this.ItemName,
            this.MovedMsg});
            this.dgvMovePhotoList.DispalyTotalInfo = true;
            this.dgvMovePhotoList.Location = new System.Drawing.Point(9, 12);
            this.dgvMovePhotoList.Name = "dgvMovePhotoList";
            this.dgvMovePhotoList.ReadOnly = true;
            this.dgvMovePhotoList.RowHeadersWidth = 60;
            this.dgvMovePhotoList.RowTemplate.Height = 18;
            this.dgvMovePhotoList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvMovePhotoList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMovePhotoList.Size = new System.Drawing.Size(727, 300);
            this.dgvMovePhotoList.TabIndex = 8;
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
            // id
            // 
            this.id.HeaderText = "id";
            this.id.Name = "id";
            this.id.ReadOnly = true;
            this.id.Visible = false;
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
            removeCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Remove.DefaultCellStyle = removeCellStyle;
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
            this.ItemName.HeaderText = "商品名称";
            this.ItemName.Name = "ItemName";
            this.ItemName.ReadOnly = true;
            this.ItemName.Width = 205;
            // 
            // MovedMsg
            // 
            this.MovedMsg.HeaderText = "搬家结果";
            this.MovedMsg.Name = "MovedMsg";
            this.MovedMsg.ReadOnly = true;
            this.MovedMsg.Width = 250;
            // 
            // renrafenProgressBar
            // 
            this.renrafenProgressBar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.renrafenProgressBar.Location = new System.Drawing.Point(15, 355);
            this.renrafenProgressBar.Name = "renrafenProgressBar";
            this.renrafenProgressBar.Size = new System.Drawing.Size(715, 70);
            this.renrafenProgressBar.TabIndex = 16;
            // 
            // btnReMoveAndClear
            // 
            this.btnReMoveAndClear.Location = new System.Drawing.Point(490, 451);
            this.btnReMoveAndClear.Name = "btnReMoveAndClear";
            this.btnReMoveAndClear.Size = new System.Drawing.Size(78, 23);
            this.btnReMoveAndClear.TabIndex = 19;
            this.btnReMoveAndClear.Text = "重新搬家";
            this.btnReMoveAndClear.Visible = false;
            this.btnReMoveAndClear.Click += new System.EventHandler(this.btnReMoveAndClear_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(655, 449);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 25);
            this.btnClose.TabIndex = 18;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnMove
            // 
            this.btnMove.Location = new System.Drawing.Point(574, 451);
            this.btnMove.Name = "btnMove";
            this.btnMove.Size = new System.Drawing.Size(75, 23);
            this.btnMove.TabIndex = 17;
            this.btnMove.Text = "立即搬家";
            this.btnMove.Click += new System.EventHandler(this.btnMove_Click);
            // 
            // chkAutoClear
            // 
            this.chkAutoClear.AutoSize = true;
            this.chkAutoClear.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.chkAutoClear.Location = new System.Drawing.Point(28, 331);
            this.chkAutoClear.Name = "chkAutoClear";
            this.chkAutoClear.Size = new System.Drawing.Size(158, 18);
            this.chkAutoClear.TabIndex = 20;
            this.chkAutoClear.Text = "自动清除搬家失败的图片";
            this.chkAutoClear.UseVisualStyleBackColor = true;
            this.chkAutoClear.Visible = false;
            // 
            // MGJPicMoveView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(744, 486);
            this.Controls.Add(this.chkAutoClear);
            this.Controls.Add(this.btnReMoveAndClear);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnMove);
            this.Controls.Add(this.renrafenProgressBar);
            this.Controls.Add(this.dgvMovePhotoList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VDPicMoveView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "图片搬家";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MGJPicMoveView_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMovePhotoList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox dgvMovePhotoList;
        private Renrafen.ToolBox.Controls.RenrafenProgressBar renrafenProgressBar;
        private DevExpress.XtraEditors.SimpleButton btnReMoveAndClear;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.SimpleButton btnMove;
        private System.Windows.Forms.CheckBox chkAutoClear;
        private System.Windows.Forms.DataGridViewImageColumn MoveState;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemId;
        private System.Windows.Forms.DataGridViewLinkColumn Remove;
        private System.Windows.Forms.DataGridViewLinkColumn Modify;
        private System.Windows.Forms.DataGridViewLinkColumn RegainMove;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn MovedMsg;
    }
}
