/*
 * Reads and writes items for a batch edit of the newOrOld field, with the same logic as the Paipai
 * counterpart. GetItemList loads each id through the shared Session, limited to id, name and
 * newOrOld, and skips ids it cannot find. UpdateItemList saves every entity by key in a single
 * transaction.
 */
using System;
using System.Collections.Generic;

using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    /// <summary>
    /// 批量修改数据操作对象
    ///淘宝-新旧程度  
    /// </summary>
    class NewOrOldTaobaoDao : CommonBaseDao, INewOrOldTaobaoDao
    {

        #region INewOrOldTaobaoDao 成员

        /// <summary>
        /// 得到商品列表
        /// </summary>
        /// <param name="itemIds"></param>
        /// <returns></returns>
        public IList<Sp_item> GetItemList(IList<int> itemIds)
        {
            // This is built before the guard, so callers always get a list back, even for null or
            // empty input.
            IList<Sp_item> rt = new List<Sp_item>();

            if (null == itemIds || itemIds.Count <= 0)
            {
                return rt;
            }

            // Each id needs its own lookup and results keep the input order; a repeated id yields
            // the item twice.
            foreach (int itemId in itemIds)
            {
                //得到商品
                Sp_item item = Session.GetEntityByKey<Sp_item>(itemId, "id", "name", "newOrOld");
                if (null == item || item.Id <= 0)
                {
                    continue;
                }

                rt.Add(item);
            }

            return rt;
        }

        /// <summary>
        /// 更新商品列表
        /// </summary>
        /// <param name="list"></param>
        public void UpdateItemList(IList<Sp_item> list)
        {
            if (null == list || list.Count <= 0)
            {
                return;
            }

            // A single Session reference is kept, so the transaction is begun, committed and
            // rolled back on one object.
            var session = Session;
            try
            {
                session.BeginTransaction();

                foreach (var entity in list)
                {
                    session.UpdateByKey<Sp_item>(entity);
                }

                session.Commit();
            }
            catch (Exception ex)
            {
                // The exception is logged before the rollback. The whole batch is undone and the
                // exception is thrown again.
                Log.WriteLog(ex);
                session.Rollback();

                throw ex;
            }
        }

        #endregion
    }
}
