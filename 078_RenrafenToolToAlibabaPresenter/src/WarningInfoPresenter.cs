/*
 * Runs the usage-notice screen and decides where the flow resumes once the user goes on. The
 * constructor gives both services this tool's code and registers itself with the view; Start shows
 * the view, and the view calls OnNext. OnNext reads the last saved operation: an unfinished step
 * sends the user to the last-operation presenter for that step with the stored items kept, and
 * anything else clears all items and restarts item selection.
 */
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ToAlibaba.Common;
using Renrafen.Tool.ToAlibaba.IPresenter;
using Renrafen.Tool.ToAlibaba.IView;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ToAlibaba.Presenter
{
    /// <summary>
    /// 使用须知：同意后有保存的步骤就询问是否继续，否则清空商品进入选择商品
    /// </summary>
    public class WarningInfoPresenter : IWarningInfoPresenter
    {
        private ISpItemService _spItemService;
        private IOperateService _operateService;
        private IWarningInfoView _infoView;

        public WarningInfoPresenter(ISpItemService spItemService, IOperateService operateService, IWarningInfoView infoView)
        {
            _spItemService = spItemService;
            // Both services are bound to this tool's code before any call, so the last-step read
            // and the clear in OnNext apply only to this tool's data.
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
            OperationData optData = _operateService.GetLastStep();
            // Option is compared as an int with StepEnum values; a missing record, None or lower,
            // or Complete all count as nothing to resume and fall through to a fresh start.
            if (optData != null && optData.Option > (int)StepEnum.None && optData.Option != (int)StepEnum.Complete)
            {
                StepEnum stepEnum = new TransStepInfo().GetStepEnum(optData.Option);
                ILastOpePresenter lastPresenter = ObjectGetter.GetPresenter<ILastOpePresenter>();
                lastPresenter.StartView(stepEnum);
                // Returning here keeps the stored items; only the fresh-start path below clears
                // them.
                return;
            }
            _spItemService.ClearAll();
            IChooseItemPresenter chooseItemPresenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();
            chooseItemPresenter.Start();
        }
    }
}
