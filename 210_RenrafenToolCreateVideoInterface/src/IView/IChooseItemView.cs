/*
 * Declares the item choosing view for video creation: the presenter is set through a property,
 * BindGridView fills the grid with waiting items plus a flag for excluding history data, and
 * ShowView displays it.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IView
{
    /// <summary>
    /// 选择商品界面接口
    /// </summary>
    public interface IChooseItemView : IViewBase
    {
        IChooseItemPresenter ChooseItemPresenter { get; set; }

        void BindGridView(IList<Sp_waitDownloadItem> list, bool isExcludeHistoryData);

        void ShowView();
    }
}
