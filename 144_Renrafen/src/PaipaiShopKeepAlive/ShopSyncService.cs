/*
 * Keeps a registry of shops and every ten minutes makes a small authenticated Paipai call for each
 * one, logging error or empty responses. The single instance is created by the static field
 * initializer, and its System.Threading timer first fires 10 s later and then every 600000 ms (60
 * * 1000 * 10). RegisterShop adds to the dictionary that OnTimer walks on a thread-pool thread.
 */
using System;
using System.Collections.Generic;

namespace PaipaiShopKeepAlive
{
    class ShopSyncService
    {
        private Dictionary<int, Renrafen.ToolBox.DbEntity.Sys_shop> shops;
        private System.Threading.Timer timer;
        private static ShopSyncService instance = new ShopSyncService();

        private ShopSyncService()
        {
            shops = null;
            timer = null;
            shops = new Dictionary<int, Renrafen.ToolBox.DbEntity.Sys_shop>();
            timer = new System.Threading.Timer(new System.Threading.TimerCallback(OnTimer), new System.Threading.AutoResetEvent(false), 1000 * 10, 60 * 1000 * 10);
        }

        private void OnTimer(object o)
        {
            try
            {
                // An exception for one shop, for example a failed decrypt, ends this pass for the
                // remaining shops; they are tried again on the next tick.
                foreach (var it in shops)
                {
                    Renrafen.ToolBox.DbEntity.Sys_shop shop = it.Value;
                    Open.Paipai.Request.SellerSearchItemListDTO dto = new Open.Paipai.Request.SellerSearchItemListDTO();
                    // A first-page, one-item seller item search keeps the request small; only its
                    // error status is used.
                    dto.PageSize = 1;
                    dto.SellerUin = Renrafen.CommonUtil.DataConvert.ToLong(shop.Username);
                    dto.PageIndex = 1;
                    Open.Paipai.Request.SellerSearchItemListRequest request = new Open.Paipai.Request.SellerSearchItemListRequest(dto);
                    string token = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shop.Authcode);
                    Open.Paipai.Request.PaiPaiToken paiPaiToken = CreateToken(shop.Username, token);
                    Open.Paipai.Business.Item business = new Open.Paipai.Business.Item();
                    Open.Paipai.Response.SellerSearchItemListResponse response = business.GetSellerSearchItemList(request, paiPaiToken);
                    if (response != null)
                    {
                        if (response.IsError)
                        {
                            Renrafen.CommonUtil.Log.WriteLog("拍拍店铺" + response.ErrCode + response.ErrMsg);
                        }
                    }
                    else
                    {
                        Renrafen.CommonUtil.Log.WriteLog("拍拍获取sellersearchitemlist返回为空");
                    }
                }
            }
            catch (Exception oe)
            {
                Renrafen.CommonUtil.Log.WriteLog("拍拍店铺" + oe.Message);
            }

        }

        public static ShopSyncService GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Same construction as in ShopTokenCache: application credentials, plus the decrypted
        /// token and the Username as Uin.
        /// </summary>
        private Open.Paipai.Request.PaiPaiToken CreateToken(string o, string aa)
        {
            Open.Paipai.Request.PaiPaiToken ab = new Open.Paipai.Request.PaiPaiToken();
            ab.AppOAuthID = ServiceSettings.LoginTokenProvider.GetServiceToken();
            ab.AppOAuthkey = ServiceSettings.LoginTokenProvider.GetServiceKey();
            ab.Token = aa;
            ab.Uin = Renrafen.CommonUtil.DataConvert.ToLong(o);
            return ab;
        }

        public void RegisterShop(Renrafen.ToolBox.DbEntity.Sys_shop o)
        {
            if (o == null)
                return;
            // A null shop is ignored, and a repeated Id replaces the earlier entry.
            shops[o.Id] = o;
        }
    }
}
