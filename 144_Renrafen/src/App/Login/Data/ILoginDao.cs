/*
 * Declares the login data calls. These save and read the last user, read a config value with a
 * fallback default, and sign in either by password or by sequence. Both sign-in calls return a
 * LoginResponse.
 */
using Renrafen.ToolBox.Common;

namespace App.Login.Data
{
    /// <summary>
    /// The contract of LoginDao, as its callers use it.
    /// </summary>
    internal interface ILoginDao : Renrafen.ToolBox.Common.IDaoBase
    {
        void SaveLoginInfo(string username, bool remeberpwd, string password);
        Renrafen.ToolBox.DbEntity.Sys_user GetLastLoginUser();
        string GetConfig(string type, string key, string defaultValue);
        Renrafen.ApiClient.Response.Login.LoginResponse LoginByPassword(string userName, string password);
        Renrafen.ApiClient.Response.Login.LoginResponse LoginBySequence(string userName, string sequence);
    }
}
