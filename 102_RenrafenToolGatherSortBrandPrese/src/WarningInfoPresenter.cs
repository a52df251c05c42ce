/*
 * Presenter for the opening warning screen and the choice of what comes next. Start only shows the
 * view. OnNext reads the last stored operation record and sends the user either to the
 * last-operation presenter or to the main gather presenter. Before the gather presenter starts,
 * all item data in ISpItemService is cleared, so a new session starts empty.
 */
using Renrafen.Tool.GatherSortBrand.IPresenter;
using Renrafen.Tool.GatherSortBrand.IView;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.GatherSortBrand.Common;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using DevExpress.XtraEditors;
using Renrafen.Tool.GatherSortBrand.ViewEntity;
using Renrafen.Tool.GatherSortBrand.IService;

namespace Renrafen.Tool.GatherSortBrand.Presenter
{
    public class WarningInfoPresenter : IWarningInfoPresenter
    {
        private ISpItemService _spItemService;
        private IOperateService _operateService;
        private IWarningInfoView _infoView;

        /// <summary>
        /// Both services get CommonData.ToolCode, and the view is bound to this presenter so it can
        /// call OnNext.
        /// </summary>
        public WarningInfoPresenter(ISpItemService spItemService,
            IOperateService operateService,
            IWarningInfoView infoView)
        {
            _spItemService = spItemService;
            _spItemService.ToolCode = CommonData.ToolCode;
            _operateService = operateService;
            _operateService.ToolCode = CommonData.ToolCode;
            _infoView = infoView;
            _infoView.Presenter = this;
        }

        #region IWarningInfoPresenter 成员
        public void Start()
        {
            _infoView.ShowView();
        }

        public void OnNext()
        {
            OperationData lastRecord = _operateService.GetLastStep();
            if (lastRecord != null)
            {
                // Only an Option above zero and other than 10 resumes. For example, Option 3 goes
                // to the last-operation screen, while 0, a negative value or 10 falls to the
                // fresh-start branch.
                if (lastRecord.Option > 0 && lastRecord.Option!=10)
                {
                    TransStepInfo lastStep = new TransStepInfo() { };
                    //跳到上次工作界面
                    ILastOpePresenter lastOpePresenter = ObjectGetter.GetPresenter<ILastOpePresenter>();
                    // LastOpePresenter.Start may itself skip its view and open the main presenter
                    // when autoContinue is set.
                    lastOpePresenter.Start();
                }
                else
                {
                    // ClearAll runs before the main presenter starts, so the search screen opens
                    // with no leftover items.
                    _spItemService.ClearAll();
                    //跳转到搜索选择界面
                    IGSBPresenter gsbPresenter = ObjectGetter.GetPresenter<IGSBPresenter>();
                    gsbPresenter.Start();
                }
            }
            else
            {
                // With no stored record the flow matches the non-resuming branch above: clear,
                // then open search.
                _spItemService.ClearAll();
                //跳转到搜索选择界面
                IGSBPresenter gsbPresenter = ObjectGetter.GetPresenter<IGSBPresenter>();
                gsbPresenter.Start();
            }
        }
        #endregion
    }
}
