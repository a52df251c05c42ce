using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ApiClient.Response.Login;
namespace Renrafen.ToolBox.IDao
{
    /// <summary>
    /// Local login store and the password and hardware-sequence login calls. The password is saved
    /// together with the rememberPwd flag.
    /// </summary>
    interface ILoginDao : IDaoBase
    {
        /// <summary>
        /// 保存登陆信息到本地数据库
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="rememberPwd"></param>
        /// <param name="userPwd"></param>
        void SaveLoginInfo(string userName, bool rememberPwd, string userPwd);

        /// <summary>
        /// 从本地数据库表中获取最近登陆的用户帐号与密码
        /// </summary>
        /// <returns></returns>
        Sys_user GetLastLoginUser();

        /// <summary>
        /// 获取配置项
        /// </summary>
        /// <param name="sectionGroup"></param>
        /// <param name="section"></param>
        /// <param name="configKey"></param>
        /// <returns></returns>
        string GetConfig(string sectionGroup, string section, string configKey);

        /// <summary>
        /// 密码登陆
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="userPwd"></param>
        LoginResponse LoginByPassword(string userName, string userPwd);

        /// <summary>
        /// 硬件标识登陆
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="sequence"></param>
        /// <returns></returns>
        LoginResponse LoginBySequence(string userName, string sequence);
    }
}
