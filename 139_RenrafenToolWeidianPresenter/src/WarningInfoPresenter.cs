/*
 * Shows the usage-notice page. When the user continues, OnNext clears all items from the item
 * service and then starts item selection. The constructor binds the service to the tool code and
 * registers this presenter with the view.
 */
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.Weidian.Common;
using Renrafen.Tool.Weidian.IPresenter;
using Renrafen.Tool.Weidian.IView;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.Presenter
{
    /// <summary>
    /// 使用须知：同意后清空宝贝进入选择宝贝
    /// </summary>
    public class WarningInfoPresenter : IWarningInfoPresenter
    {
        private ISpItemService _spItemService;
        private IWarningInfoView _infoView;

        public WarningInfoPresenter(ISpItemService spItemService, IWarningInfoView infoView)
        {
            _spItemService = spItemService;
            _spItemService.ToolCode = CommonData.ToolCode;
            _infoView = infoView;
            _infoView.Presenter = this;
        }

        public void Start()
        {
            _infoView.ShowView();
        }

        public void OnNext()
        {
            // ClearAll returns before the item-selection page starts, so that page opens only
            // after the clearing call.
            _spItemService.ClearAll();
            ObjectGetter.GetPresenter<IChooseItemPresenter>().Start();
        }
    }
}
