namespace Renrafen.Tool.ComModule.Item.View
{
    partial class SellPropertyTaobaoView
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

        private void InitializeComponent()
        {
            this.wbSellProperty = new System.Windows.Forms.WebBrowser();
            this.lblLoading = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // wbSellProperty
            // 
            this.wbSellProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbSellProperty.Location = new System.Drawing.Point(0, 0);
            this.wbSellProperty.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbSellProperty.Name = "wbSellProperty";
            this.wbSellProperty.Size = new System.Drawing.Size(265, 274);
            this.wbSellProperty.TabIndex = 0;
            // 
            // lblLoading
            // 
            this.lblLoading.Appearance.BackColor = System.Drawing.Color.White;
            this.lblLoading.Appearance.Options.UseBackColor = true;
            this.lblLoading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLoading.Location = new System.Drawing.Point(0, 0);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new System.Drawing.Size(112, 14);
            this.lblLoading.TabIndex = 3;
            this.lblLoading.Text = "正在加载销售属性....";
            this.lblLoading.Visible = false;
            // 
            // SellPropertyTaobaoView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.lblLoading);
            this.Controls.Add(this.wbSellProperty);
            this.Name = "SellPropertyTaobaoView";
            this.Size = new System.Drawing.Size(265, 274);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.WebBrowser wbSellProperty;
        private DevExpress.XtraEditors.LabelControl lblLoading;
    }
}
