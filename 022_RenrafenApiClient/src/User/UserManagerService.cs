/*
 * Static entry point for user-account calls against the domain configured under Sop. Each method
 * builds a request object on Domain, asks for JSON through Format, and calls GetResponse.
 * GetUserSequence reduces the response to the sequence string, logging and returning an empty
 * string on a null or error response. Both GetUsersOfOrderService overloads return the response
 * unchecked, so callers must inspect it themselves.
 */
using System;
using Renrafen.ApiClient.Request.User;
using Renrafen.ApiClient.Response.User;
using Renrafen.CommonUtil;

namespace Renrafen.ApiClient.User
{
    /// <summary>
    /// 用户服务
    /// </summary>
    public static class UserManagerService
    {
        #region private static 字段

        private static string _domain;

        #endregion

        #region public static 属性

        /// <summary>
        /// 服务域名
        /// </summary>
        public static string Domain
        {
            get
            {
                if (string.IsNullOrEmpty(_domain))
                    throw new Exception("用户服务的域名未赋值");
                return _domain;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    // Trailing slashes are removed before the value is stored.
                    _domain = value.TrimEnd('/');
                }
                else
                {
                    _domain = string.Empty;
                }
            }
        }

        #endregion

        #region static 构造函数

        static UserManagerService()
        {
            // Configuration is the only source. If the entry is empty, the setter stores
            // string.Empty, and every method then throws from the Domain getter on its first call
            // rather than during type initialisation.
            Domain = AppConfig.GetConfig("AppConfig", "Domain", "Sop");
        }

        #endregion

        #region public static 方法

        /// <summary>
        /// 获取用户登录序列
        /// </summary>
        /// <param name="managerUserName">管理员账号</param>
        /// <param name="managerUserPwd">管理员密码</param>
        /// <param name="userName">要登录的账号</param>
        /// <returns></returns>
        public static string GetUserSequence(string managerUserName,string managerUserPwd,string userName)
        {
            GetUserSequenceRequest request = new GetUserSequenceRequest(Domain);
            request.ManagerUserName = managerUserName;
            request.ManagerUserPwd = managerUserPwd;
            request.UserName = userName;
            request.Format = "json";

            GetUserSequenceResponse response = request.GetResponse();

            // Null and error responses are handled together and differ only in the log message; an
            // error response logs its message followed by the code in parentheses.
            if (response == null || response.IsError)
            {
                if (response == null)
                {
                    Log.WriteLog("获取用户登录序列号时返回空引用");
                }
                else
                {
                    Log.WriteLog("获取用户登录序列号时出现错误，" + response.ErrorMessage + "(" + response.ErrorCode + ")");
                }

                // An empty string is the only failure signal callers get; the cause is recorded
                // only in the log.
                return string.Empty;
            }

            return response.Sequence;
        }

        /// <summary>
        /// 获取自己在加盟商处订购的的所有用户帐号（所有的服务）
        /// </summary>
        /// <param name="managerSequence"></param>
        /// <param name="serviceCode"></param>
        /// <returns></returns>
        public static GetUsersOfOrderServiceResponse GetUsersOfOrderService(string managerSequence, string serviceCode)
        {
            GetUsersOfOrderServiceRequest request = new GetUsersOfOrderServiceRequest(Domain);
            request.Sequence = managerSequence;
            request.ServiceCode = serviceCode;
            request.Format = "json";

            return request.GetResponse();
        }

        /// <summary>
        /// 获取自己在加盟商处订购的的所有用户帐号（所有的服务）
        /// </summary>
        /// <param name="managerSequence"></param>
        /// <returns></returns>
        public static GetUsersOfOrderServiceResponse GetUsersOfOrderService(string managerSequence)
        {
            // Identical to the two-argument overload except that ServiceCode is never set.
            GetUsersOfOrderServiceRequest request = new GetUsersOfOrderServiceRequest(Domain);
            request.Sequence = managerSequence;
            request.Format = "json";

            return request.GetResponse();
        }

        #endregion
    }
}
