// Per-tool copy of 137 Renrafen.Tool.UploadMoGuJie.View.GetShopIDForm (namespace changed).
namespace Renrafen.Tool.SnatchJD.View
{
    partial class GetShopIDForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtShopID = new System.Windows.Forms.TextBox();
            this.lblShowResult = new System.Windows.Forms.Label();
            this.lblSysType = new System.Windows.Forms.Label();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.cboSysID = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(37, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(239, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "请输入您要抓取淘宝/拍拍店铺的账号或网址";
            // 
            // txtShopID
            // 
            this.txtShopID.Location = new System.Drawing.Point(136, 76);
            this.txtShopID.Name = "txtShopID";
            this.txtShopID.Size = new System.Drawing.Size(221, 21);
            this.txtShopID.TabIndex = 2;
            this.txtShopID.TextChanged += new System.EventHandler(this.txtShopID_TextChanged);
            // 
            // lblShowResult
            // 
            this.lblShowResult.AutoSize = true;
            this.lblShowResult.ForeColor = System.Drawing.Color.Blue;
            this.lblShowResult.Location = new System.Drawing.Point(133, 110);
            this.lblShowResult.Name = "lblShowResult";
            this.lblShowResult.Size = new System.Drawing.Size(103, 14);
            this.lblShowResult.TabIndex = 1;
            this.lblShowResult.Text = "请输入店铺账号！";
            this.lblShowResult.Visible = false;
            // 
            // lblSysType
            // 
            this.lblSysType.Location = new System.Drawing.Point(-2, 65);
            this.lblSysType.Name = "lblSysType";
            this.lblSysType.Size = new System.Drawing.Size(132, 42);
            this.lblSysType.TabIndex = 1;
            this.lblSysType.Text = "店铺账号或网址";
            this.lblSysType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(201, 181);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(282, 181);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click_1);
            // 
            // cboSysID
            // 
            this.cboSysID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSysID.FormattingEnabled = true;
            this.cboSysID.Items.AddRange(new object[] {
            "淘宝",
            "拍拍"});
            this.cboSysID.Location = new System.Drawing.Point(136, 38);
            this.cboSysID.Name = "cboSysID";
            this.cboSysID.Size = new System.Drawing.Size(221, 20);
            this.cboSysID.TabIndex = 4;
            this.cboSysID.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(75, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 14);
            this.label2.TabIndex = 1;
            this.label2.Text = "所属平台";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(14, 143);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(355, 31);
            this.label3.TabIndex = 5;
            this.label3.Text = "注：由于阿里巴巴接口变更，目前已不支持整店抓取阿里巴巴数据       需要抓阿里巴巴数据的朋友请整页抓取或单个抓取";
            // 
            // GetShopIDForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(381, 216);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cboSysID);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblShowResult);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblSysType);
            this.Controls.Add(this.txtShopID);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GetShopIDForm";
            this.ShowInTaskbar = false;
            this.Text = "输入商铺";
            this.Load += new System.EventHandler(this.GetShopIDForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtShopID;
        private System.Windows.Forms.Label lblSysType;
        private System.Windows.Forms.Label lblShowResult;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.ComboBox cboSysID;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
    }
}
