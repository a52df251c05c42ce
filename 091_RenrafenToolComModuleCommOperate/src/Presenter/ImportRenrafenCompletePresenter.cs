/*
 * Closes the import flow for the NETSHOP_NEW tool. Start stores the tool's exe path in user config
 * and shows the completion view. It then tells the view whether the last step's Action marks the
 * _isPaipai case, records history, and saves the step with Option 10. The other handlers restart
 * the current tool, open the NETSHOP_NEW tool, or move on to exporting a package.
 */
using System;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.Presenter
{
    /// <summary>
    /// 导入甩手掌柜完成控制类
    /// </summary>
    public class ImportRenrafenCompletePresenter : CommonBasePresenter, IImportRenrafenCompletePresenter
    {
        /// <summary>
        /// Holds the path passed to the latest Start call.
        /// </summary>
        private string _startFile;
        /// <summary>
        /// 用于调用View的方法
        /// </summary>
        private IImportRenrafenCompleteView _importRenrafenCompleteView;
        /// <summary>
        /// 操作服务
        /// </summary>
        private IOperateService _operationService;
        /// <summary>
        /// 提交导入任务服务
        /// </summary>
        private ICommonService _commonService;
        /// <summary>
        /// Starts false and is set true only by Start, for Actions 1, 3 and 6.
        /// </summary>
        private bool _isPaipai;
        private IExportPackagePresenter _exportPackagePresenter;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="operationService"></param>
        /// <param name="importRenrafenCompleteView"></param>
        /// <param name="commonService"></param>
        public ImportRenrafenCompletePresenter(IOperateService operationService,
            IImportRenrafenCompleteView importRenrafenCompleteView,
            ICommonService commonService)
        {
            _importRenrafenCompleteView = importRenrafenCompleteView;
            _importRenrafenCompleteView.Presenter = this;
            _operationService = operationService;
            RegisterService(_operationService);
            _commonService = commonService;
            RegisterService(_commonService);
        }
        /// <summary>
        /// Created on first read with this presenter's ToolCode; OnExportPackage goes through this
        /// property.
        /// </summary>
        public IExportPackagePresenter ExportPackagePresenter
        {
            get
            {
                if (_exportPackagePresenter == null)
                {
                    _exportPackagePresenter = ObjectGetter.GetPresenter<IExportPackagePresenter>();
                    _exportPackagePresenter.ToolCode = ToolCode;
                }
                return _exportPackagePresenter;
            }
            set
            {
                _exportPackagePresenter = value;
            }
        }

        /// <summary>
        /// 开始
        /// </summary>
        public void Start(string startFile)
        {
            //保存甩手掌柜路径，以便下次启动
            ConfigData.SetUserConfig("AppConfig", "StartupFile", "NETSHOP_NEW", startFile);

            //显示页面
            _importRenrafenCompleteView.ShowView();
            _startFile = startFile;
            //初始化
            var operationData = _operationService.GetLastStep();
            if (operationData != null)
            {
                // Example: a last step with Action 3 sets the flag, while Action 2 leaves it as it
                // was.
                switch (operationData.Action)
                {
                    case 1:
                    case 3:
                    case 6:
                        _isPaipai = true;
                        break;
                    default:
                        break;
                }
                _importRenrafenCompleteView.IsPaipaiChange(_isPaipai);
                // History is written before Option is changed, so it receives the step as it came
                // in.
                _commonService.InserntHistoryDataAndSendMsg(operationData);
                //修改为最终步骤
                operationData.Option = 10;
                // Saved with Option 10 so the recorded last step now reads as the final one.
                _operationService.AddStep(operationData);
            }
        }
        public void OnReStart()
        {
            // Nothing happens when no ToolOperate is found for ToolCode.
            ToolOperate toolOperate = ToolInfo.GetToolOperate(ToolCode);
            if (toolOperate != null)
            {
                toolOperate.ReStart();
            }
        }
        public void OnOpenTool()
        {
            ToolServer.RenrafenData.OpenTool("NETSHOP_NEW", string.Empty);
        }
        public void OnExportPackage()
        {
            ExportPackagePresenter.Start();
        }
    }
}
