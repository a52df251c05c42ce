// Per-tool copy of 137 Renrafen.Tool.UploadMoGuJie.View.SnatchHelp (namespace changed).
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renrafen.Tool.SnatchPDD.View
{
    /// <summary>
    /// 整页抓取帮助界面
    /// </summary>
    public class SnatchHelp : XtraForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Read only when the "我明白了" button is clicked; its state becomes the saved setting.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox1;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnViewHelp;


        /// <summary>
        /// Components are released only on an explicit Dispose and only if the container exists;
        /// base.Dispose runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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

            this.label1 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnViewHelp = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(12, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(343, 44);
            this.label1.TabIndex = 0;
            this.label1.Text = "      为确保抓取到淘宝/天猫网页中的所有商品，请在整页抓取商品前，将浏览器的滚动条拉到最下面。并在等待几秒钟后，重新单击“抓取整页商品”按钮。";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(15, 115);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(98, 18);
            this.checkBox1.TabIndex = 1;
            this.checkBox1.Text = "下次不再提示";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(132, 115);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(87, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "我明白了";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnViewHelp
            // 
            this.btnViewHelp.Location = new System.Drawing.Point(225, 115);
            this.btnViewHelp.Name = "btnViewHelp";
            this.btnViewHelp.Size = new System.Drawing.Size(127, 23);
            this.btnViewHelp.TabIndex = 3;
            this.btnViewHelp.Text = "不明白，我要看帮助";
            this.btnViewHelp.Click += new System.EventHandler(this.btnViewHelp_Click);
            //
            // SnatchHelp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(364, 151);
            this.Controls.Add(this.btnViewHelp);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SnatchHelp";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "整页抓取提示";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// The icon is set after InitializeComponent so the designer settings do not replace it.
        /// </summary>
        public SnatchHelp()
        {
            // The controls are created before the icon is set.
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }
        /// <summary>
        /// 我同意操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The value is stored for the current user under AppConfig, section Snatch, key
            // NoShowSnatchHelpDjs; a ticked box means the notice should not be shown next time.
            bool checkResult = this.checkBox1.Checked;
            // Saved whether the box is ticked or not, so unticking turns the notice back on.
            // bool.ToString gives "True"/"False"; ToLower stores "true"/"false".
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Snatch", "NoShowSnatchHelpDjs", checkResult.ToString().ToLower());
            // The form closes without setting a DialogResult, so the saved setting is its only
            // lasting effect.
            this.Close();

        }

        /// <summary>
        /// 查看帮助操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnViewHelp_Click(object sender, EventArgs e)
        {
            // The help page opens in the default browser before the form closes.
            string url = "http://www.helpsite.example/help.aspx?id=2443";
            // Closes without saving the checkbox, so the notice keeps its previous setting.
            UrlUtil.OpenUrlUseDefaultBrowser(url);
            this.Close();

        }


    }
}
