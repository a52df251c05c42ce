/*
 * Returns or refreshes Taobao user information for a shop looked up by id. The lookup path depends
 * on the shop's stored Authcode and Awssecret.
 */
using Newtonsoft.Json;
using Renrafen.ToolBox.Business.Service;
using Renrafen.ToolBox.Business.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using ShopAuthorization;
using TaobaoUserInfo;

namespace TaobaoUserInfoBridge
{
    /// <summary>
    /// 淘宝用户信息服务
    /// </summary>
    internal class TaobaoUserInfoService : ITaobaoUserService, IServiceBase
    {
        public string GetTaobaoUserInfoFromBt(int shopId)
        {
            var shop = ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                // An unknown shop id yields null, which differs from the empty string returned
                // when serialization fails.
                return null;
            }

            // A signed request is used when the shop has no Authcode or its Awssecret lacks the
            // "m_" prefix. Otherwise the user info is loaded through TaobaoSessionManager and
            // serialized to JSON.
            if (string.IsNullOrEmpty(shop.Authcode) || !shop.Awssecret.StartsWith("m_"))
            {
                return TaobaoSessionManager.RequestSignedJson(shop,DataOpeType.SubTypeUserInfo);
            }
            else
            {
                TaoBaoUserInfoViewEntity info = TaobaoSessionManager.LoadUserInfo(shop);
                string json = string.Empty;
                try
                {
                    // If serialization throws, the exception is ignored and the method returns an
                    // empty string.
                    json = JsonConvert.SerializeObject(info);
                }
                catch (Exception)
                {
                }

                return json;
            }
        }

        public void UpdateTaobaoUserInfoFromBt(int shopId)
        {
            var shop = ToolServer.ShopData.GetShopById(shopId);
            // Sends the signed request for the sellers subtype and discards its result.
            TaobaoSessionManager.RequestSignedJson(shop,DataOpeType.SubTypeSellers);
        }
    }
}
