/*
 * Signs users in either with a name and password or with a name and security sequence. Both paths
 * pass the server reply through GetErrMsg and then SetCurrentUser, which publishes the user, the
 * sequence and each platform's app keys into static holders used elsewhere. Only the password path
 * saves login info, encrypting the password when the user chose to remember it;
 * InitialViewEntityUseLastUser reverses that on the next start. Help-link addresses come from the
 * data access object's configuration, with one shared fallback address.
 */
using System;
using Renrafen.ApiClient.Response.Login;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using App.Login.Data;
using Authentication;

namespace UserAccess
{
    /// <summary>
    /// 登录服务：用账号密码或安全码登录，记住最近登录的用户，并给出登录窗口上各帮助链接的地址
    /// </summary>
    internal class AccountService : Services.Login.ILoginService, IServiceBase
    {
        /// <summary>
        /// The property names under which the login form relates its text boxes to the entity
        /// (App/Login/LoginForm.cs).
        /// </summary>
        private static readonly string UserNameProperty = Resources2.StringTable.GetText2(0x9b20);
        /// <summary>
        /// An empty user name is reported against the user-name property. Every other failure,
        /// including server errors, is attached to the password property.
        /// </summary>
        private static readonly string PasswordProperty = Resources2.StringTable.GetText2(0x9b76);

        private ILoginDao loginDao;

        public AccountService(ILoginDao dao)
        {
            loginDao = dao;
        }

        /// <summary>
        /// 用最近登录的用户初始化登录实体；记住密码时还原密码
        /// </summary>
        public void InitialViewEntityUseLastUser(LoginAccount loginAccount)
        {
            Sys_user user = loginDao.GetLastLoginUser();
            // When no user has logged in before, as on a first run, the entity is left untouched.
            if (user == null)
            {
                return;
            }
            loginAccount.UserName = user.Username;
            loginAccount.SetIsRemembered(user.Rememberpwd);
            // The stored password is decrypted only when it was remembered; otherwise the field is
            // cleared so no earlier value stays in it.
            loginAccount.Password = user.Rememberpwd ? RijndaelCrypt.DecryptTo(user.Password) : string.Empty;
        }

        /// <summary>
        /// 用账号密码登录。成功时记下当前登录用户和安全码，并保存登录信息（记住密码时加密保存密码）
        /// </summary>
        public bool Login(LoginAccount loginAccount)
        {
            // The name is trimmed but the password is not, so leading or trailing spaces in a
            // password count.
            string userName = (loginAccount.UserName ?? string.Empty).Trim();
            string password = loginAccount.Password ?? string.Empty;
            // The name is checked before the password, so only the first missing field is
            // reported.
            if (userName.Length == 0)
            {
                loginAccount.SetErrInfo("请输入用户名", UserNameProperty);
                return false;
            }
            if (password.Length == 0)
            {
                loginAccount.SetErrInfo("请输入密码", PasswordProperty);
                return false;
            }

            LoginResponse response = loginDao.LoginByPassword(userName, password);
            string errMsg = GetErrMsg(response);
            if (errMsg != null)
            {
                loginAccount.SetErrInfo(errMsg, PasswordProperty);
                return false;
            }

            // The session user and platform keys are published before the login info is saved.
            SetCurrentUser(response, userName);
            bool remember = loginAccount.GetIsRemembered();
            // The remember flag and the password are saved together, so
            // InitialViewEntityUseLastUser can restore them as a pair.
            loginDao.SaveLoginInfo(userName, remember, remember ? RijndaelCrypt.EncryptTo(password) : string.Empty);
            return true;
        }

        /// <summary>
        /// 用安全码登录（如重启工具箱时命令行传来的账号和安全码）
        /// </summary>
        public bool LoginBySequence(string userName, string sequence, out string errMsg)
        {
            errMsg = null;
            // Only null and empty are rejected here; unlike Login, no trimming is done, so a name
            // made of spaces is sent to the server.
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(sequence))
            {
                errMsg = "用户名或安全码为空";
                return false;
            }

            LoginResponse response = loginDao.LoginBySequence(userName, sequence);
            errMsg = GetErrMsg(response);
            if (errMsg != null)
            {
                return false;
            }
            // No login info is saved on this path, so the remembered user and password stay as
            // they were.
            SetCurrentUser(response, userName);
            return true;
        }

        public string GetRegisterNewCountUrl()
        {
            return GetUrl("RegisterNewCount");
        }

        public string GetFindPwdUrl()
        {
            return GetUrl("FindPwd");
        }

        public string GetHowToDoWhenLoginFailUrl()
        {
            return GetUrl("HowToDoWhenLoginFail");
        }

        public string GetSafeKnowledgeUrl()
        {
            return GetUrl("SafeKnowledge");
        }

        public string GetWebSiteUrl()
        {
            return GetUrl("WebSite");
        }

        /// <summary>
        /// The address configured under AppConfig/Url/key; the vendor's web site when none is.
        /// </summary>
        private string GetUrl(string key)
        {
            string url = loginDao.GetConfig("AppConfig", "Url", key);
            if (string.IsNullOrEmpty(url))
            {
                // An empty setting falls back just like a missing one, so every link getter
                // returns the same fallback when nothing is configured.
                url = DomainSetting.WebUrl;
            }
            return url;
        }

        /// <summary>
        /// Null when the server accepted the login, else the message to show.
        /// </summary>
        private static string GetErrMsg(LoginResponse response)
        {
            if (response == null)
            {
                return "网络连接异常，请稍后再试";
            }
            // A reply without a sequence counts as failure even when IsError is false, because
            // that sequence is what SetCurrentUser stores for the session.
            if (response.IsError || string.IsNullOrEmpty(response.Sequence))
            {
                string msg = response.GetDisplayErrMsg();
                // A generic failure text is used when the server gave no message to display.
                return string.IsNullOrEmpty(msg) ? "登录失败" : msg;
            }
            return null;
        }

        private static void SetCurrentUser(LoginResponse response, string userName)
        {
            // The name the server returns wins over what was typed; for example, typed "abc" with
            // a server name "ABC" stores "ABC".
            CurrentLoginUser.UserName = string.IsNullOrEmpty(response.UserName) ? userName : response.UserName;
            CurrentLoginUser.Sequence = response.Sequence;

            // 登录返回的各平台应用信息
            Renrafen.ToolBox.Service.Cache.PaipaiAppInfo.PpAppId = response.PpAppId;
            Renrafen.ToolBox.Service.Cache.PaipaiAppInfo.AppOAuthID = response.QQAppOAuthID;
            Renrafen.ToolBox.Service.Cache.PaipaiAppInfo.AppOAuthkey = response.QQSecretOAuthKey;
            // The same id and key also go to the login token provider, so both stores hold the
            // values from the latest login.
            ServiceSettings.LoginTokenProvider.SetServiceToken(response.QQAppOAuthID);
            ServiceSettings.LoginTokenProvider.SetServiceKey(response.QQSecretOAuthKey);
            Renrafen.ToolBox.Business.Presenter.ToolServer.Alibaba.AlibabaAppInfo.AliAppKey = response.AliAppKey;
            Renrafen.ToolBox.Business.Presenter.ToolServer.Alibaba.AlibabaAppInfo.AliSeckey = response.AliAppSecret;
            // Each platform's key and secret are written both to its static info holder and to its
            // credentials object, always from this one response.
            AlibabaCredentials.AlibabaAppCredentials.SetAppKey(response.AliAppKey);
            AlibabaCredentials.AlibabaAppCredentials.SetAppSecret(response.AliAppSecret);
            Renrafen.ToolBox.Business.Presenter.ToolServer.YupooAppInfo.YpAppKey = response.YpAppKey;
            Renrafen.ToolBox.Business.Presenter.ToolServer.YupooAppInfo.YpSeckey = response.YpAppSecret;
            AppCredentials.YpAppConfig.SetAppKey(response.YpAppKey);
            AppCredentials.YpAppConfig.SetAppSecret(response.YpAppSecret);
        }
    }
}
