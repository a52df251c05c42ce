/*
 * Runs the first step of shop copying. Start wipes everything left by an earlier run (items,
 * waiting downloads, step data and photos) and then shows the view. OnNextStep turns the user's
 * input into a shop account: a URL is resolved through the Taobao, Paipai or Alibaba service
 * chosen by sysId, and a plain account is used as typed. CheckShopName returns an empty string
 * only when the account passes that platform's validator. On success, control passes to the
 * choose-item presenter with the account, the Tmall flag and, for Alibaba, the home page URL. On
 * failure, the view shows the message and the step stays where it is.
 */
namespace Renrafen.Tool.ShopCopy.Presenter
{
    using Renrafen.CommonUtil;
    using Renrafen.Tool.ComModule.CommOperate.IService;
    using Renrafen.Tool.ShopCopy.Common;
    using Renrafen.Tool.ShopCopy.IPresenter;
    using Renrafen.Tool.ShopCopy.IService;
    using Renrafen.Tool.ShopCopy.IView;
    using Renrafen.ToolBox.Common;

    /// <summary>
    /// 第一步：输入来源平台的店铺帐号或网址，检查有效后取得店铺的商品
    /// </summary>
    public class ChooseSourcesShopPresenter : IChooseSourcesShopPresenter
    {
        private IChooseSourcesShopService _chooseSourcesShopService;
        private IShopCopyCommonService _shopCopyCommonService;
        private IChooseSourcesShopView _chooseSourcesShopView;
        private ISpItemService _spItemService;
        private ISpWaitDownloadItemService _downloadItemService;

        public ChooseSourcesShopPresenter(IChooseSourcesShopService chooseSourcesShopService, IShopCopyCommonService shopCopyCommonService,
            IChooseSourcesShopView chooseSourcesShopView, ISpItemService spItemService, ISpWaitDownloadItemService downloadItemService)
        {
            this._chooseSourcesShopService = chooseSourcesShopService;
            this._shopCopyCommonService = shopCopyCommonService;
            this._spItemService = spItemService;
            // ToolCode is pushed into both item services here, so every later call made through
            // this presenter works on this tool's data.
            this._spItemService.ToolCode = CommonData.ToolCode;
            this._downloadItemService = downloadItemService;
            this._downloadItemService.ToolCode = CommonData.ToolCode;
            this._chooseSourcesShopView = chooseSourcesShopView;
            // The view gets a back reference so its button handlers can call Start, ReStart and
            // OnNextStep.
            this._chooseSourcesShopView.ChooseSourcesShopPresenter = this;
        }

        /// <summary>
        /// 页面入口：清空上次复制留下的商品、步骤和图片后显示页面
        /// </summary>
        public void Start()
        {
            // Clearing happens before ShowView so the page never opens over items or photos from a
            // previous copy; ReStart relies on this to begin from scratch.
            this._spItemService.ClearAll();
            this._downloadItemService.DeleteAll();
            this._chooseSourcesShopService.ClearAllData();
            this._shopCopyCommonService.DeleteOperateData();
            this._chooseSourcesShopService.ClearPhotoFolder(CommonData.ToolCode);

            this._chooseSourcesShopView.ShowView();
        }

        /// <summary>
        /// 重新开始
        /// </summary>
        public void ReStart()
        {
            Start();
        }

        /// <summary>
        /// 下一步：店铺网址先换成店铺帐号，检查帐号后取得店铺的商品
        /// </summary>
        /// <param name="sysId">1：淘宝，2：拍拍，7：阿里巴巴</param>
        public void OnNextStep(int sysId, string shopNameOrUrl)
        {
            // Null input becomes an empty string, so CheckShopName later sees an empty account and
            // asks the user to enter one.
            shopNameOrUrl = (shopNameOrUrl ?? string.Empty).Trim();
            bool isUrl = shopNameOrUrl.StartsWith("http://") || shopNameOrUrl.StartsWith("https://");
            // isTmall can only be true for URL input, so a Tmall shop typed as an account name is
            // passed on with isTmall false.
            bool isTmall = isUrl && shopNameOrUrl.Contains(".tmall.com");
            string homePageUrl = string.Empty;
            string shopName = shopNameOrUrl;

            if (isUrl)
            {
                if (sysId == 1)
                {
                    ITaobaoService taobaoService = ObjectGetter.GetService<ITaobaoService>();
                    taobaoService.ToolCode = CommonData.ToolCode;
                    shopName = taobaoService.GetShopName(shopNameOrUrl);
                }
                else if (sysId == 2)
                {
                    IPaipaiShopService paipaiShopService = ObjectGetter.GetService<IPaipaiShopService>();
                    paipaiShopService.ToolCode = CommonData.ToolCode;
                    shopName = paipaiShopService.GetShopName(shopNameOrUrl);
                }
                else if (sysId == 7)
                {
                    IAlibabaService alibabaService = ObjectGetter.GetService<IAlibabaService>();
                    alibabaService.ToolCode = CommonData.ToolCode;
                    // Only the Alibaba lookup fills homePageUrl through its out parameter; for
                    // other platforms and for account input it stays empty.
                    shopName = alibabaService.GetShopName(shopNameOrUrl, out homePageUrl);
                }
            }

            // isNick is the inverse of isUrl, and it only picks which wording of the message is
            // shown.
            string msg = CheckShopName(sysId, shopName, !isUrl);
            if (!string.IsNullOrEmpty(msg))
            {
                this._chooseSourcesShopView.ShowMessage(msg);
                return;
            }

            IChooseItemPresenter chooseItemPresenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();
            chooseItemPresenter.Start(sysId, shopName, isTmall, homePageUrl);
        }

        /// <summary>
        /// 检查店铺帐号是否有效，返回提示信息（有效时为空）
        /// </summary>
        private string CheckShopName(int sysId, string shopName, bool isNick)
        {
            // The platform check comes first, so an unknown sysId gets this message even though an
            // unresolved URL is still sitting in shopName.
            if (sysId != 1 && sysId != 2 && sysId != 7)
            {
                return "请选择淘宝、拍拍或阿里巴巴平台";
            }
            if (string.IsNullOrEmpty(shopName))
            {
                // Example: a URL whose lookup returns an empty name gives "店铺网址无效", while empty
                // typed input gives the prompt to enter an account or URL.
                return isNick ? "请输入店铺帐号或网址" : "店铺网址无效";
            }
            if (sysId == 1 && !this._chooseSourcesShopService.TaobaoUserValidator(shopName))
            {
                return isNick ? "淘宝店铺账号无效" : "淘宝网址无效";
            }
            if (sysId == 2 && !this._chooseSourcesShopService.PaipaiUserValidator(shopName))
            {
                return isNick ? "拍拍店铺账号无效" : "拍拍网址无效";
            }
            string errorMsg;
            // For Alibaba the validator's errorMsg is not passed on; the text returned is fixed.
            if (sysId == 7 && !this._chooseSourcesShopService.AlibabaUserValidator(shopName, out errorMsg))
            {
                return isNick ? "阿里巴巴店铺账号无效，请输入店铺网址重试。" : "阿里巴巴网址无效";
            }
            return string.Empty;
        }
    }
}
