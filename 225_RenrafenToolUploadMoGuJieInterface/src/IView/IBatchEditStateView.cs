/*
 * View for batch-changing listing state; the presenter comes in through BatchEditPresenter, and
 * ShowView opens the window for the given items.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadMoGuJie.IView
{
    /// <summary>
    /// 批量修改上架状态
    /// </summary>
    public interface IBatchEditStateView : IViewBase
    {
        IBatchEditPresenter BatchEditPresenter { get; set; }

        /// <summary>
        /// 显示批量修改窗体
        /// </summary>
        void ShowView(IList<Sp_item> SpitemList);
    }
}
