/*
 * Handles sign-in through the login dialog, a default account, or a user name with a sequence
 * value, all by calling the login service. Form and default logins run inside ExcuteUseProgessBar,
 * and the object it returns is converted to a bool. The view's entity is resolved from the
 * container in the constructor and is filled from the last user before the dialog is shown.
 */
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using DevExpress.XtraEditors;
using Autofac;

namespace Renrafen.ToolBox.Presenter
{
    class LoginPresenter : ILoginPresenter
    {
        ILoginService _loginService = null;
        ILoginView _loginView = null;

        public LoginPresenter(ILoginService loginService,ILoginView loginView)
        {
            _loginService = loginService;
            _loginView = loginView;
            _loginView.ViewEntity = ObjectGetter.Container.Resolve<LoginViewEntity>();
            _loginView.Presenter = this;
        }

        /// <summary>
        /// 启动登录窗口，用于界面操作登录
        /// </summary>
        /// <returns></returns>
        public bool LoginUseForm()
        {
            _loginService.InitialViewEntityUseLastUser(_loginView.ViewEntity);

            _loginView.InitialView();

            bool suc=_loginView.ShowViewUseDialog();

            if (suc)
            {
                _loginView = null;
            }

            return suc;
        }

        /// <summary>
        /// 启动默认用户登录，用于不弹出界面的操作登录
        /// </summary>
        /// <returns></returns>
        public bool LoginDefault()
        {
            // A fixed account is used; on failure, the entity's own error text is shown.
            LoginViewEntity entity = new LoginViewEntity();
            entity.UserName = "demo_user";
            entity.Password = "YOUR_PASSWORD";

            bool suc= this.OnLoginDeault(entity);

            if (!suc) //在这里要提示错误
            {
                object state;
                XtraMessageBox.Show(entity.GetError(out state));
            }
            
            return suc;
        }           

        public bool OnLoginDeault(LoginViewEntity entity)
        {
            // LoginDefaultDel receives the entity through the params array, and the boxed result
            // is converted to bool.
            object obj = ExcuteUseProgessBar.Excute("初始化",new ExcuteDelegate(LoginDefaultDel), entity);

            bool suc = DataConvert.ToBoolean(obj);

            return suc;
        }

        private object LoginDefaultDel(params object[] @params)
        {
            // With no parameters, it returns false rather than throwing.
            if (@params.Length > 0) return Login(@params[0] as LoginViewEntity);
            else return false;
        }

        public void OnLogin()
        {
            // The delegate binds to the params overload, which ignores its arguments and logs in
            // with the view's current entity.
            object obj = ExcuteUseProgessBar.Excute("登录", new ExcuteDelegate(Login));

            bool suc = DataConvert.ToBoolean(obj);

            if (suc)
            {
                _loginView.LoginSuc();
            }
            else
            {
                _loginView.LoginFail();
            }
        }

      

        private bool Login(LoginViewEntity entity)
        {
            return _loginService.Login(entity);
        }

        private object Login(params object[] parms)
        {
            return Login();
        }

        private bool Login()
        {
            return _loginService.Login(_loginView.ViewEntity);
        }

        public void OnRegisterNewCount()
        {
            string url = _loginService.GetRegisterNewCountUrl();

            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        public void OnFindPwd()
        {
            string url = _loginService.GetFindPwdUrl();

            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        public void OnHowToDoWhenLoginFail()
        {
            string url = _loginService.GetHowToDoWhenLoginFailUrl();

            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        public void OnSafeKnowledge()
        {
            string url = _loginService.GetSafeKnowledgeUrl();

            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        public void OnWebSite()
        {
            string url = _loginService.GetWebSiteUrl();

            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// Any error text from the service is discarded; the caller gets only the bool.
        /// </summary>
        public bool LoginUseSequence(string userName, string sequence)
        {
            string err=null;

            return this._loginService.LoginBySequence(userName, sequence, out err);
        }
    }
}
