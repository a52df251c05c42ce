/*
 * Validates FCC shops. After the shared base checks it requires account, shop name and password,
 * then calls the SDK item-category request with those credentials and a Unix timestamp. A missing
 * or empty category list is treated as wrong credentials. A message is also stored as a general
 * error on the shop when no field error is set yet.
 */
using System;
using System.Linq;
using Renrafen.ToolBox.Service;
using Renrafen.CommonUtil.Crawler;
using Renrafen.ToolBox.ViewEntity;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.IDao;
using FCCSDK;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Business.Service.Shop
{
    class ShopFCCService : ShopService, IShopFCCService
    {
        /// <summary>
        /// Kept here because the base class holds its own copy of the DAO in a private field.
        /// </summary>
        private IShopSetDao _shopSetDao = null;

        public ShopFCCService(IShopSetDao shopSetDao)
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
            if (!string.IsNullOrEmpty(rs) && string.IsNullOrEmpty(shop.GetError(out err)))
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
            // Checks account, shop name and password in that order. Each missing field returns its
            // own message and marks that field, so only the first gap is reported.
            if (string.IsNullOrEmpty(shop.Acount))
            {
                rs = "请填写正确的店铺账号";
                shop.SetErrInfo(rs, "Acount");
                return rs;
            }
            if (string.IsNullOrEmpty(shop.ShopName))
            {
                rs = "请填写正确的店铺名称";
                shop.SetErrInfo(rs, "ShopName");
                return rs;
            }
            if (string.IsNullOrEmpty(shop.AuthCode))
            {
                rs = "请填写正确的店铺密码";
                shop.SetErrInfo(rs, "AuthCode");
                return rs;
            }
            object err = null;
            if (!string.IsNullOrEmpty(rs) && string.IsNullOrEmpty(shop.GetError(out err)))
            {
                shop.SetErrInfo(rs, null);
            }
            ItemCateGetRequest request = new ItemCateGetRequest();
            request.Username = shop.Acount;
            request.Password = shop.AuthCode;
            // The timestamp is whole seconds since 1970-01-01 UTC, taken from ToolServer's
            // TaobaoTime. For example, 90.6 seconds after the epoch gives '91', because
            // Convert.ToInt64 rounds.
            TimeSpan ts = Tool.ToolServer.Taobao.TaobaoTime.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            request.TimeStamp = Convert.ToInt64(ts.TotalSeconds).ToString();
            ItemCateGetResponse result = request.GetItemCate();
            // A null result, null data or zero categories all mean the credentials failed. On this
            // path no field is marked.
            if (result == null || result.Data == null || result.Data.Count <= 0)
            {
                rs = "请填写正确的店铺账号和密码";
            }
            return rs;
        }
    }
}
