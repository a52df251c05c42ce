/*
 * Writes one discount text onto many Sp_item rows in a single transaction, so that either every
 * listed item gets the new Discount or the batch is rolled back after an exception. The error is
 * logged before the rollback and then rethrown to the caller.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    /// <summary>
    ///  拍拍优惠说明Dao层
    /// </summary>
    internal class DiscountPaipaiDao : CommonBaseDao, IDiscountPaipaiDao
    {
        #region IDiscountPaipaiDao 成员
        /// <summary>
        /// 修改发布到拍拍的商品优惠信息
        /// </summary>
        /// <param name="itemIds"></param>
        /// <param name="editValue"></param>
        public void Save(IList<int> itemIds, string editValue)
        {
            // A null or empty id list, or an empty discount text, returns without opening a
            // transaction.
            if (itemIds == null || itemIds.Count == 0 || string.IsNullOrEmpty(editValue))
            {
                return;
            }
            var ss = this.Session;
            try
            {
                ss.BeginTransaction();
                Sp_item item;
                foreach (int itemID in itemIds)
                {
                    // Each item gets a fresh entity that holds only the new Discount. The row to
                    // change is chosen by itemID, which is passed to UpdateByKey separately from
                    // the entity.
                    item = new Sp_item();
                    item.Discount = editValue;
                    ss.UpdateByKey(item, itemID);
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
