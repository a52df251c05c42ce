using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.IView
{
    /// <summary>
    /// Summary shown after a transfer.
    /// </summary>
    public interface ITransDetailMessageView : IViewBase {
        /// <summary>
        ///  转入状态 显示
        /// </summary>
        /// <param name="sucCount">转入成功数量</param>
        /// <param name="failedCount">转入失败数量</param>
        void ShowMessage(int sucCount,int failedCount);
    }
}
