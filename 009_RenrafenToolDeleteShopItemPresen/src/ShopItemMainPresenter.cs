/*
 * Controls the main page that lists a shop's items, and starts the long operations on it.
 * Downloads go through a download presenter created on first use; its RefreshFinished event
 * reopens the main view. Deletion and delisting go through services that are also created on first
 * use; their progress and completion events drive the view's progress bar. Before a download, the
 * last saved operation step is loaded or created, then saved again with option 1. The other
 * members pass straight through to the shop data or the main-page service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.DeleteShopItem.IPresenter;
using Renrafen.Tool.DeleteShopItem.IView;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.DeleteShopItem.Common;
using Renrafen.ToolBox.DbEntity;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using DevExpress.XtraEditors;
using Renrafen.Tool.DeleteShopItem.IService;
using Renrafen.Tool.DeleteShopItem.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.DeleteShopItem.Presenter
{
    /// <summary>
    /// 店铺销售商品列表业务控制层
    /// </summary>
    public class ShopItemMainPresenter : IShopItemMainPresenter
    {
        /// <summary>
        /// 店铺数据获取工具服务
        /// </summary>
        private IShopData _shopData;
        /// <summary>
        /// 店铺商品服务
        /// </summary>
        private IShopItemMainService _shopItemMainService;
        /// <summary>
        /// 获取商品视图
        /// </summary>
        private IShopItemMainView _shopItemMainView;

        /// <summary>
        /// 下载店铺商品信息业务控制层
        /// </summary>
        private IDownloadItemListPresenter _downloadItemListPresenter;
        /// <summary>
        /// 删除商品Service
        /// </summary>
        private IDeleteShopItemListTaobaoService _deleteShopItemListTaobaoService;
        /// <summary>
        /// 下架商品Service
        /// </summary>
        private IDelistingListTaobaoService _delistingListTaobaoService;



        /// <summary>
        /// The view gets its back-reference here, but the download presenter and both item services
        /// are created only when their properties are first read.
        /// </summary>
        public ShopItemMainPresenter(IShopData shopData,
                                     IShopItemMainService shopItemMainService,
                                      IShopItemMainView   shopItemMainView)
        {
           
            _shopItemMainView = shopItemMainView;
            _shopItemMainView.ShopItemMainPresenter = this; 
           
            _shopData = shopData;
            _shopItemMainService = shopItemMainService;
        }

        #region IShopItemManagePresenter 成员

        /// <summary>
        /// 下载商铺产品信息业务接口Presenter
        /// </summary>
        public IDownloadItemListPresenter DownloadItemListPresenter
        {
            get
            {
                // Created once, on first access. RefreshFinished is subscribed only at creation,
                // so a presenter assigned through the setter gets no handler.
                if (_downloadItemListPresenter == null)
                {
                    _downloadItemListPresenter = ToolBox.Common.ObjectGetter.GetPresenter<IDownloadItemListPresenter>();
                    _downloadItemListPresenter.RefreshFinished += refreshItemListPresenter_RefreshFinished;
                }
                return _downloadItemListPresenter;
            }
            set
            {
                _downloadItemListPresenter = value;
            }
        }

        /// <summary>
        /// 删除商品Service
        /// </summary>
        public IDeleteShopItemListTaobaoService DeleteShopItemListTaobaoService
        {
            get
            {
                if (_deleteShopItemListTaobaoService == null)
                {
                    // Created and subscribed once; a service assigned through the setter gets no
                    // progress or completion handlers.
                    _deleteShopItemListTaobaoService = ObjectGetter.GetService<IDeleteShopItemListTaobaoService>();
                    _deleteShopItemListTaobaoService.DeleteShopItemProgressChanged += _deleteShopItemListTaobaoService_DeleteShopItemProgressChanged;
                    _deleteShopItemListTaobaoService.DeleteShopItemCompleted += _deleteShopItemListTaobaoService_DeleteShopItemCompleted;
                }
                return _deleteShopItemListTaobaoService;
            }
            set
            {
                _deleteShopItemListTaobaoService = value;
            }
        }

        /// <summary>
        /// 下架商品Service
        /// </summary>
        public IDelistingListTaobaoService DelistingListTaobaoService
        {
            get
            {
                if (_delistingListTaobaoService == null)
                {
                    _delistingListTaobaoService = ObjectGetter.GetService<IDelistingListTaobaoService>();
                    // Delisting reuses the delete handlers, so both operations drive the same
                    // progress bar in the same way.
                    _delistingListTaobaoService.DeleteShopItemProgressChanged += _deleteShopItemListTaobaoService_DeleteShopItemProgressChanged;
                    _delistingListTaobaoService.DeleteShopItemCompleted += _deleteShopItemListTaobaoService_DeleteShopItemCompleted;
                }
                return _delistingListTaobaoService;
            }
            set
            {
                _delistingListTaobaoService = value;
            }
        }

        /// <summary>
        /// 商品更新管理相关事件
        /// </summary>
        public void Start()
        {
            // Also runs when a download ends, through refreshItemListPresenter_RefreshFinished.
            _shopItemMainView.ShowView();
        }

        /// <summary>
        /// 添加新店铺
        /// </summary>
        public bool AddNewShop(int sysId)
        {
           bool status = false;

           // A positive id adds that one system shop; zero or a negative id falls back to
           // AddNewShop.
           if (sysId > 0)//指定店铺
           {
               status = _shopData.AddNewShopBySys(new int[] { sysId});
           }
           else
            {
                status = _shopData.AddNewShop();
            }
            return status;
        }

        /// <summary>
        /// 刷新更改店铺商品分类
        /// </summary>
        /// <param name="shopId"></param>
        public void RefreshShopShopSort(int shopId)
        {
            _shopItemMainService.RefreshShopShopSort(shopId);
        }


        #region IShopItemManagePresenter 成员

        /// <summary>
        /// 开始刷新指定的店铺销售的商品
        /// </summary>
        /// <param name="sysShopId">需要刷新的店铺</param>
        /// <returns>成功获取商品列表</returns>
        public IList<DbEntity.Shop_item> StartDownloadShopItemByShop(int sysShopId,out string errorInfo)
        {
            //---保存操作可以取消---
            ComModule.CommOperate.DbEntity.OperationData data = GetLastStep();
            // With no saved step yet, a new record is stamped with the current time and the
            // logged-in user; an existing record keeps its own time and user.
            if (data == null)
            {
                data = new ComModule.CommOperate.DbEntity.OperationData();
                data.ModifyTime = System.DateTime.Now;
                data.RenrafenUserName = CurrentLoginUser.UserName;
            }
            //设置选项
            data.Option = 1;
            // The step is saved before the shop id is checked, so even an invalid id leaves option
            // 1 recorded.
            SaveOperateData(data);
            //----

            IList<DbEntity.Shop_item> lstShopItem = null;
            errorInfo = string.Empty;
            // Only a positive id goes on; zero or less returns null with an empty errorInfo.
            if (sysShopId > 0)
            {
                //需要刷新的系统店铺
                lstShopItem = new List<DbEntity.Shop_item>();
            }
            else
            {
                return null;
            }
            //查询系统指定的店铺
            Sys_shop queryShop = _shopItemMainService.GetShopById(sysShopId);
            if (queryShop == null)
            {
                errorInfo = "不存在当前选择店铺!";
                return null;
            }
            try
            {
                //删除本地商品
                _shopItemMainService.ClearHistoryData();
                //加载商品下载界面
                _shopItemMainView.LoadRefItemListView(this.DownloadItemListPresenter.DisplayView);
                // Start returns before the items arrive, so the caller gets the empty list created
                // above. An exception in this block is only logged, and the same list is still
                // returned.
                this.DownloadItemListPresenter.Start(queryShop);
                //商品下载面板
            }
            catch (Exception ex)
            {
                CommonUtil.Log.WriteLog("下载单个店铺商品信息异常!" + ex);
            }
            return lstShopItem;
        }

        /// <summary>
        /// 删除店铺中选中的商品
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="onlinekeyLst"></param>
        /// <param name="errorInfo"></param>
        public void DeleteShopItemOnlinekey(int shopId, IList<string> onlinekeyLst, out string errorInfo)
        {
            errorInfo = string.Empty;
            // A non-positive id or an empty key list returns quietly with an empty errorInfo.
            // onlinekeyLst must not be null, because Count is read directly.
            if (shopId <= 0 || onlinekeyLst.Count <= 0)
            {
                return;
            }

            Sys_shop shop = _shopItemMainService.GetShopById(shopId);
            if (shop == null)
            {
                errorInfo = "不存在当前选择店铺!";
                return;
            }

           // The first bar is fixed at 0 of 1 whatever the number of keys; the service's progress
           // events then supply the values shown.
           ProgressBarViewEntity progress = new ProgressBarViewEntity();
           progress.MaxValue = 1;
           progress.CurValue = 0;
           progress.TaskInfo = "正在从\"" + shop.Name + "\"店铺中删除商品信息，请稍候...";
           progress.ProgressInfo = string.Format("共{0}个商品，已删除{1}个，剩余{2}个", progress.MaxValue, progress.CurValue, progress.MaxValue - progress.CurValue);

           _shopItemMainView.InitialProgressBar(progress.TaskInfo, progress.MaxValue, progress.CurValue);

          // Reading the property creates and subscribes the service on first use. The bar then
          // stays until the completion event hides it.
          DeleteShopItemListTaobaoService.StartDelete(onlinekeyLst,shopId,shop);
        }

        /// <summary>
        /// 下架店铺中选中的商品
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="onlinekeyLst"></param>
        /// <param name="errorInfo"></param>
        public void DelistingShopItemOnlinekey(int shopId, IList<string> onlinekeyLst, out string errorInfo)
        {
            errorInfo = string.Empty;
            // Same checks and progress setup as deletion; only the message text and the service
            // differ.
            if (shopId <= 0 || onlinekeyLst.Count <= 0)
            {
                return;
            }

            Sys_shop shop = _shopItemMainService.GetShopById(shopId);
            if (shop == null)
            {
                errorInfo = "不存在当前选择店铺!";
                return;
            }

            ProgressBarViewEntity progress = new ProgressBarViewEntity();
            progress.MaxValue = 1;
            progress.CurValue = 0;
            progress.TaskInfo = "正在从\"" + shop.Name + "\"店铺中下架商品信息，请稍候...";
            progress.ProgressInfo = string.Format("共{0}个商品，已下架{1}个，剩余{2}个", progress.MaxValue, progress.CurValue, progress.MaxValue - progress.CurValue);

            _shopItemMainView.InitialProgressBar(progress.TaskInfo, progress.MaxValue, progress.CurValue);

            DelistingListTaobaoService.StartDelisting(onlinekeyLst, shopId, shop);
        }

        /// <summary>
        /// 删除商品进度 回调方法
        /// </summary>
        /// <param name="viewEntity"></param>
        private void _deleteShopItemListTaobaoService_DeleteShopItemProgressChanged(ProgressBarViewEntity viewEntity)
        {
            // Shared by the delete and delisting services.
            _shopItemMainView.ShowCurrentProgress(viewEntity);
        }

        /// <summary>
        /// 删除商品结束 回调方法
        /// </summary>
        /// <param name="successCount"></param>
        /// <param name="failureCount"></param>
        private void _deleteShopItemListTaobaoService_DeleteShopItemCompleted(int successCount, int failureCount)
        {
            // The success and failure counts are not shown; completion only hides the bar.
            _shopItemMainView.HideProgressBar();
        }

        /// <summary>
        /// 根据店铺ID和状态（下架、上架）获取对应商品信息
        /// </summary>
        /// <param name="shopId">店铺ID</param>
        /// <param name="state">状态（下架、上架）</param>
        /// <returns></returns>
        public IList<DbEntity.Shop_item> GetShopItemLstByShopId(int shopId, int state, string itemCode, string itemName)
        {
            return _shopItemMainService.GetShopItemInfoListByShopId(shopId, state, itemCode, itemName);
        }
        #endregion

        /// <summary>
        /// 商品下载结束
        /// </summary>
        void refreshItemListPresenter_RefreshFinished()
        {
            // Any end of a download, whether it succeeded, failed or was stopped, brings back the
            // main view.
            Start();
        }

        /// <summary>
        /// 清除商品
        /// </summary>
        public void DeleteShopItem()
        {
            // Clears local item data only; saved operation steps stay.
            _shopItemMainService.ClearHistoryData();
        }

        /// <summary>
        /// 获取最后一条操作数据
        /// </summary>
        /// <returns></returns>
        public ComModule.CommOperate.DbEntity.OperationData GetLastStep()
        {
            return _shopItemMainService.GetLastStep();
        }

        /// <summary>
        /// 清除操作
        /// </summary>
        public void DeleteOperateData()
        {
            // Removes every saved operation step. LastOpePresenter calls this on restart, and
            // WarningInfoPresenter calls it on a fresh start.
            _shopItemMainService.ClearAllStep();
        }

        /// <summary>
        /// 保存操作状态
        /// </summary>
        /// <param name="data"></param>
        public void SaveOperateData(ComModule.CommOperate.DbEntity.OperationData data)
        {
            // StartDownloadShopItemByShop uses this to record option 1 before a download.
            _shopItemMainService.AddStep(data);
        }
        

        /// <summary>
        /// 更新操作
        /// </summary>
        /// <param name="stepEnum"></param>
        public void UpdateOperation(ComModule.CommOperate.DbEntity.StepEnum stepEnum)
        {
            _shopItemMainService.UpdateOperation(stepEnum);
        }
        #endregion
    }
}
