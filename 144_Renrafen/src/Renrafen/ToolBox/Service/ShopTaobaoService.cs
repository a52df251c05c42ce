/*
 * Validates a Taobao shop. It runs the shared default checks, then asks the Taobao open platform
 * for the shop with the entered nick, using the key and secret from TaobaoAppInfo. Recognised API
 * error codes become messages attached to the entity's AuthCode field; a missing shop is attached
 * to Acount. Any error already on the entity is kept. AutoGetApi only builds a new entity for the
 * Taobao system with the given account.
 */
using System;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.Service.ToolServer.Taobao;
using Top.Api.Request;
using Top.Api.Response;
using Top.Api;
using Renrafen.ToolBox.Service.Cache;

namespace Renrafen.ToolBox.Service
{
    internal class ShopTaobaoService : ShopService, IShopTaobaoService
    {
        /// <summary>
        /// Holds the entity last built by AutoGetApi.
        /// </summary>
        ShopViewEntity _viewEntity = null;
        public ShopTaobaoService(IShopSetDao shopSetDao)
            : base(shopSetDao)
        {
        }

        public string CheckShop(ShopViewEntity shop)
        {
            string errInfo = this.CheckDefault(shop);
            if(!string.IsNullOrEmpty(errInfo))
            {
                return errInfo;
            }
            
            return CheckTaobaoShop(shop);
        }



        private void GetAppKeyUseEngine(string shopAcount, bool showAutoGetView)
        {
            
           
        }
        private string CheckTaobaoShop(ShopViewEntity shop)
        {
            string checkFlag = string.Empty;
            checkFlag = this.CheckTaobaoApp(shop);
            object o = null;
            // The message is stored without a field name only when CheckTaobaoApp left no error on
            // the entity, so a field-specific error set there is not replaced.
            if (!String.IsNullOrEmpty(checkFlag) && String.IsNullOrEmpty(shop.GetError(out o)))
            {
                shop.SetErrInfo(checkFlag, null);
            }
            return checkFlag;
        }

        private string CheckTaobaoApp(ShopViewEntity shop)
        {
            DefaultTopClientExtend client = new DefaultTopClientExtend(TaobaoAppInfo.Top_Rest_Url, TaobaoAppInfo.TbAppKey, TaobaoAppInfo.TbAppSecret, null);
            ShopGetRequest req = new ShopGetRequest();
            // The nick is trimmed so spaces around the entered account do not reach the request.
            req.Fields = "sid,cid,title,nick,desc,bulletin,pic_path,created,modified,used_count";
            req.Nick = shop.Acount.Trim();
            ShopGetResponse response = null;
            try
            {

                // Exceptions from the call are logged and their message is returned as the check
                // result; a null response gets its own fixed message.
                response = client.ExecuteWithRetry(req);
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
                return e.Message;
            }
            if (response == null)
            {
                return "淘宝接口访问失败";
            }
            string checkFlag = null;
            string errCode = string.Empty;
            if (response.IsError)
            {
                errCode = response.ErrCode;
                // Each of the four recognised codes sets a fixed message on the AuthCode field.
                // Any other code falls back to SubErrMsg when present, otherwise ErrMsg, with no
                // field named.
                if (errCode == "29")
                {
                    checkFlag = "输入的AppKey不正确";
                    shop.SetErrInfo(checkFlag, "AuthCode");
                }
                else if (errCode == "25")
                {
                    checkFlag = "应用未上线或输入的AppSecret不正确，请确保AppSecret正确并且应用处于上线状态";
                    shop.SetErrInfo(checkFlag, "AuthCode");
                }
                else if (errCode == "27")
                {
                    checkFlag = "输入的授权码与appkey不对应";
                    shop.SetErrInfo(checkFlag, "AuthCode");
                }
                else if (errCode == "500")
                {
                    checkFlag = "输入的AppKey和AppSecret与网店不匹配";
                    shop.SetErrInfo(checkFlag, "AuthCode");
                }
                else
                {
                    if (!string.IsNullOrEmpty(response.SubErrMsg))
                    {
                        checkFlag = response.SubErrMsg;
                    }
                    else
                    {
                        checkFlag = response.ErrMsg;
                    }
                }
            }
            else
            {
                // A successful call with no shop in the response means the nick was not found, so
                // the error is tied to the Acount field.
                if (response.Shop == null)
                {
                    checkFlag = "淘宝账号输入错误，请输入正确的淘宝网店帐号";
                    shop.SetErrInfo(checkFlag, "Acount");
                }
            }
            return checkFlag;
        }

        public MyWebBrowser WbForAutoGetApi 
        {
            get { return null; }
        }

        public ShopViewEntity AutoGetApi(string shopAcount, bool showAutoGetView)
        {
            _viewEntity = new ShopViewEntity();
            _viewEntity.Acount = shopAcount;
            // The system id and name are fixed; only the account comes from the caller, and
            // showAutoGetView is not read.
            _viewEntity.SysId = 1;
            _viewEntity.SysName = "淘宝";
            return _viewEntity;
        }

        public event EventHandler StartAutoGetApi;
    }
}
