/*
 * Shows the warning page when the tool opens, and decides what follows it. When the user goes on,
 * OnNext looks for a saved operation step. If one exists, the presenter for interrupted work takes
 * over. Otherwise stored items and steps are cleared and the main page starts fresh.
 */
using Renrafen.Tool.DeleteShopItem.IPresenter;
using Renrafen.Tool.DeleteShopItem.IView;
using Renrafen.Tool.DeleteShopItem.Common;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;

namespace Renrafen.Tool.DeleteShopItem.Presenter
{
    /// <summary>
    /// 警告信息控制层
    /// </summary>
    public class WarningInfoPresenter : IWarningInfoPresenter
    {
        /// <summary>
        /// 商品Service
        /// </summary>
        private ISpItemService _spItemService;

        /// <summary>
        /// 操作步骤数据库服务
        /// </summary>
        private IOperateService _operateService;

        /// <summary>
        /// 警告信息视图接口
        /// </summary>
        private IWarningInfoView _infoView;

        public WarningInfoPresenter(ISpItemService spItemService,IOperateService operateService, IWarningInfoView infoView)
        {
            _spItemService = spItemService;
            // Each service gets the tool code before any call uses it.
            _spItemService.ToolCode = CommonData.ToolCode;

            _operateService = operateService;
            _operateService.ToolCode = CommonData.ToolCode;

            _infoView = infoView;
            _infoView.Presenter = this;
        }

        /// <summary>
        /// 开始执行
        /// </summary>
        public void Start()
        {
            _infoView.ShowView();
        }

        /// <summary>
        /// 继续
        /// </summary>
        public void OnNext()
        {
            //有中间的步骤，弹出提示
            OperationData lastData = _operateService.GetLastStep();
            // Any saved step, whatever its action, sends the user to LastOpePresenter, which
            // continues or restarts.
            if (lastData != null)
            {
                //弹出提示
                ILastOpePresenter lastOpePre = ObjectGetter.GetPresenter<ILastOpePresenter>();
                lastOpePre.Start();

                return;
            }
            

            // A fresh start clears all items through the item service, then the steps through the
            // main presenter, before the main page is shown.
            _spItemService.ClearAll();
            //主页面业务接口
            IShopItemMainPresenter shopItemMainPresenter = ObjectGetter.GetPresenter<IShopItemMainPresenter>();
            //清除操作步骤
            shopItemMainPresenter.DeleteOperateData();
            //开始处理
            shopItemMainPresenter.Start();
        }
    }
}
