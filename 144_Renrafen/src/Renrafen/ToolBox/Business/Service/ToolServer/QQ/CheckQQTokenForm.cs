/*
 * Shows a token fetched for a shop beside a browser control handed in by the caller, lets the user
 * correct it, and publishes the confirmed value through Token only when the OK button closes the
 * form with DialogResult.OK. The browser is docked into the left split panel on construction and
 * detached in FormClosing, so the caller still has a live control after this form is disposed.
 */
using System;
using System.Windows.Forms;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Engine;

namespace Renrafen.ToolBox.Business.Service.ToolServer.QQ
{
    /// <summary>
    /// 显示获取到的QQ网购授权码，供用户确认或修改的窗口（页面在左侧的浏览器中）
    /// </summary>
    public partial class CheckQQTokenForm : Form
    {
        /// <summary>
        /// 页面对应的店铺
        /// </summary>
        private Sys_shop _shop = null;

        /// <summary>
        /// 浏览器
        /// </summary>
        private MyWebBrowser _wb = null;

        /// <summary>
        /// 用户确认的授权码
        /// </summary>
        public string Token
        {
            get;
            private set;
        }

        public CheckQQTokenForm(MyWebBrowser wb, Sys_shop shop, string token)
        {
            InitializeComponent();
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;

            // Adding the browser here takes it out of whatever container held it before.
            this.splitContainer1.Panel1.Controls.Add(wb);
            wb.Dock = DockStyle.Fill;
            this._wb = wb;
            this._shop = shop;

            this.Text = "获取 " + shop.Name + " 的授权码";
            this.txtToken.Text = token;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Trimming means whitespace-only input counts as empty and keeps the form open.
            string token = this.txtToken.Text.Trim();
            if (string.IsNullOrEmpty(token))
            {
                MessageBox.Show("请输入授权码");
                this.txtToken.Focus();
                return;
            }
            Token = token;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 关闭前取下浏览器，免得随窗口一起释放
        /// </summary>
        private void CheckQQTokenForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this._wb.Parent = null;
            this.splitContainer1.Panel1.Controls.Clear();
        }
    }
}
