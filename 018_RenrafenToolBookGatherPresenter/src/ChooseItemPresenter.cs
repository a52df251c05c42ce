/*
 * Drives the item-choosing step. Start fills the view's grid with cached items and shows it.
 * OnNextStep saves the chosen items through the service and moves on to the download-set
 * presenter, and LastStep goes back to the source-shop presenter. Both neighbouring presenters are
 * fetched from ObjectGetter on first read and then kept by this instance.
 */
using System.Collections.Generic;
using Renrafen.Tool.BookGather.IView;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.BookGather.Common;

namespace Renrafen.Tool.BookGather.Presenter
{
    public class ChooseItemPresenter : IChooseItemPresenter
    {
        private IChooseItemView _chooseItemView;
        private IChooseItemService _chooseItemService;
        private IDownloadSetPresenter _downloadSetPresenter;
        private IChooseSourcesShopPresenter _chooseSourcesShopPresenter;

        public ChooseItemPresenter(IChooseItemView chooseItemView,
                                    IChooseItemService chooseItemService)
        {
            _chooseItemView = chooseItemView;
            // Hands this instance to the view as its presenter, so the view holds a back-reference
            // from construction on.
            _chooseItemView.ChooseItemPresenter = this;
            _chooseItemService = chooseItemService;
        }

        public IDownloadSetPresenter DownloadSetPresenter
        {
            get
            {
                // Resolved on the first read only, and later reads return the cached object;
                // ChooseSourcesShopPresenter below follows the same pattern.
                if (_downloadSetPresenter == null)
                {
                    _downloadSetPresenter = ObjectGetter.GetPresenter<IDownloadSetPresenter>();
                }
                return _downloadSetPresenter;
            }
        }

        public IChooseSourcesShopPresenter ChooseSourcesShopPresenter
        {
            get
            {
                if (_chooseSourcesShopPresenter == null)
                {
                    _chooseSourcesShopPresenter = ObjectGetter.GetPresenter<IChooseSourcesShopPresenter>();
                }
                return _chooseSourcesShopPresenter;
            }
        }

        public void Start(IList<Sp_CacheitemList> listSpCacheItem)
        {
            // The grid is bound before ShowView, so the view already holds the items when it
            // appears.
            _chooseItemView.BindGridView(listSpCacheItem, true);
            _chooseItemView.ShowView();
        }

        public void OnNextStep(IList<Sp_waitDownloadItem> waitDownloadItemList)
        {
            // A null or empty list skips the insert, but the step still advances to the download
            // set.
            if (waitDownloadItemList != null && waitDownloadItemList.Count > 0)
            {
                _chooseItemService.InsertSpWaitDownItem(waitDownloadItemList);
            }
            DownloadSetPresenter.Start();
        }

        public void LastStep()
        {
            ChooseSourcesShopPresenter.Start();
        }
    }
}
