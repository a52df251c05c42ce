/*
 * Validates HuiMai shops. After the shared base checks, the shop name field is used as the shop
 * number, and an MD5-signed shop request is sent through the SDK's DefaultClient with that number
 * and the HuiMai app key and secret. The shop is accepted only when the response status has error
 * code "0". Anything else, including a null response or status, returns an input error, which
 * CheckShop stores as a general error if no field error is set.
 */
using Renrafen.ToolBox.Service;
using Renrafen.CommonUtil.Crawler;
using Renrafen.ToolBox.ViewEntity;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.IDao;
using HmSdk;
using HmSdk.Request.Product;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Business;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Business.Service.Shop
{
    class ShopHuiMaiService : ShopService, IShopHuiMaiService
    {
        /// <summary>
        /// Kept here because the base class holds its own copy of the DAO in a private field.
        /// </summary>
        private IShopSetDao _shopSetDao = null;

        public ShopHuiMaiService(IShopSetDao shopSetDao)
            : base(shopSetDao)
        {
            _shopSetDao = shopSetDao;
        }
 
        /// <summary>
        /// 检查网店信息是否有效
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public string CheckShop(ShopViewEntity shop)
        {
            string rs = CheckDefault(shop);
            if (!string.IsNullOrEmpty(rs))
            {
                return rs;
            }
            rs = CheckVDianShop(shop);
            object err = null;
            if (!string.IsNullOrEmpty(rs)&& string.IsNullOrEmpty(shop.GetError(out err)))
            {
                shop.SetErrInfo(rs, null);
            }
            return rs;
        }

        /// <summary>
        /// 检查微店网店数据是否正确
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public string CheckVDianShop(ShopViewEntity shop)
        {
            string rs = string.Empty;
            // For this platform ShopName holds the shop number, so an empty one is reported
            // against the shopNo field.
            if (string.IsNullOrEmpty(shop.ShopName))
            {
                rs = "请填写正确的店铺编号";
                shop.SetErrInfo(rs, "shopNo");
                return rs;
            }
            object err = null;
            if (!string.IsNullOrEmpty(rs) && string.IsNullOrEmpty(shop.GetError(out err)))
            {
                shop.SetErrInfo(rs, null);
            }

            ShopRequest request = new ShopRequest();
            request.SignType = "MD5";
            DefaultClient baseClient = new DefaultClient("http://203.0.113.10/mall_huimai/api/", shop.ShopName, HuiMaiAppInfo.AppKey, HuiMaiAppInfo.AppSecret);
            HmSdk.Response.Product.ShopResponse result = baseClient.Execute(request);
            // Only a non-null status with ErrCode "0" counts as valid. The empty branch leaves the
            // message empty.
            if (result != null && result.status != null && result.status.ErrCode == "0")
            { 
            }
            else
            {
                rs = "店铺编号输入有误";
            }
            return rs;
        }
    }
}
