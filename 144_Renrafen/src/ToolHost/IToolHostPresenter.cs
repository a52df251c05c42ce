namespace ToolHost
{
    /// <summary>
    /// The start page tool's presenter contract as StartPageToolPresenter names it; PresenterRegister
    /// registers it as StartPageHost.IToolHostPresenter, which holds the members.
    /// </summary>
    internal interface IToolHostPresenter : StartPageHost.IToolHostPresenter
    {
    }
}
