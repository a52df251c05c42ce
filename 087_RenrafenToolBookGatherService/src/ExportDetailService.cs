/*
 * Read-only service over the download records of gathered books. Both methods pass straight
 * through to the injected DAO, and the service keeps no state beyond that DAO reference.
 */
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IDao;
using Renrafen.Tool.BookGather.IService;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.Service
{
    /// <summary>
    /// 下载明细：图书的下载记录
    /// </summary>
    public class ExportDetailService : IExportDetailService, IServiceBase
    {
        private IExportDetailDao _exportDetailDao;

        public ExportDetailService(IExportDetailDao exportDetailDao)
        {
            _exportDetailDao = exportDetailDao;
        }

        public IList<Sp_DownloadRecord> getList()
        {
            return _exportDetailDao.getList();
        }

        /// <summary>
        /// The state is passed to the DAO unchanged. ExportFinishService.FailExcel calls this with
        /// 0 to fetch the records that did not download.
        /// </summary>
        public IList<Sp_DownloadRecord> getList(int state)
        {
            return _exportDetailDao.getList(state);
        }
    }
}
