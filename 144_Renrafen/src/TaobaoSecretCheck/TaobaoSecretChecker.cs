/*
 * Validates a Taobao shop configuration with local checks on a comma-separated secret against the
 * account name, then a remote shop lookup authenticated by a session built from the auth code and
 * a time-based salt. A successful lookup stores the app key and shop id on the config, while
 * failures come back as text and are usually recorded on the config too. The same salt and client
 * setup also serve a subscription query.
 */
using System;
using System.Text;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Top.Api.Response;
using Top.Api.Request;
using ShopAccountContracts;
using App.Taobao.Service;
using App.ShopChecking;
using ShopSync;
using ShopConfiguration;
using ShopAuthorization;
using Resources2;
using ShopApi;
using TaobaoSession;

namespace TaobaoSecretCheck
{
    internal class TaobaoSecretChecker : ShopSyncService, ITaobaoService, IAccountCheck, IServiceBase
    {
        #region fields
        /// <summary>
        /// Holds the config built by the last AutoGetApi call; each call replaces it.
        /// </summary>
        private ShopConfig AutoGetApiResult = null;
        #endregion

        public event EventHandler StartAutoGetApi;

        public TaobaoSecretChecker(IShopDao dao) : base(dao)
        {
        }

        /// <summary>
        /// ValidateShop's message is kept only if the secret checks below do not overwrite it; any
        /// non-empty result then ends the check before the remote lookup.
        /// </summary>
        public string CheckShop(ShopConfig cfg)
        {
            string reVal = base.ValidateShop(cfg);
            if (cfg != null && !string.IsNullOrEmpty(cfg.AwsSecret))
            {
                // For a secret such as "x,shopA" the parts are "x" and "shopA", and "shopA" must
                // equal the account exactly, with case and spaces counted.
                string[] parts = cfg.AwsSecret.Split(new char[] { ',' });
                if (parts != null && parts.Length > 1)
                {
                    if (parts[1] != cfg.Acount)
                    {
                        reVal = StringTable.GetText2(37760);
                        cfg.SetErrInfo(reVal, StringTable.GetText2(34394));
                    }
                    // Runs even after a mismatch: with an auth code present, the secret is
                    // rewritten as a fixed text followed by the second part, so the first part is
                    // dropped.
                    if (!string.IsNullOrEmpty(cfg.AuthCode))
                    {
                        cfg.AwsSecret = StringTable.GetText2(28562) + parts[1];
                    }
                }
                else
                {
                    reVal = StringTable.GetText2(37792);
                    cfg.SetErrInfo(reVal, StringTable.GetText2(25906));
                }
            }
            else
            {
                reVal = StringTable.GetText2(37806);
                cfg.SetErrInfo(reVal, StringTable.GetText2(25906));
            }

            // Two specific messages are waived when the secret contains a marker text; the method
            // then returns empty without running the remote lookup.
            if (!string.IsNullOrEmpty(reVal))
            {
                if (reVal == StringTable.GetText2(34480) && cfg.AwsSecret.Contains(StringTable.GetText2(15976)))
                {
                    reVal = "";
                }
                else if (reVal == StringTable.GetText2(34514) && cfg.AwsSecret.Contains(StringTable.GetText2(15976)))
                {
                    reVal = "";
                }
                return reVal;
            }
            return CheckShop2(cfg);
        }

        /// <summary>
        /// 检测淘宝商家信息
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        string CheckShop2(ShopConfig o)
        {
            // With no auth code, no remote check happens and the result is empty, which callers
            // read as success.
            string reVal = string.Empty;
            if (o != null && !string.IsNullOrEmpty(o.AuthCode))
            {
                reVal = CheckShopByAccessToken(o);
                object erro = null;
                if (!string.IsNullOrEmpty(reVal) && string.IsNullOrEmpty(o.GetError(out erro)))
                {
                    o.SetErrInfo(reVal, null);
                }
            }
            return reVal;
        }

        /// <summary>
        /// Returns null on success and an error text otherwise; only the four known auth error
        /// codes and the missing-shop case write the error into the config here.
        /// </summary>
        string CheckShopByAccessToken(ShopConfig o)
        {
            // The salt is computed once and given to both the session encoding and the client, so
            // both use the same value.
            string salt = GetTimeSalt();
            string session = string.Empty;
            if (o != null && !string.IsNullOrEmpty(o.AuthCode))
            {
                session = EncodeSession(o.AuthCode, false, false, salt);
            }
            ShopClient apiClient = new ShopClient(StringTable.GetText2(37880), SessionFlags.GetAppKey(), SessionFlags.GetAppSecret(), salt, session, true);
            ShopGetRequest req = new ShopGetRequest();
            req.Fields = StringTable.GetText2(38020);
            req.Nick = o.Acount.Trim();
            ShopGetResponse resp = null;
            try
            {
                resp = apiClient.Execute<ShopGetResponse>(req);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                // A thrown call ends the check with the exception message, which CheckShop2 then
                // records if the config has no error.
                return ex.Message;
            }
            if (resp == null)
            {
                return StringTable.GetText2(38162);
            }

            string reVal = null;
            string errCode = string.Empty;
            if (resp.IsError)
            {
                errCode = resp.ErrCode;
                if (errCode == StringTable.GetText2(38182))
                {
                    reVal = StringTable.GetText2(38190);
                    o.SetErrInfo(reVal, "授权无效");
                }
                else if (errCode == StringTable.GetText2(38218))
                {
                    reVal = StringTable.GetText2(38226);
                    o.SetErrInfo(reVal, "授权无效");
                }
                else if (errCode == StringTable.GetText2(38322))
                {
                    reVal = StringTable.GetText2(38330);
                    o.SetErrInfo(reVal, "授权无效");
                }
                else if (errCode == StringTable.GetText2(38366))
                {
                    reVal = StringTable.GetText2(38376);
                    o.SetErrInfo(reVal, "授权无效");
                }
                else
                {
                    if (!string.IsNullOrEmpty(resp.SubErrMsg))
                    {
                        reVal = resp.SubErrMsg;
                    }
                    else
                    {
                        reVal = resp.ErrMsg;
                    }
                }
            }
            else
            {
                if (resp.Shop == null)
                {
                    reVal = StringTable.GetText2(38430);
                    o.SetErrInfo(reVal, StringTable.GetText2(34394));
                }
                else
                {
                    // An empty shop id leaves reVal null, so the check still counts as passed, but
                    // the config gets no category or app key.
                    if (!string.IsNullOrEmpty(DataConvert.ToString(resp.Shop.Sid)))
                    {
                        o.AppKey = SessionFlags.GetAppKey();
                        o.SetCategory(DataConvert.ToString(resp.Shop.Sid));
                    }
                }
            }
            return reVal;
        }

        public Renrafen.ToolBox.Engine.MyWebBrowser WbForAutoGetApi
        {
            get { return null; }
        }

        /// <summary>
        /// Builds a fresh config with SystemId 1 and a fixed title for the account; the startup
        /// flag does not change the result.
        /// </summary>
        public ShopConfig AutoGetApi(string acount, bool startup)
        {
            AutoGetApiResult = new ShopConfig();
            AutoGetApiResult.Acount = acount;
            AutoGetApiResult.SystemId = 1;
            AutoGetApiResult.SetTitle(StringTable.GetText2(26070));
            return AutoGetApiResult;
        }

        public Renrafen.ToolBox.Business.ViewEntity.TaoBaoUserInfoViewEntity GetTaobaoUserInfoByName(string nick)
        {
            return TaobaoSessionManager.ParseUserInfo(nick);
        }

        /// <summary>
        /// Queries a subscription without a session; a failed call is logged and null is returned,
        /// so callers must handle null.
        /// </summary>
        public Top.Api.Response.VasSubscribeGetResponse GetFxgjEndTime(string nick)
        {
            string salt = GetTimeSalt();
            ShopClient apiClient = new ShopClient(StringTable.GetText2(37880), SessionFlags.GetAppKey(), SessionFlags.GetAppSecret(), salt, string.Empty, true);
            VasSubscribeGetRequest req = new VasSubscribeGetRequest();
            req.ArticleCode = StringTable.GetText2(38476);
            req.Nick = nick.Trim();
            Top.Api.Response.VasSubscribeGetResponse resp = null;
            try
            {
                resp = apiClient.Execute<Top.Api.Response.VasSubscribeGetResponse>(req);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            return resp;
        }

        /// <summary>
        /// The salt is the prefix plus the minutes from a parsed start instant to the current
        /// Taobao time; if those are 10:00:00 and 10:30:15, TotalMinutes is 30.25 and the salt ends
        /// in "30.25", fractions included.
        /// </summary>
        string GetTimeSalt()
        {
            string prefix = StringTable.GetText2(30408);
            string dayText = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.ToString(StringTable.GetText2(30444)) + StringTable.GetText2(30468);
            DateTime dayStart = DateTime.Parse(dayText);
            TimeSpan elapsed = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.Subtract(dayStart);
            return prefix + elapsed.TotalMinutes;
        }

        /// <summary>
        /// Appends the salt to the auth code, or uses the salt alone when the code is null or
        /// empty, then hex-encodes the UTF-8 bytes; "ab" with salt "c1" gives the bytes 61 62 63
        /// 31.
        /// </summary>
        string EncodeSession(string authCode, bool flag1, bool flag2, string salt)
        {
            string reVal = null;
            if (!string.IsNullOrEmpty(authCode))
            {
                reVal = authCode;
            }
            reVal += salt;
            reVal = Base16.Byte2HEX(Encoding.UTF8.GetBytes(reVal));
            return reVal;
        }
    }
}
