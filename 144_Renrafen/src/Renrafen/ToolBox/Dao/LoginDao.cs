/*
 * Keeps local login records and sends login requests to the remote login service. SaveLoginInfo
 * inserts or updates a Sys_user row keyed by user name, and GetLastLoginUser reads back the row
 * with the latest login time. The two login methods each build a request against LoginDomainName
 * and return the service's LoginResponse unchanged.
 */
using Renrafen.ApiClient;
using Renrafen.ApiClient.Request.Login;
using Renrafen.ApiClient.Response.Login;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using System;

namespace Renrafen.ToolBox.Dao
{
    class LoginDao : BaseDao, ILoginDao
    {
        /// <summary>
        /// 登陆成功后把密码和用户名保存到数据库，供本机下一次登陆使用
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="rememberPwd"></param>
        /// <param name="userPwd"></param>
        public void SaveLoginInfo(string userName, bool rememberPwd, string userPwd)
        {
            // A missing row is inserted and an existing one is updated in place. In both cases the
            // stored password is blanked when rememberPwd is false, so clearing the option also
            // clears a password saved earlier.
            string sql = "userName={0}";
            object[] param = new object[] { userName };
            Sys_user user = Session.GetFristEntityByWhere<Sys_user>(sql, param);
            if (user == null)
            {
                user = new Sys_user();
                user.Username = userName;
                user.Rememberpwd = rememberPwd;
                user.Password = rememberPwd ? userPwd : string.Empty;
                user.Latestlogintime = DateTime.Now;
                Session.Insert<Sys_user>(user);
            }
            else
            {
                user.Username = userName;
                user.Rememberpwd = rememberPwd;
                user.Password = rememberPwd ? userPwd : string.Empty;
                user.Latestlogintime = DateTime.Now;
                Session.UpdateByKey<Sys_user>(user);
            }
        }

        /// <summary>
        /// 从数据库获取最近一次登陆的用户名和密码
        /// </summary>
        /// <returns></returns>
        public Sys_user GetLastLoginUser()
        {
            // 1=1 only gives the ORDER BY a where clause to attach to; the first row by
            // latestLoginTime descending is the most recent login.
            string sql = "1=1 order by latestLoginTime desc";
            return Session.GetFristEntityByWhere<Sys_user>(sql, null);
        }

        /// <summary>
        /// 获取配置信息
        /// </summary>
        /// <param name="sectionGroup"></param>
        /// <param name="section"></param>
        /// <param name="configKey"></param>
        /// <returns></returns>
        public string GetConfig(string sectionGroup, string section, string configKey)
        {
            return AppConfig.GetConfig(sectionGroup, section, configKey);
        }

        /// <summary>
        /// Sends the user name and password to the login service and returns its response without
        /// inspecting it; the caller must check for errors.
        /// </summary>
        public LoginResponse LoginByPassword(string userName, string userPwd)
        {
            LoginRequest ltReq = new LoginRequest(LoginDomainName);
            ltReq.UserName = userName;
            ltReq.Password = userPwd;
            LoginResponse response = ltReq.GetResponse();
            return response;
        }

        /// <summary>
        /// Works like LoginByPassword, but authenticates through LoginSafeRequest with a sequence
        /// value instead of a password.
        /// </summary>
        public LoginResponse LoginBySequence(string userName, string sequence)
        {
            LoginSafeRequest lsReq = new LoginSafeRequest(LoginDomainName);
            lsReq.UserName = userName;
            lsReq.Sequence = sequence;
            LoginResponse response = lsReq.GetResponse();
            return response;
        }
    }
}
