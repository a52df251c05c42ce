/*
 * Shows the first-step notice and, on Next, either resumes the workflow at the last saved step or
 * starts fresh at item selection. It resumes only when a saved step has a positive Option other
 * than the edit-description step. In every other case, item data is cleared and the choose-item
 * presenter starts.
 */
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.UploadMoGuJie.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;

namespace Renrafen.Tool.UploadMoGuJie.Presenter
{
    /// <summary>
    /// 开始使用第一步提示界面的Presenter
    /// </summary>
    public class WarningInfoPresenter : IWarningInfoPresenter
    {
        ISpItemService _spItemService;
        IOperateService _operateService;
        private IWarningInfoView _infoView;
        public WarningInfoPresenter(ISpItemService spItemService, IOperateService operateService, IWarningInfoView infoView)
        {
            _spItemService = spItemService;
            _spItemService.ToolCode = CommonData.ToolCode;

            _operateService = operateService;
            _operateService.ToolCode = CommonData.ToolCode;

            _infoView = infoView;
            _infoView.Presenter = this;


        }
        /// <summary>
        /// 显示第一步提示界面
        /// </summary>
        public void Start()
        {
            _infoView.ShowView();

        }
        /// <summary>
        /// 下一步
        /// </summary>
        public void OnNext()
        {

            OperationData optData = _operateService.GetLastStep();
            if (optData != null)
            {
                // For example, an Option of 0 or the edit-description value starts over. Any other
                // positive value is mapped by TransStepInfo to a StepEnum, and the last-operation
                // presenter opens that step.
                if (optData.Option > 0 && optData.Option != (int)StepEnum.编辑描述)
                {
                    TransStepInfo transStepInfo = new TransStepInfo();
                    ILastOpePresenter lastPresenter = ObjectGetter.GetPresenter<ILastOpePresenter>();
                    StepEnum stepEnum = transStepInfo.GetStepEnum(optData.Option);
                    lastPresenter.StartView(stepEnum);
                    return;
                }
                else
                {
                    ////每次进入都清除数据
                    _spItemService.ClearAll();

                    // Because items are cleared first, item selection starts from an empty item
                    // store.
                    IChooseItemPresenter chooseItemPresenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();
                    chooseItemPresenter.Start();
                }
            }
            else
            {
                ////每次进入都清除数据
                _spItemService.ClearAll();

                // With no saved step at all, the same fresh start runs.
                IChooseItemPresenter chooseItemPresenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();
                chooseItemPresenter.Start();
            }
        }
    }
}
