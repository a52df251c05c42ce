/*
 * Presenter for the finish step. Start records StepEnum.Finish, clears the service's list and
 * shows the view, in that order. OnReStart asks ToolInfo for the operation object matching
 * CommonData.ToolCode and restarts the tool through it.
 */
using Renrafen.Tool.BookGather.IView;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.Tool.BookGather.IService;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.BookGather.Common;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.Presenter
{
	public class ExportFinishPresenter : IExportFinishPresenter
	{
        private IExportFinishView _exportCompleteView;
        private IShopCopyCommonService _shopCopyCommonService;
        private IExportFinishService _ExportFinishService;
        private IExportTaobaoPresenter _exportPackagePresenter;

        public ExportFinishPresenter(
                    IExportFinishView exportCompleteView,
                    IShopCopyCommonService shopCopyCommonService,
                    IExportFinishService ExportFinishService)
		{
            _shopCopyCommonService = shopCopyCommonService;
            _exportCompleteView = exportCompleteView;
            _ExportFinishService = ExportFinishService;
		}

        public IExportTaobaoPresenter ExportPackagePresenter
        {
            get
            {
                // Resolved from ObjectGetter on first read unless a value was set; assigning null
                // makes the next read resolve again.
                if (_exportPackagePresenter == null)
                {
                    _exportPackagePresenter = ObjectGetter.GetPresenter<IExportTaobaoPresenter>();
                }
                return _exportPackagePresenter;
            }
            set { _exportPackagePresenter = value; }
        }
		public void Start()
        {
            _shopCopyCommonService.UpdateOperation(StepEnum.Finish);
            //将已显示的数据清空
            _ExportFinishService.ClearList();
            // Shown only after ClearList returns, so the view opens once the list has been
            // emptied.
            _exportCompleteView.ShowView();
		}

        public void OnReStart()
        {
            //调用通用工具重置接口
            ToolOperate op = ToolInfo.GetToolOperate(CommonData.ToolCode);
            // When ToolInfo returns no operation for the tool code, the restart request is dropped
            // without any message.
            if (op != null)
            {
                op.ReStart();
            }
        }

        public void OnBeforeStep()
        {
        }
    }   
}
