/*
 * View for the item choosing page. ShowView displays it, and BindGridView fills its grid with the
 * items waiting to be downloaded. The page is linked to its presenter through Presenter.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadMoGuJie.IView
{
    /// <summary>
    /// 选择商品页面
    /// </summary>
    public interface IChooseItemView : IViewBase
    {
        IChooseItemPresenter Presenter { get; set; }

        void ShowView();

        /// <summary>
        /// 显示待下载的商品
        /// </summary>
        void BindGridView(IList<Sp_waitDownloadItem> waitDownLoadList);
    }
}
