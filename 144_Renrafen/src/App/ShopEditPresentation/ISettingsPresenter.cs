/*
 * Presenter contract with Start and an OnSave that takes a Navigation.MainViewModel.
 */
namespace App.ShopEditPresentation
{
    using Renrafen.ToolBox.Common;

    internal interface ISettingsPresenter : IPresenterBase
    {
        void Start();
        void OnSave(Navigation.MainViewModel p0);
    }
}
