/*
 * View that shows a dialog for a MainViewModel, driven by ISettingsPresenter.
 */
namespace App.UsageInfo
{
    using Renrafen.ToolBox.Common;

    internal interface ISettingsView : IViewBase
    {
        void ShowUseDialog(Navigation.MainViewModel p0);
        App.ShopEditPresentation.ISettingsPresenter Presenter { get; set; }
    }
}
