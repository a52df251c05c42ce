namespace Renrafen.Tool.Weidian.View
{
    partial class WeidianSellProView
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblError = new System.Windows.Forms.Label();
            this.flpVDSellProValues = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlSellPro = new System.Windows.Forms.Panel();
            this.txtSort = new DevExpress.XtraEditors.TextEdit();
            this.lblProNameError = new System.Windows.Forms.Label();
            this.picExit = new System.Windows.Forms.PictureBox();
            this.picAddProValue = new System.Windows.Forms.PictureBox();
            this.txtProName = new DevExpress.XtraEditors.TextEdit();
            this.ckbHasImg = new System.Windows.Forms.CheckBox();
            this.pnlSellPro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAddProValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblError
            // 
            this.lblError.AutoSize = true;
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Location = new System.Drawing.Point(456, 99);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(0, 12);
            this.lblError.TabIndex = 41;
            this.lblError.Visible = false;
            // 
            // flpVDSellProValues
            // 
            this.flpVDSellProValues.AutoScroll = true;
            this.flpVDSellProValues.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flpVDSellProValues.Location = new System.Drawing.Point(122, 9);
            this.flpVDSellProValues.Name = "flpVDSellProValues";
            this.flpVDSellProValues.Size = new System.Drawing.Size(677, 75);
            this.flpVDSellProValues.TabIndex = 40;
            // 
            // pnlSellPro
            // 
            this.pnlSellPro.BackColor = System.Drawing.Color.White;
            this.pnlSellPro.Controls.Add(this.txtSort);
            this.pnlSellPro.Controls.Add(this.lblProNameError);
            this.pnlSellPro.Controls.Add(this.lblError);
            this.pnlSellPro.Controls.Add(this.flpVDSellProValues);
            this.pnlSellPro.Controls.Add(this.picExit);
            this.pnlSellPro.Controls.Add(this.picAddProValue);
            this.pnlSellPro.Controls.Add(this.txtProName);
            this.pnlSellPro.Controls.Add(this.ckbHasImg);
            this.pnlSellPro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSellPro.Location = new System.Drawing.Point(0, 0);
            this.pnlSellPro.Name = "pnlSellPro";
            this.pnlSellPro.Size = new System.Drawing.Size(820, 125);
            this.pnlSellPro.TabIndex = 1;
            // 
            // txtSort
            // 
            this.txtSort.Location = new System.Drawing.Point(12, 10);
            this.txtSort.Name = "txtSort";
            this.txtSort.Properties.MaxLength = 10;
            this.txtSort.Size = new System.Drawing.Size(104, 21);
            this.txtSort.TabIndex = 44;
            this.txtSort.EditValueChanged += new System.EventHandler(this.txtSort_EditValueChanged);
            // 
            // lblProNameError
            // 
            this.lblProNameError.AutoSize = true;
            this.lblProNameError.ForeColor = System.Drawing.Color.Red;
            this.lblProNameError.Location = new System.Drawing.Point(125, 99);
            this.lblProNameError.Name = "lblProNameError";
            this.lblProNameError.Size = new System.Drawing.Size(11, 12);
            this.lblProNameError.TabIndex = 42;
            this.lblProNameError.Text = "1";
            this.lblProNameError.Visible = false;
            // 
            // picExit
            // 
            this.picExit.Image = global::Renrafen.Tool.Weidian.View.Properties.Resources.shut;
            this.picExit.Location = new System.Drawing.Point(803, 0);
            this.picExit.Name = "picExit";
            this.picExit.Size = new System.Drawing.Size(16, 16);
            this.picExit.TabIndex = 39;
            this.picExit.TabStop = false;
            this.picExit.Click += new System.EventHandler(this.picExit_Click);
            // 
            // picAddProValue
            // 
            this.picAddProValue.Image = global::Renrafen.Tool.Weidian.View.Properties.Resources.AddProValue;
            this.picAddProValue.Location = new System.Drawing.Point(758, 96);
            this.picAddProValue.Name = "picAddProValue";
            this.picAddProValue.Size = new System.Drawing.Size(50, 21);
            this.picAddProValue.TabIndex = 38;
            this.picAddProValue.TabStop = false;
            this.picAddProValue.Click += new System.EventHandler(this.picAddProValue_Click);
            // 
            // txtProName
            // 
            this.txtProName.Location = new System.Drawing.Point(643, 96);
            this.txtProName.Name = "txtProName";
            this.txtProName.Properties.MaxLength = 20;
            this.txtProName.Size = new System.Drawing.Size(108, 21);
            this.txtProName.TabIndex = 37;
            // 
            // ckbHasImg
            // 
            this.ckbHasImg.AutoSize = true;
            this.ckbHasImg.Location = new System.Drawing.Point(50, 37);
            this.ckbHasImg.Name = "ckbHasImg";
            this.ckbHasImg.Size = new System.Drawing.Size(72, 16);
            this.ckbHasImg.TabIndex = 45;
            this.ckbHasImg.Text = "添加图片";
            this.ckbHasImg.UseVisualStyleBackColor = true;
            this.ckbHasImg.CheckedChanged += new System.EventHandler(this.ckbHasImg_CheckedChanged);
            // 
            // WeidianSellProView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlSellPro);
            this.Name = "WeidianSellProView";
            this.Size = new System.Drawing.Size(820, 125);
            this.pnlSellPro.ResumeLayout(false);
            this.pnlSellPro.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAddProValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProName.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblError;
        public System.Windows.Forms.FlowLayoutPanel flpVDSellProValues;
        private System.Windows.Forms.PictureBox picExit;
        private System.Windows.Forms.Panel pnlSellPro;
        public System.Windows.Forms.Label lblProNameError;
        private System.Windows.Forms.PictureBox picAddProValue;
        private DevExpress.XtraEditors.TextEdit txtProName;
        public DevExpress.XtraEditors.TextEdit txtSort;
        private System.Windows.Forms.CheckBox ckbHasImg;
    }
}
