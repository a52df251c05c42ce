namespace App.Login.Presentation
{
    /// <summary>
    /// The login form's contract as App.Login.LoginForm names it; LoginPresenter asks for
    /// Login.ILoginView, which holds the members.
    /// </summary>
    internal interface ILoginView : global::Login.ILoginView
    {
    }
}
