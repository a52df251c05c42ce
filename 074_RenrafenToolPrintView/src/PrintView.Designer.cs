namespace Renrafen.Tool.Print.View
{
    partial class PrintView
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
            this.label1 = new System.Windows.Forms.Label();
            this.txtSender = new System.Windows.Forms.TextBox();
            this.butSelectSender = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new System.Windows.Forms.Label();
            this.cbmTemplate = new System.Windows.Forms.ComboBox();
            this.butTemplate = new DevExpress.XtraEditors.SimpleButton();
            this.label3 = new System.Windows.Forms.Label();
            this.rbNullLine = new System.Windows.Forms.RadioButton();
            this.rbAllLine = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtStartShipNum = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.ckMergePrint = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.butPrint = new DevExpress.XtraEditors.SimpleButton();
            this.butCancel = new DevExpress.XtraEditors.SimpleButton();
            this.butPrew = new DevExpress.XtraEditors.SimpleButton();
            this.chkAutoFillShipId = new System.Windows.Forms.CheckBox();
            this.cmbRule = new System.Windows.Forms.ComboBox();
            this.lblResult = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(32, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "发货人信息";
            // 
            // txtSender
            // 
            this.txtSender.Location = new System.Drawing.Point(108, 8);
            this.txtSender.Multiline = true;
            this.txtSender.Name = "txtSender";
            this.txtSender.Size = new System.Drawing.Size(231, 75);
            this.txtSender.TabIndex = 1;
            // 
            // butSelectSender
            // 
            this.butSelectSender.Location = new System.Drawing.Point(362, 8);
            this.butSelectSender.Name = "butSelectSender";
            this.butSelectSender.Size = new System.Drawing.Size(75, 25);
            this.butSelectSender.TabIndex = 60;
            this.butSelectSender.Text = "选择";
            this.butSelectSender.Click += new System.EventHandler(this.butSelectSender_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(32, 110);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 14);
            this.label2.TabIndex = 61;
            this.label2.Text = "运单模板";
            // 
            // cbmTemplate
            // 
            this.cbmTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbmTemplate.FormattingEnabled = true;
            this.cbmTemplate.Location = new System.Drawing.Point(108, 108);
            this.cbmTemplate.Name = "cbmTemplate";
            this.cbmTemplate.Size = new System.Drawing.Size(273, 20);
            this.cbmTemplate.TabIndex = 62;
            // 
            // butTemplate
            // 
            this.butTemplate.Location = new System.Drawing.Point(401, 104);
            this.butTemplate.Name = "butTemplate";
            this.butTemplate.Size = new System.Drawing.Size(95, 25);
            this.butTemplate.TabIndex = 63;
            this.butTemplate.Text = "模板设置";
            this.butTemplate.Click += new System.EventHandler(this.butTemplate_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Enabled = false;
            this.label3.Location = new System.Drawing.Point(69, 195);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(91, 14);
            this.label3.TabIndex = 64;
            this.label3.Text = "运单号填充范围";
            // 
            // rbNullLine
            // 
            this.rbNullLine.AutoSize = true;
            this.rbNullLine.Enabled = false;
            this.rbNullLine.Location = new System.Drawing.Point(174, 193);
            this.rbNullLine.Name = "rbNullLine";
            this.rbNullLine.Size = new System.Drawing.Size(73, 18);
            this.rbNullLine.TabIndex = 65;
            this.rbNullLine.TabStop = true;
            this.rbNullLine.Text = "填充空行";
            this.rbNullLine.UseVisualStyleBackColor = true;
            // 
            // rbAllLine
            // 
            this.rbAllLine.AutoSize = true;
            this.rbAllLine.Enabled = false;
            this.rbAllLine.Location = new System.Drawing.Point(266, 193);
            this.rbAllLine.Name = "rbAllLine";
            this.rbAllLine.Size = new System.Drawing.Size(85, 18);
            this.rbAllLine.TabIndex = 66;
            this.rbAllLine.TabStop = true;
            this.rbAllLine.Text = "填充所有行";
            this.rbAllLine.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Enabled = false;
            this.label4.Location = new System.Drawing.Point(69, 243);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(91, 14);
            this.label4.TabIndex = 67;
            this.label4.Text = "运单号生成规则";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Enabled = false;
            this.label5.Location = new System.Drawing.Point(169, 243);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 14);
            this.label5.TabIndex = 68;
            this.label5.Text = "起始运单号";
            // 
            // txtStartShipNum
            // 
            this.txtStartShipNum.Enabled = false;
            this.txtStartShipNum.Location = new System.Drawing.Point(245, 240);
            this.txtStartShipNum.Name = "txtStartShipNum";
            this.txtStartShipNum.Size = new System.Drawing.Size(138, 21);
            this.txtStartShipNum.TabIndex = 69;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Enabled = false;
            this.label6.Location = new System.Drawing.Point(398, 243);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(55, 14);
            this.label6.TabIndex = 70;
            this.label6.Text = "顺序递增";
            // 
            // ckMergePrint
            // 
            this.ckMergePrint.AutoSize = true;
            this.ckMergePrint.Location = new System.Drawing.Point(35, 286);
            this.ckMergePrint.Name = "ckMergePrint";
            this.ckMergePrint.Size = new System.Drawing.Size(74, 18);
            this.ckMergePrint.TabIndex = 72;
            this.ckMergePrint.Text = "合并打印";
            this.ckMergePrint.UseVisualStyleBackColor = true;
            this.ckMergePrint.Click += new System.EventHandler(this.ckMergePrint_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Brown;
            this.label7.Location = new System.Drawing.Point(115, 287);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(187, 14);
            this.label7.TabIndex = 73;
            this.label7.Text = "仅收件人信息完全一致时合并有效";
            // 
            // butPrint
            // 
            this.butPrint.Location = new System.Drawing.Point(413, 351);
            this.butPrint.Name = "butPrint";
            this.butPrint.Size = new System.Drawing.Size(75, 25);
            this.butPrint.TabIndex = 74;
            this.butPrint.Text = "打印";
            this.butPrint.Click += new System.EventHandler(this.butPrint_Click);
            // 
            // butCancel
            // 
            this.butCancel.Location = new System.Drawing.Point(522, 351);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 25);
            this.butCancel.TabIndex = 75;
            this.butCancel.Text = "取消";
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // butPrew
            // 
            this.butPrew.Location = new System.Drawing.Point(306, 351);
            this.butPrew.Name = "butPrew";
            this.butPrew.Size = new System.Drawing.Size(75, 25);
            this.butPrew.TabIndex = 76;
            this.butPrew.Text = "预览";
            this.butPrew.Click += new System.EventHandler(this.butPrew_Click);
            // 
            // chkAutoFillShipId
            // 
            this.chkAutoFillShipId.AutoSize = true;
            this.chkAutoFillShipId.Location = new System.Drawing.Point(35, 156);
            this.chkAutoFillShipId.Name = "chkAutoFillShipId";
            this.chkAutoFillShipId.Size = new System.Drawing.Size(110, 18);
            this.chkAutoFillShipId.TabIndex = 78;
            this.chkAutoFillShipId.Text = "自动填充运单号";
            this.chkAutoFillShipId.UseVisualStyleBackColor = true;
            this.chkAutoFillShipId.Click += new System.EventHandler(this.chkAutoFillShipId_Click);
            // 
            // cmbRule
            // 
            this.cmbRule.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.cmbRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRule.FormattingEnabled = true;
            this.cmbRule.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.cmbRule.Location = new System.Drawing.Point(459, 240);
            this.cmbRule.Name = "cmbRule";
            this.cmbRule.Size = new System.Drawing.Size(87, 20);
            this.cmbRule.TabIndex = 79;
            // 
            // lblResult
            // 
            this.lblResult.AutoSize = true;
            this.lblResult.Enabled = false;
            this.lblResult.Location = new System.Drawing.Point(307, 287);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(62, 14);
            this.lblResult.TabIndex = 80;
            this.lblResult.Text = "5条已合并";
            this.lblResult.Visible = false;
            // 
            // PrintView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(613, 387);
            this.Controls.Add(this.lblResult);
            this.Controls.Add(this.cmbRule);
            this.Controls.Add(this.chkAutoFillShipId);
            this.Controls.Add(this.butPrew);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butPrint);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.ckMergePrint);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtStartShipNum);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.rbAllLine);
            this.Controls.Add(this.rbNullLine);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.butTemplate);
            this.Controls.Add(this.cbmTemplate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.butSelectSender);
            this.Controls.Add(this.txtSender);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "打印快递单";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PrintView_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSender;
        private DevExpress.XtraEditors.SimpleButton butSelectSender;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbmTemplate;
        private DevExpress.XtraEditors.SimpleButton butTemplate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton rbNullLine;
        private System.Windows.Forms.RadioButton rbAllLine;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtStartShipNum;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox ckMergePrint;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraEditors.SimpleButton butPrint;
        private DevExpress.XtraEditors.SimpleButton butCancel;
        private DevExpress.XtraEditors.SimpleButton butPrew;
        private System.Windows.Forms.CheckBox chkAutoFillShipId;
        private System.Windows.Forms.ComboBox cmbRule;
        private System.Windows.Forms.Label lblResult;
    }
}
