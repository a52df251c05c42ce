/*
 * Reads and saves each platform's export defaults through the DAO. Reading never returns null, and
 * saving stamps the modification time before handing the record to the DAO.
 */
using System;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IDao;
using Renrafen.Tool.BookGather.IService;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.Service
{
    /// <summary>
    /// 导出默认值设置
    /// </summary>
    public class ExportTaobaoSetService : IExportTaobaoSetService, IServiceBase
    {
        private IExportTaobaoSetDao _exportTaobaoSetDao;

        public ExportTaobaoSetService(IExportTaobaoSetDao exportTaobaoSetDao)
        {
            _exportTaobaoSetDao = exportTaobaoSetDao;
        }

        /// <summary>
        /// 平台的导出默认值；还没有设置时为该平台的一条新记录（未保存）
        /// </summary>
        public Sp_exportDefaultValueItem GetSpExprotDefaultValueBySysId(int sysId)
        {
            Sp_exportDefaultValueItem item = _exportTaobaoSetDao.GetSpExprotDefaultValueBySysId(sysId);
            // A missing record is replaced by a new entity, so callers can bind to the result
            // without a null check.
            if (item == null)
            {
                item = new Sp_exportDefaultValueItem();
            }
            // A record without a positive Sysid gets the requested id and a stock of 1. For
            // example, sysId 9 with no saved row returns Sysid 9 and Nums 1.
            if (item.Sysid <= 0)
            {
                item.Sysid = sysId;
                item.Nums = 1;
            }
            return item;
        }

        public void UpdateSp_exprotDefaultValueItemBySysId(Sp_exportDefaultValueItem spExportDefault)
        {
            // The caller's object is changed in place, so the caller sees the new Modifytime after
            // the save.
            spExportDefault.Modifytime = DateTime.Now;
            _exportTaobaoSetDao.UpdateSp_exprotDefaultValueItemBySysId(spExportDefault);
        }
    }
}
