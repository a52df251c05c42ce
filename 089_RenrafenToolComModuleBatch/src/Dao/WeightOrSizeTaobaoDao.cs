/*
 * Loads products one key lookup per id, reading only the id, name, weight, size and shopId
 * columns, and writes a batch of products back inside a single transaction. On a failed update the
 * transaction is rolled back and the exception is logged and rethrown.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    /// <summary>
    /// 批量修改重量尺寸Dao实现
    /// </summary>
    class WeightOrSizeTaobaoDao : CommonBaseDao, IWeightOrSizeTaobaoDao
    {
        /// <summary>
        /// 根据产品Id集合查询产品集合
        /// </summary>
        /// <param name="itemIds">产品Id集合</param>
        /// <returns>产品信息集合</returns>
        public IList<Sp_item> GetItemList(IList<int> itemIds)
        {
            IList<Sp_item> list=new List<Sp_item>();
            // A null or empty id list gives an empty list without touching the session.
            if (itemIds==null || itemIds.Count<=0)
            {
                return list;
            }
            foreach (var id in itemIds)
            {
                // Each id costs one lookup, so n ids mean n queries; only the listed columns are
                // requested.
                var item = this.Session.GetEntityByKey<Sp_item>(id, "id", "name", "weight", "size", "shopId");
                // Ids with no row, or a row whose Id is not positive, are left out, so the result
                // can be shorter than the input.
                if (item!=null && item.Id>0)
                {
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// 更新产品集合
        /// </summary>
        /// <param name="list">产品集合</param>
        public void UpdateItemList(IList<Sp_item> list)
        {
            // Nothing to save means no transaction is opened.
            if (list==null||list.Count<=0)
            {
                return;
            }
            Session session = this.Session;
            try
            {
                // All updates share one transaction, so either every product in the list is saved
                // or, after a failure, none are.
                session.BeginTransaction();
                foreach (var item in list)
                {
                    session.UpdateByKey<Sp_item>(item);
                }
                session.Commit();
            }
            catch (System.Exception Ex)
            {
                // The error is logged before the rollback and rethrown afterwards, so the caller
                // still sees the failure.
                Log.WriteLog(Ex);
                session.Rollback();
                throw Ex;
            }
        }
    }
}
