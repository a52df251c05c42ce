/*
 * Page for choosing items. Its presenter is assigned from outside, and ShowView receives the
 * Sp_waitDownloadItem rows to list.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IView
{
    /// <summary>
    /// 选择商品页面
    /// </summary>
    public interface IChooseItemView : IViewBase
    {
        IChooseItemPresenter Presenter { get; set; }

        /// <summary>
        /// 显示页面和待抓取商品
        /// </summary>
        void ShowView(IList<Sp_waitDownloadItem> waitDownloadItemList);
    }
}
