/*
 * Modal dialog for editing the merchant code prefix kept in user config
 * AppConfig/BookGather/CustomCode. Start loads the saved prefix into the text box and shows the
 * dialog. On OK it saves and returns the trimmed text; on Cancel it returns the loaded value
 * unchanged.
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
    /// 商家编码设置：转换后的商品的商家编码为 前缀 + ISBN（前缀保存在用户设置 BookGather/CustomCode，
    /// 并写入各平台的导出默认值）
    /// </summary>
    public class CustomCodeSetView : XtraForm, ICustomCodeSetView, IViewBase
    {
        private TextEdit txtCode;

        public CustomCodeSetView()
        {
            LabelControl lblInfo = new LabelControl { Location = new Point(12, 16), Text = "商家编码前缀：" };
            this.txtCode = new TextEdit { Location = new Point(110, 13), Size = new Size(200, 21) };
            LabelControl lblNote = new LabelControl { Location = new Point(12, 44), Text = "商家编码为 前缀 + ISBN" };
            // Setting DialogResult on the buttons closes the modal dialog and gives ShowDialog its
            // return value without any click handlers.
            SimpleButton btnOk = new SimpleButton { Location = new Point(140, 72), Size = new Size(80, 26), Text = "确定", DialogResult = DialogResult.OK };
            SimpleButton btnCancel = new SimpleButton { Location = new Point(230, 72), Size = new Size(80, 26), Text = "取消", DialogResult = DialogResult.Cancel };
            this.Controls.AddRange(new Control[] { lblInfo, this.txtCode, lblNote, btnOk, btnCancel });
            // Enter acts as OK and Esc as Cancel.
            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(324, 110);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "商家编码设置";
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 显示设置，返回设置的前缀（取消时为原来的前缀）
        /// </summary>
        public string Start()
        {
            string code = ToolServer.ConfigData.GetUserConfig("AppConfig", "BookGather", "CustomCode", "");
            this.txtCode.Text = code;
            if (this.ShowDialog() == DialogResult.OK)
            {
                // Trimmed before saving; an emptied box saves and returns an empty prefix.
                code = this.txtCode.Text.Trim();
                ToolServer.ConfigData.SetUserConfig("AppConfig", "BookGather", "CustomCode", code);
            }
            return code;
        }
    }
}
