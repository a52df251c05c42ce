namespace Renrafen.Tool.ComModule.Batch.View
{
    partial class Code_EditAllPaipaiUC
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txtReplaceAll = new DevExpress.XtraEditors.TextEdit();
            this.myLabel1 = new DevExpress.XtraEditors.LabelControl();
            this.chkEditSellProCode = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReplaceAll.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditSellProCode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtReplaceAll
            // 
            this.txtReplaceAll.Location = new System.Drawing.Point(97, 26);
            this.txtReplaceAll.Name = "txtReplaceAll";
            this.txtReplaceAll.Size = new System.Drawing.Size(414, 21);
            this.txtReplaceAll.TabIndex = 26;
            // 
            // myLabel1
            // 
            this.myLabel1.Location = new System.Drawing.Point(19, 29);
            this.myLabel1.Name = "myLabel1";
            this.myLabel1.Size = new System.Drawing.Size(72, 14);
            this.myLabel1.TabIndex = 27;
            this.myLabel1.Text = "全部更换为：";
            // 
            // chkEditSellProCode
            // 
            this.chkEditSellProCode.Location = new System.Drawing.Point(17, 89);
            this.chkEditSellProCode.Name = "chkEditSellProCode";
            this.chkEditSellProCode.Properties.Caption = "同时修改销售属性商家编码";
            this.chkEditSellProCode.Size = new System.Drawing.Size(168, 19);
            this.chkEditSellProCode.TabIndex = 101;
            // 
            // Code_EditAllPaipaiUC
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkEditSellProCode);
            this.Controls.Add(this.myLabel1);
            this.Controls.Add(this.txtReplaceAll);
            this.Name = "Code_EditAllPaipaiUC";
            this.Size = new System.Drawing.Size(586, 111);
            ((System.ComponentModel.ISupportInitialize)(this.txtReplaceAll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditSellProCode.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.TextEdit txtReplaceAll;
        private DevExpress.XtraEditors.LabelControl myLabel1;
        private DevExpress.XtraEditors.CheckEdit chkEditSellProCode;

    }
}
