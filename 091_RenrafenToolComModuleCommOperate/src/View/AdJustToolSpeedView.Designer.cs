namespace Renrafen.Tool.ComModule.CommOperate.View
{
    partial class AdJustToolSpeedView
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
            this.chkSNATCHJD = new DevExpress.XtraEditors.CheckEdit();
            this.chkCOPYTOALIBABA = new DevExpress.XtraEditors.CheckEdit();
            this.chkSNATCH = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.rdoRS = new System.Windows.Forms.RadioButton();
            this.rdoSW = new System.Windows.Forms.RadioButton();
            this.rdoS = new System.Windows.Forms.RadioButton();
            this.rdoDefault = new System.Windows.Forms.RadioButton();
            this.chkRemind = new DevExpress.XtraEditors.CheckEdit();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.chkSNATCHJD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCOPYTOALIBABA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSNATCH.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRemind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // chkSNATCHJD
            // 
            this.chkSNATCHJD.EditValue = true;
            this.chkSNATCHJD.Location = new System.Drawing.Point(290, 121);
            this.chkSNATCHJD.Name = "chkSNATCHJD";
            this.chkSNATCHJD.Properties.Caption = "抓取京东";
            this.chkSNATCHJD.Size = new System.Drawing.Size(83, 19);
            this.chkSNATCHJD.TabIndex = 24;
            // 
            // chkCOPYTOALIBABA
            // 
            this.chkCOPYTOALIBABA.EditValue = true;
            this.chkCOPYTOALIBABA.Location = new System.Drawing.Point(169, 121);
            this.chkCOPYTOALIBABA.Name = "chkCOPYTOALIBABA";
            this.chkCOPYTOALIBABA.Properties.Caption = "制作阿里数据包";
            this.chkCOPYTOALIBABA.Size = new System.Drawing.Size(113, 19);
            this.chkCOPYTOALIBABA.TabIndex = 23;
            // 
            // chkSNATCH
            // 
            this.chkSNATCH.EditValue = true;
            this.chkSNATCH.Location = new System.Drawing.Point(79, 121);
            this.chkSNATCH.Name = "chkSNATCH";
            this.chkSNATCH.Properties.Caption = "抓取商品";
            this.chkSNATCH.Size = new System.Drawing.Size(83, 19);
            this.chkSNATCH.TabIndex = 22;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(24, 94);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(72, 14);
            this.labelControl1.TabIndex = 21;
            this.labelControl1.Text = "生效工具选择";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(24, 42);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(196, 14);
            this.labelControl2.TabIndex = 20;
            this.labelControl2.Text = "工具处理下载、导出 速度线程数选择";
            // 
            // rdoRS
            // 
            this.rdoRS.AutoSize = true;
            this.rdoRS.Location = new System.Drawing.Point(249, 68);
            this.rdoRS.Name = "rdoRS";
            this.rdoRS.Size = new System.Drawing.Size(51, 18);
            this.rdoRS.TabIndex = 19;
            this.rdoRS.Tag = "1";
            this.rdoRS.Text = "20个";
            this.rdoRS.UseVisualStyleBackColor = true;
            // 
            // rdoSW
            // 
            this.rdoSW.AutoSize = true;
            this.rdoSW.Location = new System.Drawing.Point(194, 68);
            this.rdoSW.Name = "rdoSW";
            this.rdoSW.Size = new System.Drawing.Size(51, 18);
            this.rdoSW.TabIndex = 18;
            this.rdoSW.Tag = "1";
            this.rdoSW.Text = "15个";
            this.rdoSW.UseVisualStyleBackColor = true;
            // 
            // rdoS
            // 
            this.rdoS.AutoSize = true;
            this.rdoS.Location = new System.Drawing.Point(139, 68);
            this.rdoS.Name = "rdoS";
            this.rdoS.Size = new System.Drawing.Size(51, 18);
            this.rdoS.TabIndex = 17;
            this.rdoS.Tag = "1";
            this.rdoS.Text = "10个";
            this.rdoS.UseVisualStyleBackColor = true;
            // 
            // rdoDefault
            // 
            this.rdoDefault.AutoSize = true;
            this.rdoDefault.Checked = true;
            this.rdoDefault.Location = new System.Drawing.Point(83, 68);
            this.rdoDefault.Name = "rdoDefault";
            this.rdoDefault.Size = new System.Drawing.Size(44, 18);
            this.rdoDefault.TabIndex = 16;
            this.rdoDefault.TabStop = true;
            this.rdoDefault.Tag = "1";
            this.rdoDefault.Text = "5个";
            this.rdoDefault.UseVisualStyleBackColor = true;
            // 
            // chkRemind
            // 
            this.chkRemind.EditValue = true;
            this.chkRemind.Location = new System.Drawing.Point(20, 156);
            this.chkRemind.Name = "chkRemind";
            this.chkRemind.Properties.Caption = "不再提醒";
            this.chkRemind.Size = new System.Drawing.Size(74, 19);
            this.chkRemind.TabIndex = 25;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(379, 154);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 27;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(298, 154);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 26;
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl3.Appearance.Options.UseForeColor = true;
            this.labelControl3.Location = new System.Drawing.Point(26, 5);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(396, 28);
            this.labelControl3.TabIndex = 28;
            this.labelControl3.Text = "说明：针对电脑配置较高用户以及反馈下载淘宝导出淘宝数据包太慢问题；\r\n         给出速度处理选项、线程选择越高、速度越快.";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl4.Appearance.Options.UseForeColor = true;
            this.labelControl4.Location = new System.Drawing.Point(98, 158);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(178, 14);
            this.labelControl4.TabIndex = 29;
            this.labelControl4.Text = "(勾选后在次修改请到工具设置中)";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Renrafen.Tool.ComModule.CommOperate.Properties.Resources.toolSpeedSetICO;
            this.pictureBox1.Location = new System.Drawing.Point(90, 181);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(186, 33);
            this.pictureBox1.TabIndex = 30;
            this.pictureBox1.TabStop = false;
            // 
            // AdJustToolSpeedView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(462, 217);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.chkRemind);
            this.Controls.Add(this.chkSNATCHJD);
            this.Controls.Add(this.chkCOPYTOALIBABA);
            this.Controls.Add(this.chkSNATCH);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.rdoRS);
            this.Controls.Add(this.rdoSW);
            this.Controls.Add(this.rdoS);
            this.Controls.Add(this.rdoDefault);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "AdJustToolSpeedView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "调整工具运行效率";
            ((System.ComponentModel.ISupportInitialize)(this.chkSNATCHJD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCOPYTOALIBABA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSNATCH.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRemind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit chkSNATCHJD;
        private DevExpress.XtraEditors.CheckEdit chkCOPYTOALIBABA;
        private DevExpress.XtraEditors.CheckEdit chkSNATCH;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.Windows.Forms.RadioButton rdoRS;
        private System.Windows.Forms.RadioButton rdoSW;
        private System.Windows.Forms.RadioButton rdoS;
        private System.Windows.Forms.RadioButton rdoDefault;
        private DevExpress.XtraEditors.CheckEdit chkRemind;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
