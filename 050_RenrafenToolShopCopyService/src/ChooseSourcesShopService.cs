/*
 * Checks whether a shop account exists on three marketplaces by querying each platform's API
 * through ToolServer, and logs why a lookup failed. It also clears stored data and per-tool photo
 * folders. Data clearing is passed straight to the injected DAO, while photo cleanup works on the
 * file system under the application directory. Each validator turns a null or error response into
 * false.
 */
namespace Renrafen.Tool.ShopCopy.Service
{
    using Renrafen.Tool.ShopCopy.IDao;
    using Renrafen.Tool.ShopCopy.IService;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.Tool;
    using System;

    public class ChooseSourcesShopService : IChooseSourcesShopService, IServiceBase
    {
        /// <summary>
        /// Set once by the constructor, and used by every data-clearing operation here.
        /// </summary>
        private IChooseSourcesShopDao _chooseSourcesShopDao;

        public ChooseSourcesShopService(IChooseSourcesShopDao chooseSourcesShopDao)
        {
            this._chooseSourcesShopDao = chooseSourcesShopDao;
        }

        public void ClearAllData()
        {
            this._chooseSourcesShopDao.ClearAllData();
        }

        public void ClearPhotoFolder(string toolCode)
        {
            try
            {
                // The folder is the application directory plus pic\ plus the tool code, so
                // toolCode "A1" gives <dir>pic\A1. The recursive delete also removes the folder's
                // subfolders and files.
                string path = CommonUtil.AppConfig.CurrentDomainDirectory + @"pic\" + toolCode;
                if (System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.Delete(path, true);
                }
            }
            catch (Exception exception)
            {
                // Failures are logged and swallowed, so the caller gets no signal that the folder
                // may still exist.
                CommonUtil.Log.WriteLog(exception);
            }
        }

        public void ClearUserOpeData()
        {
            this._chooseSourcesShopDao.ClearUserOpeData();
        }

        public bool TaobaoUserValidator(string shopNameOrUrl)
        {
            // The shop is looked up by seller nick. The Fields list only chooses which columns
            // come back, and the check needs only a non-null Shop.
            Top.Api.Request.ShopGetRequest request = new Top.Api.Request.ShopGetRequest {
                Fields = "sid,cid,title,nick,desc,bulletin,pic_path,created,modified",
                Nick = shopNameOrUrl
            };
            Top.Api.Response.ShopGetResponse response = ToolServer.Taobao.GetShop(request);
            if ((response != null) && (response.Shop != null))
            {
                return true;
            }
            // A null response ends in false with no log entry. Otherwise the error messages and
            // codes are logged.
            if (response != null)
            {
                CommonUtil.Log.WriteLog(string.Concat(new object[] { 
                    "淘宝帐号", shopNameOrUrl, "无效原因为：", response.ErrMsg, response.ErrCode, ",", response.SubErrMsg, response.SubErrCode
                 }));
            }
            return false;
        }

        public bool PaipaiUserValidator(string shopNameOrUrl)
        {
            // Paipai shops are looked up by numeric id, so input that is not all digits, such as a
            // shop URL, fails before any API call.
            if (!this.IsNumeric(shopNameOrUrl))
            {
                return false;
            }
            long shopId = CommonUtil.DataConvert.ToLong(shopNameOrUrl);
            Open.Paipai.Request.GetShopInfoRequest request = new Open.Paipai.Request.GetShopInfoRequest(shopId);
            Open.Paipai.Response.GetShopInfoResponse response = ToolServer.Paipai.Shop.GetShopInfo(request);
            if ((response != null) && !response.IsError)
            {
                return true;
            }
            if (response != null)
            {
                CommonUtil.Log.WriteLog(string.Concat(new object[] { "拍拍帐号", shopNameOrUrl, "无效原因为：", response.ErrMsg, response.ErrCode }));
            }
            return false;
        }

        /// <summary>
        /// Null or empty input gives false. Otherwise every char must pass char.IsNumber, which
        /// accepts Unicode numeric characters as well as 0-9.
        /// </summary>
        private bool IsNumeric(string str)
        {
            if ((str == null) || (str.Length == 0))
            {
                return false;
            }
            foreach (char ch in str)
            {
                if (!char.IsNumber(ch))
                {
                    return false;
                }
            }
            return true;
        }

        public bool AlibabaUserValidator(string shopNameOrUrl, out string errorMsg)
        {
            // Reset first, so errorMsg is empty on every return path except the one that copies
            // the response body.
            errorMsg = string.Empty;
            AlibabaSdk.Request.MemberGetRequest request = new AlibabaSdk.Request.MemberGetRequest {
                MemberId = shopNameOrUrl
            };
            AlibabaSdk.Response.MemberGetResponse response = ToolServer.Alibaba.GetMember(request);
            if (((response != null) && !response.IsError) && (response.Responses != null))
            {
                // Even a successful call counts as invalid when its body contains the marker text.
                // This path logs the reason but leaves errorMsg empty.
                if (!string.IsNullOrEmpty(response.Body) && (response.Body.IndexOf("不存在") >= 0))
                {
                    CommonUtil.Log.WriteLog("阿里巴巴帐号" + shopNameOrUrl + ",无效原因为：" + response.Body);
                    return false;
                }
                return true;
            }
            // A failed or incomplete response with a non-empty body hands that body to the caller
            // through errorMsg.
            if ((response != null) && !string.IsNullOrEmpty(response.Body))
            {
                CommonUtil.Log.WriteLog("阿里巴巴帐号" + shopNameOrUrl + "无效原因为：" + response.Body);
                errorMsg = response.Body;
            }
            return false;
        }
    }
}
