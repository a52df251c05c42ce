namespace Renrafen.Tool.SpacePictureClear.View
{
    partial class ChooseClearSpaceView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblShop = new System.Windows.Forms.Label();
            this.cboShop = new System.Windows.Forms.ComboBox();
            this.btnNext = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblShop
            // 
            this.lblShop.AutoSize = true;
            this.lblShop.Location = new System.Drawing.Point(30, 33);
            this.lblShop.Name = "lblShop";
            this.lblShop.TabIndex = 0;
            this.lblShop.Text = "要清理图片空间的淘宝店铺：";
            // 
            // cboShop
            // 
            this.cboShop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboShop.Location = new System.Drawing.Point(200, 30);
            this.cboShop.Name = "cboShop";
            this.cboShop.Size = new System.Drawing.Size(300, 20);
            this.cboShop.TabIndex = 1;
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(30, 70);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 2;
            this.btnNext.Text = "下一步";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // ChooseClearSpaceView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.cboShop);
            this.Controls.Add(this.lblShop);
            this.Name = "ChooseClearSpaceView";
            this.Size = new System.Drawing.Size(965, 600);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblShop;
        private System.Windows.Forms.ComboBox cboShop;
        private DevExpress.XtraEditors.SimpleButton btnNext;
    }
}
