/*
 * Presenter contract for the item-choosing step. Start receives the Sp_CacheitemList entries that
 * gathering found, the same type IChooseSourcesShopPresenter.OnNextStep passes on. OnNextStep
 * forwards the chosen Sp_waitDownloadItem rows, and LastStep goes back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.BookGather.IPresenter
{
    /// <summary>
    /// 展示器：ChooseItemPresenter
    /// </summary>
    public interface IChooseItemPresenter : IPresenterBase
    {
        void Start(IList<Sp_CacheitemList> listSpCacheItem);

        void OnNextStep(IList<Sp_waitDownloadItem> waitDownloadItemList);

        void LastStep();

        IDownloadSetPresenter DownloadSetPresenter { get; }

        IChooseSourcesShopPresenter ChooseSourcesShopPresenter { get; }
    }
}
