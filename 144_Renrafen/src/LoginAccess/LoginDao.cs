/*
 * Keeps login details in the local sys_user table and forwards login attempts to the remote
 * service. SaveLoginInfo upserts by user name: it finds the existing row, then inserts or updates
 * by key, and always stamps Latestlogintime with the current time. GetLastLoginUser depends on
 * that stamp, because it returns the row with the newest login time. The two login methods build a
 * request against GetSopDomain() and hand back the service response unchanged. GetConfig passes
 * straight through to AppConfig.
 */
using System;
using System.Runtime.CompilerServices;
using Renrafen.CommonUtil;
using Renrafen.ApiClient.Request.Login;
using Renrafen.ApiClient.Response.Login;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using App.Dao.Base;
using App.Login.Data;

namespace LoginAccess
{
    /// <summary>
    /// 登录业务数据类
    /// </summary>
    internal class LoginDao : DataAccessBase, ILoginDao, IDaoBase
    {
        /// <summary>
        /// 保存用户登录用户名，密码以及更新时间
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveLoginInfo(string username, bool remeberpwd, string password)
        {
            // One session serves both the lookup and the following write.
            Session session = this.CreateSession();

            Sys_user user = session.GetFristEntityByWhere<Sys_user>("where userName=?", new object[] { username });

            if (user == null)
            {
                // No row exists for this name, so a new one is created and inserted.
                user = new Sys_user();

                user.Username = username;
                user.Rememberpwd = remeberpwd;
                user.Password = password;
                user.Latestlogintime = DateTime.Now;

                session.Insert(user);
            }
            else
            {
                user.Username = username;
                user.Rememberpwd = remeberpwd;
                user.Password = password;
                user.Latestlogintime = DateTime.Now;

                // The update relies on the key loaded by the lookup above, so it overwrites that
                // same row.
                session.UpdateByKey(user);
            }
        }

        /// <summary>
        /// 得到最近登录管理者实体
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Sys_user GetLastLoginUser()
        {
            // With no filter and a descending sort on latestLoginTime, the first row is the most
            // recently saved login.
            return this.CreateSession().GetFristEntityByWhere<Sys_user>(
                "order by latestLoginTime desc", null);
        }

        /// <summary>
        ///  得到配置文件设置
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetConfig(string type, string key, string defaultValue)
        {
            return AppConfig.GetConfig(type, key, defaultValue);
        }

        /// <summary>
        /// 通过账户密码登录接口。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LoginResponse LoginByPassword(string userName, string password)
        {
            // The service domain comes from the base class's GetSopDomain.
            LoginRequest request = new LoginRequest(this.GetSopDomain());

            request.UserName = userName;
            request.Password = password;

            // Null or error responses are returned as-is, so the caller must check them.
            return request.GetResponse();
        }

        /// <summary>
        /// 通过安全码来进行登陆接口。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LoginResponse LoginBySequence(string userName, string sequence)
        {
            // This path authenticates with a stored sequence instead of a password.
            LoginSafeRequest request = new LoginSafeRequest(this.GetSopDomain());

            request.UserName = userName;
            request.Sequence = sequence;

            return request.GetResponse();
        }
    }
}
