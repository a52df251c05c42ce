/*
 * Dialog that collects a network image URL from a text box, checks it on request and hands it to a
 * callback set by the caller. Test and Insert both trim the input and treat empty or
 * whitespace-only text as missing; only Test runs the URL check, and it reports the result without
 * closing the dialog.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Commom.HtmlEditor
{
    public partial class AddNetImage : XtraForm
    {
        public AddNetImage()
        {
            InitializeComponent();
            Icon = ToolServer.ToolBoxIcon;
        }
        /// <summary>
        /// Must be assigned before Insert is clicked, because btnInsert_Click invokes it without a
        /// null check.
        /// </summary>
        public Action<string> AddNetPhoto;

        private void btnTestPic_Click(object sender, EventArgs e)
        {
            string netPicUrl = txtPicUrl.Text.Trim();
            // Input such as "   " trims to empty and falls to the else prompt.
            if (!string.IsNullOrEmpty(netPicUrl))
            {
                if (!Renrafen.CommonUtil.DataDetect.IsValidUrl(netPicUrl, true))
                {
                    XtraMessageBox.Show("该图片地址无效，请重新输入URL地址", "提示",
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                XtraMessageBox.Show("该图片地址有效", "提示", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
            }
            else
                XtraMessageBox.Show("请输入图片的URL地址", "提示", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
        }

        private void btnInsert_Click(object sender, EventArgs e)
        {
            string netPicUrl = txtPicUrl.Text.Trim();
            if (!string.IsNullOrEmpty(netPicUrl))
            {
                // The callback runs before Close, so if it throws, the dialog stays open.
                AddNetPhoto(netPicUrl);
                Close();
            }
            else
                XtraMessageBox.Show("请输入图片的URL地址", "提示", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
