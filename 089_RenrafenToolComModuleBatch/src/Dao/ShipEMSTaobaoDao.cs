/*
 * Reads items by key, keeping only id, name and shipEMS, and saves a list of items by key as a
 * single transaction, using the Session inherited from the base DAO.
 */
using System;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Dao;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Batch.Dao {
    /// <summary>
    /// 淘宝宝贝邮费DAO
    /// </summary>
    internal class ShipEMSTaobaoDao : CommonBaseDao,IShipEMSTaobaoDao {
        #region IShipEMSTaobaoDao 成员

        /// <summary>
        /// 获取商品列表
        /// </summary>
        /// <param name="itemIds"></param>
        /// <returns></returns>
        public IList<Sp_item> GetItemList(IList<int> itemIds) {
            IList<Sp_item> list = new List<Sp_item>();
            // Null or empty id lists give back an empty list rather than null.
            if (itemIds == null || itemIds.Count <= 0) {
                return list;
            }
            Session session = Session;
            foreach (int itemId in itemIds) {
                // Each id costs its own lookup, and duplicate ids yield duplicate entries.
                Sp_item item = session.GetEntityByKey<Sp_item>(itemId, new string[] { "id", "name", "shipEMS" });
                // Ids that match nothing, or give an Id of zero or less, are skipped.
                if (item != null && item.Id > 0) {
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// 更新商品列表
        /// </summary>
        /// <param name="list"></param>
        public void UpdateItemList(IList<Sp_item> list) {
            if (list == null || list.Count <= 0) {
                return;
            }
            Session session = Session;
            try {
                // The updates commit together: a failure is logged, the whole batch is rolled back
                // and the exception is rethrown.
                session.BeginTransaction();
                foreach (Sp_item item in list) {
                    session.UpdateByKey(item);
                }
                session.Commit();
            }
            catch (Exception e) {
                Log.WriteLog(e);
                session.Rollback();
                throw e;
            }
        }

        #endregion
    }
}
