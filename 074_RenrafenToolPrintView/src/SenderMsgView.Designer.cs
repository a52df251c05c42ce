namespace Renrafen.Tool.Print.View
{
    partial class SenderMsgView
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lbSenderName = new System.Windows.Forms.Label();
            this.txtSenderName = new System.Windows.Forms.TextBox();
            this.txtTel1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPostCode = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDetailAddress = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtTel2 = new System.Windows.Forms.TextBox();
            this.txtRemark = new System.Windows.Forms.TextBox();
            this.butAdd = new DevExpress.XtraEditors.SimpleButton();
            this.dgvSender = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.cbProvince = new System.Windows.Forms.ComboBox();
            this.cbCity = new System.Windows.Forms.ComboBox();
            this.cbArea = new System.Windows.Forms.ComboBox();
            this.lblId = new System.Windows.Forms.Label();
            this.butCancel = new DevExpress.XtraEditors.SimpleButton();
            this.butSave = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSender)).BeginInit();
            this.SuspendLayout();
            // 
            // lbSenderName
            // 
            this.lbSenderName.AutoSize = true;
            this.lbSenderName.Location = new System.Drawing.Point(12, 19);
            this.lbSenderName.Name = "lbSenderName";
            this.lbSenderName.Size = new System.Drawing.Size(67, 14);
            this.lbSenderName.TabIndex = 0;
            this.lbSenderName.Text = "发货人姓名";
            // 
            // txtSenderName
            // 
            this.txtSenderName.Location = new System.Drawing.Point(108, 16);
            this.txtSenderName.Name = "txtSenderName";
            this.txtSenderName.Size = new System.Drawing.Size(285, 21);
            this.txtSenderName.TabIndex = 1;
            // 
            // txtTel1
            // 
            this.txtTel1.Location = new System.Drawing.Point(108, 144);
            this.txtTel1.Name = "txtTel1";
            this.txtTel1.Size = new System.Drawing.Size(134, 21);
            this.txtTel1.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 187);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 14);
            this.label2.TabIndex = 2;
            this.label2.Text = "留言备注";
            // 
            // txtPostCode
            // 
            this.txtPostCode.Location = new System.Drawing.Point(108, 109);
            this.txtPostCode.Name = "txtPostCode";
            this.txtPostCode.Size = new System.Drawing.Size(285, 21);
            this.txtPostCode.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(24, 146);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 14);
            this.label3.TabIndex = 4;
            this.label3.Text = "联系方式";
            // 
            // txtDetailAddress
            // 
            this.txtDetailAddress.Location = new System.Drawing.Point(108, 75);
            this.txtDetailAddress.Name = "txtDetailAddress";
            this.txtDetailAddress.Size = new System.Drawing.Size(285, 21);
            this.txtDetailAddress.TabIndex = 7;
            this.txtDetailAddress.Text = "街道地址";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(48, 110);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(31, 14);
            this.label4.TabIndex = 6;
            this.label4.Text = "邮编";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 48);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 14);
            this.label5.TabIndex = 8;
            this.label5.Text = "发货人地址";
            // 
            // txtTel2
            // 
            this.txtTel2.Location = new System.Drawing.Point(252, 144);
            this.txtTel2.Name = "txtTel2";
            this.txtTel2.Size = new System.Drawing.Size(141, 21);
            this.txtTel2.TabIndex = 12;
            // 
            // txtRemark
            // 
            this.txtRemark.Location = new System.Drawing.Point(108, 171);
            this.txtRemark.Multiline = true;
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new System.Drawing.Size(285, 61);
            this.txtRemark.TabIndex = 13;
            // 
            // butAdd
            // 
            this.butAdd.Location = new System.Drawing.Point(412, 209);
            this.butAdd.Name = "butAdd";
            this.butAdd.Size = new System.Drawing.Size(75, 23);
            this.butAdd.TabIndex = 14;
            this.butAdd.Text = "添加";
            this.butAdd.Click += new System.EventHandler(this.butAdd_Click);
            // 
            // dgvSender
            // 
            this.dgvSender.BackgroundColor = System.Drawing.Color.White;
            this.dgvSender.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSender.Location = new System.Drawing.Point(27, 253);
            this.dgvSender.Name = "dgvSender";
            this.dgvSender.RowTemplate.Height = 23;
            this.dgvSender.Size = new System.Drawing.Size(730, 159);
            this.dgvSender.TabIndex = 15;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(80, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(14, 14);
            this.label1.TabIndex = 18;
            this.label1.Text = "*";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Red;
            this.label6.Location = new System.Drawing.Point(80, 50);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(14, 14);
            this.label6.TabIndex = 19;
            this.label6.Text = "*";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Red;
            this.label7.Location = new System.Drawing.Point(80, 113);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(14, 14);
            this.label7.TabIndex = 20;
            this.label7.Text = "*";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.Red;
            this.label8.Location = new System.Drawing.Point(80, 149);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(14, 14);
            this.label8.TabIndex = 21;
            this.label8.Text = "*";
            // 
            // cbProvince
            // 
            this.cbProvince.FormattingEnabled = true;
            this.cbProvince.Location = new System.Drawing.Point(108, 45);
            this.cbProvince.Name = "cbProvince";
            this.cbProvince.Size = new System.Drawing.Size(89, 20);
            this.cbProvince.TabIndex = 22;
            this.cbProvince.SelectedValueChanged += new System.EventHandler(this.cbProvince_SelectedValueChanged);
            // 
            // cbCity
            // 
            this.cbCity.FormattingEnabled = true;
            this.cbCity.Location = new System.Drawing.Point(209, 45);
            this.cbCity.Name = "cbCity";
            this.cbCity.Size = new System.Drawing.Size(90, 20);
            this.cbCity.TabIndex = 23;
            this.cbCity.SelectedValueChanged += new System.EventHandler(this.cbCity_SelectedValueChanged);
            // 
            // cbArea
            // 
            this.cbArea.FormattingEnabled = true;
            this.cbArea.Location = new System.Drawing.Point(308, 45);
            this.cbArea.Name = "cbArea";
            this.cbArea.Size = new System.Drawing.Size(85, 20);
            this.cbArea.TabIndex = 24;
            // 
            // lblId
            // 
            this.lblId.AutoSize = true;
            this.lblId.Location = new System.Drawing.Point(433, 16);
            this.lblId.Name = "lblId";
            this.lblId.Size = new System.Drawing.Size(14, 14);
            this.lblId.TabIndex = 25;
            this.lblId.Text = "0";
            this.lblId.Visible = false;
            // 
            // butCancel
            // 
            this.butCancel.Location = new System.Drawing.Point(683, 423);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(74, 23);
            this.butCancel.TabIndex = 34;
            this.butCancel.Text = "取消";
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // butSave
            // 
            this.butSave.Location = new System.Drawing.Point(557, 423);
            this.butSave.Name = "butSave";
            this.butSave.Size = new System.Drawing.Size(74, 23);
            this.butSave.TabIndex = 33;
            this.butSave.Text = "确定";
            this.butSave.Click += new System.EventHandler(this.butSave_Click);
            // 
            // SenderMsgView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(769, 455);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butSave);
            this.Controls.Add(this.lblId);
            this.Controls.Add(this.cbArea);
            this.Controls.Add(this.cbCity);
            this.Controls.Add(this.cbProvince);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvSender);
            this.Controls.Add(this.butAdd);
            this.Controls.Add(this.txtRemark);
            this.Controls.Add(this.txtTel2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtDetailAddress);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtPostCode);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtTel1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtSenderName);
            this.Controls.Add(this.lbSenderName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SenderMsgView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "发货人管理";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SenderMsgView_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSender)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbSenderName;
        private System.Windows.Forms.TextBox txtSenderName;
        private System.Windows.Forms.TextBox txtTel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtPostCode;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtDetailAddress;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtTel2;
        private System.Windows.Forms.TextBox txtRemark;
        private DevExpress.XtraEditors.SimpleButton butAdd;
        private System.Windows.Forms.DataGridView dgvSender;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cbProvince;
        private System.Windows.Forms.ComboBox cbCity;
        private System.Windows.Forms.ComboBox cbArea;
        private System.Windows.Forms.Label lblId;
        private DevExpress.XtraEditors.SimpleButton butCancel;
        private DevExpress.XtraEditors.SimpleButton butSave;
    }
}
