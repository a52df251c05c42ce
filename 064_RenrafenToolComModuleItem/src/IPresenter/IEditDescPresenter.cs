using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    /// <summary>
    /// 编辑描述对话框 Presenter.
    /// </summary>
    public interface IEditDescPresenter : ICommonPresenterBase
    {
        /// <summary>
        /// 显示编辑描述框.
        /// </summary>
        void ShowView(string desc);

        /// <summary>
        /// 微店模板的删除图片
        /// </summary>
        void OnRemovePics();

        /// <summary>
        /// 确定编辑.
        /// </summary>
        void OnOK();

        /// <summary>
        /// Raised with the new description text when editing is confirmed.
        /// </summary>
        event EditCompleteEventHandle EditComplete;
    }

    /// <summary>
    /// 编辑描述对话框事件参数 DELEGATE.
    /// </summary>
    /// <param name="newDesc">新的描述</param>
    public delegate void EditCompleteEventHandle(string newDesc);
}
