using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// <summary>
    /// 淘宝：自动改名（为他人留名）的视图
    /// </summary>
    public interface ITheNameTaobaoView : IViewBase
    {
        /// <summary>
        /// 自动改名Presenter
        /// </summary>
        ITheNameTaobaoPresenter TheNameTaobaoPresenter { get; set; }

        /// <summary>
        /// 显示窗体，返回用户的选择
        /// </summary>
        DialogResult ShowView();

        /// <summary>
        /// 初始化窗体
        /// </summary>
        void IntialView(IList<BatchItemViewEntity> itemViews, List<int> itemListId, int sysId);
    }
}
