using Renrafen.ToolBox.Common;

namespace App.Login.Presentation
{
    /// <summary>
    /// The contract of LoginPresenter, as its callers use it.
    /// </summary>
    internal interface ILoginPresenter : Renrafen.ToolBox.Common.IPresenterBase
    {
        bool LoginUseForm();
        void OnLogin();
        void OnRegisterNewCount();
        void OnFindPwd();
        void OnHowToDoWhenLoginFail();
        void OnSafeKnowledge();
        void OnWebSite();
        bool LoginUseSequence(string userName, string sequence);
    }
}
