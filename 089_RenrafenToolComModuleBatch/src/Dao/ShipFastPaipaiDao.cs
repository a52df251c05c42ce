using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    internal class ShipFastPaipaiDao : CommonBaseDao, IShipFastPaipaiDao
    {
        /// <summary>
        /// 获取拍拍商品列表
        /// </summary>      
        public IList<Sp_item> GetItemList(IList<int> itemIds)
        {
            IList<Sp_item> itemList = new List<Sp_item>();
            if (itemIds == null || itemIds.Count <= 0)
            {
                return itemList;
            }
            Session session = Session;
            foreach (var itemId in itemIds)
            {
                // Only id, name and shipFast are loaded. Ids with no row are skipped, so the
                // result can be shorter than the input.
                Sp_item item = session.GetEntityByKey<Sp_item>(itemId
                    , new[] 
                        {
                            "id"
                            ,"name"
                            ,"shipFast"
                        }
                );
                if (item != null && item.Id > 0)
                {
                    itemList.Add(item);
                }
            }
            return itemList;
        }

        /// <summary>
        /// 修改拍拍商品列表
        /// </summary>      
        public void UpdateItemList(IList<Sp_item> list)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }
            Session session = Session;
            try
            {
                // One transaction covers all items, so a failed update also undoes the earlier
                // ones, and then the error is rethrown.
                session.BeginTransaction();
                foreach (var item in list)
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
