/*
 * Runs the export of shop items to a CSV file and a matching path without extension, and relays
 * the export service's progress to a download-details control. The constructor subscribes once to
 * the service's completion, progress and progress-initialization events. Start stores the control,
 * builds both paths from the configured download folder, saves them in user config and calls
 * StartExport. CommonData.isExprotPaipaiSuccess is set false at the start of each run and true
 * only by the completion handler.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.BookGather.IView;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.Tool.BookGather.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.BookGather.DbEntity;
using System.Windows.Forms;
using Renrafen.Tool.BookGather.Common;


namespace Renrafen.Tool.BookGather.Presenter
{
    public class ExportPaipaiPresenter : IExportPaipaiPresenter
    {

        public IExportPaipaiService _exportPaipaiService;

        private IDownloadDetailsView _downloadDetailsView;

        public ExportPaipaiPresenter(IExportPaipaiService exportPaipaiService)
        {
            _exportPaipaiService = exportPaipaiService;
            // Subscribed in the constructor, so these handlers stay attached for the life of the
            // instance; they reach a view only after Start has set one.
            _exportPaipaiService.IExportCompleted += new ImportCompletedEventHandler(exportPaipaiServic_ImportCompleted);
            _exportPaipaiService.ProgressChanged += new ProgressChangedEventHandler(exportPaipaiServic_ProgressChanged);
            _exportPaipaiService.progressChangedInitialization += new ProgressChangedInitialization(_exportPaipaiService_progressChangedInitialization);
        }

        void _exportPaipaiService_progressChangedInitialization(ProgressBarViewEntity viewEntity)
        {
            // Events raised before Start are dropped, as are events raised when the control given
            // to Start does not implement IDownloadDetailsView, because the as cast then yields
            // null.
            if (_downloadDetailsView != null)
            {
                _downloadDetailsView.InitialProgressBar(viewEntity);
            }
        }

        void exportPaipaiServic_ProgressChanged(ProgressBarViewEntity viewEntity)
        {
            if (_downloadDetailsView != null)
            {
                _downloadDetailsView.ShowCurrentProgress(viewEntity);
            }
        }

        /// <summary>
        /// 导出到拍拍
        /// </summary>
        /// <param name="downloadDetailsView"></param>
        public void Start(UserControl downloadDetailsView)
        {
            CommonData.isExprotPaipaiSuccess = false;
            _downloadDetailsView = downloadDetailsView as IDownloadDetailsView;
            Dictionary<int, Sp_item> bookTables = new Dictionary<int, Sp_item>();
            IList<Sp_item> listShopBook = new List<Sp_item>();
            IList<int> listBookMapForJD = new List<int>();
            listShopBook = _exportPaipaiService.GetList();
            if (listShopBook != null)
            {
                foreach (Sp_item entity in listShopBook)
                {
                    // Items with Id 0 are left out of the dictionary, and a later item with a
                    // repeated Id replaces the earlier one.
                    if (entity.Id != 0)
                    {
                        bookTables[entity.Id] = entity;
                    }
                }
            }

            SysEnum _type = 0;
            string filefullname = string.Empty;
            string filePhotoPath = string.Empty;
            int freightmubanid = 0;
            _type = SysEnum.开放平台;
            string tempFilePath = ToolServer.ConfigData.GetUserConfig("AppConfig", "DownloadSet", "filePath", "");
            string saveTime = DateTime.Now.ToString("yyyyMMddHHmm");
            // A folder without a trailing backslash goes through Path.Combine, which inserts the
            // separator, while one that has it is concatenated directly, so dir and dir\ both give
            // dir\<prefix><stamp>.csv. An empty setting yields the bare file names. The stamp has
            // minute precision, so two runs in the same minute get the same names.
            if (!tempFilePath.EndsWith("\\"))
            {
                filefullname = System.IO.Path.Combine(tempFilePath, "拍拍助理" + saveTime + ".csv");
                filePhotoPath = System.IO.Path.Combine(tempFilePath, "拍拍助理" + saveTime);
            }
            else
            {
                filefullname = tempFilePath + "拍拍助理" + saveTime + ".csv";
                filePhotoPath = tempFilePath + "拍拍助理" + saveTime;
            }
            ToolServer.ConfigData.SetUserConfig("AppConfig", "DownloadSet", "PaipaifileName", filefullname);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "DownloadSet", "PaipaiphotoPath", filePhotoPath);
            _exportPaipaiService.StartExport(_type, listShopBook, filefullname, filePhotoPath, freightmubanid);
        }

        /// <summary>
        /// 导出到拍拍完成
        /// </summary>
        /// <param name="successCount"></param>
        /// <param name="failureCount"></param>
        public void exportPaipaiServic_ImportCompleted(int successCount, int failureCount)
        {
            // Neither count is read: the flag becomes true whenever the service reports
            // completion, even when failureCount is above zero.
            CommonData.isExprotPaipaiSuccess = true;
        }

    }
}
