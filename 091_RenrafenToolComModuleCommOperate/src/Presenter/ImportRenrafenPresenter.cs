/*
 * Runs the import step that loads the prepared shop data into the NETSHOP_NEW tool's database.
 * Start marks the last recorded step with the ImportB option and shows the view with whether that
 * tool still needs installing. OnNext takes the shop id from the same step and runs the import
 * behind a progress bar. On an empty result it starts the completion presenter with the client exe
 * path. OnBeforeStep goes back to the watermark page, and each related page presenter is made on
 * first use with this presenter's ToolCode.
 */
using System;
using System.IO;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.TransRenrafenData.IService;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;

namespace Renrafen.Tool.ComModule.CommOperate.Presenter
{
    public class ImportRenrafenPresenter : CommonBasePresenter, IImportRenrafenPresenter
    {
        /// <summary>
        /// 用于调用View的方法
        /// </summary>
        private IImportRenrafenView _importRenrafenView;
        /// <summary>
        /// 操作服务
        /// </summary>
        private IOperateService _operationService;
        /// <summary>
        /// 数据容器转义服务
        /// </summary>
        private ITransRenrafenDataService _transRenrafenDataService;
        /// <summary>
        /// 用于调用View的方法
        /// </summary>
        private IImportRenrafenCompletePresenter _importRenrafenCompletePresenter;
        private ITransDetailPresenter _transDetailPresenter;
        private IPicWaterMarkUcPresenter _iPicWaterMarkUcPresent;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="importRenrafenView"></param>
        /// <param name="operationService"></param>
        /// <param name="transRenrafenDataService"></param>
        public ImportRenrafenPresenter(IImportRenrafenView importRenrafenView,
            IOperateService operationService,
            ITransRenrafenDataService transRenrafenDataService)
        {
            _importRenrafenView = importRenrafenView;
            // Set before the services are wired, so the view's calls reach this presenter.
            _importRenrafenView.Presenter = this;
            _operationService = operationService;
            RegisterService(_operationService);
            _transRenrafenDataService = transRenrafenDataService;
            // The data service gets ToolCode as it stands when the constructor runs.
            _transRenrafenDataService.ToolCode = ToolCode;
            RegisterService(_transRenrafenDataService);
        }

        /// <summary>
        /// Created on first read through ObjectGetter and stamped with ToolCode; a value given
        /// through the setter is kept as is. The two properties below work the same way.
        /// </summary>
        public IImportRenrafenCompletePresenter ImportRenrafenCompletePresenter
        {
            get
            {
                if (_importRenrafenCompletePresenter == null)
                {
                    _importRenrafenCompletePresenter = ObjectGetter.GetPresenter<IImportRenrafenCompletePresenter>();
                    _importRenrafenCompletePresenter.ToolCode = ToolCode;
                }
                return _importRenrafenCompletePresenter;
            }
            set
            {
                _importRenrafenCompletePresenter = value;
            }
        }
        public ITransDetailPresenter TransDetailPresenter
        {
            get
            {
                if (_transDetailPresenter == null)
                {
                    _transDetailPresenter = ObjectGetter.GetPresenter<ITransDetailPresenter>();
                    _transDetailPresenter.ToolCode = ToolCode;
                }
                return _transDetailPresenter;
            }
            set
            {
                _transDetailPresenter = value;
            }
        }
        public IPicWaterMarkUcPresenter PicWaterMarkUcPresent
        {
            get
            {
                if (_iPicWaterMarkUcPresent == null)
                {
                    _iPicWaterMarkUcPresent = ObjectGetter.GetPresenter<IPicWaterMarkUcPresenter>();
                    _iPicWaterMarkUcPresent.ToolCode = ToolCode;
                }
                return _iPicWaterMarkUcPresent;
            }
            set
            {
                _iPicWaterMarkUcPresent = value;
            }
        }

        /// <summary>
        /// 开始
        /// </summary>
        public void Start()
        {
            string message = string.Empty;
            //获取当前配置的甩手掌柜工具
            string toolCode = "NETSHOP_NEW";
            //获取上一步操作的数据
            OperationData operationData = _operationService.GetLastStep();
            // Without a last step no option is saved, but the view is still shown.
            if (operationData != null)
            {
                //修改开始步骤
                operationData.Option = (int)StepEnum.ImportB;
                // The step goes back through AddStep with only Option changed, so later
                // GetLastStep calls still carry the same ShopId.
                _operationService.AddStep(operationData);
            }
            // The flag and message from the setup check go to the view unchanged.
            bool flag = ToolServer.RenrafenData.NeedSetupTool(toolCode, out message);
            _importRenrafenView.ShowView(flag, message);
        }
        /// <summary>
        /// 转义
        /// </summary>
        /// <param name="dbPathStr">导出的网店数据库</param>
        public void OnNext(string dbPathStr)
        {
            int shopId = 0;
            string msg = string.Empty;
            //获取上一步操作的数据
            OperationData operationData = _operationService.GetLastStep();
            if (operationData != null)
            {
                shopId = operationData.ShopId;
            }
            // A missing last step leaves shopId at 0, so both that case and a non-positive id end
            // here: the message is logged and shown, and no import runs.
            if (shopId <= 0)
            {
                msg = "导入出现异常，网店不存在。";
                Log.WriteLog(msg);
                XtraMessageBox.Show(msg, "提示信息");
                return;
            }
            // ImportRenrafen runs under the progress bar with the path and shop id. Its return
            // value, turned into a string, is empty on success and otherwise holds the message
            // shown below.
            msg = Renrafen.CommonUtil.DataConvert.ToString(ExcuteUseProgessBar.Excute("将数据导入甩手掌柜", new ExcuteDelegate(ImportRenrafen), new object[] { dbPathStr, shopId }));
            // The exe lies in the folder above the database's DB folder, e.g. "C:\Shop\DB\x.db"
            // gives "C:\Shop\NetShopClient.exe".
            string filePath = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(dbPathStr)), "NetShopClient.exe");//导出甩手掌柜工具启动路径的文件
            // The exe path is passed on only when the import result is empty.
            if (string.IsNullOrEmpty(msg))
            {
                //跳转下一步
                this.ImportRenrafenCompletePresenter.Start(filePath);
            }
            else
            {
                XtraMessageBox.Show(msg, "提示信息");
            }
        }
        /// <summary>
        /// 执行转义
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        private object ImportRenrafen(params object[] parms)
        {
            // An error text is returned rather than an exception, and OnNext shows it like a
            // service failure.
            if (parms.Length < 2)
            {
                return "异常错误，数据库或网店不存在。";
            }
            string dbPath = Renrafen.CommonUtil.DataConvert.ToString(parms[0]);
            int shopId = Renrafen.CommonUtil.DataConvert.ToInt(parms[1]);
            // The service's result passes through unchanged as the progress-bar result.
            return _transRenrafenDataService.StartImportRenrafen(dbPath, shopId);
        }
        /// <summary>
        /// 图片水印之前
        /// </summary>
        public void OnBeforeStep()
        {
            // Going back always opens the watermark page, whatever the last step was.
            PicWaterMarkUcPresent.Start();
        }
    }
}
