/*
 * Checks a shop configuration in three stages: the base class validation, a local test that an
 * authorization code is present, then a remote shop lookup through a shared client using that
 * code. The first stage that yields a non-empty message stops the chain, and that message is
 * returned. Along the way the config object records the error, and on success it receives the shop
 * id returned by the lookup.
 */
using System;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using ShopAccountContracts;
using ShopResolving;
using App.ShopChecking;
using ShopSync;
using ShopConfiguration;
using Resources2;
using MgjApiAccess;

namespace MgShopCheck
{
    internal class MgShopFallbackChecker : ShopSyncService, IShopResolver, IAccountCheck, IServiceBase
    {
        string AppKey { get { return AppConfig.GetConfig(StringTable.GetText2(1728), StringTable.GetText2(25718), "YOUR_APP_KEY"); } }
        DateTime TimeStamp { get { return DateTime.Now - Alibaba.Api.DefaultAlibabaClient.TIME_SPAN; } }
        string AppSecret { get { return "YOUR_APP_SECRET"; } }
        /// <summary>
        /// Created once per type and shared by every instance, so all checks go through the same
        /// client and credentials.
        /// </summary>
        static MGJSDK.DefaultClient client = new MGJSDK.DefaultClient(StringTable.GetText2(37686), MgjAppConfig.GetAppKey(), MgjAppConfig.GetAppSecret());

        public MgShopFallbackChecker(IShopDao dao) : base(dao)
        {
        }

        public string CheckShop(ShopConfig cfg)
        {
            string reVal = base.ValidateShop(cfg);
            if (!string.IsNullOrEmpty(reVal))
            {
                return reVal;
            }
            reVal = CheckShop2(cfg);
            object erro = null;
            // An error is written only when the config holds none yet, so a more specific one set
            // by a deeper step is kept.
            if (!string.IsNullOrEmpty(reVal) && string.IsNullOrEmpty(cfg.GetError(out erro)))
            {
                cfg.SetErrInfo(reVal, null);
            }
            return reVal;
        }

        string CheckShop2(ShopConfig cfg)
        {
            string reVal = string.Empty;
            if (string.IsNullOrEmpty(cfg.AuthCode))
            {
                reVal = "授权码为空，请重新授权";
                cfg.SetErrInfo(reVal, "授权无效");
                return reVal;
            }
            reVal = CheckAppInfoAndLogin(cfg);
            object erro = null;
            if (!string.IsNullOrEmpty(reVal) && string.IsNullOrEmpty(cfg.GetError(out erro)))
            {
                cfg.SetErrInfo(reVal, null);
            }
            return reVal;
        }

        string CheckAppInfoAndLogin(ShopConfig cfg)
        {
            string reVal = string.Empty;
            if (string.IsNullOrEmpty(cfg.AuthCode))
            {
                reVal = "授权码为空，请重新授权";
                cfg.SetErrInfo(reVal, "授权无效");
                return reVal;
            }

            MGJSDK.Request.Order.ShopGetRequest a = new MGJSDK.Request.Order.ShopGetRequest();
            MGJSDK.Response.Order.ShopGetResponse resp = client.Execute(a, cfg.AuthCode);
            // A null response fails, and a present status with any message other than OK fails; a
            // response without a status counts as success.
            if (resp == null || (resp.status != null && resp.status.ErrMsg != "OK"))
            {
                reVal = "检测商家错误，授权无效";
            }
            else
            {
                if (resp != null && resp.ShopGetResult != null && resp.ShopGetResult.ShopGetData != null)
                {
                    cfg.SetCategory(resp.ShopGetResult.ShopGetData.ShopId);
                }
            }
            return reVal;
        }
    }
}
