namespace Renrafen.Tool.ComModule.TransDetail.View
{
    partial class ShieldOperaView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.picBoxShield = new System.Windows.Forms.PictureBox();
            this.pnlResult = new System.Windows.Forms.Panel();
            this.lblResult = new System.Windows.Forms.Label();
            this.pnlOper = new System.Windows.Forms.Panel();
            this.btnReplace = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxShield)).BeginInit();
            this.pnlResult.SuspendLayout();
            this.pnlOper.SuspendLayout();
            this.SuspendLayout();
            // 
            // picBoxShield
            // 
            this.picBoxShield.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picBoxShield.Location = new System.Drawing.Point(0, 0);
            this.picBoxShield.Name = "picBoxShield";
            this.picBoxShield.Size = new System.Drawing.Size(155, 180);
            this.picBoxShield.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBoxShield.TabIndex = 0;
            this.picBoxShield.TabStop = false;
            this.picBoxShield.Click += new System.EventHandler(this.picBoxShield_Click);
            // 
            // pnlResult
            // 
            this.pnlResult.Controls.Add(this.lblResult);
            this.pnlResult.Location = new System.Drawing.Point(0, 74);
            this.pnlResult.Name = "pnlResult";
            this.pnlResult.Size = new System.Drawing.Size(155, 32);
            this.pnlResult.TabIndex = 37;
            // 
            // lblResult
            // 
            this.lblResult.AutoSize = true;
            this.lblResult.BackColor = System.Drawing.Color.Transparent;
            this.lblResult.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblResult.ForeColor = System.Drawing.Color.White;
            this.lblResult.Location = new System.Drawing.Point(58, 6);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(35, 19);
            this.lblResult.TabIndex = 0;
            this.lblResult.Text = "图盾";
            // 
            // pnlOper
            // 
            this.pnlOper.Controls.Add(this.btnReplace);
            this.pnlOper.Controls.Add(this.btnDelete);
            this.pnlOper.Location = new System.Drawing.Point(0, 147);
            this.pnlOper.Name = "pnlOper";
            this.pnlOper.Size = new System.Drawing.Size(155, 32);
            this.pnlOper.TabIndex = 38;
            this.pnlOper.Visible = false;
            // 
            // btnReplace
            // 
            this.btnReplace.BackColor = System.Drawing.Color.Gainsboro;
            this.btnReplace.FlatAppearance.BorderSize = 0;
            this.btnReplace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReplace.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReplace.Location = new System.Drawing.Point(93, 5);
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.Size = new System.Drawing.Size(45, 22);
            this.btnReplace.TabIndex = 1;
            this.btnReplace.Text = "替换";
            this.btnReplace.UseVisualStyleBackColor = false;
            this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.Color.Gainsboro;
            this.btnDelete.FlatAppearance.BorderSize = 0;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDelete.Location = new System.Drawing.Point(20, 5);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(45, 22);
            this.btnDelete.TabIndex = 0;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // ShieldOperaView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlOper);
            this.Controls.Add(this.pnlResult);
            this.Controls.Add(this.picBoxShield);
            this.Name = "ShieldOperaView";
            this.Size = new System.Drawing.Size(155, 180);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxShield)).EndInit();
            this.pnlResult.ResumeLayout(false);
            this.pnlResult.PerformLayout();
            this.pnlOper.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.PictureBox picBoxShield;
        private System.Windows.Forms.Panel pnlResult;
        private System.Windows.Forms.Label lblResult;
        private System.Windows.Forms.Panel pnlOper;
        private System.Windows.Forms.Button btnReplace;
        private System.Windows.Forms.Button btnDelete;
    }
}
