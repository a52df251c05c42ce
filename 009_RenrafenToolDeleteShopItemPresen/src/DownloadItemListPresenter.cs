/*
 * Drives the download of one shop's items and reports its progress and end to the view and to
 * listeners. Start or StartByShopId finds the shop, subscribes again to the download service's
 * progress and end events through Initial, then calls StartDownload. Progress events go to the
 * view's progress display. The service's end event, like every early failure in the start methods,
 * goes through FireDownloadFinishedSafe, which raises RefreshFinished on the UI thread.
 * StopRefresh halts the service, clears the current shop and raises RefreshFinished directly.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.DeleteShopItem.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.DeleteShopItem.IView;
using Renrafen.Tool.DeleteShopItem.ViewEntity;
using Renrafen.Tool.DeleteShopItem.IService;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;

namespace Renrafen.Tool.DeleteShopItem.Presenter
{
    /// <summary>
    /// 下载店铺商品信息Presenter
    /// </summary>
    public class DownloadItemListPresenter : IDownloadItemListPresenter
    {
        /// <summary>
        /// 店铺销售商品信息
        /// </summary>
        private IDownloadItemListView _refreshItemListView;
        /// <summary>
        /// Shop currently being downloaded; each start call sets it and StopRefresh clears it.
        /// </summary>
        private Sys_shop _shop;
        /// <summary>
        /// 使用淘宝API 刷新店铺销售的商品的接口
        /// </summary>
        private IDownloadItemListTaobaoService _downloadItemListTaobaoService;

        // 店铺是否更新过,key:shop,value:更新时间
        private static Dictionary<string, bool> _shopIsRefreshDic = new Dictionary<string, bool>();
        private static Dictionary<string, string> _shopRefreshTime = new Dictionary<string, string>();

        public DownloadItemListPresenter(IDownloadItemListView downloadItemListView, IDownloadItemListTaobaoService downloadItemListTaobaoService)
        {
            _refreshItemListView = downloadItemListView;
            // Hands the view a reference to this presenter, so the two point at each other until
            // Dispose drops the view.
            _refreshItemListView.DownloadItemListPresenter = this;
            _downloadItemListTaobaoService =  downloadItemListTaobaoService;
        }

        #region IPresenterBase 成员
        /// <summary>
        /// 返回显示视图
        /// </summary>
        public UserControl DisplayView
        {
            get
            {
                // Gives null when the view is not a UserControl, because "as" does not throw.
                return _refreshItemListView as UserControl;
            }
        }
        #endregion
        /// <summary>
        /// 初始化
        /// </summary>
        private bool Initial()
        {
            //事件可能会被添加多次
            if (_downloadItemListTaobaoService != null)
            {
                try
                {
                    // Removing before adding means repeated starts on the same presenter leave one
                    // subscription per event; removing a handler that was never added has no
                    // effect.
                    _downloadItemListTaobaoService.ProgressChanged -= _refreshItemListService_ProgressChanged;
                    _downloadItemListTaobaoService.DownloadEnd -= FireDownloadFinishedSafe;
                }
                catch
                {
                }
            }

            // Without a service nothing can be subscribed, and both start methods then report a
            // failed download.
            if (_downloadItemListTaobaoService == null)
            {
                return false;
            }


            _downloadItemListTaobaoService.ProgressChanged += _refreshItemListService_ProgressChanged;
            _downloadItemListTaobaoService.DownloadEnd += FireDownloadFinishedSafe;
            return true;
        }

        /// <summary>
        /// 开始刷新数据
        /// </summary>
        public void Start(Sys_shop sysShop)
        {
            // The shop is stored before the null check, so a null argument also clears any
            // previous shop.
            _shop = sysShop;
            if (_shop == null)
            {
                // A missing shop still raises the finished event, so listeners see the attempt
                // end.
                FireDownloadFinishedSafe(false);
                return;
            }

            if (!Initial())
            {
                FireDownloadFinishedSafe(false);
                return;
            }
            // Progress and completion arrive later through the handlers subscribed in Initial.
            _downloadItemListTaobaoService.StartDownload(_shop);
        }

        /// <summary>
        /// 根据商铺Id开始刷新数据
        /// </summary>
        /// <param name="shopId"></param>
        public void StartByShopId(int shopId)
        {
            // Same flow as Start, except that the shop is looked up by id; an unknown id gives
            // null and ends at once with a failure.
            _shop = ToolServer.ShopData.GetShopById(shopId);
            if (_shop == null)
            {
                FireDownloadFinishedSafe(false);
                return;
            }

            if (!Initial())
            {
                FireDownloadFinishedSafe(false);
                return;
            }
            _downloadItemListTaobaoService.StartDownload(_shop);
        }

        /// <summary>
        /// 停止刷新数据
        /// </summary>
        public void StopRefresh()
        {
            // Unlike the start paths, this raises RefreshFinished directly and not through the
            // UI-thread marshalling in FireDownloadFinishedSafe.
            _downloadItemListTaobaoService.StopDownload();
            if (_shop != null)
            {
                _shop = null;
            }
            FireRefreshFinished(false);
        }

        #region IDisposable 成员

        public void Dispose()
        {
            if (_refreshItemListView != null)
            {
                // Lets the view release its own resources before the reference is dropped; a
                // second Dispose does nothing because the field is then null.
                _refreshItemListView.DownloadViewDispose();
                _refreshItemListView = null;
            }
        }

        #endregion

        #region IRefreshItemListPresenter 成员
        /// <summary>
        /// 刷新线程完成
        /// </summary>
        public event RefreshEndEventHandler RefreshFinished;

        /// <summary>
        /// 触发刷新完成事件
        /// </summary>
        private void FireRefreshFinished(bool downloadSuc)
        {
            // Raising is skipped when no handler is subscribed.
            if (RefreshFinished != null)
            {
                RefreshFinished();
            }
        }

        private delegate void FireDownloadFinishedDel(bool downloadSuc);

        /// <summary>
        /// 触发刷新完成事件
        /// </summary>
        private void FireDownloadFinishedSafe(bool downloadSuc)
        {
            try
            {
                // InvokeLabel is a shared control used here to reach the UI thread. When the
                // caller runs on another thread, such as the service's end event, the call is
                // marshalled through Invoke, which waits until the handlers finish.
                if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
                {
                    //调用托管的下载完成方法
                    FireDownloadFinishedDel fireDownloadFinished = new FireDownloadFinishedDel(FireRefreshFinished);
                    Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(fireDownloadFinished, downloadSuc);
                }
                else
                {
                    //直接调用该方法
                    FireRefreshFinished(downloadSuc);
                }
            }
            catch(Exception ex)
            {
                // Any exception from the handlers or from the marshalling is logged and not
                // rethrown, so the caller carries on.
                CommonUtil.Log.WriteLog(ex);
            }
        }
        #endregion

        #region 内部方法
        
        /// <summary>
        /// 销售商品刷新进度变更
        /// </summary>
        /// <param name="viewEntity"></param>
        private void _refreshItemListService_ProgressChanged(ProgressBarViewEntity viewEntity)
        {
            // Called by the service's progress event; the entity is passed on unchanged, and this
            // presenter does not switch threads.
            _refreshItemListView.SetCurrentProgress(viewEntity);
        }
        #endregion
    }
}
