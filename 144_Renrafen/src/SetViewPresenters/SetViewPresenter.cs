/*
 * Presenter for a settings dialog. Start reads the view entity from the exit-settings service and
 * shows it in the dialog. The view sends the edited MainViewModel back through OnSave, which
 * passes it straight to the service's save method with no null check.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using App.ShopEditPresentation;
using App.UsageInfo;
using ExitSettings;
using Navigation;

namespace SetViewPresenters
{
    class SetViewPresenter : ISettingsPresenter, IPresenterBase
    {

        private ISettingsView mView;
        private IExitSettingsService mModel;
        //构造函数
        public SetViewPresenter(ISettingsView view, IExitSettingsService model)
        {
            mView = null;
            mModel = null;
            mView = view;
            mView.Presenter = this;
            mModel = model;
        }

        //开始
        public void Start()
        {
            var viewentity = mModel.GetSetViewEntity();
            mView.ShowUseDialog(viewentity);
        }

        //保存
        public void OnSave(MainViewModel s)
        {
            mModel.SaveSetViewEntity(s);
        }
    }
}
