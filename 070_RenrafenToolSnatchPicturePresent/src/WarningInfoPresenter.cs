/*
 * Shows the first screen of the tool and, when the user moves on, either resumes or starts over.
 * If the last logged step has a positive Option other than StartWork, OnNext maps that option to a
 * SnatchPicStepEnum and lets the last-operation presenter reopen that step. Otherwise it clears
 * all items and starts item selection.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.SnatchPicture.IView;
using Renrafen.Tool.SnatchPicture.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SnatchPicture.ViewEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.SnatchPicture.DbEntity;
using Renrafen.Tool.ComModule.ItemFilter;
using System.Windows.Forms;

namespace Renrafen.Tool.SnatchPicture.Presenter {
    public class WarningInfoPresenter : IWarningInfoPresenter {
        #region 私有变量
        ISpItemService _spItemService;
        IOperateService _operateService;
        IWarningInfoView _infoView;
        #endregion

        #region 构造函数
        public WarningInfoPresenter(ISpItemService spItemService,
                                    IOperateService operateService,
                                    IWarningInfoView infoView) {
            this._spItemService = spItemService;
            this._spItemService.ToolCode = CommonData.ToolCode;
            this._operateService = operateService;
            this._operateService.ToolCode = CommonData.ToolCode;

            this._infoView = infoView;
            // Gives the view a back-reference so its next action reaches OnNext.
            this._infoView.Presenter = this;
        }
        #endregion

        #region IWarningInfoPresenter 成员

        public void Start() {
            _infoView.ShowView();
        }

        public void OnNext() {
            OperationData curOperationData = _operateService.GetLastStep();

            if (curOperationData != null) {
                // An Option of zero or less, or StartWork, means there is nothing to resume, so
                // control falls through to a fresh start.
                if (curOperationData.Option > 0 &&
                   curOperationData.Option != (int)StepEnum.StartWork) {
                    SnatchPicTransStepInfo stepInfo = new SnatchPicTransStepInfo();
                    ILastOpePresenter lastOperPresenter = ObjectGetter.GetPresenter<ILastOpePresenter>();
                    SnatchPicStepEnum stepenum = stepInfo.GetStepEnum(curOperationData.Option);
                    lastOperPresenter.StartView(stepenum);
                    return;
                }
            }

            // Existing item data is cleared only on the fresh-start path, before item selection
            // begins.
            _spItemService.ClearAll();
            IChooseItemPresenter presenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();
            presenter.Start();

            return;
        }
        #endregion
    }
}
