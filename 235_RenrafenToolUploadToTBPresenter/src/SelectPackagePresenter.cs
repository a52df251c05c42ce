/*
 * Drives the package-selection step. It checks the chosen data package, records the flow step,
 * shows a progress view and starts the import. On completion it stores the import counts and hands
 * over to the downloaded-items step. It implements both this tool's presenter interface and the
 * shared package one, so the shared selection page can call it, and progress reaches the view
 * through an event wired in the constructor.
 */
using System;
using System.IO;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.Import.IService;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.Tool.TransPackage.IView;
using Renrafen.Tool.UploadToTB.Common;
using Renrafen.Tool.UploadToTB.IPresenter;
using Renrafen.Tool.UploadToTB.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.UploadToTB.Presenter
{
    /// <summary>
    /// 选择数据包步骤：在转包工具的选择数据包页面中选择淘宝数据包，检查后在导入进度页面中导入，导入完成后显示导入的宝贝
    /// </summary>
    public class SelectPackagePresenter : ISelectPackagePresenter, Renrafen.Tool.TransPackage.IPresenter.ISelectPackagePresenter
    {
        #region 变量
        private ISelectPackageService _selectPackageService;
        private ISelectPackageView _selectPackageView;
        private IImportProgressView _importProgressView;
        private IImportPackageService _importPackageService;
        private ISpItemService _spItemService;
        private IOperateService _operateService;
        #endregion

        #region 构造
        /// <summary>
        /// The view's Presenter is pointed back here so its buttons call this class, and every
        /// collaborator gets the tool code from CommonData.
        /// </summary>
        public SelectPackagePresenter(ISelectPackageView selectPackageView, IImportProgressView importProgressView
            , ISelectPackageService selectPackageService, IImportPackageService importPackageService
            , ISpItemService spItemService, IOperateService operateService)
        {
            this._selectPackageService = selectPackageService;
            this._selectPackageView = selectPackageView;
            this._selectPackageView.Presenter = this;
            this._selectPackageView.ToolCode = CommonData.ToolCode;
            this._importProgressView = importProgressView;
            this._importProgressView.ToolCode = CommonData.ToolCode;
            this._importPackageService = importPackageService;
            this._importPackageService.ToolCode = CommonData.ToolCode;
            // Progress events go straight to the progress view with no presenter in between;
            // completion comes back to importPackageService_ImportCompleted.
            this._importPackageService.ProgressChanged += new ProgressChangedEventHandler(this._importProgressView.ShowCurrentProgress);
            this._importPackageService.ImportCompleted += new ImportCompletedEventHandler(importPackageService_ImportCompleted);
            this._spItemService = spItemService;
            this._spItemService.ToolCode = CommonData.ToolCode;
            this._operateService = operateService;
            this._operateService.ToolCode = CommonData.ToolCode;
        }
        #endregion

        #region 界面按钮事件
        /// <summary>
        /// 清除上次的数据包和步骤，显示选择数据包页面
        /// </summary>
        public void Start()
        {
            // Clears the previous package, all saved steps and all imported items before recording
            // a fresh step, so nothing from an earlier run survives.
            this._selectPackageService.Clear();
            this._operateService.ClearAllStep();
            this._spItemService.ClearAll();
            this.AddStep(0, 0);
            this._selectPackageView.ShowView();
        }

        /// <summary>
        /// 检查选择的数据包；可用时显示它的格式、可转换的系统和图片文件夹（旁边唯一的文件夹，或与数据包同名的文件夹）
        /// </summary>
        public bool OnCheckFile(string fileName, out SysEnum sysEnum)
        {
            string msg;
            if (!this._selectPackageService.CheckFile(fileName, out msg, out sysEnum))
            {
                this._selectPackageView.ShowMessage(msg);
                return false;
            }
            // If the package's folder has exactly one subfolder, that subfolder is proposed. With
            // none or several, the proposal is a folder next to the package named after the file
            // without its extension, even if that folder does not exist.
            string[] directories = Directory.GetDirectories(Path.GetDirectoryName(fileName));
            string photoFolder = directories.Length == 1 ? directories[0] : Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName));
            this._selectPackageView.ShowSysList(sysEnum, this._selectPackageService.GetAimSysList(sysEnum), photoFolder);
            return true;
        }

        public bool OnCheckFileNoModifyPhotoPath(string fileName, out string msg)
        {
            SysEnum sysEnum;
            // Only validates: the detected system is discarded and the view is not touched, so the
            // caller must show msg itself.
            return this._selectPackageService.CheckFile(fileName, out msg, out sysEnum);
        }

        /// <summary>
        /// 下一步：再检查数据包（图片文件夹为空时询问是否继续），记下导入步骤，显示进度并开始导入
        /// </summary>
        public void OnNextStep(string fileName, string photoPath)
        {
            string msg;
            SysEnum sysEnum;
            // Checked again so this method stands alone; on failure it shows the message, and
            // nothing is recorded or imported.
            if (!this._selectPackageService.CheckFile(fileName, out msg, out sysEnum))
            {
                this._selectPackageView.ShowMessage(msg);
                return;
            }
            // An empty picture folder only prompts the user; declining stops here, before any step
            // is recorded.
            if (this._selectPackageService.GetPhotoCnt(photoPath) == 0 && !this._selectPackageView.ShowConfirm("图片文件夹为空，是否继续？"))
            {
                return;
            }
            // The step is saved before the import starts because the completion handler reads it
            // back with GetLastStep and adds the counts to it.
            this.AddStep(2, (int)sysEnum);

            ProgressBarViewEntity viewEntity = new ProgressBarViewEntity();
            // The bar is first shown at 0 of 1 with a fixed caption; later values come from the
            // import's ProgressChanged events.
            viewEntity.MaxValue = 1;
            viewEntity.CurValue = 0;
            viewEntity.TaskInfo = "正在导入数据包，请稍候";
            viewEntity.ProgressInfo = "共1条商品，已导入0条，剩余1条";
            this._importProgressView.InitialAndShow(viewEntity);
            this._importPackageService.StartImport(sysEnum, fileName, photoPath, this._selectPackageService.TempFolder);
        }

        public void OnNextStepAndUpLoad(Renrafen.Tool.TransPackage.DbEntity.Self_StepInfo fileInfo)
        {
            // Uses only the source file and photo path from the saved step info, then follows the
            // same path as the next-step button.
            this.OnNextStep(fileInfo.Sourcefilename, fileInfo.Sourcephotopath);
        }

        public void AddNewShop()
        {
            // The shop list is rebound only when a shop was actually added.
            if (ToolServer.ShopData.AddNewShop())
            {
                this._selectPackageView.BindShopList(ToolServer.ShopData.GetShopBeanImgs());
            }
        }

        public int GetSysIdByShopId(int shopId, out string shopName)
        {
            // A non-positive id skips the lookup; both that case and an unknown shop give 0 and an
            // empty name.
            Sys_shop shop = shopId > 0 ? ToolServer.ShopData.GetShopById(shopId) : null;
            shopName = shop != null ? shop.Name : string.Empty;
            return shop != null ? shop.Sysid : 0;
        }

        public void RefGetPayMessage()
        {
        }

        public void OnPayByLklb()
        {
        }
        #endregion

        /// <summary>
        /// 导入完成：记下导入的条数，显示导入的宝贝
        /// </summary>
        private void importPackageService_ImportCompleted(int successCount, int failureCount)
        {
            // Updates the step saved by OnNextStep: the record total is successes plus failures,
            // so 8 imported and 2 failed store 10 and 8.
            OperationData operationData = this._operateService.GetLastStep();
            operationData.SourceFileRecordCnt = successCount + failureCount;
            operationData.ExportSuccessCnt = successCount;
            this._operateService.AddStep(operationData);
            ObjectGetter.GetPresenter<IShowDownloadItemsPresenter>().Start();
        }

        private void AddStep(int option, int sysId)
        {
            OperationData operationData = new OperationData();
            operationData.Option = option;
            operationData.SysId = sysId;
            operationData.ModifyTime = DateTime.Now;
            operationData.RenrafenUserName = CurrentLoginUser.UserName;
            this._operateService.AddStep(operationData);
        }
    }
}
