/*
 * Checks a shop account against the remote shop API and turns failures into readable messages.
 * CheckShop runs the base ValidateShop first and only queries the remote service when that passes.
 * QueryShop maps known error codes to string-table messages and records some of them on the shop
 * through SetErrInfo. CheckTaobaoShop records any remaining error that QueryShop left unrecorded.
 * The auto-API members build a minimal ShopConfig without any browser or lookup.
 */
using System;

using Top.Api.Request;
using Top.Api.Response;

using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Engine;
using ShopApi;
using App.ShopChecking;
using AutoApiGetter;
using ServiceCredentials;
using ShopAccountContracts;
using Resources2;
using ShopConfiguration;
using ShopSync;

namespace ShopChecking
{
    internal class TaobaoShopChecker : ShopSyncService, IAutoApiPresenter, IAccountCheck, IServiceBase
    {
        /// <summary>
        /// Holds the config most recently built by AutoGetApi, which overwrites it on each call.
        /// </summary>
        ShopConfig _valid = null;

        private EventHandler _startAutoGetApi;

        public TaobaoShopChecker(IShopDao dbAccess)
            : base(dbAccess)
        {
        }

        /// <summary>
        /// 校验店铺
        /// </summary>
        /// <param name="shop"></param>
        /// <returns>错误信息，校验通过时为空</returns>
        public string CheckShop(ShopConfig shop)
        {
            // A non-empty validation message returns before any network request is made.
            string error = ValidateShop(shop);
            if (!string.IsNullOrEmpty(error))
            {
                return error;
            }
            return CheckTaobaoShop(shop);
        }

        private string CheckTaobaoShop(ShopConfig shop)
        {
            string error = string.Empty;
            error = QueryShop(shop);
            object errorData = null;
            // QueryShop has already recorded the mapped codes and the missing-shop case; for
            // exceptions, null responses and raw API messages nothing is recorded yet, so this
            // stores them without overwriting a more specific record.
            if (!string.IsNullOrEmpty(error) && string.IsNullOrEmpty(shop.GetError(out errorData)))
            {
                shop.SetErrInfo(error, null);
            }
            return error;
        }

        private string QueryShop(ShopConfig shop)
        {
            // A new client is built for every query from the domain, key and default value held in
            // ServiceConfig.
            ShopClient client = new ShopClient(ServiceConfig.GetDomainUrl(), ServiceConfig.GetDecodedKey(), ServiceConfig.GetDefaultValue(), null);
            ShopGetRequest request = new ShopGetRequest();
            request.Fields = StringTable.GetText2(38020);
            // Trim runs outside the try, so a null account throws to the caller instead of
            // becoming a returned message.
            request.Nick = shop.Acount.Trim();
            ShopGetResponse response = null;
            try
            {
                // Transport or client exceptions are logged and reduced to their Message text.
                response = client.Execute<ShopGetResponse>(request);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return ex.Message;
            }
            if (response == null)
            {
                return StringTable.GetText2(38162);
            }

            string message = null;
            string errCode = string.Empty;
            // Four known error codes become string-table messages recorded with the same category.
            // Any other code returns SubErrMsg when present, else ErrMsg, without recording.
            if (response.IsError)
            {
                errCode = response.ErrCode;
                if (errCode == StringTable.GetText2(38182))
                {
                    message = StringTable.GetText2(38190);
                    shop.SetErrInfo(message, StringTable.GetText2(37320));
                }
                else if (errCode == StringTable.GetText2(38218))
                {
                    message = StringTable.GetText2(38226);
                    shop.SetErrInfo(message, StringTable.GetText2(37320));
                }
                else if (errCode == StringTable.GetText2(38322))
                {
                    message = StringTable.GetText2(38330);
                    shop.SetErrInfo(message, StringTable.GetText2(37320));
                }
                else if (errCode == StringTable.GetText2(38366))
                {
                    message = StringTable.GetText2(38376);
                    shop.SetErrInfo(message, StringTable.GetText2(37320));
                }
                else if (!string.IsNullOrEmpty(response.SubErrMsg))
                {
                    message = response.SubErrMsg;
                }
                else
                {
                    message = response.ErrMsg;
                }
            }
            else if (response.Shop == null)
            {
                message = StringTable.GetText2(38430);
                shop.SetErrInfo(message, StringTable.GetText2(34394));
            }
            // Null here means the shop passed; callers test with IsNullOrEmpty, so null and empty
            // are treated alike.
            return message;
        }

        public MyWebBrowser WbForAutoGetApi {
            // No browser is supplied for automatic API retrieval.
            get { return null; }
        }

        public event EventHandler StartAutoGetApi
        {
            add
            {
                _startAutoGetApi += value;
            }
            remove
            {
                _startAutoGetApi -= value;
            }
        }

        /// <summary>
        /// 自动抓取api
        /// </summary>
        /// <param name="account"></param>
        /// <param name="isById">是用帐号查找或者是通过Id</param>
        /// <returns></returns>
        public ShopConfig AutoGetApi(string account, bool isById)
        {
            //淘宝
            this._valid = new ShopConfig();
            // Only the account, system id 1 and a fixed title are set; no remote lookup is made,
            // so key and secret stay unset.
            this._valid.Acount = account;
            this._valid.SystemId = 1;
            this._valid.SetTitle("淘宝");

            return this._valid;
        }
    }
}
