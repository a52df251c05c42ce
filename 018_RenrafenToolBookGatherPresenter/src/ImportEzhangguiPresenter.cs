/*
 * Runs the local-import step. Start records StepEnum.ImportLocal, then asks
 * ToolServer.RenrafenData whether the fixed tool code needs setup and which start file to use. It
 * shows the view with both answers on the UI thread and then clears the export-finish list. The
 * import presenter is resolved from ObjectGetter on first read and given CommonData.ToolCode; the
 * constructor reads it at once so the view receives it.
 */
using Renrafen.Tool.BookGather.IView;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.Tool.BookGather.IService;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.BookGather.Common;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IView;

namespace Renrafen.Tool.BookGather.Presenter
{
    public class ImportEzhangguiPresenter : IImportEzhangguiPresenter
    {
        /// <summary>
        /// Matches the parameters of ThreadStartShow, so Invoke can pass both values through to it.
        /// </summary>
        public delegate void ThreadStartShowDelegate(bool isNeedSetup, string startFile);
        private IImportLorraroPresenter _Presenter;
        private IImportLorraroView _importLorraroView;
        private IShopCopyCommonService _shopCopyCommonService;
        private IExportFinishService _ExportFinishService;

        public IImportLorraroPresenter Presenter
        {
            get
            {
                if (_Presenter == null)
                {
                    _Presenter = ObjectGetter.GetPresenter<IImportLorraroPresenter>();
                    // ToolCode is set only on this first resolution; an instance assigned through
                    // the setter keeps whatever ToolCode it already has.
                    _Presenter.ToolCode = CommonData.ToolCode;
                }
                return _Presenter;
            }
            set { _Presenter = value; }
        }

        public ImportEzhangguiPresenter(IImportLorraroView importLorraroView,
                    IShopCopyCommonService shopCopyCommonService,
                    IExportFinishService ExportFinishService)
		{
            _shopCopyCommonService = shopCopyCommonService;
			_importLorraroView = importLorraroView;
            _importLorraroView.Presenter = this.Presenter;
            _ExportFinishService = ExportFinishService;
		}


		public void Start()
        {
            _shopCopyCommonService.UpdateOperation(StepEnum.ImportLocal);
            string startFileName = string.Empty;
            string toolCode = "EZHANGGUI";//易掌柜助手工具编码
            bool isNeedSetup = ToolServer.RenrafenData.NeedSetupTool(toolCode, out startFileName);

            // When called off the UI thread, the view is shown through InvokeLabel.Invoke, which
            // runs ThreadStartShow on that control's thread and waits for it; otherwise ShowView
            // is called directly.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                ThreadStartShowDelegate d = new ThreadStartShowDelegate(ThreadStartShow);
                ToolServer.InvokeLabel.Invoke(d, isNeedSetup, startFileName);
            }
            else
            {
                _importLorraroView.ShowView(isNeedSetup, startFileName);
            }
            //将已显示的数据清空
            _ExportFinishService.ClearList();
  
		}

        public void ThreadStartShow(bool isNeedSetup, string startFile)
        {
            _importLorraroView.ShowView(isNeedSetup, startFile);
        }

    }
}
