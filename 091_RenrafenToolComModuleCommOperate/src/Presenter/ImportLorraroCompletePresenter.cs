/*
 * Shows the finish screen after an import and records the run as finished. Start stores the
 * startup file in user config and adjusts the view's message and platform flag from the last
 * operation step. It then logs history through the common service and saves the step as finished.
 * The other handlers restart the tool, open the external tool under the same code used as the
 * config key, or start a package export through a presenter created on first use.
 */
using System;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.Tool.ComModule.CommOperate.Common;

namespace Renrafen.Tool.ComModule.CommOperate.Presenter
{
    /// <summary>
    /// 上架结束Presenter
    /// </summary>
    public class ImportLorraroCompletePresenter : CommonBasePresenter, IImportLorraroCompletePresenter
    {
        /// <summary>
        /// 宝贝天下启动文件
        /// </summary>
        private string _startFile;

        /// <summary>
        /// 是拍拍
        /// </summary>
        private bool _isPaipai = false;

        /// <summary>
        /// 上架结束界面
        /// </summary>
        private IImportLorraroCompleteView _importLorraroCompleteView;

        private IOperateService _operationService;

        private ICommonService _commonService;

        #region 导出包

        private IExportPackagePresenter _exportPackagePresenter;

        /// <summary>
        /// Created on first read with this presenter's ToolCode; OnExportPackage starts it.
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
            set { _exportPackagePresenter = value; }
        }
        #endregion


        /// <summary>
        /// constructor
        /// </summary>
        public ImportLorraroCompletePresenter(IOperateService operationService, IImportLorraroCompleteView importLorraroCompleteView, ICommonService commonService)
        {
            _importLorraroCompleteView = importLorraroCompleteView;
            _importLorraroCompleteView.Presenter = this;
            _operationService = operationService;
            RegisterService(_operationService);
            _commonService = commonService;
            RegisterService(_commonService);
        }

        /// <summary>
        /// 根据操作记录显示
        /// </summary>
        /// <param name="startFile">启动文件</param>
        public void Start(string startFile)
        {
            // The file is saved under the same key that OnOpenTool passes to OpenTool, before the
            // last step is read.
            ConfigData.SetUserConfig("AppConfig", "StartupFile", "EZHANGGUI", startFile);
            OperationData operationData = _operationService.GetLastStep();
            // SysId 7 switches the view's message; other values keep the default text.
            if (operationData != null && operationData.SysId == 7)
            {
                _importLorraroCompleteView.ChangeMessage(7);
            }
            _importLorraroCompleteView.ShowView();
            _startFile = startFile;
            if (operationData != null)
            {
                int sysId = 0;
                sysId = operationData.Action;
                // Action 1, 3 or 6 sets the flag. It is never reset in this class, so once true it
                // stays true for later Start calls on the same instance.
                if (sysId == 1 || sysId == 3 || sysId == 6)
                {
                    _isPaipai = true;
                }
                _importLorraroCompleteView.IsPaipaiChange(_isPaipai);
                // History is recorded before the step's Option is set to FinishImport and saved.
                // With no recorded step, none of this runs and only the view is shown.
                _commonService.InserntHistoryDataAndSendMsg(operationData);
                operationData.Option = (int)StepEnum.FinishImport;
                _operationService.AddStep(operationData);
            }
        }

        /// <summary>
        /// 重新启动
        /// </summary>
        public void OnReStart()
        {
            // When no tool operation is found for the ToolCode, nothing happens.
            ToolOperate toolOperate = ToolInfo.GetToolOperate(ToolCode);
            if (toolOperate != null)
            {
                toolOperate.ReStart();
            }
        }

        /// <summary>
        /// 打开操作工具
        /// </summary>
        public void OnOpenTool()
        {
            RenrafenData.OpenTool("EZHANGGUI", string.Empty);
        }


        #region 商家导出包
        /// <summary>
        /// 商家导出包
        /// </summary>
        public void OnExportPackage()
        {
            this.ExportPackagePresenter.Start();
        }
        #endregion
    }
}
