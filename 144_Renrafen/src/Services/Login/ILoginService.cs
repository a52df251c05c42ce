using Renrafen.ToolBox.Common;

namespace Services.Login
{
    /// <summary>
    /// Signs the user in (with the login form, or with a user name and sequence) and gives the
    /// addresses of the help links on the login form.
    /// </summary>
    internal interface ILoginService : IServiceBase
    {
        /// <summary>
        /// Fills the login entity from the last user before the form shows it.
        /// </summary>
        void InitialViewEntityUseLastUser(Authentication.LoginAccount loginAccount);

        /// <summary>
        /// Signs in with the entity's user name and password; on failure the entity carries the error.
        /// </summary>
        bool Login(Authentication.LoginAccount loginAccount);

        /// <summary>
        /// Signs in with a user name and login sequence; on failure errMsg carries the text to show.
        /// </summary>
        bool LoginBySequence(string userName, string sequence, out string errMsg);

        string GetRegisterNewCountUrl();

        string GetFindPwdUrl();

        string GetHowToDoWhenLoginFailUrl();

        string GetSafeKnowledgeUrl();

        string GetWebSiteUrl();
    }
}
