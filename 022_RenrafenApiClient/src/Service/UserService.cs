/*
 * Wraps user-service endpoints in static calls that build a typed request on Domain, send it with
 * GetResponse and return the typed response. Domain is read from configuration once, and every
 * request is constructed with it, so a missing setting makes each call throw. Most operations come
 * as overload pairs in which the shorter overload passes null for requestPath. A non-empty
 * requestPath replaces the request's path. Several calls add the local MAC, an MD5 sign over their
 * inputs or Base64-encoded shop fields, and three of them check an MD5 verify code on the
 * response.
 */
using System;
using Renrafen.ApiClient.Response.Favorite;
using Renrafen.ApiClient.Response.Sys;
using Renrafen.CommonUtil;
using Renrafen.ApiClient.Response.Product;
using Renrafen.ApiClient.Response.Platform;
using Renrafen.ApiClient.WebService_Service;
using Renrafen.ApiClient.Response;

namespace Renrafen.ApiClient.Service
{
    public static class UserService
    {
        /// <summary>
        /// Backing store for Domain, kept without a trailing slash; an empty value means the domain
        /// is not configured.
        /// </summary>
        private static string _domain;

        /// <summary>
        /// 域名
        /// </summary>
        public static string Domain
        {
            // Reading an empty domain throws, so any call below that needs Domain fails before it
            // builds a request.
            get
            {
                if (string.IsNullOrEmpty(_domain))
                {
                    throw new Exception("用户服务的域名未赋值");
                }
                return _domain;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    // Trailing slashes are cut so that paths can be joined with a single '/'; for
                    // example, "host/api//" is stored as "host/api".
                    _domain = value.TrimEnd('/');
                }
                else
                {
                    // Null and empty input both become empty, which the getter treats as unset.
                    _domain = string.Empty;
                }
            }
        }

        /// <summary>
        /// Runs once, before the class is first used. The shared proxy is created before Domain is
        /// loaded from the AppConfig section. An empty config value does not fail here; it leaves
        /// Domain unset, so later calls throw.
        /// </summary>
        static UserService()
        {
            _userServices = new UserServices();
            Domain = AppConfig.GetConfig("AppConfig", "Domain", "UserService");
        }

        private static UserServices GetService()
        {
            return GetService(null);
        }

        /// <summary>
        /// Points the single shared proxy at either the default asmx endpoint or the given path
        /// under Domain, then returns it. The Url set here stays on the proxy until the next call
        /// sets it again.
        /// </summary>
        private static UserServices GetService(string requestPath)
        {
            string url = null;
            if (string.IsNullOrEmpty(requestPath))
            {
                url = Domain + "/UserServices.asmx";
            }
            else
            {
                // Leading slashes are dropped, so "svc.asmx" and "/svc.asmx" both give Domain +
                // "/svc.asmx".
                url = Domain + "/" + requestPath.TrimStart('/');
            }

            if (!string.IsNullOrEmpty(url))
            {
                _userServices.Url = url;
            }
            return _userServices;
        }
        /// <summary>
        /// The only proxy instance, created in the static constructor and reused by every
        /// GetService call.
        /// </summary>
        private static UserServices _userServices;

        public static OnlineConfirmResponse OnlineConfirm(string loginSequence)
        {
            return OnlineConfirm(loginSequence, null);
        }

        /// <summary>
        /// This is the only operation that goes through the proxy. The proxy returns text, which
        /// XmlParser turns into OnlineConfirmResponse.
        /// </summary>
        public static OnlineConfirmResponse OnlineConfirm(string loginSequence, string requestPath)
        {
            string result = GetService(requestPath).OnlineConfirm(loginSequence);
            var parser = new XmlParser<OnlineConfirmResponse>();
            OnlineConfirmResponse odto = parser.Parse(result);

            return odto;
        }

        /// <summary>
        /// Reports a tool usage count and reduces the outcome to a bool. It returns false for a
        /// missing response or an error response and true otherwise, so error details are not
        /// passed on.
        /// </summary>
        public static bool UploadUserItemNum(string loginSequence, string toolCode, int num, int opType, int action)
        {
            var request = new InsertTmpUserLogRequest(Domain);
            request.LoginSequence = loginSequence;
            // The local MAC is sent with colons instead of hyphens, so AA-BB-CC-DD-EE-FF becomes
            // AA:BB:CC:DD:EE:FF. Every call here that sends Mac applies the same conversion.
            request.Mac = IPInfo.GetLocalMac().Replace('-', ':');
            request.ToolCode = toolCode;
            request.Num = num;
            request.OpType = opType;
            request.Action = action;
            request.Format = "json";

            var response = request.GetResponse<InsertTmpUserLogResponse>();
            if (response == null || response.IsError)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends the use count with the local MAC and returns the typed response unchecked, so
        /// error handling is left to the caller.
        /// </summary>
        public static UpdateServiceUseRecordResponse UpdateServiceUseRecord(string loginSequence, string serviceCode, string serviceName, int useNum)
        {
            UpdateServiceUseRecordRequest request = new UpdateServiceUseRecordRequest(Domain);
            request.LoginSequence = loginSequence;
            request.Mac = IPInfo.GetLocalMac().Replace('-', ':');
            request.ServiceCode = serviceCode;
            request.ServiceName = serviceName;
            request.UseNums = useNum;
            request.Format = "json";

            return request.GetResponse<UpdateServiceUseRecordResponse>();
        }

        /// <summary>
        /// The overloads chain from four to five to six arguments, filling requestPath with null
        /// and remarkId with 0.
        /// </summary>
        public static GetUserServiceResponse GetUserServiceNoMac(string loginSequence, string serviceCode, string superServiceCode, bool needTodayUseCount)
        {
            return GetUserServiceNoMac(loginSequence, serviceCode, superServiceCode, needTodayUseCount, null);
        }

        /// <summary>
        /// Resolves a host to an IP through the service and never throws. Failures are logged and
        /// give an empty string, except for host names containing either of the two markers checked
        /// below, which get a fixed fallback address.
        /// </summary>
        public static string GetHostIp(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return string.Empty;
            }

            string hostName = url;
            try
            {
                if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
                {
                    System.Uri uri = new Uri(url);
                    hostName = uri.Host;
                }

                var request = new GetHostIpRequest(Domain);
                request.HostName = hostName;
                request.Format = "json";

                var response = request.GetResponse<GetHostIpResponse>();
                // If the response is null, reading IsError throws here, and the catch block
                // handles it with the same fallback rules.
                if (response.IsError)
                {
                    Log.WriteLog(response.ErrorMessage + "(" + response.ErrorCode + ")");
                    if (hostName.IndexOf("vendorhost", StringComparison.OrdinalIgnoreCase) >= 0 || hostName.IndexOf("vendorclub", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        return "203.0.113.13";
                    }
                    return string.Empty;
                }

                return response.Ip;
            }
            catch (Exception ex)
            {
                // Also reached when the Uri constructor rejects the input. In that case hostName
                // still holds the raw url, so the marker check runs on the full string.
                Log.WriteLog(ex);
                if (hostName.IndexOf("vendorhost", StringComparison.OrdinalIgnoreCase) >= 0 || hostName.IndexOf("vendorclub", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return "203.0.113.13";
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Fetches the user's service state without sending a MAC and records whether the server's
        /// verify code matches. The response is returned either way, so callers must read
        /// VerifyCodeIsRight before relying on it.
        /// </summary>
        public static GetUserServiceResponse GetUserServiceNoMac(string loginSequence, string serviceCode, string superServiceCode, bool needTodayUseCount, string requestPath, int remarkId)
        {
            GetUserServiceNoMacRequest request = new GetUserServiceNoMacRequest(Domain);
            request.LoginSequence = loginSequence;
            if (!string.IsNullOrEmpty(serviceCode))
            {
                // Normalized before use in both the request field and the sign, so " ab1" becomes
                // "AB1". ToUpper uses the current culture.
                serviceCode = serviceCode.ToUpper().Trim();
            }
            request.ServiceCode = serviceCode;
            request.SuperServiceCode = superServiceCode;
            if (needTodayUseCount)
            {
                request.NeedTodayUseCount = "1";
            }
            else
            {
                request.NeedTodayUseCount = "0";
            }

            // remarkId is sent as text, so the default 0 from the shorter overloads goes out as
            // "0".
            request.RemarkId = remarkId.ToString();

            // The sign is the MD5 of loginSequence, the normalized serviceCode, superServiceCode
            // and the "1"/"0" flag, joined with no separators. Null parts add nothing, so "u1",
            // "AB1", null and "1" hash the string "u1AB11".
            request.Sign = MD5Crypt.Encrypt(loginSequence + serviceCode + superServiceCode + request.NeedTodayUseCount);
            if (!string.IsNullOrEmpty(requestPath))
            {
                request.RequestPath = requestPath;
            }

            request.Format = "json";
            GetUserServiceResponse response = request.GetResponse<GetUserServiceResponse>();

            //验证返回内容
            if (response != null)
            {
                // The expected code is rebuilt from loginSequence and the response fields in this
                // fixed order, with no separators. Changing the order or the set of fields makes
                // every check fail.
                string vCode = loginSequence + response.ErrorCode + response.IsSuperService + response.ServiceCode + response.ServiceName + response.Limits + response.ExpiryDate + response.Remark;
                if (vCode != null)
                {
                    // Carriage returns and line feeds are removed before hashing, so line breaks
                    // in any field, such as Remark, do not affect the result.
                    vCode = vCode.Replace("\r", "").Replace("\n", "");
                }
                string encodeCode = MD5Crypt.Encrypt(vCode);
                // This is an ordinal string comparison, so the hash text must match exactly,
                // including letter case.
                if (response.VerifyCode == encodeCode)
                {
                    response.VerifyCodeIsRight = true;
                }
                else
                {
                    response.VerifyCodeIsRight = false;
                }
            }

            return response;
        }

        public static GetUserServiceResponse GetUserServiceNoMac(string loginSequence, string serviceCode, string superServiceCode, bool needTodayUseCount, string requestPath)
        {
            return GetUserServiceNoMac(loginSequence, serviceCode, superServiceCode, needTodayUseCount, requestPath, 0);
        }

        /// <summary>
        /// Chains to the six-argument overload in the same way as GetUserServiceNoMac.
        /// </summary>
        public static GetUserServiceResponse GetUserService(string loginSequence, string serviceCode, string superServiceCode, bool needTodayUseCount)
        {
            return GetUserService(loginSequence, serviceCode, superServiceCode, needTodayUseCount, null);
        }

        public static GetUserServiceResponse GetUserService(string loginSequence, string serviceCode, string superServiceCode, bool needTodayUseCount, string requestPath)
        {
            return GetUserService(loginSequence, serviceCode, superServiceCode, needTodayUseCount, requestPath, 0);
        }

        /// <summary>
        /// Same flow as GetUserServiceNoMac, except that the local MAC is sent and placed in the
        /// sign directly after loginSequence. The response check is identical.
        /// </summary>
        public static GetUserServiceResponse GetUserService(string loginSequence, string serviceCode, string superServiceCode, bool needTodayUseCount, string requestPath, int remarkId)
        {
            GetUserServiceRequest request = new GetUserServiceRequest(Domain);
            request.LoginSequence = loginSequence;
            if (!string.IsNullOrEmpty(serviceCode))
            {
                serviceCode = serviceCode.ToUpper().Trim();
            }
            request.ServiceCode = serviceCode;
            request.Mac = IPInfo.GetLocalMac().Replace('-', ':');
            request.SuperServiceCode = superServiceCode;
            if (needTodayUseCount)
            {
                request.NeedTodayUseCount = "1";
            }
            else
            {
                request.NeedTodayUseCount = "0";
            }
            request.RemarkId = remarkId.ToString();
            // The sign order here is loginSequence, Mac, serviceCode, superServiceCode, flag; for
            // example "u1" + "AA:BB:CC:DD:EE:FF" + "AB1" + "" + "0".
            request.Sign = MD5Crypt.Encrypt(loginSequence + request.Mac + serviceCode + superServiceCode + request.NeedTodayUseCount);
            if (!string.IsNullOrEmpty(requestPath))
            {
                request.RequestPath = requestPath;
            }

            request.Format = "json";
            GetUserServiceResponse response = request.GetResponse<GetUserServiceResponse>();

            //验证返回内容
            if (response != null)
            {
                string vCode = loginSequence + response.ErrorCode + response.IsSuperService + response.ServiceCode + response.ServiceName + response.Limits + response.ExpiryDate + response.Remark;
                if (vCode != null)
                {
                    vCode = vCode.Replace("\r", "").Replace("\n", "");
                }
                string encodeCode = MD5Crypt.Encrypt(vCode);
                if (response.VerifyCode == encodeCode)
                {
                    response.VerifyCodeIsRight = true;
                }
                else
                {
                    response.VerifyCodeIsRight = false;
                }
            }

            return response;
        }

        /// <summary>
        /// Parameter order differs from the longer overload: here re_expires_in comes before
        /// refreshKey, and the call below passes them in the longer overload's order.
        /// </summary>
        public static InsertOrUpdateUserShopResponse AddOrUpdateUserShop(string loginSequence, int sysId
            , string shopAccount, string shopName, string appKey, string appSecret, string awsSecret, string authCode, int re_expires_in, string refreshKey)
        {
            return AddOrUpdateUserShop(loginSequence, sysId, shopAccount, shopName, appKey, appSecret, awsSecret, authCode, refreshKey, re_expires_in, null);
        }

        public static InsertOrUpdateUserShopResponse AddOrUpdateUserShop(string loginSequence, int sysId
            , string shopAccount, string shopName, string appKey, string appSecret, string awsSecret, string authCode, string refreshKey, int re_expires_in, string requestPath)
        {
            InsertOrUpdateUserShopRequest request = new InsertOrUpdateUserShopRequest(Domain);
            // The shop account and every credential are Base64 encoded before sending, while
            // shopName, sysId and the expiry stay plain. GetUserShopList decodes AppKey,
            // AppSecret, AwsSecret, AuthCode and ShopCode on the way back.
            request.ShopCode = Base64.ToBase64(shopAccount);
            request.ShopName = shopName;
            request.LoginSequence = loginSequence;
            request.SysId = sysId;
            request.AppKey = Base64.ToBase64(appKey);
            request.AppSecret = Base64.ToBase64(appSecret);
            request.AwsSecret = Base64.ToBase64(awsSecret);
            request.AuthCode = Base64.ToBase64(authCode);
            request.RefreshKey = Base64.ToBase64(refreshKey);
            request.Re_expires_in = re_expires_in;
            request.Mac = IPInfo.GetLocalMac().Replace('-', ':');
            if (!string.IsNullOrEmpty(requestPath))
            {
                request.RequestPath = requestPath;
            }
            request.Format = "json";
            return request.GetResponse<InsertOrUpdateUserShopResponse>();
        }

        public static GetUserShopListResponse GetUserShopList(string loginSequence)
        {
            return GetUserShopList(loginSequence, null);
        }

        /// <summary>
        /// Fetches the shop list and decodes each entry's Base64 fields in place before returning
        /// it. A null response or an empty list is returned untouched.
        /// </summary>
        public static GetUserShopListResponse GetUserShopList(string loginSequence, string requestPath)
        {
            GetUserShopListRequest request = new GetUserShopListRequest(Domain);
            request.LoginSequence = loginSequence;
            if (!string.IsNullOrEmpty(requestPath))
            {
                request.RequestPath = requestPath;
            }
            request.Format = "json";
            GetUserShopListResponse response = request.GetResponse<GetUserShopListResponse>();
            if (response != null && response.UserShopList != null && response.UserShopList.Length > 0)
            {
                for (int i = 0; i < response.UserShopList.Length; i++)
                {
                    response.UserShopList[i].AppKey = Base64.FromBase64(response.UserShopList[i].AppKey);
                    response.UserShopList[i].AppSecret = Base64.FromBase64(response.UserShopList[i].AppSecret);
                    response.UserShopList[i].AuthCode = Base64.FromBase64(response.UserShopList[i].AuthCode);
                    response.UserShopList[i].AwsSecret = Base64.FromBase64(response.UserShopList[i].AwsSecret);
                    response.UserShopList[i].ShopCode = Base64.FromBase64(response.UserShopList[i].ShopCode);
                }
            }

            return response;
        }

        public static DeleteUserShopResponse DeleteUserShop(string loginSequence, int sysId, string shopAccount)
        {
            return DeleteUserShop(loginSequence, sysId, shopAccount, null);
        }

        /// <summary>
        /// shopAccount is the plain account; it is Base64 encoded here in the same way
        /// AddOrUpdateUserShop encodes it.
        /// </summary>
        public static DeleteUserShopResponse DeleteUserShop(string loginSequence, int sysId, string shopAccount, string requestPath)
        {
            DeleteUserShopRequest request = new DeleteUserShopRequest(Domain);
            request.LoginSequence = loginSequence;
            if (!string.IsNullOrEmpty(requestPath))
            {
                request.RequestPath = requestPath;
            }
            request.ShopCode = Base64.ToBase64(shopAccount);
            request.SysId = sysId;
            request.Format = "json";
            return request.GetResponse<DeleteUserShopResponse>();
        }

        public static UpdateMsgReadStateResponse UpdateMsgReadState(string loginSequence, int[] msgIds)
        {
            return UpdateMsgReadState(loginSequence, msgIds, null);
        }

        public static UpdateMsgReadStateResponse UpdateMsgReadState(string loginSequence, int[] msgIds, string requestPath)
        {
            UpdateMsgReadStateRequest request = new UpdateMsgReadStateRequest(Domain);
            request.LoginSequence = loginSequence;
            if (!string.IsNullOrEmpty(requestPath))
            {
                request.RequestPath = requestPath;
            }
            // All ids travel in one Msgids field, built by
            // ValuesConnectUtil.ConnectValuesWithComma with WrapCharType.Empty.
            request.Msgids = ValuesConnectUtil.ConnectValuesWithComma(msgIds, WrapCharType.Empty);
            request.Format = "json";
            return request.GetResponse<UpdateMsgReadStateResponse>();
        }

        public static UploadOperateRecordResponse UploadOperateRecord(string loginSequence, int softType, int sysId, string shopCode, string shopName, string apiName, string operateName, int operateNums)
        {
            return UploadOperateRecord(loginSequence, softType, sysId, shopCode, shopName, apiName, operateName, operateNums, null);
        }

        /// <summary>
        /// Sends an operation record with the local MAC. shopCode is passed as given, unlike the
        /// shop calls above, which Base64-encode the account.
        /// </summary>
        public static UploadOperateRecordResponse UploadOperateRecord(string loginSequence, int softType, int sysId, string shopCode, string shopName, string apiName, string operateName, int operateNums, string requestPath)
        {
            UploadOperateRecordRequest request = new UploadOperateRecordRequest(Domain);
            request.LoginSequence = loginSequence;
            if (!string.IsNullOrEmpty(requestPath))
            {
                request.RequestPath = requestPath;
            }
            request.ApiName = apiName;
            request.OperateName = operateName;
            request.OperateNums = operateNums;
            request.ShopCode = shopCode;
            request.ShopName = shopName;
            request.SysId = sysId;
            request.SoftType = softType;
            request.Mac = IPInfo.GetLocalMac().Replace('-', ':');
            request.Format = "json";
            return request.GetResponse<UploadOperateRecordResponse>();
        }

        /// <summary>
        /// The shorter overload inserts null as requestPath in the sixth position, between
        /// sourceAccount and skuName, which is where the longer overload expects it.
        /// </summary>
        public static UploadQQbuySkuRecordResponse UploadQQbuySkuRecord(string loginSequence, string qqbuyAccount, string skuIds, int sourceSysId, string sourceAccount, string skuName, int skuCount, int skuPrice, string skuPicUrls, string sourceItemUrl)
        {
            return UploadQQbuySkuRecord(loginSequence, qqbuyAccount, skuIds, sourceSysId, sourceAccount, null, skuName, skuCount, skuPrice, skuPicUrls, sourceItemUrl);
        }

        public static UploadQQbuySkuRecordResponse UploadQQbuySkuRecord(string loginSequence, string qqbuyAccount, string skuIds, int sourceSysId, string sourceAccount, string requestPath, string skuName, int skuCount, int skuPrice, string skuPicUrls, string sourceItemUrl)
        {
            UploadQQbuySkuRecordRequest request = new UploadQQbuySkuRecordRequest(Domain);
            request.LoginSequence = loginSequence;
            if (!string.IsNullOrEmpty(requestPath))
            {
                request.RequestPath = requestPath;
            }
            request.QqbuyAccount = qqbuyAccount;
            request.SkuIds = skuIds;
            request.SourceSysId = sourceSysId;
            request.SourceAccount = sourceAccount;
            request.SkuName = skuName;
            request.SkuCount = skuCount;
            request.SkuPrice = skuPrice;
            request.SkuPicUrls = skuPicUrls;
            request.SourceItemUrl = sourceItemUrl;
            request.Format = "json";
            return request.GetResponse<UploadQQbuySkuRecordResponse>();
        }

        public static GetUploadQQbuySkuCountResponse GetUploadQQbuySkuCount(string loginSequence, string qqbuyAccount)
        {
            return GetUploadQQbuySkuCount(loginSequence, qqbuyAccount, null);
        }

        public static GetUploadQQbuySkuCountResponse GetUploadQQbuySkuCount(string loginSequence, string qqbuyAccount, string requestPath)
        {
            GetUploadQQbuySkuCountRequest request = new GetUploadQQbuySkuCountRequest(Domain);
            request.LoginSequence = loginSequence;
            request.QqbuyAccount = qqbuyAccount;
            if (!string.IsNullOrEmpty(requestPath))
            {
                request.RequestPath = requestPath;
            }
            request.Format = "json";
            return request.GetResponse<GetUploadQQbuySkuCountResponse>();
        }

        public static UploadQQbuyItemRecordResponse UploadQQbuyItemRecord(string loginSequence, int sysId, string sourceAccount, string sourceItemKey, string sortKeys, string properties)
        {
            return UploadQQbuyItemRecord(loginSequence, sysId, sourceAccount, sourceItemKey, sortKeys, properties, null);
        }

        /// <summary>
        /// sortKeys and properties are forwarded as single strings without being parsed or checked.
        /// </summary>
        public static UploadQQbuyItemRecordResponse UploadQQbuyItemRecord(string loginSequence, int sysId, string sourceAccount, string sourceItemKey, string sortKeys, string properties, string requestPath)
        {
            UploadQQbuyItemRecordRequest request = new UploadQQbuyItemRecordRequest(Domain);
            request.LoginSequence = loginSequence;
            if (!string.IsNullOrEmpty(requestPath))
            {
                request.RequestPath = requestPath;
            }
            request.SysId = sysId;
            request.SourceAccount = sourceAccount;
            request.SourceItemKey = sourceItemKey;
            request.SortKeys = sortKeys;
            request.Properties = properties;
            request.Format = "json";
            return request.GetResponse<UploadQQbuyItemRecordResponse>();
        }

        /// <summary>
        /// Returns the allowed short message count, or 0 when the response is missing or reports an
        /// error, so a result of 0 does not distinguish a failure from a zero allowance.
        /// </summary>
        public static int GetAllowSendCount(string renrafenUserName, string mainServiceCode)
        {
            GetShortMsgServerInfoRequest request = new GetShortMsgServerInfoRequest(Domain);
            request.MainServiceCode = mainServiceCode;
            request.RenrafenUserName = renrafenUserName;
            request.Format = "json";

            var response = request.GetResponse<GetShortMsgServerInfoResponse>();
            if (response == null || response.IsError)
            {
                return 0;
            }

            return response.AllowSendCount;
        }

        /// <summary>
        /// 会员短信登记
        /// </summary>
        /// <param name="mainServiceCode">服务代码</param>
        public static UpdateShortMsgSendCountResponse UpdateShortMsgSendCount(string managerUserName, string managerPwd, string renrafenUserName, string mainServiceCode,int curSendCount)
        {
            UpdateShortMsgSendCountRequest request = new UpdateShortMsgSendCountRequest(Domain);
            request.MainServiceCode = mainServiceCode;
            request.ManagerPwd = managerPwd;
            request.ManagerUserName = managerUserName;
            request.SendCount = curSendCount;
            request.RenrafenUserName = renrafenUserName;
            request.Format = "json";

            // A null response is replaced by a new one carrying a fixed error code and message, so
            // this method never returns null.
            UpdateShortMsgSendCountResponse response = request.GetResponse<UpdateShortMsgSendCountResponse>();
            if (response == null)
            {
                response = new UpdateShortMsgSendCountResponse();
                response.ErrorCode = "0001";
                response.ErrorMessage = "连接网站服务器失败";
            }
            return response;
        }

        /// <summary>
        /// serviceCode is upper-cased and trimmed as in GetUserService, but no MAC, sign or
        /// requestPath override is used here.
        /// </summary>
        public static GetServiceCanOrderResponse GetServiceCanOrder(string loginSequence, string serviceCode)
        {
            if (!string.IsNullOrEmpty(serviceCode))
            {
                serviceCode = serviceCode.ToUpper().Trim();
            }
            GetServiceCanOrderRequest request = new GetServiceCanOrderRequest(Domain);
            request.LoginSequence = loginSequence;
            request.ServiceCode = serviceCode;
            request.Format = "json";
            return request.GetResponse<GetServiceCanOrderResponse>();
        }

        public static GetPayInfoResponse GetPayInfo(string loginSequence, string serviceCode, string superServiceCode)
        {
            return GetPayInfo(loginSequence, serviceCode, superServiceCode, null);
        }

        /// <summary>
        /// Like GetUserService, this sends the MAC and checks a verify code, but both the sign and
        /// the verify string use their own field orders.
        /// </summary>
        public static GetPayInfoResponse GetPayInfo(string loginSequence, string serviceCode, string superServiceCode, string requestPath)
        {
            if (!string.IsNullOrEmpty(serviceCode))
            {
                serviceCode = serviceCode.ToUpper().Trim();
            }
            GetPayInfoResquest request = new GetPayInfoResquest(Domain);
            request.LoginSequence = loginSequence;
            request.ServiceCode = serviceCode;
            request.Mac = IPInfo.GetLocalMac().Replace('-', ':');
            request.SuperServiceCode = superServiceCode;
            // This sign puts Mac last: loginSequence + serviceCode + superServiceCode + Mac.
            request.Sign = MD5Crypt.Encrypt(loginSequence + serviceCode + superServiceCode + request.Mac);
            if (!string.IsNullOrEmpty(requestPath))
            {
                request.RequestPath = requestPath;
            }
            request.Format = "json";

            GetPayInfoResponse response = request.GetResponse<GetPayInfoResponse>();
            //验证返回内容
            if (response != null)
            {
                // The verify code is built, in this order, from loginSequence, the normalized
                // local serviceCode, and the response's NeedPay and ChargeInfo.
                string vCode = loginSequence + serviceCode + response.NeedPay + response.ChargeInfo;
                if (vCode != null)
                {
                    vCode = vCode.Replace("\r", "").Replace("\n", "");
                }
                string encodeCode = MD5Crypt.Encrypt(vCode);
                if (response.VerifyCode == encodeCode)
                {
                    response.VerifyCodeIsRight = true;
                }
                else
                {
                    response.VerifyCodeIsRight = false;
                }
            }

            return response;
        }

        public static GetProductAsksResponse GetProductAsks(string loginSequence, string proCode)
        {
            return GetProductAsks(loginSequence, proCode, null);
        }

        public static GetProductAsksResponse GetProductAsks(string loginSequence, string proCode, string requestPath)
        {
            GetProductAsksRequest request = new GetProductAsksRequest(Domain);
            request.LoginSequence = loginSequence;
            request.ProCode = proCode;
            if (!string.IsNullOrEmpty(requestPath))
            {
                request.RequestPath = requestPath;
            }
            request.Format = "json";
            return request.GetResponse<GetProductAsksResponse>();
        }

        public static GetUserMsgsResponse GetUserMsgs(string loginSequence, DateTime startTime)
        {
            return GetUserMsgs(loginSequence, startTime, null);
        }

        public static GetUserMsgsResponse GetUserMsgs(string loginSequence, DateTime startTime, string requestPath)
        {
            GetUserMsgsRequest request = new GetUserMsgsRequest(Domain);
            request.LoginSequence = loginSequence;
            request.StartTime = startTime;
            // This overload always sends the fixed notice type 4557. GetUserMsgsNew builds the
            // same request but takes the notice type from the caller.
            request.Noticetype = 4557;

            if (!string.IsNullOrEmpty(requestPath))
            {
                request.RequestPath = requestPath;
            }
            request.Format = "json";
            return request.GetResponse<GetUserMsgsResponse>();
        }

        public static GetUserMsgsResponse GetUserMsgsNew(int appNoticeType, string loginSequence, DateTime startTime, string requestPath)
        {
            GetUserMsgsRequest request = new GetUserMsgsRequest(Domain);
            request.LoginSequence = loginSequence;
            request.StartTime = startTime;
            request.Noticetype = appNoticeType;

            if (!string.IsNullOrEmpty(requestPath))
            {
                request.RequestPath = requestPath;
            }
            request.Format = "json";
            return request.GetResponse<GetUserMsgsResponse>();
        }

        public static UpdateShopCreditInfoResponse UpdateShopCreditInfo(string loginSequence, string shopCode, int sysId, int credit, int goodEval, int totalEval, int totalItem)
        {
            return UpdateShopCreditInfo(loginSequence, shopCode, sysId, credit, goodEval, totalEval, totalItem, null);
        }

        /// <summary>
        /// Sends the shop's credit and evaluation counts as given; shopCode is not Base64 encoded
        /// here.
        /// </summary>
        public static UpdateShopCreditInfoResponse UpdateShopCreditInfo(string loginSequence, string shopCode, int sysId, int credit, int goodEval, int totalEval, int totalItem, string requestPath)
        {
            UpdateShopCreditInfoRequest request = new UpdateShopCreditInfoRequest(Domain);
            request.LoginSequence = loginSequence;
            request.Credit = credit;
            request.GoodEval = goodEval;
            request.ShopCode = shopCode;
            request.SysId = sysId;
            request.TotalEval = totalEval;
            request.TotalItem = totalItem;
            if (!string.IsNullOrEmpty(requestPath))
            {
                request.RequestPath = requestPath;
            }
            request.Format = "json";
            return request.GetResponse<UpdateShopCreditInfoResponse>();
        }
    }

    /// <summary>
    /// 更新短信发送多少条的请求
    /// </summary>
    public class UpdateShortMsgSendCountRequest : BaseRequestForPost
    {
        /// <summary>
        /// The attribute text, not the property name, ties each value to its request field, so
        /// renaming a property leaves the request unchanged.
        /// </summary>
        [RequestStringField("managerUserName")]
        public string ManagerUserName { get; set; }

        [RequestStringField("managerPwd")]
        public string ManagerPwd { get; set; }

        [RequestStringField("renrafenUserName")]
        public string RenrafenUserName { get; set; }

        [RequestStringField("mainServiceCode")]
        public string MainServiceCode { get; set; }

        [RequestStringField("sendCount")]
        public int SendCount { get; set; }

        public UpdateShortMsgSendCountRequest(string domainName)
            : base(domainName)
        {
            // The fixed endpoint path is set in the constructor, and UpdateShortMsgSendCount never
            // overrides it.
            RequestPath = "api/Pay/UpdateShortMsgSendCount.ashx";
        }
    }

    /// <summary>
    /// The request built and sent by UploadUserItemNum; the login sequence goes out under the field
    /// name "sequence".
    /// </summary>
    [Serializable]
    public class InsertTmpUserLogRequest : BaseRequestForPost
    {
        /// <summary>
        /// 会员登录序列
        /// </summary>
        [RequestStringField("sequence")]
        public string LoginSequence { get; set; }

        /// <summary>
        /// Expected in colon form, because UploadUserItemNum converts the MAC before assigning it.
        /// </summary>
        [RequestStringField("mac")]
        public string Mac { get; set; }

        [RequestStringField("opType")]
        public int OpType { get; set; }

        [RequestStringField("num")]
        public int Num { get; set; }

        [RequestStringField("action")]
        public int Action{ get; set; }

        [RequestStringField("toolCode")]
        public string ToolCode { get; set; }

        public InsertTmpUserLogRequest(string domainName)
            : base(domainName)
        {
            // The default path, which UploadUserItemNum does not change.
            RequestPath = "api/UserInfo/InsertTmpUserLog.ashx";
        }
    }
}
