/*
 * Runs the item-choosing step of a shop copy. It fetches a source shop's products through a
 * progress-bar presenter, saves them as a list and shows them in the view. When the user confirms,
 * it replaces the pending-download queue with the chosen items and starts the detail-download
 * presenter. The parameterized Start ends by calling the parameterless Start, so the view always
 * shows the list read back from storage rather than the in-memory one.
 */
namespace Renrafen.Tool.ShopCopy.Presenter
{
    using System;
    using System.Collections.Generic;
    using Renrafen.Tool.ComModule.CommOperate.DbEntity;
    using Renrafen.Tool.ComModule.CommOperate.IService;
    using Renrafen.Tool.ComModule.DbEntity;
    using Renrafen.Tool.ShopCopy.Common;
    using Renrafen.Tool.ShopCopy.IPresenter;
    using Renrafen.Tool.ShopCopy.IService;
    using Renrafen.Tool.ShopCopy.IView;
    using Renrafen.ToolBox.Common;

    /// <summary>
    /// 第二步：显示来源店铺的商品，把所选商品交给下载
    /// </summary>
    public class ChooseItemPresenter : IChooseItemPresenter
    {
        private IChooseItemView _chooseItemView;
        private ISpItemListService _spItemListService;
        private IShopCopyCommonService _shopCopyCommonService;
        private ISpWaitDownloadItemService _downloadItemService;
        private ISpItemService _spItemService;

        public ChooseItemPresenter(IChooseItemView chooseItemView, ISpItemListService spItemListService, IShopCopyCommonService shopCopyCommonService,
            ISpWaitDownloadItemService downloadItemService, ISpItemService spItemService)
        {
            this._spItemListService = spItemListService;
            this._shopCopyCommonService = shopCopyCommonService;
            this._downloadItemService = downloadItemService;
            this._downloadItemService.ToolCode = CommonData.ToolCode;
            this._spItemService = spItemService;
            this._spItemService.ToolCode = CommonData.ToolCode;
            this._chooseItemView = chooseItemView;
            // Gives the view a reference back to this presenter so it can call into it.
            this._chooseItemView.ChooseItemPresenter = this;
        }

        /// <summary>
        /// 显示已取得的来源店铺商品
        /// </summary>
        public void Start()
        {
            // Records ChooseItem as the current step before loading the list.
            this._shopCopyCommonService.UpdateOperation(StepEnum.ChooseItem);
            IList<Sp_waitDownloadItem> itemList = this._spItemListService.GetWaitDownLoadList();
            // A null list is shown as an empty one, so the view never receives null.
            this._chooseItemView.ShowView(itemList ?? new List<Sp_waitDownloadItem>());
        }

        /// <summary>
        /// 取得来源店铺的商品，保存为商品列表后显示
        /// </summary>
        public void Start(int sysId, string nick, bool isTmall, string homePageUrl)
        {
            IShopCopyCountProgessBarPresenter countPresenter = ObjectGetter.GetPresenter<IShopCopyCountProgessBarPresenter>();
            IList<ProductInfo> productList = countPresenter.GetItems(sysId, nick, isTmall, homePageUrl);
            // When no products come back, nothing is saved and the view is not refreshed; only a
            // message is shown.
            if (productList == null || productList.Count == 0)
            {
                this._chooseItemView.ShowMessage("没有取得店铺“" + nick + "”的商品");
                return;
            }

            IList<Sp_waitDownloadItem> waitList = new List<Sp_waitDownloadItem>();
            foreach (ProductInfo product in productList)
            {
                Sp_waitDownloadItem item = new Sp_waitDownloadItem();
                item.Name = product.Name;
                item.Onlinekey = product.ItemCode;
                item.Detailurl = product.Url;
                item.Sysid = sysId;
                // Every item is stamped with the current time and the logged-in user name.
                item.Modifytime = DateTime.Now;
                item.Sszgusername = CurrentLoginUser.UserName;
                waitList.Add(item);
            }
            this._spItemListService.SaveList(waitList);
            Start();
        }

        /// <summary>
        /// 下一步：所选商品成为待下载商品，开始下载详情
        /// </summary>
        public void OnNextStep(IList<Sp_waitDownloadItem> waitDownloadItemList)
        {
            if (waitDownloadItemList == null || waitDownloadItemList.Count == 0)
            {
                this._chooseItemView.ShowMessage("请选择要复制的商品");
                return;
            }
            // Clears stored items and pending downloads first, so only this selection remains
            // queued once AddList runs.
            this._spItemService.ClearAll();
            this._downloadItemService.DeleteAll();
            foreach (Sp_waitDownloadItem item in waitDownloadItemList)
            {
                // Every chosen item gets download state 0 before it is queued, including items
                // carried over from earlier runs.
                item.Downloadstate = 0;
                item.Sszgusername = CurrentLoginUser.UserName;
            }
            this._downloadItemService.AddList(waitDownloadItemList);

            // The detail download starts only after the whole list has been stored.
            ObjectGetter.GetPresenter<IDownloadDetailsPresenter>().Start();
        }

        public void OnRestart()
        {
            // Hands control back to the source-shop choosing step.
            ObjectGetter.GetPresenter<IChooseSourcesShopPresenter>().ReStart();
        }
    }
}
