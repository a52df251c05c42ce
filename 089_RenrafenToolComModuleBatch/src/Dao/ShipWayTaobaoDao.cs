/*
 * Reads chosen item rows one key at a time and writes item rows back inside one transaction.
 * GetItemList asks the session for only the id, name, shipWayname and shopId columns of each key,
 * so the entities it returns are partial. UpdateItemList passes each entity to UpdateByKey, so the
 * entities it receives must carry their Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    class ShipWayTaobaoDao : CommonBaseDao, IShipWayTaobaoDao
    {
        /// <summary>
        /// 获取商品单个属性列表
        /// </summary>
        /// <param name="itemIds">商品编号列表</param>
        /// <returns>商品对象列表</returns>
        public IList<Sp_item> GetItemList(IList<int> itemIds)
        {
            IList<Sp_item> list = new List<Sp_item>();
            // Null or empty input gives back the new empty list, not null, so callers can loop
            // over the result without a null check.
            if (itemIds == null || itemIds.Count <= 0)
            {
                return list;
            }
            Session session = this.Session;
            Sp_item e = null;
            // There is one lookup per id. A duplicate id gives a duplicate entry. An id with no
            // row, or an entity whose Id is not positive, is skipped.
            foreach (int id in itemIds)
            {
                e = session.GetEntityByKey<Sp_item>(id, new string[] { "id", "name", "shipWayname", "shopId"});
                if (e != null && e.Id > 0)
                {
                    list.Add(e);
                }
            }
            return list;
        }

        /// <summary>
        /// 更新商品对象列表
        /// </summary>
        /// <param name="list">商品对象列表</param>
        public void UpdateItemList(IList<Sp_item> list)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }
            Session session = this.Session;
            try
            {
                // All updates share one transaction. If any UpdateByKey fails, the error is
                // logged, the updates already made in this call are rolled back, and the exception
                // is thrown again to the caller.
                session.BeginTransaction();
                foreach (Sp_item item in list)
                {
                    session.UpdateByKey<Sp_item>(item);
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
    }
}
