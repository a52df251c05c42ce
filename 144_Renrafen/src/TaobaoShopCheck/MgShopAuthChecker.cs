/*
 * Runs three checks in order on a shop configuration: base validation, presence of an
 * authorization code, and a remote shop query made with that code through a client shared by the
 * class. The first non-empty message ends the chain and is returned, with the config also holding
 * an error; on success the config takes the shop id from the query result.
 */
using System;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using ShopAccountContracts;
using ShopFetching;
using App.ShopChecking;
using ShopSync;
using ShopConfiguration;
using Resources2;
using MgjCredentials;

namespace TaobaoShopCheck
{
    internal class MgShopAuthChecker : ShopSyncService, IShopFetcher, IAccountCheck, IServiceBase
    {
        string AppKey { get { return AppConfig.GetConfig(StringTable.GetText2(1728), StringTable.GetText2(25718), "YOUR_APP_KEY"); } }
        DateTime TimeStamp { get { return DateTime.Now - Alibaba.Api.DefaultAlibabaClient.TIME_SPAN; } }
        string AppSecret { get { return "YOUR_APP_SECRET"; } }
        /// <summary>
        /// Static, so the client and its credentials are built once and reused by every instance
        /// and call.
        /// </summary>
        static MGJSDK.DefaultClient client = new MGJSDK.DefaultClient(StringTable.GetText2(37614), MgjAppCredentials.GetAppKey(), MgjAppCredentials.GetAppSecret());

        public MgShopAuthChecker(IShopDao dao) : base(dao)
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
            // Skips writing when an error is already recorded, so text set by CheckShop2 or
            // CheckAppInfoAndLogin survives.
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
            // Treated as a failure when there is no response, or when a status exists and its
            // message is anything but OK; a missing status passes.
            if (resp == null || (resp.status != null && resp.status.ErrMsg != "OK"))
            {
                reVal = "检测商家错误，授权无效";
            }
            else
            {
                if (resp != null && resp.ShopGetResult != null && resp.ShopGetResult.ShopGetData != null)
                {
                    // Only a fully populated result stores the shop id; a passing response without
                    // data leaves the category unchanged and still returns empty.
                    cfg.SetCategory(resp.ShopGetResult.ShopGetData.ShopId);
                }
            }
            return reVal;
        }
    }
}
