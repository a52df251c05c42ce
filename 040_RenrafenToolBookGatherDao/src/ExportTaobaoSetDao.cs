/*
 * Saves and reads one platform's export default values, keyed by sysId. The update replaces the
 * platform's rows, and the getter always returns an entity, a new empty one when nothing is found.
 */
using Renrafen.Tool.BookGather.IDao;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.DataUtil;

namespace Renrafen.Tool.BookGather.Dao
{
   public  class ExportTaobaoSetDao:CommonBaseDao,IExportTaobaoSetDao
    {
       /// <summary>
       /// 更新导出默认值-按照平台
       /// </summary>
       /// <param name="spExportDefault">默认值item</param>
        public void UpdateSp_exprotDefaultValueItemBySysId(Sp_exportDefaultValueItem spExportDefault)
       {
           Session session = Session;
           if (session != null)
           {
               // Deleting every row with this sysId before the insert leaves the newly saved
               // values as the only row for that sysId. The delete and insert run without a
               // transaction.
               session.DeleteByWhere<Sp_exportDefaultValueItem>("sysId={0}",spExportDefault.Sysid);
               session.Insert<Sp_exportDefaultValueItem>(spExportDefault);
           }
        }


        /// <summary>
        /// 获取Sp_exprotDefaultValueItem
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
      public Sp_exportDefaultValueItem GetSpExprotDefaultValueBySysId(int sysId)
        {
            Session session = Session;
            if (session != null)
            {
                Sp_exportDefaultValueItem data = session.GetFristEntityByWhere<Sp_exportDefaultValueItem>("sysId={0}", sysId);
                if (data == null)
                {
                    // An unfilled new entity is returned for a missing row, so callers need no
                    // null check.
                    return new Sp_exportDefaultValueItem();
                }
                return data;
            }
            return new Sp_exportDefaultValueItem();
        }
       
    }
}
