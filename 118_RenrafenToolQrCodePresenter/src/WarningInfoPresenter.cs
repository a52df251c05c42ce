/*
 * Shows the warning screen when the tool opens and decides where Next leads. A saved step whose
 * Option is above Initial and is not 10 is mapped to a StepEnum and handed to the last-operation
 * presenter. With no saved step, or any other Option, the item list is cleared and item selection
 * starts afresh.
 */
using Renrafen.Tool.QrCode.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.QrCode.IView;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.QrCode.Common;

namespace Renrafen.Tool.QrCode.Presenter
{
    public class WarningInfoPresenter : IWarningInfoPresenter
    {
        ISpItemService _spItemService;
        IOperateService _operateService;
        IWarningInfoView _infoView;
        /// <summary>
        /// Both services are given the tool code, and the view is linked back so its Next action
        /// reaches OnNext.
        /// </summary>
        public WarningInfoPresenter(ISpItemService spItemService, IOperateService operateService, IWarningInfoView infoView)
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

        public void OnNext()
        {
            OperationData opeData = _operateService.GetLastStep();
            if ((opeData != null))
            {
                // TransStepInfo turns the stored integer into the step the last-operation
                // presenter expects. That presenter then follows the user's autoContinue setting.
                if ((opeData.Option > (int)StepEnum.Initial) && (opeData.Option != 10))
                {
                    TransStepInfo TransInfo = new TransStepInfo();
                    ILastOpePresenter Presenter = ObjectGetter.GetPresenter<ILastOpePresenter>();
                    StepEnum stepEnum = TransInfo.GetStepEnum(opeData.Option);
                    Presenter.StartView(stepEnum);
                }
                else
                {
                    _spItemService.ClearAll();
                    IChooseItemPresenter chooseItemPresenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();
                    chooseItemPresenter.Start();
                }
            }
            else
            {
                _spItemService.ClearAll();
                IChooseItemPresenter chooseItemPresenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();
                chooseItemPresenter.Start();
            }
        }
    }
}
