/*
 * Clears stored shop data, user operation data and the per-tool picture folder, and checks whether
 * a shop account exists on Taobao, Paipai or Alibaba through each platform's API via ToolServer.
 * Each validator returns true only when the platform sends back a usable result, and otherwise
 * logs the platform's error text when a response exists. The dao comes in through the constructor,
 * and every data-clearing call is passed straight to it.
 */
using Top.Api.Request;
using Top.Api.Response;

using Open.Paipai.Request;
using Open.Paipai.Response;
using AlibabaSdk.Request;
using AlibabaSdk.Response;

namespace Renrafen.Tool.CreateVideo.Service
{
    using System;
    using System.IO;

    using Renrafen.CommonUtil;
    using Renrafen.Tool.CreateVideo.DbEntity;
    using Renrafen.Tool.CreateVideo.IDao;
    using Renrafen.Tool.CreateVideo.IService;
    using Renrafen.ToolBox.Tool;

    public class ChooseSourcesShopService : IChooseSourcesShopService
    {
        private IChooseSourcesShopDao _chooseSourcesShopDao;
        public ChooseSourcesShopService(IChooseSourcesShopDao chooseSourcesShopDao)		
        {
            this._chooseSourcesShopDao = chooseSourcesShopDao;
        }

        public void ClearAllData()
        {
            _chooseSourcesShopDao.ClearAllData();
        }

        public void ClearPhotoFolder(string toolCode)
        {
            try
            {
                // The folder is the app directory plus "pic\" plus the tool code, e.g. code "A1"
                // gives ...pic\A1. A missing folder is left alone, and any error from the
                // recursive delete is logged and swallowed, so the caller never sees it.
                string path = AppConfig.CurrentDomainDirectory + "pic\\" + toolCode;
                if (Directory.Exists(path))
                {
                    Directory.Delete(path,true);
                }
            }
            catch (Exception ex)
            {
               Log.WriteLog(ex);
            }
        }

        public void ClearUserOpeData()
        {
            _chooseSourcesShopDao.ClearUserOpeData();
        }

        /// <summary>
        /// 淘宝帐号检证
        /// </summary>
        public bool TaobaoUserValidator(string shopNameOrUrl)
        {
            ShopGetRequest shopGetRequest = new ShopGetRequest();
            // Selects which shop attributes the API returns; the input itself is sent as the shop
            // owner's nick.
            shopGetRequest.Fields = "sid,cid,title,nick,desc,bulletin,pic_path,created,modified";
            shopGetRequest.Nick = shopNameOrUrl;
            ShopGetResponse response = null;

            response = ToolServer.Taobao.GetShop(shopGetRequest);

            // Success means a shop object came back. A null response returns false without
            // logging, while a response without a shop logs its main and sub error messages and
            // codes.
            if (response != null && response.Shop != null)
            {
                return true;
            }
            else
            {
                if (response != null)
                    Log.WriteLog("淘宝帐号" + shopNameOrUrl + "无效原因为：" + response.ErrMsg + response.ErrCode + "," + response.SubErrMsg + response.SubErrCode);
            }

            return false;
        }

        /// <summary>
        /// 拍拍帐号检证
        /// </summary>
        public bool PaipaiUserValidator(string shopNameOrUrl)
        {
            // Paipai is queried by numeric user id, so a shop name, a url or an empty string
            // returns false before any API call. For example, "12345" is converted to 12345 and
            // looked up.
            if (this.IsNumeric(shopNameOrUrl))
            {
                long userId = DataConvert.ToLong(shopNameOrUrl);
                GetShopInfoRequest req = new GetShopInfoRequest(userId);
                GetShopInfoResponse response = null;
                response = ToolServer.Paipai.Shop.GetShopInfo(req);
                
                // Both a missing response and a response flagged as an error give false, but only
                // the error case is logged.
                if (response == null || response.IsError)
                {
                    if (response != null)
                        Log.WriteLog("拍拍帐号" + shopNameOrUrl + "无效原因为：" + response.ErrMsg + response.ErrCode);

                    return false;
                }

                return true;

            }
            return false;
        }

        /// <summary>
        /// True only for a non-empty string in which every character passes char.IsNumber; null and
        /// "" give false.
        /// </summary>
        private bool IsNumeric(string str)
        {
            if (str == null || str.Length == 0)    //验证这个参数是不是为空
                return false;                           //如果为空，返回假
            foreach (char c in str)
            {
                if (!char.IsNumber(c))
                    return false;
            }
            return true;     //最后返回真
        }

        /// <summary>
        /// 阿里巴巴帐号检证
        /// </summary>
        public bool AlibabaUserValidator(string shopNameOrUrl)
        {
            MemberGetRequest memberGetRequest = new MemberGetRequest();

            // The input is used as the Alibaba member id.
            memberGetRequest.MemberId = shopNameOrUrl;

            MemberGetResponse response = ToolServer.Alibaba.GetMember(memberGetRequest);
            Log.WriteLog(response.Body);

            // Valid only when the response has no error flag and carries a Responses value;
            // otherwise a non-empty response body is logged as the reason.
            if (response != null && !response.IsError && response.Responses != null)
            {
                return true;
            }
            else
            {
                if (response != null && !string.IsNullOrEmpty(response.Body))
                    Log.WriteLog("阿里巴巴帐号" + shopNameOrUrl + "无效原因为：" + response.Body);
            }

            return false;
        }
    }

}
