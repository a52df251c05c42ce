/*
 * Small dialog that edits one user setting: whether the guide window pops up on entering the
 * product-selection step. The box shows "pop up" while the value is stored inverted as the
 * NoShowTipView flag under the Snatch section.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.QuaveZa.View
{
    public class SettingView : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private SimpleButton btnCancel;
        private SimpleButton btnOk;
        private CheckBox checkBox1;

        public SettingView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        private void SettingView_Load(object sender, EventArgs e)
        {
            // Reads the flag as text and defaults to "false" when it is unset, so the box starts
            // checked.
            string res = ToolServer.ConfigData.GetUserConfig("AppConfig", "Snatch", "NoShowTipView", "false");
            // The box means "show the guide," so it holds the inverse of the stored flag.
            this.checkBox1.Checked = !DataConvert.ToBoolean(res);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Inverted back before saving, so an unchecked box stores "true"; Cancel closes
            // without writing anything.
            bool show = !checkBox1.Checked;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Snatch", "NoShowTipView", show.ToString().ToLower());
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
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
            this.btnCancel = new SimpleButton();
            this.btnOk = new SimpleButton();
            this.checkBox1 = new CheckBox();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.None;
            this.btnCancel.Location = new Point(208, 131);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(81, 23);
            this.btnCancel.TabIndex = 28;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.None;
            this.btnOk.Location = new Point(121, 131);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(81, 23);
            this.btnOk.TabIndex = 29;
            this.btnOk.Text = "确定";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new Point(12, 24);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(278, 18);
            this.checkBox1.TabIndex = 30;
            this.checkBox1.Text = "进入选择待抓取商品步骤时，自动弹出向导界面";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // SettingView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(301, 166);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingView";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "抓取商品设置";
            this.Load += new EventHandler(this.SettingView_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
