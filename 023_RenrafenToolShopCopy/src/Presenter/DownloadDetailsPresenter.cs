/*
 * Runs the third step. Start records the DownLoad step, shows the view, loads the items not yet
 * downloaded and hands them to a background thread that fetches each item's details in turn. For
 * each item, the download state becomes 1 or 2, the record is saved, and the running success and
 * failure counts are sent to the view on the UI thread. ShowEnd is always sent once the loop ends,
 * however it ends. OnStop only raises a flag that the worker checks before each item, and
 * OnNextStep and OnBeforeStep hand control to the neighbouring steps.
 */
namespace Renrafen.Tool.ShopCopy.Presenter
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using Renrafen.CommonUtil;
    using Renrafen.DataUtil;
    using Renrafen.Tool.ComModule.CommOperate.DbEntity;
    using Renrafen.Tool.ComModule.CommOperate.IPresenter;
    using Renrafen.Tool.ComModule.CommOperate.IService;
    using Renrafen.Tool.ComModule.Download.Service;
    using Renrafen.Tool.ComModule.DbEntity;
    using Renrafen.Tool.ShopCopy.Common;
    using Renrafen.Tool.ShopCopy.IPresenter;
    using Renrafen.Tool.ShopCopy.IService;
    using Renrafen.Tool.ShopCopy.IView;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.Tool;

    /// <summary>
    /// 第三步：在后台线程中逐个下载待下载商品的详情（淘宝 item.get、拍拍 GetItem、阿里巴巴 offer.get，共用的下载服务），
    /// 保存到 sp_item、sp_pictures、sp_itemContent（淘宝商品另有类目、属性和销售属性），并记下每个商品的下载状态（1：成功，2：失败）
    /// </summary>
    public class DownloadDetailsPresenter : IDownloadDetailsPresenter
    {
        private IDownloadDetailsView _downloadDetailsView;
        private IShopCopyCommonService _shopCopyCommonService;
        private ISpWaitDownloadItemService _downloadItemService;

        /// <summary>
        /// Written by the UI thread in OnStop and read by the worker thread between items; volatile
        /// makes the worker see the change without a lock.
        /// </summary>
        private volatile bool _stop;
        /// <summary>
        /// Both counts are reset in Start and after that are changed only by the worker thread.
        /// </summary>
        private int _successCount;
        private int _failCount;

        public DownloadDetailsPresenter(IDownloadDetailsView downloadDetailsView, IShopCopyCommonService shopCopyCommonService, ISpWaitDownloadItemService downloadItemService)
        {
            this._shopCopyCommonService = shopCopyCommonService;
            this._downloadItemService = downloadItemService;
            this._downloadItemService.ToolCode = CommonData.ToolCode;
            this._downloadDetailsView = downloadDetailsView;
            this._downloadDetailsView.DownloadDetailsPresenter = this;
        }

        /// <summary>
        /// 开始下载未下载的商品
        /// </summary>
        public void Start()
        {
            this._shopCopyCommonService.UpdateOperation(StepEnum.DownLoad);
            this._downloadDetailsView.ShowView();

            // A null result is replaced by an empty list, so the worker still runs and at once
            // reports the end with 0 successes and 0 failures.
            IList<Sp_waitDownloadItem> itemList = this._downloadItemService.GetUnDownLoadList(CurrentLoginUser.UserName, 0) ?? new List<Sp_waitDownloadItem>();
            // The flag and counts are reset before the thread starts; otherwise a second Start
            // would begin with the previous run's totals or stop at once.
            this._stop = false;
            this._successCount = 0;
            this._failCount = 0;
            this._downloadDetailsView.ShowProgress(0, itemList.Count, "正在下载商品详情");
            Thread thread = new Thread(DownloadData) { IsBackground = true };
            // The list is passed as the thread argument and cast back in DownloadData.
            thread.Start(itemList);
        }

        public void OnStop()
        {
            this._stop = true;
        }

        /// <summary>
        /// 下一步：选择要复制到的店铺
        /// </summary>
        public void OnNextStep()
        {
            IChooseShopPresenter chooseShopPresenter = ObjectGetter.GetPresenter<IChooseShopPresenter>();
            chooseShopPresenter.ToolCode = CommonData.ToolCode;
            chooseShopPresenter.Start();
        }

        public void OnBeforeStep()
        {
            ObjectGetter.GetPresenter<IChooseItemPresenter>().Start();
        }

        private void DownloadData(object obj)
        {
            IList<Sp_waitDownloadItem> itemList = obj as IList<Sp_waitDownloadItem>;
            try
            {
                foreach (Sp_waitDownloadItem waitItem in itemList)
                {
                    // The stop flag is checked only before each item, so an item already
                    // downloading finishes and is saved before the loop ends.
                    if (this._stop)
                    {
                        break;
                    }
                    bool isSuccess = false;
                    try
                    {
                        // An exception from one item is logged and counted as a failure, so the
                        // remaining items still download.
                        isSuccess = DownloadSingleItem(waitItem);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("下载商品" + waitItem.Onlinekey + "详情出现异常", ex);
                    }
                    // Example: with 10 items, after 2 successes and 1 failure the view gets value
                    // 3 of 10 with "共10个商品，已下载2个，失败1个".
                    waitItem.Downloadstate = isSuccess ? 1 : 2;
                    this._downloadItemService.Update(waitItem);
                    if (isSuccess)
                    {
                        this._successCount++;
                    }
                    else
                    {
                        this._failCount++;
                    }
                    int curValue = this._successCount + this._failCount;
                    string info = string.Format("共{0}个商品，已下载{1}个，失败{2}个", itemList.Count, this._successCount, this._failCount);
                    InvokeOnUi(() => this._downloadDetailsView.ShowProgress(curValue, itemList.Count, info));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            finally
            {
                // This runs in finally so the view always leaves the progress state, even after a
                // stop or an error outside the per-item catch.
                InvokeOnUi(() => this._downloadDetailsView.ShowEnd(this._successCount, this._failCount));
            }
        }

        /// <summary>
        /// 在界面线程上执行（程序启动时建立 InvokeLabel）
        /// </summary>
        private static void InvokeOnUi(Action action)
        {
            // When InvokeLabel is missing, or the call is already on the UI thread, the action
            // runs directly on the calling thread; Invoke blocks the worker until the view has
            // been updated.
            if (ToolServer.InvokeLabel != null && ToolServer.InvokeLabel.InvokeRequired)
            {
                ToolServer.InvokeLabel.Invoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// 下载一个商品的详情并保存：淘宝、拍拍、阿里巴巴的商品由共用的下载服务取回和保存
        /// </summary>
        private bool DownloadSingleItem(Sp_waitDownloadItem waitItem)
        {
            // A new session is opened for every item, built from this tool's connection string.
            Session session = new Session(DbTypeEnum.MySql, ToolServer.GetDbConnString(CommonData.ToolCode));
            // Sysid 1 picks the Taobao service, 2 picks Paipai, and any other value picks Alibaba.
            DownloadDetailService service = waitItem.Sysid == 1 ? new TaobaoDownloadDetailService()
                : waitItem.Sysid == 2 ? new PaipaiDownloadDetailService() : new AlibabaDownloadDetailService();
            service.ToolCode = CommonData.ToolCode;
            // DownloadOne signals success by returning null; any non-null result counts as a
            // failure.
            return service.DownloadOne(session, waitItem, waitItem.Sysid) == null;
        }
    }
}
