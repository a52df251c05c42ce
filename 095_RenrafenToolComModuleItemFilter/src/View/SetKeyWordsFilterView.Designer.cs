namespace Renrafen.Tool.ComModule.ItemFilter.View
{
    partial class SetKeyWordsFilterView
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
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.linkAllFalse = new System.Windows.Forms.LinkLabel();
            this.linkReverse = new System.Windows.Forms.LinkLabel();
            this.linkAll = new System.Windows.Forms.LinkLabel();
            this.btnAddKeyWord = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteUserKeyword = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Gray;
            this.label2.Location = new System.Drawing.Point(15, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(619, 38);
            this.label2.TabIndex = 7;
            this.label2.Text = "注：实际删除时,会根据输入的关键字信息,判断商品名称、品牌等信息是否包含关键字,如果包含,则删除过滤\r\n该商品";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(17, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(251, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "本功能可以快速删除您不想抓取/复制的商品。";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(19, 112);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(609, 291);
            this.flowLayoutPanel1.TabIndex = 11;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(17, 89);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(365, 12);
            this.label3.TabIndex = 12;
            this.label3.Text = "请勾选下面关键字或者单击“新增关键字”按钮进行设置关键字过滤";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(656, 420);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(74, 26);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(575, 420);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(74, 26);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // linkAllFalse
            // 
            this.linkAllFalse.AutoSize = true;
            this.linkAllFalse.Font = new System.Drawing.Font("Tahoma", 9F);
            this.linkAllFalse.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkAllFalse.Location = new System.Drawing.Point(92, 408);
            this.linkAllFalse.Name = "linkAllFalse";
            this.linkAllFalse.Size = new System.Drawing.Size(43, 14);
            this.linkAllFalse.TabIndex = 17;
            this.linkAllFalse.TabStop = true;
            this.linkAllFalse.Text = "全不选";
            this.linkAllFalse.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAllFalse_LinkClicked);
            // 
            // linkReverse
            // 
            this.linkReverse.AutoSize = true;
            this.linkReverse.Font = new System.Drawing.Font("Tahoma", 9F);
            this.linkReverse.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkReverse.Location = new System.Drawing.Point(57, 408);
            this.linkReverse.Name = "linkReverse";
            this.linkReverse.Size = new System.Drawing.Size(31, 14);
            this.linkReverse.TabIndex = 16;
            this.linkReverse.TabStop = true;
            this.linkReverse.Text = "反选";
            this.linkReverse.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkReverse_LinkClicked);
            // 
            // linkAll
            // 
            this.linkAll.AutoSize = true;
            this.linkAll.Font = new System.Drawing.Font("Tahoma", 9F);
            this.linkAll.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkAll.Location = new System.Drawing.Point(22, 408);
            this.linkAll.Name = "linkAll";
            this.linkAll.Size = new System.Drawing.Size(31, 14);
            this.linkAll.TabIndex = 15;
            this.linkAll.TabStop = true;
            this.linkAll.Text = "全选";
            this.linkAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAll_LinkClicked);
            // 
            // btnAddKeyWord
            // 
            this.btnAddKeyWord.Location = new System.Drawing.Point(641, 112);
            this.btnAddKeyWord.Name = "btnAddKeyWord";
            this.btnAddKeyWord.Size = new System.Drawing.Size(94, 28);
            this.btnAddKeyWord.TabIndex = 18;
            this.btnAddKeyWord.Text = "新增关键字";
            this.btnAddKeyWord.Click += new System.EventHandler(this.btnAddKeyWord_Click);
            // 
            // btnDeleteUserKeyword
            // 
            this.btnDeleteUserKeyword.Location = new System.Drawing.Point(641, 146);
            this.btnDeleteUserKeyword.Name = "btnDeleteUserKeyword";
            this.btnDeleteUserKeyword.Size = new System.Drawing.Size(94, 28);
            this.btnDeleteUserKeyword.TabIndex = 19;
            this.btnDeleteUserKeyword.Text = "删除关键字";
            this.btnDeleteUserKeyword.Click += new System.EventHandler(this.btnDeleteUserKeyword_Click);
            // 
            // SetKeyWordsFilterView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(744, 455);
            this.Controls.Add(this.btnDeleteUserKeyword);
            this.Controls.Add(this.btnAddKeyWord);
            this.Controls.Add(this.linkAllFalse);
            this.Controls.Add(this.linkReverse);
            this.Controls.Add(this.linkAll);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetKeyWordsFilterView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "智能过滤";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private System.Windows.Forms.LinkLabel linkAllFalse;
        private System.Windows.Forms.LinkLabel linkReverse;
        private System.Windows.Forms.LinkLabel linkAll;
        private DevExpress.XtraEditors.SimpleButton btnAddKeyWord;
        private DevExpress.XtraEditors.SimpleButton btnDeleteUserKeyword;
    }
}
