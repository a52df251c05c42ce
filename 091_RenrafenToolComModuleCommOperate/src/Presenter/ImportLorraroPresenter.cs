/*
 * Drives the import step that loads the prepared item data into the database of the tool behind
 * the "EZHANGGUI" code, and routes the wizard back from that step. Start records this step's
 * option on the last OperationData and shows the view with whether that tool still needs
 * installing. OnNext reads the shop id from the same last step and runs the import behind a
 * progress bar; an empty result hands the tool's exe path to the completion presenter.
 * OnBeforeStep wipes transfer state and picks the earlier page from the last step's SysId and
 * Action and from this presenter's ToolCode. Each related page presenter is built only when its
 * property is first read.
 */
using System;
using System.IO;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.TransLorraroData.IService;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;

namespace Renrafen.Tool.ComModule.CommOperate.Presenter
{
    /// <summary>
    /// Presenter for the import page, bound to its view and to four services in the constructor.
    /// </summary>
    public class ImportLorraroPresenter : CommonBasePresenter, IImportLorraroPresenter
    {
        /// <summary>
        /// 用于调用View的方法
        /// </summary>
        private IImportLorraroView _importLorraroView;
        /// <summary>
        /// 操作服务
        /// </summary>
        private IOperateService _operationService;
        /// <summary>
        /// 中转记录服务
        /// </summary>
        private ISpTransferRecordService _spTransferRecordService;
        /// <summary>
        /// 商品服务
        /// </summary>
        private ISpItemService _spItemService;
        /// <summary>
        /// 数据容器转义服务
        /// </summary>
        private ITransLorraroDataService _transLorraroDataService;
        /// <summary>
        /// 用于调用View的方法
        /// </summary>
        private IImportLorraroCompletePresenter _importLorraroCompletePresenter;
        /// <summary>
        /// Backing fields for the page presenters; each stays null until its property is first read
        /// or set.
        /// </summary>
        private ITransDetailPresenter _transDetailPresenter;
        private IPicWaterMarkUcPresenter _iPicWaterMarkUcPresent;
        private IChooseShopPresenter _chooseShopPresenter;
        private IChooseShopForAlibabaPresenter _chooseShopForAlibabaPresenter;
        private IPacketHandlePresenter _packetHandlePresenter;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="importRenrafenView"></param>
        /// <param name="operationService"></param>
        /// <param name="transLorraroDataService"></param>
        /// <param name="spTransferRecordService"></param>
        /// <param name="spItemService"></param>
        public ImportLorraroPresenter(IImportLorraroView importRenrafenView,
            IOperateService operationService,
            ITransLorraroDataService transLorraroDataService,
            ISpTransferRecordService spTransferRecordService,
            ISpItemService spItemService)
        {
            _importLorraroView = importRenrafenView;
            // The view is pointed back at this presenter before the services are wired, so the
            // view's calls such as OnNext and OnBeforeStep reach this instance.
            _importLorraroView.Presenter = this;
            _operationService = operationService;
            RegisterService(_operationService);
            _transLorraroDataService = transLorraroDataService;
            // The data service gets ToolCode as it stands when the constructor runs.
            _transLorraroDataService.ToolCode = ToolCode;
            RegisterService(_transLorraroDataService);
            _spTransferRecordService = spTransferRecordService;
            RegisterService(_spTransferRecordService);
            _spItemService = spItemService;
            RegisterService(_spItemService);
        }

        /// <summary>
        /// Created on first read through ObjectGetter and stamped with this presenter's ToolCode;
        /// an instance given through the setter is used as is, without ToolCode being copied. The
        /// page properties below follow the same pattern.
        /// </summary>
        public IImportLorraroCompletePresenter ImportLorraroCompletePresenter
        {
            get
            {
                if (_importLorraroCompletePresenter == null)
                {
                    _importLorraroCompletePresenter = ObjectGetter.GetPresenter<IImportLorraroCompletePresenter>();
                    _importLorraroCompletePresenter.ToolCode = ToolCode;
                }
                return _importLorraroCompletePresenter;
            }
            set
            {
                _importLorraroCompletePresenter = value;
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
        public IChooseShopPresenter ChooseShopPresenter
        {
            get
            {
                if (_chooseShopPresenter == null)
                {
                    _chooseShopPresenter = ObjectGetter.GetPresenter<IChooseShopPresenter>();
                    _chooseShopPresenter.ToolCode = ToolCode;
                }
                return _chooseShopPresenter;
            }
            set
            {
                _chooseShopPresenter = value;
            }
        }
        public IChooseShopForAlibabaPresenter ChooseShopForAlibabaPresenter
        {
            get
            {
                if (_chooseShopForAlibabaPresenter == null)
                {
                    _chooseShopForAlibabaPresenter = ObjectGetter.GetPresenter<IChooseShopForAlibabaPresenter>();
                    _chooseShopForAlibabaPresenter.ToolCode = ToolCode;
                }
                return _chooseShopForAlibabaPresenter;
            }
            set
            {
                _chooseShopForAlibabaPresenter = value;
            }
        }
        public IPacketHandlePresenter PacketHandlePresenter
        {
            get
            {
                if (_packetHandlePresenter == null)
                {
                    _packetHandlePresenter = ObjectGetter.GetPresenter<IPacketHandlePresenter>();
                    _packetHandlePresenter.ToolCode = ToolCode;
                }
                return _packetHandlePresenter;
            }
            set
            {
                _packetHandlePresenter = value;
            }
        }

        /// <summary>
        /// 开始
        /// </summary>
        public void Start()
        {
            string message = string.Empty;
            // The setup check below uses this fixed tool code, not this presenter's ToolCode.
            string toolCode = "EZHANGGUI";
            //获取上一步操作的数据
            OperationData operationData = _operationService.GetLastStep();
            // With no recorded last step nothing is saved, but the view is still shown.
            if (operationData != null)
            {
                //修改开始步骤
                operationData.Option = (int)StepEnum.ImportP;
                // Saved back through AddStep with only Option changed; ShopId and the other fields
                // carry over from the last step.
                _operationService.AddStep(operationData);
            }
            // NeedSetupTool returns the flag and fills message, and both go to the view unchanged
            // so it can decide what to show.
            bool flag = ToolServer.RenrafenData.NeedSetupTool(toolCode, out message);
            _importLorraroView.ShowView(flag, message);
        }
        /// <summary>
        /// 导入易掌柜
        /// </summary>
        /// <param name="dbPathStr">导出的网店数据库</param>
        public void OnNext(string dbPathStr, bool isFenpi)
        {
            int shopId = 0;
            string msg = string.Empty;
            //获取上一步操作的数据
            OperationData operationData = _operationService.GetLastStep();
            if (operationData != null)
            {
                shopId = operationData.ShopId;
            }
            // ShopId comes only from the last step, so with no step it stays 0. A missing step and
            // a non-positive shop id both end here with a logged and shown message and no import.
            if (shopId <= 0)
            {
                msg = "导入出现异常，网店不存在。";
                Log.WriteLog(msg);
                XtraMessageBox.Show(msg, "提示信息");
                return;
            }
            // ImportRenrafen runs under the progress bar with path, shop id and flag as its parms
            // array. Its return value is turned into a string: an empty string means success, and
            // any other text is the error shown below.
            msg = Renrafen.CommonUtil.DataConvert.ToString(ExcuteUseProgessBar.Excute("将数据导入易掌柜", new ExcuteDelegate(ImportRenrafen), new object[] { dbPathStr, shopId, isFenpi }));
            // The exe lies in the folder above the database's TOOL folder, e.g.
            // "D:\Lorraro\TOOL\a.db" gives "D:\Lorraro\ezhanggui.exe".
            string filePath = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(dbPathStr)), "ezhanggui.exe");//导入易掌柜工具启动路径的文件
            // The exe path is built before this check but is only used on success.
            if (string.IsNullOrEmpty(msg))
            {
                //跳转下一步
                this.ImportLorraroCompletePresenter.Start(filePath);
            }
            else
            {
                XtraMessageBox.Show(msg, "提示信息");
            }
        }
        /// <summary>
        /// 执行导入
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        private object ImportRenrafen(params object[] parms)
        {
            // Returns an error text rather than throwing, and OnNext shows that text like any
            // other failure message.
            if (parms.Length < 2)
            {
                return "异常错误，数据库或网店不存在。";
            }
            string dbPath = Renrafen.CommonUtil.DataConvert.ToString(parms[0]);
            int shopId = Renrafen.CommonUtil.DataConvert.ToInt(parms[1]);
            bool isFenpi = Renrafen.CommonUtil.DataConvert.ToBoolean(parms[2]);
            // The service's result passes through unchanged as the progress-bar result, so an
            // empty string from it moves OnNext on to the completion page.
            return _transLorraroDataService.StartImportLorraro(dbPath, shopId, isFenpi);
        }
        /// <summary>
        /// 图片水印之前
        /// </summary>
        public void OnBeforeStep()
        {
            //删除转义记录，使所有商品可以自由转义
            _spTransferRecordService.DeleteItemByTargetItemId();
            //重置转义记录的转义Id，使所有商品可以自由转义
            _spTransferRecordService.UpdateTargetItemId();
            //重置所有商品的状态为1
            _spItemService.UpdateAllSpItemDel0();
            //清理转义状态表
            _spTransferRecordService.ClearAll();

            // The last step is read after the resets above, so transfer records and item states
            // are cleared on every backward path.
            OperationData lastStep = _operationService.GetLastStep();
            string toolCode = ToolCode;

            //如果上一步是抓取工具，且当前工具为打包转换工具
            if (lastStep != null && lastStep.SysId == 7 && toolCode == "TRANSPACKAGE")
            {
                _spTransferRecordService.ClearAll();
                //跳转页面
                PacketHandlePresenter.Start();
                return;
            }
            // Only Action 10 opens the other shop chooser; any other Action, or no last step at
            // all, opens ChooseShopPresenter.
            if (lastStep != null && lastStep.Action == 10)
            {
                this.ChooseShopForAlibabaPresenter.Start();
            }
            else
            {
                this.ChooseShopPresenter.Start();
            }
        }
    }
}
