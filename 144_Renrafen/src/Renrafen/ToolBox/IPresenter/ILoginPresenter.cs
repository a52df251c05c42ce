/*
 * Declares three login paths that return bool, by form, by default, or by user name and sequence,
 * plus parameterless handlers for the actions on the login page.
 */
#region

using Renrafen.ToolBox.Common;

#endregion

namespace Renrafen.ToolBox.IPresenter
{
    internal interface ILoginPresenter : IPresenterBase
    {
        bool LoginUseForm();
        bool LoginDefault();
        bool LoginUseSequence(string userName, string sequence);

        void OnLogin();
        void OnRegisterNewCount();
        void OnFindPwd();

        void OnHowToDoWhenLoginFail();
        void OnSafeKnowledge();
        void OnWebSite();
    }
}
