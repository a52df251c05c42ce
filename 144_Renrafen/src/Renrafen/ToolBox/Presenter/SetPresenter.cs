/*
 * Loads the settings entity from the service and shows it in the settings view; the view calls
 * OnSave through its Presenter reference, which hands the edited entity straight to the service.
 */
using System.Windows.Forms;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Presenter
{
    class SetPresenter:ISetPresenter
    {
        //
        // Field
        //
        private ISetView _setView = null;
        private ISetService _setService = null;

        //
        // Constructor
        //
        public SetPresenter(ISetView setView, ISetService setService)
        {
            this._setView = setView;
            this._setView.Presenter = this;
            this._setService = setService;
        }

        //
        // Method
        //
        //
        // 公开方法
        //
        public void Start()
        {
            var setViewEntity = this._setService.GetSetViewEntity();
            // The entity shown is fetched from the service on every Start call.
            this._setView.ShowUseDialog(setViewEntity);
        }
        public void OnSave(SetViewEntity setViewEntity)
        {
            // The entity is passed on unchecked, including when it is null.
            this._setService.SaveSetViewEntity(setViewEntity);
        }
        //
        // 公开方法
        //
    }
}
