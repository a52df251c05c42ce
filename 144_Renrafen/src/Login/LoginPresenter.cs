/*
 * Drives the login dialog. The constructor gives the view a login account entity resolved from the
 * container and registers itself as the view's presenter. LoginUseForm fills that entity from the
 * last user and shows the view modally, and the view calls back OnLogin and the link handlers.
 * OnLogin runs the service login on the entity behind a progress bar and tells the view the
 * outcome. LoginUseSequence logs in from a user name and sequence without any view.
 */
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;


namespace Login
{
    class LoginPresenter : App.Login.Presentation.ILoginPresenter, Renrafen.ToolBox.Common.IPresenterBase
    {
        private ILoginView loginView;
        private Services.Login.ILoginService loginService;

        public LoginPresenter(
            Services.Login.ILoginService service,
            ILoginView view)
        {
            this.loginService = null;
            this.loginView = null;

            this.loginService = service;
            this.loginView = view;

            this.loginView.ViewEntity =
                ObjectGetter.Container.Resolve<Authentication.LoginAccount>();
            this.loginView.Presenter = this;
        }

        public bool LoginUseForm()
        {
            this.loginService.InitialViewEntityUseLastUser(this.loginView.ViewEntity);
            this.loginView.InitialView();
            bool loggedIn = this.loginView.ShowViewUseDialog();

            if (loggedIn)
            {
                // After a successful login the view reference is dropped, so OnLogin and DoLogin,
                // which read it, work only while the dialog is open.
                this.loginView = null;
            }

            return loggedIn;
        }

        public void OnLogin()
        {
            // ExcuteUseProgessBar returns object, so the result of ExecuteLogin is converted back
            // to bool; ExecuteLogin ignores the params it is given.
            object result = ExcuteUseProgessBar.Excute(Resources2.StringTable.GetText2(22998), this.ExecuteLogin);
            bool success = DataConvert.ToBoolean(result);

            if (success)
            {
                this.loginView.LoginSuc();
            }
            else
            {
                this.loginView.LoginFail();
            }
        }

        private object ExecuteLogin(params object[] parms)
        {
            return this.DoLogin();
        }

        private bool DoLogin()
        {
            return loginService.Login(this.loginView.ViewEntity);
        }

        public void OnRegisterNewCount()
        {
            string url = this.loginService.GetRegisterNewCountUrl();
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        public void OnFindPwd()
        {
            string url = this.loginService.GetFindPwdUrl();
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        public void OnHowToDoWhenLoginFail()
        {
            string url = this.loginService.GetHowToDoWhenLoginFailUrl();
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        public void OnSafeKnowledge()
        {
            string url = this.loginService.GetSafeKnowledgeUrl();
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        public void OnWebSite()
        {
            string url = this.loginService.GetWebSiteUrl();
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        public bool LoginUseSequence(string userName, string sequence)
        {
            string message = null;
            // The service's message is discarded, so callers get only the success flag.
            return loginService.LoginBySequence(userName, sequence, out message);
        }
    }
}
