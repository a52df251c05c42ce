namespace Renrafen.Tool.Print.View
{
    partial class EditPrintDataView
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
            this.txtReceiverName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtReceiverTel = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtReceiverArea = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtReceiverAddress = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtReceiverPostCode = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtOrderCode = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtProductName = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtProductCount = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtUserDefine = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtWaybillId = new System.Windows.Forms.TextBox();
            this.labelTemplate = new System.Windows.Forms.Label();
            this.cmbTemplate = new System.Windows.Forms.ComboBox();
            this.butSave = new DevExpress.XtraEditors.SimpleButton();
            this.butCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "收件人：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtReceiverName
            // 
            this.txtReceiverName.Location = new System.Drawing.Point(110, 16);
            this.txtReceiverName.Name = "txtReceiverName";
            this.txtReceiverName.Size = new System.Drawing.Size(300, 22);
            this.txtReceiverName.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 14);
            this.label2.TabIndex = 2;
            this.label2.Text = "收件人电话：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtReceiverTel
            // 
            this.txtReceiverTel.Location = new System.Drawing.Point(110, 46);
            this.txtReceiverTel.Name = "txtReceiverTel";
            this.txtReceiverTel.Size = new System.Drawing.Size(300, 22);
            this.txtReceiverTel.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 14);
            this.label3.TabIndex = 4;
            this.label3.Text = "所在地区：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtReceiverArea
            // 
            this.txtReceiverArea.Location = new System.Drawing.Point(110, 76);
            this.txtReceiverArea.Name = "txtReceiverArea";
            this.txtReceiverArea.Size = new System.Drawing.Size(300, 22);
            this.txtReceiverArea.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(16, 110);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 14);
            this.label4.TabIndex = 6;
            this.label4.Text = "收件人地址：";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtReceiverAddress
            // 
            this.txtReceiverAddress.Location = new System.Drawing.Point(110, 106);
            this.txtReceiverAddress.Name = "txtReceiverAddress";
            this.txtReceiverAddress.Size = new System.Drawing.Size(300, 22);
            this.txtReceiverAddress.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(16, 140);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 14);
            this.label5.TabIndex = 8;
            this.label5.Text = "邮编：";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtReceiverPostCode
            // 
            this.txtReceiverPostCode.Location = new System.Drawing.Point(110, 136);
            this.txtReceiverPostCode.Name = "txtReceiverPostCode";
            this.txtReceiverPostCode.Size = new System.Drawing.Size(300, 22);
            this.txtReceiverPostCode.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(16, 170);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(90, 14);
            this.label6.TabIndex = 10;
            this.label6.Text = "订单编号：";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtOrderCode
            // 
            this.txtOrderCode.Location = new System.Drawing.Point(110, 166);
            this.txtOrderCode.Name = "txtOrderCode";
            this.txtOrderCode.Size = new System.Drawing.Size(300, 22);
            this.txtOrderCode.TabIndex = 11;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(16, 200);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(90, 14);
            this.label7.TabIndex = 12;
            this.label7.Text = "商品名称：";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProductName
            // 
            this.txtProductName.Location = new System.Drawing.Point(110, 196);
            this.txtProductName.Name = "txtProductName";
            this.txtProductName.Size = new System.Drawing.Size(300, 22);
            this.txtProductName.TabIndex = 13;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(16, 230);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(90, 14);
            this.label8.TabIndex = 14;
            this.label8.Text = "商品数量：";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProductCount
            // 
            this.txtProductCount.Location = new System.Drawing.Point(110, 226);
            this.txtProductCount.Name = "txtProductCount";
            this.txtProductCount.Size = new System.Drawing.Size(300, 22);
            this.txtProductCount.TabIndex = 15;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(16, 260);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(90, 14);
            this.label9.TabIndex = 16;
            this.label9.Text = "备注：";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtUserDefine
            // 
            this.txtUserDefine.Location = new System.Drawing.Point(110, 256);
            this.txtUserDefine.Name = "txtUserDefine";
            this.txtUserDefine.Size = new System.Drawing.Size(300, 22);
            this.txtUserDefine.TabIndex = 17;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(16, 290);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(90, 14);
            this.label10.TabIndex = 18;
            this.label10.Text = "运单号：";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWaybillId
            // 
            this.txtWaybillId.Location = new System.Drawing.Point(110, 286);
            this.txtWaybillId.Name = "txtWaybillId";
            this.txtWaybillId.Size = new System.Drawing.Size(300, 22);
            this.txtWaybillId.TabIndex = 19;
            // 
            // labelTemplate
            // 
            this.labelTemplate.Location = new System.Drawing.Point(16, 320);
            this.labelTemplate.Name = "labelTemplate";
            this.labelTemplate.Size = new System.Drawing.Size(90, 14);
            this.labelTemplate.TabIndex = 20;
            this.labelTemplate.Text = "快递单模板：";
            this.labelTemplate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbTemplate
            // 
            this.cmbTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTemplate.Location = new System.Drawing.Point(110, 316);
            this.cmbTemplate.Name = "cmbTemplate";
            this.cmbTemplate.Size = new System.Drawing.Size(200, 22);
            this.cmbTemplate.TabIndex = 21;
            // 
            // butSave
            // 
            this.butSave.Location = new System.Drawing.Point(254, 356);
            this.butSave.Name = "butSave";
            this.butSave.Size = new System.Drawing.Size(75, 25);
            this.butSave.TabIndex = 22;
            this.butSave.Text = "保存";
            this.butSave.Click += new System.EventHandler(this.butSave_Click);
            // 
            // butCancel
            // 
            this.butCancel.Location = new System.Drawing.Point(335, 356);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 25);
            this.butCancel.TabIndex = 23;
            this.butCancel.Text = "取消";
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // EditPrintDataView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(430, 396);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtReceiverName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtReceiverTel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtReceiverArea);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtReceiverAddress);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtReceiverPostCode);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtOrderCode);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtProductName);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtProductCount);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtUserDefine);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtWaybillId);
            this.Controls.Add(this.labelTemplate);
            this.Controls.Add(this.cmbTemplate);
            this.Controls.Add(this.butSave);
            this.Controls.Add(this.butCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditPrintDataView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "修改快递单信息";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtReceiverName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtReceiverTel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtReceiverArea;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtReceiverAddress;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtReceiverPostCode;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtOrderCode;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtProductName;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtProductCount;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtUserDefine;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtWaybillId;
        private System.Windows.Forms.Label labelTemplate;
        private System.Windows.Forms.ComboBox cmbTemplate;
        private DevExpress.XtraEditors.SimpleButton butSave;
        private DevExpress.XtraEditors.SimpleButton butCancel;
    }
}
