using Renrafen.ToolBox.Common;

namespace Login
{
    /// <summary>
    /// The login form as LoginPresenter drives it.
    /// </summary>
    internal interface ILoginView : IViewBase
    {
        Authentication.LoginAccount ViewEntity { get; set; }

        App.Login.Presentation.ILoginPresenter Presenter { get; set; }

        /// <summary>
        /// Shows the entity's values; call after ViewEntity is set.
        /// </summary>
        void InitialView();

        /// <summary>
        /// Shows the form as a dialog; true when the user signed in.
        /// </summary>
        bool ShowViewUseDialog();

        void LoginSuc();

        void LoginFail();
    }
}
