/*
 * Reports a transfer result in a modal box: always the success count, plus the failure count and a
 * retry hint when any failed.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.TransDetail.IView;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.View
{
    /// <summary>
    /// 转入结果提示
    /// </summary>
    internal class TransDetailMessageView : ITransDetailMessageView, IViewBase
    {
        /// <summary>
        /// 显示转入成功、失败的数量
        /// </summary>
        public void ShowMessage(int sucCount, int failedCount)
        {
            string message = "转入成功" + sucCount + "个商品";
            if (failedCount > 0)
            {
                message = message + "，转入失败" + failedCount + "个商品，请检查后重新转入";
            }
            // (5, 0) gives an information icon with only the success text. (5, 2) gives a warning
            // icon with both counts.
            XtraMessageBox.Show(message, "提示信息", MessageBoxButtons.OK, failedCount > 0 ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
        }
    }
}
