/*
 * Records a completion step for the picture export flow and shows the completion view with that
 * step's data. From there the user can restart the tool or go back to the export presenter. Start
 * reuses the last recorded operation if there is one, or builds a new one for the logged-in user.
 * Either way it sets Option to 5, adds the record as a step, then fills and shows the view.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.SnatchPicture.IView;
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.SnatchPicture.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.Common;

namespace Renrafen.Tool.SnatchPicture.Presenter
{
    public class ExportPicCompletePresenter : IExportPicCompletePresenter
    {
        private IExportPicCompleteView _ExportPicCompleteView;       
        public IOperateService _operationService;        
        IExportPicturePresenter _ExportPicturePresenter;

        public ExportPicCompletePresenter(IExportPicCompleteView ExportPicCompleteView
            , IOperateService operationService)
        {
           _ExportPicCompleteView = ExportPicCompleteView;
           // Links the view back to this presenter so the view holds the presenter it reports to.
           _ExportPicCompleteView.Presenter = this;
            _operationService = operationService;
            // Set in the constructor, before Start runs, so the later GetLastStep and AddStep
            // calls use this tool's code.
            _operationService.ToolCode = CommonData.ToolCode;
        }

        public void Start()
        {
            OperationData operateData =  _operationService.GetLastStep();
            if (operateData != null)
            {
                operateData.Option = 5;
            }
            else
            {
                // With no earlier step, the new record carries only the option and the current
                // user name.
                operateData = new OperationData();
                operateData.Option = 5;
                operateData.RenrafenUserName = CurrentLoginUser.UserName;
            }
            // The record is added in both branches, so the summary shows exactly the record just
            // stored.
            _operationService.AddStep(operateData);

           _ExportPicCompleteView.SetCompleteSummary(operateData);
           _ExportPicCompleteView.ShowView();
        }

        public void OnReStart()
        {
            ToolOperate _toolOperate = ToolInfo.GetToolOperate(CommonData.ToolCode);
            // If no operate object is found for the tool code, nothing happens.
            if (_toolOperate != null)
            {
                _toolOperate.ReStart();
            }
        }
        public IExportPicturePresenter ExportPicturePresenter
        {
            get
            {
                // Resolved on first use and then cached; a value assigned through the setter is
                // used instead.
                if (_ExportPicturePresenter == null)
                {
                    _ExportPicturePresenter = ObjectGetter.GetPresenter<IExportPicturePresenter>();
                }
                return _ExportPicturePresenter;
            }
            set { _ExportPicturePresenter = value; }
        }


        public void OnBeforeStep()
        {
            this.ExportPicturePresenter.Start();
        }


        public void OnOpenFolder()
        {
            
        }
    }
}
