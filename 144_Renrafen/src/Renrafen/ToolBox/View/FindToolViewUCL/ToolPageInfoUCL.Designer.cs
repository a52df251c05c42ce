namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    partial class ToolPageInfoUCL
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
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
            this.SuspendLayout();
            // 
            // ToolPageInfoUCL
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "ToolPageInfoUCL";
            this.Size = new System.Drawing.Size(493, 31);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
