/*
 * Runs the configured marketplace exports after a download. Start reads the Taobao, Paipai and
 * Amazon flags from user config and counts the download records that succeeded. When at least one
 * succeeded, it runs each enabled exporter in that order on the calling thread. It then polls
 * CommonData.IsExprotSuccess once a second, sets quanbuguolv to "0" and runs FinishExport through
 * ToolServer.InvokeLabel. The exporter presenters are created lazily through ObjectGetter.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.BookGather.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.Tool.BookGather.IService;
using Renrafen.Tool.BookGather.IView;
using Renrafen.ToolBox.Common;
using System.Threading;

namespace Renrafen.Tool.BookGather.Presenter
{
    public class ExportDataPresenter : IExportDataPresenter
    {
        /// <summary>
        /// Backing fields for the lazy presenter properties; each is filled on first read.
        /// </summary>
        private IExportAmazonPresenter _ExportAmazonPresenter;
        private IExportTaobaoPresenter _exportTaobaoPresenter;
        private IExportPaipaiPresenter _exportPaipaiPresenter;
        private IExportFinishService _exportFinishService;
        private IExportDetailPresenter _ExportDetailPresenter;

        public IExportAmazonPresenter ExportAmazonPresenter
        {
            get
            {
                if (_ExportAmazonPresenter == null)
                {
                    _ExportAmazonPresenter = ObjectGetter.GetPresenter<IExportAmazonPresenter>();
                }
                return _ExportAmazonPresenter;
            }
        }

        public IExportTaobaoPresenter ExportTaobaoPresenter
        {
            get
            {
                if (_exportTaobaoPresenter == null)
                {
                    _exportTaobaoPresenter = ObjectGetter.GetPresenter<IExportTaobaoPresenter>();
                }
                return _exportTaobaoPresenter;
            }
        }

        public IExportPaipaiPresenter ExportPaipaiPresenter
        {
            get
            {
                if (_exportPaipaiPresenter == null)
                {
                    _exportPaipaiPresenter = ObjectGetter.GetPresenter<IExportPaipaiPresenter>();
                }
                return _exportPaipaiPresenter;
            }
        }

        public ExportDataPresenter(IExportFinishService exportFinishService)
        {
            _exportFinishService = exportFinishService;
        }

        public IExportDetailPresenter ExportDetailPresenter
        {
            get
            {
                if (_ExportDetailPresenter == null)
                {
                    _ExportDetailPresenter = ObjectGetter.GetPresenter<IExportDetailPresenter>();
                }
                return _ExportDetailPresenter;
            }
        }

        /// <summary>
        /// 开始导出数据
        /// </summary>
        public void Start(UserControl downloadDetailsView)
        {
            //step 1: 获取程序配置
            bool isExportTaobao = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig",
                "DownloadSet", "isExportTaobao", ""));
            bool isExportPaipai = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig",
                "DownloadSet", "isExportPaipai", ""));
            bool isExportAmazon = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig",
                "DownloadSet", "isExportAmazon", ""));
            // The records come from the export detail presenter and are iterated without a null
            // check.
            IList<Sp_DownloadRecord> sprecord = this.ExportDetailPresenter.getList();
            int exportsuccesscount = 0;
            int exportfailcount = 0;
            // A record with State 1 counts as a success; any other value counts as a failure.
            foreach (Sp_DownloadRecord record in sprecord)
            {
                if (record.State == 1)
                {
                    exportsuccesscount += 1;
                }
                else
                {
                    exportfailcount += 1;
                }
            }
            // Only the success count gates the exports. With zero successes no exporter runs, but
            // the wait and finish steps below still happen.
            if (exportsuccesscount != 0)
            {
                //第二步: 导出输出数据 
                if (isExportTaobao)
                {
                    // The exporters run one after another on the calling thread, receiving the
                    // same view.
                    ExportTaobaoPresenter.Start(downloadDetailsView);
                }

                if (isExportPaipai)
                {
                    ExportPaipaiPresenter.Start(downloadDetailsView);
                }

                if (isExportAmazon)
                {
                    ExportAmazonPresenter.Start(downloadDetailsView);
                }
                
            }
            //step 3: 显示完成界面
            
            
                do
                {
                    // Sleeps before each check, so this waits at least one second; it continues
                    // until other code sets CommonData.IsExprotSuccess.
                    Thread.Sleep(1000);
                } while (!CommonData.IsExprotSuccess);
                //显示完成界面
                ExportDataPresenter.FinishExportDelegate Finish = new ExportDataPresenter.FinishExportDelegate(FinishExport);
            
            // quanbuguolv is reset to "0" before the finish screen appears.
            ToolServer.ConfigData.SetUserConfig("AppConfig",
                        "DownloadSet", "quanbuguolv", "0");
            // Invoke runs FinishExport on the thread that owns InvokeLabel and blocks until it
            // returns; it is called here with no InvokeRequired check.
            ToolServer.InvokeLabel.Invoke(Finish);
            
        }
        /// <summary>
        /// Delegate type with FinishExport's signature, used for the Invoke call above.
        /// </summary>
        public delegate void FinishExportDelegate();
        public void FinishExport()
        {
            // FailExcel runs before a freshly fetched finish presenter starts.
            _exportFinishService.FailExcel();
            IExportFinishPresenter ExportFinishPresenter = ObjectGetter.GetPresenter<IExportFinishPresenter>();
            ExportFinishPresenter.Start();
        }
    }
}
