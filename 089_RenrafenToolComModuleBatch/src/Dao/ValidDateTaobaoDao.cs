/*
 * Reads and writes Sp_item rows for a batch of item ids. GetSpItemList loads one id at a time,
 * taking just id, name and validDate. SaveChange updates the given items by key within a single
 * transaction.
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
    internal class ValidDateTaobaoDao : CommonBaseDao, IValidDateTaobaoDao
    {
        /// <summary>
        /// 获取商品信息SP_iterm表
        /// </summary>
        /// <param name="itemIds"></param>
        /// <returns></returns>
        public IList<Sp_item> GetSpItemList(IList<int> itemIds)
        {
            IList<Sp_item> resultList = new List<Sp_item>();

            if (itemIds == null || itemIds.Count <= 0)
            {
                return resultList;
            }

            // The property is read only once, since every read creates a fresh Session; the loop
            // reuses that one instance.
            var session = this.Session;
            Sp_item item;
            foreach (var itemId in itemIds)
            {
                item = session.GetEntityByKey<Sp_item>(itemId, new string[] { "id", "name", "validDate" });
                // Missing rows and rows whose Id is not positive are skipped, so the caller may
                // get fewer items than ids.
                if (item != null && item.Id > 0)
                {
                    resultList.Add(item);
                }
            }

            return resultList;
        }

        public void SaveChange(IList<Sp_item> spItemList)
        {
            if (spItemList == null || spItemList.Count <= 0)
            {
                return;
            }

            var session = Session;

            try
            {
                // Begin, the updates and Commit must run on this same session; on any failure the
                // exception is logged, the work is rolled back, and the exception is thrown again.
                session.BeginTransaction();
                foreach (Sp_item item in spItemList)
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
