/*
 * Declares per-sort property download: two void steps keyed by sysSortId, plus
 * ReDownloadSortProperty, which reports a bool, unlike the void method of the same name on
 * IProductDataService.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IService.ToolServer;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.IService.ToolServer
{
    interface IDownloadOrUpdatePropertyService : IServiceBase
    {
        void DownloadOrUpdateSysProperty(int sysSortId);

        void DownloadOrUpdatePropertyDefaultValue(int sysSortId);

        /// <summary>
        /// 重新下载SortProperty
        /// </summary>
        /// <param name="sortId"></param>
        bool ReDownloadSortProperty(int sortId);
    }
}
