/*
 * Declares the login contract: filling a LoginViewEntity from the last user, two sign-in methods
 * that report success as a bool, and several getters that return URL strings.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.IService
{
    interface ILoginService : IServiceBase
    {
        void InitialViewEntityUseLastUser(LoginViewEntity loginViewEntity);

        bool Login(LoginViewEntity viewEntity);

        bool LoginBySequence(string userName ,string sequence,out string errMsg);

        string GetRegisterNewCountUrl();

        string GetFindPwdUrl();

        string GetHowToDoWhenLoginFailUrl();

        string GetSafeKnowledgeUrl();

        string GetWebSiteUrl();
    }
}
