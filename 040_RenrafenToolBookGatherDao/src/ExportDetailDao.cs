/*
 * Reads download records: getList(state) returns rows with the given state, leaving out two kinds
 * of filtered records, and getList() returns every row. Both hand back an empty list in place of a
 * null or empty result.
 */
using System.Collections.Generic;
using Renrafen.Tool.BookGather.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.Common;

namespace Renrafen.Tool.BookGather.Dao
{
   public  class ExportDetailDao : CommonBaseDao, IExportDetailDao
    {
        
            /// <summary>
            /// 查询导出记录
            /// </summary>
            /// <param name="state">处理状态</param>
            /// <returns>state 导出记录</returns>
            public IList<Sp_DownloadRecord> getList(int state)
            {
                var session = Session;
                // Rows whose Tdescribe is 'isbn过滤' or '违禁词过滤' are left out, and the state is bound
                // through {0}.
                var datas = session.GetEntityListByWhere<Sp_DownloadRecord>(" state={0} and (Tdescribe!='isbn过滤' and Tdescribe!='违禁词过滤')", state);
                if (datas == null || datas.Count == 0)
                {
                    return new List<Sp_DownloadRecord>();
                }

                return datas;
            }

            /// <summary>
            /// 查询导出记录
            /// </summary>
            /// <returns>导出记录</returns>
            public IList<Sp_DownloadRecord> getList()
            {
                var session = Session;
                // GetAllEntity applies no state or description filter.
                var datas = session.GetAllEntity<Sp_DownloadRecord>();
                if (datas == null || datas.Count == 0)
                {
                    return new List<Sp_DownloadRecord>();
                }
                return datas;
            }
    }
}
