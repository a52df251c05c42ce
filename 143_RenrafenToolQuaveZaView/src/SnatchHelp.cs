/*
 * Tip dialog that tells the user to scroll the browser to the bottom before grabbing a whole page
 * of products. It offers a don't-show-again box that is saved to user config and a button that
 * opens a help page in the default browser.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.QuaveZa.View
{
    public class SnatchHelp : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private Label label1;
        private CheckBox checkBox1;
        private SimpleButton btnOk;
        private SimpleButton btnViewHelp;

        public SnatchHelp()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The flag is written as lowercase "true" or "false" every time OK is clicked, so
            // unchecking the box resets an earlier choice.
            bool res = checkBox1.Checked;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Snatch", "NoShowSnatchHelpDjs", res.ToString().ToLower());

            this.Close();
        }

        private void btnViewHelp_Click(object sender, EventArgs e)
        {
            // Opening help closes the tip without saving the checkbox state.
            string url = "http://www.help-center.example/help.aspx?id=2443";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.checkBox1 = new CheckBox();
            this.btnOk = new SimpleButton();
            this.btnViewHelp = new SimpleButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(12, 27);
            this.label1.Name = "label1";
            this.label1.Size = new Size(343, 44);
            this.label1.TabIndex = 0;
            this.label1.Text = "      为确保抓取到淘宝/天猫网页中的所有商品，请在整页抓取商品前，将浏览器的滚动条拉到最下面。并在等待几秒钟后，重新单击“抓取整页商品”按钮。";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new Point(15, 115);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(98, 18);
            this.checkBox1.TabIndex = 1;
            this.checkBox1.Text = "下次不再提示";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(132, 115);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(87, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "我明白了";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnViewHelp
            // 
            this.btnViewHelp.Location = new Point(225, 115);
            this.btnViewHelp.Name = "btnViewHelp";
            this.btnViewHelp.Size = new Size(127, 23);
            this.btnViewHelp.TabIndex = 3;
            this.btnViewHelp.Text = "不明白，我要看帮助";
            this.btnViewHelp.Click += new EventHandler(this.btnViewHelp_Click);
            // 
            // SnatchHelp
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(364, 151);
            this.Controls.Add(this.btnViewHelp);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SnatchHelp";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "整页抓取提示";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
