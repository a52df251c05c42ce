/*
 * Periodically sends a one-item seller item query for each registered Paipai shop, using
 * credentials decrypted from the shop record, and logs any failure. The single instance builds a
 * timer in its constructor, so the first pass runs 10 seconds after the type initializes and then
 * every 10 minutes. Shops join through AddShopToRefresh, keyed by shop id, and the timer callback
 * reads that same dictionary on a timer thread.
 */
using Open.Paipai.Business;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Service.Cache;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Renrafen.ToolBox.Service.ToolServer.Paipai
{
    /// <summary>
    /// 拍拍刷新机制（AccessToken、OAthToken）
    /// </summary>
    internal class PaipaiRereshService
    {
        /// <summary>
        /// 当前应用可查询的网店
        /// </summary>
        private Dictionary<int, ToolBox.DbEntity.Sys_shop> _dicShop = null;

        /// <summary>
        /// 刷新计时器
        /// </summary>
        private Timer _timer = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        private PaipaiRereshService()
        {
            // Keyed by shop id, so adding a shop again replaces its earlier record.
            _dicShop = new Dictionary<int, ToolBox.DbEntity.Sys_shop>();

            //构造刷新计时器
            _timer = new Timer(new TimerCallback(Refresh), new AutoResetEvent(false), 10000, 600000);
        }

        /// <summary>
        /// 执行刷新工作
        /// </summary>
        /// <param name="stateInfo"></param>
        private void Refresh(object stateInfo)
        {
            // One try wraps the whole loop. An exception for any shop, such as a decryption
            // failure, ends this pass for the remaining shops until the next tick, and only its
            // message is logged.
            try
            {
                // Each query asks for page 1 with one item; only whether the call fails is looked
                // at.
                var pageSize = 1;
                var pageIndex = 1;
                ToolBox.DbEntity.Sys_shop shop = null;
                Open.Paipai.Request.SellerSearchItemListDTO sellerSearchItemListDTO = null;
                Open.Paipai.Request.SellerSearchItemListRequest request = null;
                string password = null;
                Open.Paipai.Request.PaiPaiToken token = null;
                Open.Paipai.Business.Item itemBrowser = null;
                Open.Paipai.Response.SellerSearchItemListResponse seller = null;

                foreach (var item in _dicShop)
                {
                    shop = item.Value;
                    sellerSearchItemListDTO = new Open.Paipai.Request.SellerSearchItemListDTO();
                    sellerSearchItemListDTO.PageSize = pageSize;
                    sellerSearchItemListDTO.SellerUin = DataConvert.ToLong(shop.Username);
                    sellerSearchItemListDTO.PageIndex = pageIndex;
                    request = new Open.Paipai.Request.SellerSearchItemListRequest(sellerSearchItemListDTO);
                    // The stored Authcode is decrypted and passed to CreatePaiPaiToken as the
                    // token value.
                    password = RijndaelCrypt.DecryptTo(shop.Authcode);

                    token = CreatePaiPaiToken(shop.Username, password);

                    itemBrowser = new Open.Paipai.Business.Item();
                    seller = itemBrowser.GetSellerSearchItemList(request, token);
                    // A successful response is discarded; only error and null responses are
                    // logged.
                    if (seller != null)
                    {
                        if (seller.IsError)
                        {
                            Log.WriteLog("刷新拍拍接口出现异常，" + seller.ErrCode + seller.ErrMsg);
                        }
                    }
                    else
                    {
                        Log.WriteLog("刷新拍拍接口出现未知异常，接口返回了空引用");
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("刷新拍拍接口出现异常，" + ex.Message);
            }
        }

        /// <summary>
        /// 获取拍拍刷新服务单例
        /// </summary>
        /// <returns></returns>
        public static PaipaiRereshService Singleton()
        {
            // Returns the instance held by the static field at the end of the class.
            return _paipaiRefreshService;
        }

        /// <summary>
        /// 构造拍拍查询令牌
        /// </summary>
        /// <param name="qq"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        private Open.Paipai.Request.PaiPaiToken CreatePaiPaiToken(string qq, string token)
        {
            // Combines the application's OAuth id and key with the per-shop token and the seller
            // number converted from qq.
            Open.Paipai.Request.PaiPaiToken paipaiToken = new Open.Paipai.Request.PaiPaiToken();
            paipaiToken.AppOAuthID = PaipaiAppInfo.AppOAuthID;
            paipaiToken.AppOAuthkey = PaipaiAppInfo.AppOAuthkey;
            paipaiToken.Token = token;
            paipaiToken.Uin = DataConvert.ToLong(qq);
            return paipaiToken;
        }

        /// <summary>
        /// 增加拍拍网店到刷新列表
        /// </summary>
        /// <param name="shop"></param>
        public void AddShopToRefresh(ToolBox.DbEntity.Sys_shop shop)
        {
            if (shop == null)
            {
                return;
            }

            // Indexer assignment adds or replaces by id, so a duplicate id never throws.
            _dicShop[shop.Id] = shop;
        }

        /// <summary>
        /// 单例
        /// </summary>
        private static PaipaiRereshService _paipaiRefreshService = new PaipaiRereshService();
    }
}
