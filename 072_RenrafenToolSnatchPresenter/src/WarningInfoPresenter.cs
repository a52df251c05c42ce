/*
 * Shows the warning/info page and, once the user confirms, decides where to go next from the last
 * recorded operation step. The constructor sets the tool code on both services and links this
 * presenter to the view. Start shows the view. OnNext either reopens an unfinished step through
 * the last-operation presenter, or clears saved item data and starts the item-choosing presenter.
 */
using Renrafen.Tool.Snatch.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.Snatch.IView;
using Renrafen.Tool.Snatch.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;

namespace Renrafen.Tool.Snatch.Presenter
{
    /// <summary>
    /// 易贝信息页呈现器
    /// </summary>
    public class WarningInfoPresenter : IWarningInfoPresenter
    {
        ISpItemService _spItemService = null;
        IOperateService _operateService = null;
        IWarningInfoView _infoView = null;

        #region IPresenterBase 成员
        
        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="spItemService">操作产品服务实例</param>
        /// <param name="operateService">操作进度服务实例</param>
        /// <param name="infoView">信息页视图</param>
        public WarningInfoPresenter(ISpItemService spItemService ,IOperateService operateService , IWarningInfoView infoView)
        {
            _spItemService = spItemService;
            // Both services get the shared tool code here, before OnNext makes any call on them.
            _spItemService.ToolCode = CommonData.ToolCode;
            _operateService = operateService;
            _operateService.ToolCode = CommonData.ToolCode;

            _infoView = infoView;
            // Gives the view a reference back to this presenter, set before Start shows the view.
            _infoView.Presenter = this;
        }

        /// <summary>
        /// 开始
        /// </summary>
        public void Start()
        {
            _infoView.ShowView();
        }

        #endregion

        #region IWarningInfoPresenter 成员

        /// <summary>
        /// 当用户确定继续处理
        /// </summary>
        public void OnNext()
        {

            //获取最后一个步骤
            OperationData lastOperate = _operateService.GetLastStep();

            if (lastOperate != null)
            {//上次非正常关闭的步骤

                // Only a positive Option other than Complete counts as unfinished. Zero, negative
                // or Complete values fall to the else branch and start over.
                if (lastOperate.Option > 0 && lastOperate.Option != (int)StepEnum.Complete)
                {//继续上次的操作

                    TransStepInfo _transStepinfo = new TransStepInfo();
                    ILastOpePresenter _lastOpePresenter = ObjectGetter.GetPresenter<ILastOpePresenter>();
                    // Converts the stored integer Option into a StepEnum so the last-operation
                    // presenter can reopen that step.
                    StepEnum currStep = _transStepinfo.GetStepEnum(lastOperate.Option);

                    //打开上次操作的步骤
                    _lastOpePresenter.StartView(currStep);
                    // Returns without clearing saved item data, so the resumed step keeps it.
                    return;

                }
                else
                {
                    //清除保存的商品数据
                    _spItemService.ClearAll();

                    //跳转到选择交易来源
                    IChooseItemPresenter _choosePresenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();

                    _choosePresenter.Start();
                }
            }
            else
            {//启动工具后，第一次操作

                //清除保存的商品数据
                _spItemService.ClearAll();

                //跳转到选择交易来源
                IChooseItemPresenter _choosePresenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();

                // No step is recorded, so this takes the same path as a finished run: clear the
                // saved items, then choose a source.
                _choosePresenter.Start();
            }
        }

        #endregion
    }
}
