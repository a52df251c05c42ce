/*
 * Loads items' price-rise data and writes it back for a Paipai batch edit. GetItemList fetches
 * each id by key with only the id, name and priceRise columns. For null or empty input it returns
 * an empty list. UpdateItemList writes the given items inside one transaction, and on any failure
 * it rolls back and rethrows.
 */
using System;
using System.Collections.Generic;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Batch.IDao;
using System.Collections;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    internal class PriceRisePaipaiDao : CommonBaseDao, IPriceRisePaipaiDao
    {
        #region IPriceRisePaipaiDao 成员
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
                return list;
            }
            foreach (int itemId in itemIds)
            {
                // There is one keyed lookup per id. Items are loaded with a partial column list,
                // so only id, name and priceRise are filled.
                Sp_item model = Session.GetEntityByKey<Sp_item>(itemId, "id", "name", "priceRise");                
                // Lookups that return null or a non-positive Id are dropped, so the result may
                // hold fewer items than the ids given.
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
            if (list == null || list.Count <= 0)
            {
                return;
            }
            Session session = this.Session;

            try
            {
                // All items are updated under a single transaction, so a failure partway leaves
                // none of them changed.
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
                // The exception is logged and rolled back first, then rethrown for the caller.
                throw e;
            }
        }
        #endregion
    }
}
