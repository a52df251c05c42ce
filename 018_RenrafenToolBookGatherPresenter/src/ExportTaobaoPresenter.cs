/*
 * Exports converted items to a CSV file named with a timestamp, plus a matching image folder, and
 * passes the service's progress to a view. The constructor subscribes to the service's three
 * events once. Start then binds the view, resets the shared success flag and reads the items from
 * the service. It derives both output paths from the user's configured download folder, stores
 * them in user config and hands everything to the service. The completion event sets the flag back
 * to true.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.Tool.BookGather.IService;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IView;
using Renrafen.Tool.BookGather.Common;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;

namespace Renrafen.Tool.BookGather.Presenter
{
    public class ExportTaobaoPresenter : IExportTaobaoPresenter
    {
        /// <summary>
        /// Set only by Start and null until then. The `as` cast also leaves it null when the
        /// control passed in does not implement the view interface, so both progress handlers skip
        /// updates in either case.
        /// </summary>
        private IDownloadDetailsView _downloadDetailsView;

        public IExportTaobaoService _exportTaobaoService;

        public IOperateService _operationService;

        public ExportTaobaoPresenter(IExportTaobaoService exportTaobaoService, IOperateService operationService)
        {
            this._exportTaobaoService = exportTaobaoService;
            this._operationService = operationService;
            // Assigned once in the constructor, so every later use of the operation service by
            // this presenter carries this tool's code.
            this._operationService.ToolCode = CommonData.ToolCode;
            // Handlers are attached per presenter instance, so building a second presenter over
            // the same service instance adds a second set of subscriptions.
            this._exportTaobaoService.IExportCompleted += new ImportCompletedEventHandler(exportTaobaoService_ImportCompleted);

            this._exportTaobaoService.ProgressChanged += new ProgressChangedEventHandler(_exportTaobaoService_ProgressChanged);
            this._exportTaobaoService.progressChangedInitialization += new ProgressChangedInitialization(_exportTaobaoService_progressChangedInitialization);
        }

        void _exportTaobaoService_progressChangedInitialization(ProgressBarViewEntity viewEntity)
        {
            if (this._downloadDetailsView != null)
            {
                this._downloadDetailsView.InitialProgressBar(viewEntity);
            }
        }

        void _exportTaobaoService_ProgressChanged(ProgressBarViewEntity viewEntity)
        {
            if (this._downloadDetailsView != null)
            {
                this._downloadDetailsView.ShowCurrentProgress(viewEntity);
            }
        }


        #region IExportTaobaoPresenter 成员

        public void Start(UserControl downloadDetailsView)
        {
            // Reset before anything else, so the flag stays false until this run's completion
            // event arrives.
            CommonData.isExprotTaobaoSuccess = false;
            this._downloadDetailsView = downloadDetailsView as IDownloadDetailsView;
            Dictionary<int, Sp_item> spItemList = new Dictionary<int, Sp_item>();
            IList<Sp_item> allConvertSpItemList = new List<Sp_item>();
            List<int> productIdList = new List<int>();
            allConvertSpItemList = _exportTaobaoService.GetList();
            if (allConvertSpItemList != null)
            {
                foreach (Sp_item sp in allConvertSpItemList)
                {
                    if (sp.Id != 0)
                    {
                        spItemList[sp.Id] = sp;
                    }
                }
            }
            SysEnum sysType = new SysEnum();
            string iphoto = string.Empty;
            string fileName = string.Empty;
            // Image numbering for the export starts at 1.
            int iphotoIndexStart = 1;
            sysType = SysEnum.TB;

            string exportPath = ConfigData.GetUserConfig("AppConfig", "DownloadSet", "filePath", "");
            // The minute-precision stamp (yyyyMMddHHmm) is shared by the CSV name and the image
            // folder name, so two exports started in the same minute target the same paths.
            string dateTime = DateTime.Now.ToString("yyyyMMddHHmm");
            
            // Without a trailing backslash, Path.Combine inserts the separator. For example,
            // folder D:\out gives D:\out\<prefix><stamp>.csv and the folder
            // D:\out\<prefix><stamp>. An empty configured path yields bare names relative to the
            // working directory.
            if (!exportPath.EndsWith("\\"))
            {
                fileName = System.IO.Path.Combine(exportPath, "淘宝助理" + dateTime + ".csv");
                iphoto = System.IO.Path.Combine(exportPath, "淘宝助理" + dateTime);
            }
            else
            {
                fileName = exportPath + "淘宝助理" + dateTime + ".csv";
                iphoto = exportPath + "淘宝助理" + dateTime;
            }

            // The paths are stored before the export starts, so the config holds this run's paths
            // even if the export later fails.
            ConfigData.SetUserConfig("AppConfig", "DownloadSet", "TaobaofileName", fileName);
            ConfigData.SetUserConfig("AppConfig", "DownloadSet", "TaobaoiphotoPath", iphoto);

            _exportTaobaoService.StartExport(sysType, allConvertSpItemList, fileName, iphoto,iphotoIndexStart);
        }

        public void exportTaobaoService_ImportCompleted(int successCount, int failureCount)
        {
            // The counts are ignored, so any completion, even one with failures, marks the export
            // as successful.
            CommonData.isExprotTaobaoSuccess = true;

        }
        #endregion
    }
}
