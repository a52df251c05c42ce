/*
 * Shows a tip dialog with two exits. The OK button stores the "don't show again" checkbox in user
 * config under AppConfig/Snatch, then closes. The help button opens a help page in the default
 * browser and closes without saving anything.
 */
namespace Renrafen.Tool.SpacePictureClear.View
{
    using DevExpress.XtraEditors;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class SnatchHelp : XtraForm
    {
        private IContainer components;
        private Label label1;
        private CheckBox checkBox1;
        private SimpleButton btnOk;
        private SimpleButton btnViewHelp;

        public SnatchHelp()
        {
            this.InitializeComponent();
            base.Icon = ToolServer.ToolBoxIcon;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // bool.ToString yields "True" or "False"; ToLower stores "true" or "false".
            string isNoShow = this.checkBox1.Checked.ToString().ToLower();
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Snatch", "NoShowSnatchHelpDjs", isNoShow);
            base.Close();
        }

        private void btnViewHelp_Click(object sender, EventArgs e)
        {
            string value = "http://www.helpsite.example/help.aspx?id=2443";
            CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(value);
            // Closing here skips the config write, so the stored preference stays unchanged.
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.checkBox1 = new CheckBox();
            this.btnOk = new SimpleButton();
            this.btnViewHelp = new SimpleButton();
            base.SuspendLayout();
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(12, 0x1b);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x157, 0x2c);
            this.label1.TabIndex = 0;
            this.label1.Text = "      为确保抓取到淘宝/天猫网页中的所有商品，请在整页抓取商品前，将浏览器的滚动条拉到最下面。并在等待几秒钟后，重新单击“抓取整页商品”按钮。";
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new Point(15, 0x73);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(0x62, 0x12);
            this.checkBox1.TabIndex = 1;
            this.checkBox1.Text = "下次不再提示";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.btnOk.Location = new Point(0x84, 0x73);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(0x57, 0x17);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "我明白了";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnViewHelp.Location = new Point(0xe1, 0x73);
            this.btnViewHelp.Name = "btnViewHelp";
            this.btnViewHelp.Size = new Size(0x7f, 0x17);
            this.btnViewHelp.TabIndex = 3;
            this.btnViewHelp.Text = "不明白，我要看帮助";
            this.btnViewHelp.Click += new EventHandler(this.btnViewHelp_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x16c, 0x97);
            base.Controls.Add(this.btnViewHelp);
            base.Controls.Add(this.btnOk);
            base.Controls.Add(this.checkBox1);
            base.Controls.Add(this.label1);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "SnatchHelp";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "整页抓取提示";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
