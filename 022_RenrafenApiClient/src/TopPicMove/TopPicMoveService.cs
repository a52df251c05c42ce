/*
 * Static entry points for the picture-move service: each method builds one request against the
 * shared Domain, fills in a fixed service password and the caller's arguments, sets Format to json
 * and returns the typed response of GetResponse. Domain comes from AppConfig in the static
 * constructor, loses trailing slashes, and its getter throws while it is empty, so every call
 * fails until a non-empty domain is configured or assigned. The save methods hex-encode the
 * session first; the get methods take only an upload Id.
 */
using System;
using System.Text;
using System.Web;
using Renrafen.ApiClient.Response;
using Renrafen.ApiClient.Response.TopPicMove;
using Renrafen.CommonUtil;
using Renrafen.ApiClient.Request.TopPicMove;
using Renrafen.ApiClient.Response.Handlers;

namespace Renrafen.ApiClient.TopPicMove
{
    /// <summary>
    /// 图片上传服务
    /// </summary>
    public static class TopPicMoveService
    {

        /// <summary>
        /// Runs once before the class is first used, so Domain already holds the configured value
        /// when any method runs; assigning Domain later replaces it for all later calls.
        /// </summary>
        static TopPicMoveService()
        {
            //初始化域名
            string domain = AppConfig.GetConfig("AppConfig", "Domain", "TopPicMove");
            // Goes through the setter, so the config value is normalized the same way as a value
            // assigned by callers.
            TopPicMoveService.Domain = domain;
        }

        /// <summary>
        /// Once the static constructor has run this holds "" or a domain without trailing slash;
        /// the setter never stores null.
        /// </summary>
        private static string _domain;
        /// <summary>
        /// 域名
        /// </summary>
        public static string Domain
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    _domain = string.Empty;
                }
                else
                {
                    // TrimEnd removes every trailing slash, e.g. "svc//" becomes "svc"; a value
                    // made only of slashes ends up "" and is then rejected by the getter.
                    _domain = value.TrimEnd('/');
                }
            }
            get
            {
                // Null and "" both count as unset, so a missing config entry surfaces here as a
                // plain Exception at the first request rather than when the class is initialized.
                if (string.IsNullOrEmpty(_domain))
                {
                    throw new Exception("用户服务的域名未赋值");
                }
                return _domain;
            }
        }

        #region 淘宝用户上传图片

        /// <summary>
        /// 保存图片上传信息
        /// </summary>
        /// <param name="oldDesc">淘宝描述的html</param>
        /// <param name="picCategoryId">淘宝图片分类Id</param>
        /// <param name="autoClearFailPic">是否自动清理失效的图片</param>
        /// <param name="isMoveweiboPicStr">是否移动微博图片</param>
        /// <param name="session">授权码</param>
        /// <returns></returns>
        public static SavePicUploadInfoResponse SavePicUploadInfo(string oldDesc, long picCategoryId, bool autoClearFailPic, bool isMoveweiboPicStr, string session, string serverDomain)
        {
            // Unlike the overload below, this one also sets request.Domain to serverDomain; the
            // request itself is still built against the shared Domain.
            SavePicUploadInfoRequest request = new SavePicUploadInfoRequest(Domain);
            request.Sszgpassword = "YOUR_SERVICE_PASSWORD";
            // Booleans travel as integers: true becomes 1 and false 0.
            request.AutoClearFailPic = autoClearFailPic ? 1 : 0;
            request.IsMoveweiboPicStr = isMoveweiboPicStr ? 1 : 0;
            request.OldDesc = oldDesc;
            request.PicCategoryId = picCategoryId;
            request.Domain = serverDomain;
            //淘宝授权码为中文，先转成16进制传输。
            try
            {
                // The UTF-8 bytes of the session are hex-encoded, so "ab" (bytes 0x61, 0x62)
                // becomes "6162"; each byte turns into two hex digits, so a three-byte UTF-8
                // character becomes six.
                session = Base16.Byte2HEX(Encoding.UTF8.GetBytes(session));
            }
            catch (Exception ex)
            {
                // If encoding fails, for example GetBytes throwing on a null session, the error is
                // logged and session keeps its original value, which is then set on the request
                // unencoded.
                Log.WriteLog("加密授权码时出现异常，", ex);
            }

            request.Session = session;
            //提交请求
            request.Format = "json";
            // Format is assigned before this call so the json setting is in place when GetResponse
            // runs.
            SavePicUploadInfoResponse response = request.GetResponse<SavePicUploadInfoResponse>();

            return response;
        }

        /// <summary>
        /// 保存图片上传信息
        /// </summary>
        /// <param name="oldDesc">淘宝描述的html</param>
        /// <param name="picCategoryId">淘宝图片分类Id</param>
        /// <param name="autoClearFailPic">是否自动清理失效的图片</param>
        /// <param name="isMoveweiboPicStr">是否移动微博图片</param>
        /// <param name="session">授权码</param>
        /// <returns></returns>
        public static SavePicUploadInfoResponse SavePicUploadInfo(string oldDesc, long picCategoryId, bool autoClearFailPic, bool isMoveweiboPicStr, string session)
        {
            // Same steps as the overload above except that request.Domain is left unset.
            SavePicUploadInfoRequest request = new SavePicUploadInfoRequest(Domain);
            request.Sszgpassword = "YOUR_SERVICE_PASSWORD";
            request.AutoClearFailPic = autoClearFailPic ? 1 : 0;
            request.IsMoveweiboPicStr = isMoveweiboPicStr ? 1 : 0;
            request.OldDesc = oldDesc;
            request.PicCategoryId = picCategoryId;
            //淘宝授权码为中文，先转成16进制传输。
            try
            {
                session = Base16.Byte2HEX(Encoding.UTF8.GetBytes(session));
            }
            catch (Exception ex)
            {
                Log.WriteLog("加密授权码时出现异常，", ex);
            }

            request.Session = session;
            //提交请求
            request.Format = "json";
            SavePicUploadInfoResponse response = request.GetResponse<SavePicUploadInfoResponse>();

            return response;
        }
        #endregion  

        #region 阿里用户上传图片

        /// <summary>
        /// 保存图片上传信息
        /// </summary>
        /// <param name="oldDesc">阿里描述的html</param>
        /// <param name="picCategoryId">阿里图片分类Id</param>
        /// <param name="autoClearFailPic">是否自动清理失效的图片</param>
        /// <param name="isMoveweiboPicStr">是否移动微博图片</param>
        /// <param name="session">授权码</param>
        /// <returns></returns>
        public static SavePicUploadInfoResponse SaveAliPicUploadInfo(string oldDesc, long picCategoryId, bool autoClearFailPic, bool isMoveweiboPicStr, string session)
        {
            // Builds a SaveAliPicUploadInfoRequest but reads the result as the same
            // SavePicUploadInfoResponse type as the other save methods.
            SaveAliPicUploadInfoRequest request = new SaveAliPicUploadInfoRequest(Domain);
            request.Sszgpassword = "YOUR_SERVICE_PASSWORD";
            request.AutoClearFailPic = autoClearFailPic ? 1 : 0;
            request.IsMoveweiboPicStr = isMoveweiboPicStr ? 1 : 0;
            request.OldDesc = oldDesc;
            request.PicCategoryId = picCategoryId;
            try
            {
                session = Base16.Byte2HEX(Encoding.UTF8.GetBytes(session));
            }
            catch (Exception ex)
            {
                Log.WriteLog("加密授权码时出现异常，", ex);
            }
            request.Session = session;
            //提交请求
            request.Format = "json";
            SavePicUploadInfoResponse response = request.GetResponse<SavePicUploadInfoResponse>();

            return response;
        }
        #endregion
        /// <summary>
        /// 获取图片上传信息
        /// </summary>
        /// <param name="picUploadId">本次上传的标识</param> 
        /// <returns></returns> 
        public static GetPicUploadInfoResponse GetPicUploadInfo(long picUploadId)
        {
            // Takes no session; the request carries only the service password and the upload Id.
            GetPicUploadInfoRequest request = new GetPicUploadInfoRequest(Domain);
            request.Sszgpassword = "YOUR_SERVICE_PASSWORD";
            request.PicUploadId = picUploadId;

            request.Format = "json";
            GetPicUploadInfoResponse response = request.GetResponse<GetPicUploadInfoResponse>();

            return response;
        }

        /// <summary>
        /// 获取阿里图片上传信息
        /// </summary>
        /// <param name="picUploadId">本次上传的标识</param> 
        /// <returns></returns> 
        public static GetPicUploadInfoResponse GetAliPicUploadInfo(long picUploadId)
        {
            // Same as GetPicUploadInfo but built on GetAliPicUploadInfoRequest, whose RequestPath
            // points at the Ali handler; both return GetPicUploadInfoResponse.
            GetAliPicUploadInfoRequest request = new GetAliPicUploadInfoRequest(Domain);
            request.Sszgpassword = "YOUR_SERVICE_PASSWORD";
            request.PicUploadId = picUploadId;

            request.Format = "json";
            GetPicUploadInfoResponse response = request.GetResponse<GetPicUploadInfoResponse>();

            return response;
        }
    }
}
