/*
 * Converts gathered item details for each enabled target system and relays every converter's
 * progress to a download-details control. The constructor subscribes to the progress and
 * progress-initialization events of all four conversion services, and each handler forwards to
 * InitialProgressBar or ShowCurrentProgress on the control stored by Start. Start reads six
 * boolean switches from the DownloadSet section of user config and calls TransDetail on the
 * matching services in a fixed order, each receiving the same list.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.Tool.BookGather.IService;
using System.Windows.Forms;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.Tool.BookGather.IView;
using Renrafen.Tool.BookGather.DbEntity;

namespace Renrafen.Tool.BookGather.Presenter
{
    /// <summary>
    /// 转换市场量不同的处理方式
    /// (目前转换到拍拍和淘宝需要处理)
    /// </summary>
    public class TransDetailResultSysPresenter : ITransDetailResultSysPresenter
    {
        /// <summary>
        /// Each of the four services has exactly two handlers below, one per event, and all of them
        /// share _downloadDetailsView.
        /// </summary>
        private ITransOtherSysToPaipaiService _transOtherSysToPaipaiService;
        private ITransOtherSysToTaobaoService _transOtherSysToTaobaoService;
        private ITransOtherSysToJingDongService _transOtherSysToJingDongService;
        private ITransOtherSysToAmazonService _transOtherSysToAmazonService;
        /// <summary>
        /// Null until Start sets it; handlers that find it null drop the event, so progress raised
        /// before the first Start is not shown.
        /// </summary>
        private IDownloadDetailsView _downloadDetailsView;

        public TransDetailResultSysPresenter(
            ITransOtherSysToPaipaiService transOtherSysToPaipaiService
            , ITransOtherSysToTaobaoService transOtherSysToTaobaoService
            , ITransOtherSysToJingDongService transOtherSysToJingDongService
            , ITransOtherSysToAmazonService transOtherSysToAmazonService)
        {
            _transOtherSysToTaobaoService = transOtherSysToTaobaoService;
            _transOtherSysToPaipaiService = transOtherSysToPaipaiService;
            _transOtherSysToJingDongService = transOtherSysToJingDongService;
            _transOtherSysToAmazonService = transOtherSysToAmazonService;

            // Subscribed once per instance; because each Start replaces the view field, the
            // handlers draw into the control most recently given to Start.
            _transOtherSysToTaobaoService.progressChangedEventHander += new ProgressChangedEventHandler(_transOtherSysToTaobaoService_progressChangedEventHander);
            _transOtherSysToPaipaiService.progressChangedEventHander += new ProgressChangedEventHandler(_transOtherSysToPaipaiService_progressChangedEventHander);


            _transOtherSysToTaobaoService.progressChangedInitialization += new ProgressChangedInitialization(_transOtherSysToTaobaoService_progressChangedInitialization);
            _transOtherSysToPaipaiService.progressChangedInitialization += new ProgressChangedInitialization(_transOtherSysToPaipaiService_progressChangedInitialization);

            _transOtherSysToJingDongService.progressChangedEventHander += new ProgressChangedEventHandler(_transOtherSysToJingDongService_progressChangedEventHander);
            _transOtherSysToJingDongService.progressChangedInitialization += new ProgressChangedInitialization(_transOtherSysToJingDongService_progressChangedInitialization);


            _transOtherSysToAmazonService.progressChangedEventHander += new ProgressChangedEventHandler(_transOtherSysToAmazonService_progressChangedEventHander);
            _transOtherSysToAmazonService.progressChangedInitialization += new ProgressChangedInitialization(_transOtherSysToAmazonService_progressChangedInitialization);
        }

        /// <summary>
        /// Progress updates go to ShowCurrentProgress; the matching handlers for the other three
        /// services below do the same for their own events.
        /// </summary>
        void _transOtherSysToAmazonService_progressChangedEventHander(ProgressBarViewEntity viewEntity)
        {
            if (_downloadDetailsView != null)
            {
                _downloadDetailsView.ShowCurrentProgress(viewEntity);
            }
        }

        /// <summary>
        /// Initialization events go to InitialProgressBar, as in the matching handlers for the
        /// other services.
        /// </summary>
        void _transOtherSysToAmazonService_progressChangedInitialization(ProgressBarViewEntity viewEntity)
        {
            if (_downloadDetailsView != null)
            {
                _downloadDetailsView.InitialProgressBar(viewEntity);
            }
        }

        void _transOtherSysToJingDongService_progressChangedInitialization(ProgressBarViewEntity viewEntity)
        {
            if (_downloadDetailsView != null)
            {
                _downloadDetailsView.InitialProgressBar(viewEntity);
            }
        }

        void _transOtherSysToJingDongService_progressChangedEventHander(ProgressBarViewEntity viewEntity)
        {
            if (_downloadDetailsView != null)
            {
                _downloadDetailsView.ShowCurrentProgress(viewEntity);
            }
        }

        void _transOtherSysToPaipaiService_progressChangedInitialization(ProgressBarViewEntity viewEntity)
        {
            if (_downloadDetailsView != null)
            {
                _downloadDetailsView.InitialProgressBar(viewEntity);
            }
        }

        void _transOtherSysToTaobaoService_progressChangedInitialization(ProgressBarViewEntity viewEntity)
        {
            if (_downloadDetailsView != null)
            {
                _downloadDetailsView.InitialProgressBar(viewEntity);
            }
        }

        void _transOtherSysToPaipaiService_progressChangedEventHander(ProgressBarViewEntity viewEntity)
        {
            if (_downloadDetailsView != null)
            {
                _downloadDetailsView.ShowCurrentProgress(viewEntity);
            }
        }

        void _transOtherSysToTaobaoService_progressChangedEventHander(ProgressBarViewEntity viewEntity)
        {
            if (_downloadDetailsView != null)
            {
                _downloadDetailsView.ShowCurrentProgress(viewEntity);
            }
        }

        /// <summary>
        /// 显示转换后的数据
        /// </summary>
        /// <param name="transDetailList"></param>
        public void Start(UserControl downloadDetailsView, IList<TransDetailItemEntity> transDetailList)
        {
            // If the control does not implement IDownloadDetailsView, the as cast yields null and
            // every progress event from this run is dropped.
            _downloadDetailsView = downloadDetailsView as IDownloadDetailsView;
            //这个是需要导出到淘宝和拍拍的数据,还未转换市场量和编码
            //易掌柜导入拍拍和淘宝的编码是没有处理的
            //导出到拍拍和淘宝的编码需要处理
          
            bool isExportTaobao = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig",
                "DownloadSet", "isExportTaobao", ""));
            // Each switch reads its key with an empty default and goes through
            // DataConvert.ToBoolean; the keys are read afresh on every call, so config changes
            // made between runs take effect on the next Start.
            bool isExportPaipai = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", 
                "DownloadSet", "isExportPaipai", ""));
            bool isExportAmazon = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", 
                "DownloadSet", "isExportAmazon", ""));

            bool isImportTaobao = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig",
                "DownloadSet", "isImportTaobao", ""));
            bool isImportPaipai = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig",
                "DownloadSet", "isImportPaipai", ""));
            // This switch reads the key isImportJingdong; no export switch is read for
            // _transOtherSysToJingDongService, so the import flag alone enables it.
            bool isImportJiongdong = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig",
                "DownloadSet", "isImportJingdong", ""));
            // _transOtherSysToTaobaoService and _transOtherSysToPaipaiService each run when either
            // their export switch or their import switch is on; for example, isExportTaobao false
            // with isImportTaobao true still converts the list.
            if (isExportTaobao || isImportTaobao)
            {
                
                // Each block repeats the null-or-empty check, so an empty list skips every service
                // even though the switches are still read.
                if (transDetailList != null && transDetailList.Count > 0)
                {
                    _transOtherSysToTaobaoService.TransDetail(transDetailList);
                }
            }
            if (isExportPaipai || isImportPaipai)
            {
                if (transDetailList != null && transDetailList.Count > 0)
                {
                    _transOtherSysToPaipaiService.TransDetail(transDetailList);
                }
            }
            // Runs after the first two services; with isExportTaobao and isImportJingdong both on,
            // TransDetail is called on _transOtherSysToTaobaoService and then on
            // _transOtherSysToJingDongService, each with the whole list.
            if (isImportJiongdong)
            {
                if (transDetailList != null && transDetailList.Count > 0)
                {
                    _transOtherSysToJingDongService.TransDetail(transDetailList);
                }
            }

            // _transOtherSysToAmazonService depends on isExportAmazon alone; no import switch is
            // read for it.
            if (isExportAmazon)
            {
                if (transDetailList != null && transDetailList.Count > 0)
                {
                    _transOtherSysToAmazonService.TransDetail(transDetailList);
                }
            }
        }

    }
}
