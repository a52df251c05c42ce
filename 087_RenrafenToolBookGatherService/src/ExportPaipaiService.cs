/*
 * Hands the export of converted items to a shared export-package service and relays that service's
 * progress and completion events under this service's own event types. StartExport keeps only
 * items with a positive Id and raises the initialization event with that count. For an empty list
 * it completes at once with 0/0; otherwise it sends the ids to the shared service. The shared
 * service is fetched lazily on the first real export and its events are wired at that moment, so
 * later callbacks arrive through the two private handlers.
 */
using System.Collections.Generic;
using Renrafen.Tool.BookGather.Common;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IDao;
using Renrafen.Tool.BookGather.IService;
using Renrafen.ToolBox.Common;
using ExportSysEnum = Renrafen.Tool.ComModule.Export.ViewEntity.SysEnum;
using IExportPackageService = Renrafen.Tool.ComModule.Export.IService.IExportPackageService;

namespace Renrafen.Tool.BookGather.Service
{
    /// <summary>
    /// 导出拍拍助理数据包：由公共导出模块（092 ExportPackageService）按拍拍格式导出转换好的拍拍商品
    /// </summary>
    public class ExportPaipaiService : IExportPaipaiService, IServiceBase
    {
        private IExportPaipaiDao _exportPaipaiDao;

        private IExportPackageService _exportPackageService;

        public event ImportCompletedEventHandler IExportCompleted;

        public event ProgressChangedEventHandler ProgressChanged;

        public event ProgressChangedInitialization progressChangedInitialization;

        public ExportPaipaiService(IExportPaipaiDao exportPaipaiDao)
        {
            _exportPaipaiDao = exportPaipaiDao;
            _exportPaipaiDao.ToolCode = CommonData.ToolCode;
        }

        /// <summary>
        /// The service is created once and cached. Its event handlers are subscribed only on this
        /// first fetch, so repeated exports never subscribe them twice.
        /// </summary>
        private IExportPackageService ExportPackageService
        {
            get
            {
                if (_exportPackageService == null)
                {
                    _exportPackageService = ObjectGetter.GetService<IExportPackageService>();
                    _exportPackageService.ToolCode = CommonData.ToolCode;
                    _exportPackageService.ProgressChanged += ExportPackageService_ProgressChanged;
                    _exportPackageService.IExportCompleted += ExportPackageService_IExportCompleted;
                }
                return _exportPackageService;
            }
        }

        /// <summary>
        /// 转换好的拍拍商品
        /// </summary>
        public IList<Sp_item> GetList()
        {
            return _exportPaipaiDao.GetList();
        }

        /// <summary>
        /// 导出商品（公共导出模块在它的线程中导出），结束时触发 IExportCompleted
        /// </summary>
        public void StartExport(SysEnum sysType, IList<Sp_item> itemList, string fileName, string photoPath, int freightTemplateId)
        {
            List<int> itemIdList = new List<int>();
            if (itemList != null)
            {
                foreach (Sp_item item in itemList)
                {
                    // Items without a positive Id, such as unsaved ones with Id 0, are dropped, so
                    // MaxValue counts only the ids actually sent.
                    if (item.Id > 0)
                    {
                        itemIdList.Add(item.Id);
                    }
                }
            }
            ProgressBarViewEntity viewEntity = new ProgressBarViewEntity();
            viewEntity.MaxValue = itemIdList.Count;
            viewEntity.TaskInfo = "正在导出拍拍助理数据包";
            viewEntity.ProgressInfo = string.Empty;
            if (progressChangedInitialization != null)
            {
                progressChangedInitialization(viewEntity);
            }
            if (itemIdList.Count <= 0)
            {
                // Completion is raised directly so callers' finish logic still runs although the
                // shared service is never touched. For example, a null or empty itemList gives
                // IExportCompleted(0, 0).
                ExportPackageService_IExportCompleted(0, 0);
                return;
            }
            ExportPackageService.StartExport(ExportSysEnum.PaiPai, itemIdList, fileName, photoPath, 0);
        }

        private void ExportPackageService_ProgressChanged(Renrafen.Tool.ComModule.Export.ViewEntity.ProgressBarViewEntity exportViewEntity)
        {
            if (ProgressChanged != null)
            {
                // A new view entity is built for each report. TaskInfo carries this service's own
                // text, while MaxValue, CurValue and ProgressInfo are copied from the shared
                // service's entity.
                ProgressBarViewEntity viewEntity = new ProgressBarViewEntity();
                viewEntity.MaxValue = exportViewEntity.MaxValue;
                viewEntity.CurValue = exportViewEntity.CurValue;
                viewEntity.TaskInfo = "正在导出拍拍助理数据包";
                viewEntity.ProgressInfo = exportViewEntity.ProgressInfo;
                ProgressChanged(viewEntity);
            }
        }

        /// <summary>
        /// StartExport also calls this for the empty case, so listeners see one completion path
        /// whether or not the shared service ran.
        /// </summary>
        private void ExportPackageService_IExportCompleted(int successCount, int failureCount)
        {
            if (IExportCompleted != null)
            {
                IExportCompleted(successCount, failureCount);
            }
        }
    }
}
