/*
 * Exports product items for a chosen platform to a CSV file from a form view. InitExport loads the
 * items (by platform id when none are given), builds a default file path and fills the view.
 * OnExprot maps the view's platform to the export module's enum, derives a table name and starts
 * the package export service. The service is created on first use; its progress and completion
 * events update the bar, re-enable the buttons and show the success and failure counts. The
 * buttons stay disabled from the start of an export until it completes or throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Export.IService;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Engine.Base.Engine;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.Tool.ComModule.CommOperate.Common;

namespace Renrafen.Tool.ComModule.CommOperate.Presenter
{
    /// <summary>
    /// 导出表
    /// </summary>
    public class ExportPresenter : CommonBasePresenter, IExportPresenter
    {
        #region 属性

        /// <summary>
        /// Public field holding the view; the constructor sets the view's Presenter back to this
        /// instance.
        /// </summary>
        public IExportView _exportView;//导出视图

        private ISpItemService _spItemService;

        #region 导出包
        
        private IExportPackageService _exportPackageService;

        /// <summary>
        /// On first read, the service is fetched, given the ToolCode and subscribed to progress and
        /// completion, so the handlers attach only once. A value assigned through the setter is
        /// used as is, without these subscriptions.
        /// </summary>
        public IExportPackageService ExportPackageService
        {
            get
            {
                if (_exportPackageService == null)
                {
                    _exportPackageService = ObjectGetter.GetService<IExportPackageService>();
                    _exportPackageService.ToolCode = ToolCode;
                    _exportPackageService.ProgressChanged += new ProgressChangedEventHandler(_exportPackageService_ProgressChanged);
                    _exportPackageService.IExportCompleted += new ImportCompletedEventHandler(_exportPackageService_IExportCompleted);
                }
                return _exportPackageService;
            }
            set { _exportPackageService = value; }
        }
        #endregion

        #endregion

        #region 构造

        public ExportPresenter(IExportView exportView, ISpItemService spItemService)
        {
            _exportView = exportView;
            _exportView.Presenter = this;
            _spItemService = spItemService;

            this.RegisterService(_spItemService);
        }
        #endregion

        #region 事件定义
        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="exportViewEntity">导出界面实体</param>
        public void OnExprot(ExportViewEntity exportViewEntity)
        {
            // Ids are taken in the view's list order. A null or empty list gives an empty id list,
            // which is still passed to the export.
            List<int> spItemIdList = new List<int>();
            if (exportViewEntity.SpItemList != null && exportViewEntity.SpItemList.Count > 0)
            {
                foreach (var item in exportViewEntity.SpItemList)
                {
                    spItemIdList.Add(item.Id);
                }
            }
            // Platform values outside the four listed cases leave the export enum at None.
            Export.ViewEntity.SysEnum sysEnum = Renrafen.Tool.ComModule.Export.ViewEntity.SysEnum.None;
            switch (exportViewEntity.SysEnum)
            {
                case ViewEntity.SysEnumSnatch.None:
                    sysEnum = Export.ViewEntity.SysEnum.None;
                    break;
                case ViewEntity.SysEnumSnatch.Taobao:
                    sysEnum = Export.ViewEntity.SysEnum.Taobao;
                    break;
                case ViewEntity.SysEnumSnatch.Paipai:
                    sysEnum = Export.ViewEntity.SysEnum.PaiPai;
                    break;
                case ViewEntity.SysEnumSnatch.Alibaba:
                    sysEnum = Export.ViewEntity.SysEnum.Alibaba;
                    break;
                default:
                    break;
            }
            string tableName = string.Empty;
            if (exportViewEntity.ExportFileName != null && exportViewEntity.ExportFileName.Contains("."))
            {
                tableName = exportViewEntity.ExportFileName.Substring(0, exportViewEntity.ExportFileName.LastIndexOf('.'));
            }
            else
            {
                tableName = exportViewEntity.ExportFileName;
            }
            try
            {
                _exportView.SetBtnEnable(false);
                // The bar starts at 0 of 1 until the service's first progress event supplies real
                // values.
                _exportView.InitialProgressView("正在导出数据，请稍候...", 1, 0);
                ExportPackageService.StartExport(sysEnum, spItemIdList, exportViewEntity.ExportFileName, tableName, exportViewEntity.isTaobao5);
            }
            catch (Exception error)
            {
                // On failure the error is logged, the buttons are re-enabled and the service is
                // told to stop.
                CommonUtil.Log.WriteLog(error);
                _exportView.SetBtnEnable(true);
                ExportPackageService.Stop();
            }
        }

        /// <summary>
        /// 刷新进度条
        /// </summary>
        /// <param name="viewEntity"></param>
        private void _exportPackageService_ProgressChanged(ProgressBarViewEntity viewEntity)
        {
            _exportView.SetCurrentProgress(viewEntity.MaxValue, viewEntity.CurValue, viewEntity.ProgressInfo, viewEntity.TaskInfo);
        }

        /// <summary>
        /// 导出完成
        /// </summary>
        private void _exportPackageService_IExportCompleted(int successCount, int failureCount)
        {
            _exportView.SetBtnEnable(true);
            int totalCount = successCount + failureCount;
            // The bar is filled to the sum of both counts, so 7 successes and 3 failures show 10
            // of 10.
            _exportView.SetCurrentProgress(totalCount, totalCount, string.Empty, "导出完成");
            XtraMessageBox.Show(string.Format("成功了{0}条,失败了{1}条", CommonUtil.DataConvert.ToString(successCount), CommonUtil.DataConvert.ToString(failureCount)), "导出商品");
        }

        #endregion

        #region 外部方法

        /// <summary>
        /// Exposes the view as a UserControl for hosting; the as cast gives null when the view is
        /// not one.
        /// </summary>
        UserControl IExportPresenter.ExportView
        {
            get { return _exportView as UserControl; }
        }
        /// <summary>
        /// 初始化导出界面
        /// </summary>
        /// <param name="sysEnum"> </param>
        public void InitExport(SysEnumSnatch sysEnum)
        {
            // The enum's numeric value is used as the system id for the item query.
            IList<Sp_item> itemList = _spItemService.GetListBySysId((int)sysEnum);
            this.InitExport(sysEnum, itemList);
        }
        public void InitExport(SysEnumSnatch sysEnum, IList<Sp_item> itemList)
        {
            Export.ViewEntity.SysEnum se = Export.ViewEntity.SysEnum.None;
            string fileName = string.Empty;
            // Each known platform also sets a file name prefix. None and unknown values keep an
            // empty prefix and the None enum.
            switch (sysEnum)
            {
                case SysEnumSnatch.None:
                    se = Export.ViewEntity.SysEnum.None;
                    break;
                case SysEnumSnatch.Taobao:
                    se = Export.ViewEntity.SysEnum.Taobao;
                    fileName = "淘宝助理4";
                    break;
                case SysEnumSnatch.Paipai:
                    se = Export.ViewEntity.SysEnum.PaiPai;
                    fileName = "拍拍";
                    break;
                case SysEnumSnatch.Alibaba:
                    se = Export.ViewEntity.SysEnum.Alibaba;
                    fileName = "阿里巴巴";
                    break;
                default:
                    break;
            }
            // A user-configured export folder comes first. When it is empty, the service's default
            // for the platform is used, and reading the service here also creates it and attaches
            // its handlers.
            string exportFilePath = ConfigData.GetUserConfig("AppConfig", "ExportPath", "DefaultPath", "");
            if (string.IsNullOrEmpty(exportFilePath))
            {
                exportFilePath = ExportPackageService.GetDefaultExportPath(se);
            }
            // A trailing separator is ensured so the file name joins as a path segment.
            if (!exportFilePath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                exportFilePath += System.IO.Path.DirectorySeparatorChar;
            }
            string dateTime = DateTime.Now.ToString("yyyyMMddHHmm");
            // The file name is the prefix, then a twelve-digit year-to-minute stamp, then .csv.
            // Two inits in the same minute therefore produce the same name.
            string exportAllFile = exportFilePath + fileName + dateTime + ".csv";
            ExportViewEntity exportViewEntity = new ExportViewEntity();
            exportViewEntity.SysEnum = sysEnum;
            exportViewEntity.SpItemList = itemList;
            exportViewEntity.ExportFileName = exportAllFile;
            _exportView.InitView(exportViewEntity);
        }
        #endregion

    }
}
