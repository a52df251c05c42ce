/*
 * Shows a warning page and, on Next, routes the user either to the last-operation presenter or to
 * a fresh item selection. The choice depends on the Option of the last recorded step: a step
 * beyond Before that is not OperatedAll is converted to a StepEnum and passed to
 * ILastOpePresenter.StartView. Any other case, including no step at all, clears the stored items
 * and starts item selection.
 */
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.UploadOneKey.Common;
using Renrafen.Tool.UploadOneKey.IPresenter;
using Renrafen.Tool.UploadOneKey.IView;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadOneKey.Presenter
{
    public class WarningInfoPresenter : IWarningInfoPresenter
    {
        private ISpItemService _spItemService;

        private IOperateService _operateService;

        private IWarningInfoView _infoView;

        public WarningInfoPresenter(ISpItemService spItemService,IOperateService operateService,
            IWarningInfoView infoView)
        {
            _spItemService = spItemService;
            _spItemService.ToolCode = CommonData.ToolCode;

            _operateService = operateService;
            _operateService.ToolCode = CommonData.ToolCode;

            _infoView = infoView;
            _infoView.Presenter = this;
        }

        public void Start()
        {
            _infoView.ShowView();
        }

        /// <summary>
        /// 点击下一步
        /// </summary>
        public void OnNext()
        {
            OperationData operationData = _operateService.GetLastStep();
            if (operationData != null)
            {
                // Only an unfinished run in progress is offered for resuming. A step at Before or
                // earlier, or a fully finished one, leads to a fresh start.
                if (operationData.Option > (int) CompleteStep.Before &&
                    operationData.Option != (int)CompleteStep.OperatedAll)
                {
                    TransStepInfo trInfo = new TransStepInfo();
                    ILastOpePresenter lastPresenter = ObjectGetter.GetPresenter<ILastOpePresenter>();
                    // TransStepInfo turns the stored integer Option into the StepEnum that
                    // StartView and OnContinueLastOperation switch on.
                    StepEnum stepEnum = trInfo.GetStepEnum(operationData.Option);
                    lastPresenter.StartView(stepEnum);
                }
                else
                {
                    // Items are cleared before selection starts, so the new run does not see
                    // leftovers. The step records are not touched here.
                    _spItemService.ClearAll();
                    IChooseItemPresenter chooseItemPresenter =
                        ObjectGetter.GetPresenter<IChooseItemPresenter>();
                    chooseItemPresenter.Start();
                }
            }
            else
            {
                _spItemService.ClearAll();

                IChooseItemPresenter chooseItemPresenter =
                    ObjectGetter.GetPresenter<IChooseItemPresenter>();
                chooseItemPresenter.Start();
            }
        }
    }
}
