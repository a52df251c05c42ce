/*
 * Loads and saves the selling-point text of items kept in Sp_item. GetSpItemList reads each
 * requested item by key, asking only for the id, name and sellpoint columns, and keeps the rows
 * found that have a positive Id. SaveChange writes the edited entities back by key in one
 * transaction. On any exception it logs, rolls back and rethrows, so none of the batch is
 * committed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    /// <summary>
    /// 淘宝宝贝卖点Dao
    /// </summary>
    public class SellPointTaobaoDao : CommonBaseDao, ISellPointTaobaoDao
    {
        #region
        /// <summary>
        /// 表数据获取 Sp_item
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        public IList<Sp_item> GetSpItemList(IList<int> itemIdList)
        {
            IList<Sp_item> result = new List<Sp_item>();
            if (itemIdList == null || itemIdList.Count <= 0)
            {
                return result;
            }
            var ss = this.Session;
            Sp_item spItem;
            foreach (int itemId in itemIdList)
            {
                spItem = ss.GetEntityByKey<Sp_item>(itemId, "id", "name", "sellpoint");
                // Ids with no row are left out, so the result can be shorter than the input list.
                if (spItem != null && spItem.Id > 0)
                {
                    result.Add(spItem);
                }
            }
            return result;
        }

        /// <summary>
        /// 更改数据保存至数据库 - Sp_item
        /// </summary>
        /// <param name="sp_itemList"></param>
        public void SaveChange(IList<Sp_item> sp_itemList)
        {
            if (sp_itemList == null || sp_itemList.Count <= 0)
            {
                return;
            }
            var ss = this.Session;
            try
            {
                // One transaction covers the whole list, so a failure on any item also discards
                // the updates made before it.
                ss.BeginTransaction();
                foreach (Sp_item spItem in sp_itemList)
                {
                    ss.UpdateByKey(spItem);
                }
                ss.Commit();
            }
            catch (Exception ex)
            {
                CommonUtil.Log.WriteLog(ex);
                ss.Rollback();
                throw ex;
            }
        }
        #endregion
    }
}
