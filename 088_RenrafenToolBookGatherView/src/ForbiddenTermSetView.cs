/*
 * A dialog that edits the ForbiddenTerm user setting as free text. Show loads the stored
 * comma-separated terms into the box and opens the dialog modally. OK splits the text on ASCII
 * commas, full-width commas and line breaks, drops empty pieces and stores the terms joined with
 * plain commas.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.BookGather.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.BookGather.View
{
    /// <summary>
    /// 违禁词设置：书名中有这些词的图书不下载、不转换（用户设置 BookGather/ForbiddenTerm，逗号分隔）
    /// </summary>
    public class ForbiddenTermSetView : XtraForm, IForbiddenTermView, IViewBase
    {
        private TextBox txtTerms;

        public ForbiddenTermSetView()
        {
            LabelControl lblInfo = new LabelControl { Location = new Point(12, 12), Text = "违禁词（用逗号或换行分隔）：" };
            this.txtTerms = new TextBox { Location = new Point(12, 34), Size = new Size(400, 160), Multiline = true, ScrollBars = ScrollBars.Vertical };
            SimpleButton btnOk = new SimpleButton { Location = new Point(240, 204), Size = new Size(80, 26), Text = "确定" };
            btnOk.Click += new EventHandler(this.btnOk_Click);
            SimpleButton btnCancel = new SimpleButton { Location = new Point(332, 204), Size = new Size(80, 26), Text = "取消" };
            btnCancel.Click += delegate { this.Close(); };
            this.Controls.AddRange(new Control[] { lblInfo, this.txtTerms, btnOk, btnCancel });
            this.ClientSize = new Size(424, 242);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "违禁词设置";
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// `new` hides Form.Show only when called through this type; a call made through Form or
        /// Control still runs the base, non-modal Show, which does not load the setting.
        /// </summary>
        public new void Show()
        {
            this.txtTerms.Text = ToolServer.ConfigData.GetUserConfig("AppConfig", "BookGather", "ForbiddenTerm", "");
            this.ShowDialog();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // For example, a，b, a blank line and then c, becomes a,b,c. Pieces are not trimmed, so
            // spaces around a term are kept.
            string terms = string.Join(",", this.txtTerms.Text.Split(new char[] { ',', '，', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
            ToolServer.ConfigData.SetUserConfig("AppConfig", "BookGather", "ForbiddenTerm", terms);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
