namespace Renrafen.Tool.ComModule.ItemFilter.View {
    partial class KeyWordsCheckView {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent() {
            this.ckKeyWordsId = new System.Windows.Forms.CheckBox();
            this.lblKeyWordsName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ckKeyWordsId
            // 
            this.ckKeyWordsId.AutoSize = true;
            this.ckKeyWordsId.Location = new System.Drawing.Point(12, 8);
            this.ckKeyWordsId.Name = "ckKeyWordsId";
            this.ckKeyWordsId.Size = new System.Drawing.Size(15, 14);
            this.ckKeyWordsId.TabIndex = 0;
            this.ckKeyWordsId.UseVisualStyleBackColor = true;
            this.ckKeyWordsId.Click += new System.EventHandler(this.ckKeyWordsId_Click);
            // 
            // lblKeyWordsName
            // 
            this.lblKeyWordsName.AutoSize = true;
            this.lblKeyWordsName.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblKeyWordsName.Location = new System.Drawing.Point(31, 4);
            this.lblKeyWordsName.Name = "lblKeyWordsName";
            this.lblKeyWordsName.Size = new System.Drawing.Size(135, 20);
            this.lblKeyWordsName.TabIndex = 1;
            this.lblKeyWordsName.Text = "耐克耐克耐克耐克耐";
            // 
            // KeyWordsCheckView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblKeyWordsName);
            this.Controls.Add(this.ckKeyWordsId);
            this.Name = "KeyWordsCheckView";
            this.Size = new System.Drawing.Size(166, 28);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.CheckBox ckKeyWordsId;
        public System.Windows.Forms.Label lblKeyWordsName;
    }
}
