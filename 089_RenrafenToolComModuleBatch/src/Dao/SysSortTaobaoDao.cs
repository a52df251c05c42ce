using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    /// <summary>
    /// 商品淘宝系统类别数据访问层实现
    /// </summary>
    internal class SysSortTaobaoDao : CommonBaseDao, ISysSortTaobaoDao
    {
        #region ISysSortTaobaoDao 成员

        public IList<Sp_item> GetSpItemList(IList<int> itemIds)
        {
            IList<Sp_item> spItemList = new List<Sp_item>();
            if (itemIds == null || itemIds.Count <= 0) { return spItemList; }
            foreach(int id in itemIds)
            {
                // Ids with no row, or whose row has Id 0, are skipped, so the result can be
                // shorter than itemIds and positions need not line up.
                Sp_item entity = this.Session.GetEntityByKey<Sp_item>(id,"id","name","shopSortNames");
                if (entity != null && entity.Id > 0)
                {
                    spItemList.Add(entity); 
                }
            }
            return spItemList;
        }

        /// <summary>
        /// 获取商品系统类别列列表(Sp_sysSort)
        /// </summary>
        /// <returns></returns>
        public IList<Sp_sysSort> GetSpSysSortList(IList<int> itemIdList)
        {
            //变量声明
            IList<Sp_sysSort> spSysSortList = new List<Sp_sysSort>();
            if (itemIdList == null || itemIdList.Count <= 0) { return spSysSortList; }
            //业务逻辑处理
            foreach (var id in itemIdList)
            {
                // Only the first sort row per item is kept, and items without one are skipped, so
                // ids and results need not match one to one.
                Sp_sysSort spSysSort = this.Session.GetFristEntityByWhere<Sp_sysSort>("itemId={0}",id);
                if (spSysSort != null && spSysSort.Id > 0){spSysSortList.Add(spSysSort);}
            }
            //返回变量
            return spSysSortList;
        }

        /// <summary>
        /// 保存批量编辑后的新值
        /// </summary>
        /// <param name="spSysSortList">要更新的数据集合</param>
        public void SaveChange(IList<Sp_sysSort> spSysSortList)
        {
            if (spSysSortList == null || spSysSortList.Count < 0) { return; }
            Session session = this.Session;
            try
            {
                // All updates share one transaction; a failure logs, rolls back every row and
                // throws on.
                session.BeginTransaction();
                foreach (Sp_sysSort entity in spSysSortList)
                {
                    //调用数据操作访问层基类方法更新记录
                    session.UpdateByWhere<Sp_sysSort>(entity,"itemId={0}",entity.Itemid);
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                session.Rollback();
                throw ex;
            }
        }

        #endregion
    }
}
