/*
 * Loads items' price-rise data and writes it back for a Taobao batch edit. GetItemList reads each
 * id by key with only the id, name and priceRise columns. It skips lookups that come back null or
 * with a non-positive Id. UpdateItemList writes the list in one transaction, and on failure it
 * logs, rolls back and rethrows.
 */
using System;
using System.Collections.Generic;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using System.Collections;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    internal class PriceRiseTaobaoDao :CommonBaseDao,IPriceRiseTaobaoDao
    {
        #region IPriceRiseTaobaoDao 成员
        /// <summary>
        /// 根据itemid获得商品
        /// </summary>
        /// <param name="itemIds">商品Id</param>
        /// <returns></returns>
        public IList<Sp_item> GetItemList(IList<int> itemIds)
        {
            IList<Sp_item> list = new List<Sp_item>();
            if (itemIds == null || itemIds.Count <= 0)
            {
                // Null or empty ids give an empty list rather than null.
                return list;
            }
            foreach (int itemId in itemIds)
            {
                // Each id costs one keyed lookup that reads only id, name and priceRise.
                Sp_item model = Session.GetEntityByKey<Sp_item>(itemId, "id", "name", "priceRise");                
                if (model != null && model.Id > 0)
                {
                    list.Add(model);
                }
            }

            return list;
        }

        /// <summary>
        /// 更新Sp_item
        /// </summary>
        /// <param name="list">Sp_item对象</param>
        public void UpdateItemList(IList<Sp_item> list)
        {
            // An empty or null list returns before a transaction is opened.
            if (list == null || list.Count <= 0)
            {
                return;
            }
            Session session = this.Session;

            try
            {
                // Updates run inside one transaction, so either every item is saved or, after an
                // exception, none are.
                session.BeginTransaction();

                foreach (Sp_item model in list)
                {
                    session.UpdateByKey<Sp_item>(model);
                }

                session.Commit();
            }
            catch (System.Exception e)
            {
                Log.WriteLog(e);
                session.Rollback();
                throw e;
            }
        }
        #endregion
    }
}
