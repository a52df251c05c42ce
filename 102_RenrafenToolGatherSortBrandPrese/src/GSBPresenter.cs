/*
 * Presenter for the main gather screen. The view reads the system category table, finds categories
 * matching a search string, and asks for brand gathering on the chosen category ids, and this
 * class passes each request to the IGSBService. The constructor attaches the presenter to the view
 * and subscribes to the service's progress and completion events. Gathering therefore reports back
 * only through those handlers, which drive the view's progress bar after StartGather has set it
 * up.
 */
using System.Collections.Generic;
using Renrafen.Tool.GatherSortBrand.IPresenter;
using Renrafen.Tool.GatherSortBrand.IView;
using Renrafen.Tool.GatherSortBrand.IService;
using Renrafen.ToolBox.Common;
using System.Data;
using Renrafen.Tool.GatherSortBrand.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.GatherSortBrand.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.GatherSortBrand.Presenter
{
    public class GSBPresenter : IGSBPresenter
    {
        private IMainGatherSortBrandView _mainGatherSortBrandView;
        private IGSBService _gsbService;

        /// <summary>
        /// Setting the view's Presenter lets the view call back into this instance. The service
        /// gets its ToolCode before any call is made on it.
        /// </summary>
        public GSBPresenter(IMainGatherSortBrandView mainGatherSortBrandView,
            IGSBService gsbService)
        {
            _mainGatherSortBrandView = mainGatherSortBrandView;
            _mainGatherSortBrandView.Presenter = this;
            _gsbService = gsbService;
            _gsbService.ToolCode = CommonData.ToolCode;
            
            // Each presenter instance subscribes once here, so progress and completion reach this
            // view for every gather started through it.
            _gsbService.GatherSortIdProgressChanged += new GatherSortIdProgressChangedEventHandler(_gsbService_GatherSortIdProgressChanged);
            _gsbService.GatherSortIdCompleted += new GatherSortIdCompletedEventHandler(_gsbService_GatherSortIdCompleted);
        }

        #region IGSBPresenter 成员
        public void Start()
        {
            _mainGatherSortBrandView.ShowView();
        }

        public System.Data.DataTable GetAllSysSortDT()
        {
            return _gsbService.GetSortDataTable();
        }

        public IList<Sp_itemContent> GetGatherBrandInfo()
        {
            return _gsbService.GetSpItemContentLst(); ;
        }

        public void ClearGatherBrandInfo()
        {
            _gsbService.ClearSpItemContent();
        }

        /// <summary>
        /// Returns the dictionary the service builds from the given category table and search text.
        /// An empty search string is passed through unchanged.
        /// </summary>
        public Dictionary<int, int> GetSearchSortInfo(DataTable allSysSortDT, string searchStr)
        {
            return _gsbService.GetUserNewGatherSortLst(allSysSortDT, searchStr);
        }

        public bool IsServiceOrder()
        {
            return ToolServer.RenrafenData.ServiceIsOrder(CommonData.ToolCode);
        }

        /// <summary>
        /// errorInfo is set to empty before anything else, so callers get a non-null string.
        /// </summary>
        public void GatherSortBrandBySIds(IList<int> sIds, string brandSepChar, out string errorInfo)
        {
            errorInfo = string.Empty;
            // The bar starts at 0 of 1 with the "mining brand info from Taobao" task text. Later
            // ProgressChanged events replace these values.
            ProgressBarViewEntity viewEntity = new ProgressBarViewEntity()
            {
                MaxValue = 1,
                CurValue = 0,
                TaskInfo = "正在从淘宝平台上挖掘品牌信息，请稍候...",
            };
            viewEntity.ProgressInfo = string.Format("共{0}个类目，已挖掘{1}个，剩余{2}个", viewEntity.MaxValue, viewEntity.CurValue, viewEntity.MaxValue - viewEntity.CurValue);

            // The bar is shown before StartGather so that progress events raised by the service
            // find it in place.
            _mainGatherSortBrandView.InitialProgressBar(viewEntity.TaskInfo, viewEntity.MaxValue, viewEntity.CurValue);
            _gsbService.StartGather(sIds, brandSepChar);
        }
        #endregion

        #region 私有方法
        void _gsbService_GatherSortIdProgressChanged(ProgressBarViewEntity viewEntity)
        {
            _mainGatherSortBrandView.ShowCurrentProgress(viewEntity);
        }

        /// <summary>
        /// The bar is hidden whatever successCount and failureCount hold. Neither value reaches the
        /// view here.
        /// </summary>
        void _gsbService_GatherSortIdCompleted(int successCount, int failureCount)
        {
            _mainGatherSortBrandView.HideProgressBar();
        }
        #endregion
    }
}
