/*
 * Stores and reads the tables of one Taobao item: the main row plus content, food security,
 * pictures, shop sorts, system sort, properties and sell properties, linked by itemId.
 * CreateTestItem inserts the main row returned by Clone with Del set to 1, then uses its new Id
 * for every child row, all in one transaction. UpdateTestItem later sets Del to 0, while
 * DeleteTestItem removes the main row and all its child rows. UpdateItem rewrites an existing item
 * in one transaction, upserting single rows by the first matching Id and replacing the list tables
 * wholesale. Each public method draws a new Session from the base class, so ToolCode must be set
 * beforehand.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.IDao;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
namespace Renrafen.Tool.ComModule.Item.Dao
{
    internal class ItemTaobaoDao : CommonBaseDao, IItemTaobaoDao
    {
        #region IItemTaobaoDao成员
        /// <summary>
        /// 查询物料
        /// </summary>
        /// <param name="itemId">物料ID</param>
        /// <returns></returns>
        public Sp_item GetItem(int itemId)
        {
            Session session = Session; return session.GetEntityByKey<Sp_item>(itemId);
        }

        /// <summary>
        /// 查询图片
        /// </summary>
        /// <param name="itemId">物料ID</param>
        /// <returns></returns>
        public IList<Sp_pictures> GetSpPicturesList(int itemId)
        {
            Session session = Session;
            return session.GetEntityListByWhere<Sp_pictures>("itemId={0}", itemId);
        }


        /// <summary>
        /// 查询商铺信息
        /// </summary>
        /// <param name="itemId">物料ID</param>
        /// <returns></returns>
        public Sys_shop GetSysShop(int itemId)
        {
            Session session = Session;
            // A missing item gives null. Otherwise the shop is resolved by the item's Shopid
            // through ToolServer.ShopData rather than this session.
            Sp_item item = GetItem(itemId);
            if (item != null)
            {
                return ToolServer.ShopData.GetShopById(item.Shopid);
            }
            return null;
        }

        /// <summary>
        /// 查询物料内容
        /// </summary>
        /// <param name="itemId">物料ID</param>
        /// <returns></returns>
        public string GetContent(int itemId)
        {
            Session session = Session;
            // Only the Content column is loaded, and a missing row gives an empty string instead
            // of null.
            Sp_itemContent content = session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", new object[] { itemId }, new string[] { "Content" });
            if (content != null)
            {
                return content.Content;
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取系统分类
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public int GetSysSortId(int itemId)
        {
            Session session = Session;
            // Only Syssortid is loaded, and 0 means the item has no system sort row.
            Sp_sysSort sysSort = session.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", new object[] { itemId }, new string[] { "Syssortid" });
            if (sysSort != null)
            {
                return sysSort.Syssortid;
            }
            return 0;
        }

        /// <summary>
        /// 查询属性
        /// </summary>
        /// <param name="itemId">物料ID</param>
        /// <returns></returns>
        public IList<Sp_property> GetSpPropertyList(int itemId)
        {
            Session session = Session;
            return session.GetEntityListByWhere<Sp_property>("itemId={0}", itemId);
        }

        /// <summary>
        /// 查询食品安全
        /// </summary>
        /// <param name="itemId">物料ID</param>
        /// <returns></returns>
        public Sp_foodSecurity GetFoodSecurity(int itemId)
        {
            Session session = Session;
            // The first matching food security row is returned.
            return session.GetFristEntityByWhere<Sp_foodSecurity>("itemId={0}", itemId);
        }

        /// <summary>
        /// 查询销售属性
        /// </summary>
        /// <param name="itemId">物料ID</param>
        /// <returns></returns>
        public IList<Sp_sellProperty> GetSpSellPropertyList(int itemId)
        {
            Session session = Session;
            return session.GetEntityListByWhere<Sp_sellProperty>("itemId={0}", itemId);
        }

        /// <summary>
        /// Returns the new item id, or 0 when no main row is supplied. The main row is inserted
        /// first because its generated Id becomes the itemId for every child insert. Child parts
        /// that are null or empty are skipped by their helpers.
        /// </summary>
        public int CreateTestItem(ItemTaobaoTablesInfo itemTaobaoTablesInfo)
        {
            if (itemTaobaoTablesInfo == null || itemTaobaoTablesInfo.SpItem == null)
            {
                return 0;
            }
            Session session = Session;
            //执行物料主表信息
            int itemId = 0;
            try
            {
                session.BeginTransaction();
                itemId = InsertSpItem(session, itemTaobaoTablesInfo.SpItem);
                InsertSpItemContent(session, itemTaobaoTablesInfo.SpItemContent, itemId);
                InsertSpFoodSecurity(session, itemTaobaoTablesInfo.SpFoodSecurity, itemId);
                InsertSpPicturesList(session, itemTaobaoTablesInfo.SpPicturesList, itemId);
                InsertSpShopSortList(session, itemTaobaoTablesInfo.SpShopSortList, itemId);
                InsertSpSysSort(session, itemTaobaoTablesInfo.SpSysSort, itemId);
                InsertSpPropertyList(session, itemTaobaoTablesInfo.SpPropertyList, itemId);
                InsertSpSellPropertyList(session, itemTaobaoTablesInfo.SpSellPropertyList, itemId);
                session.Commit();
            }
            catch (Exception ex)
            {
                // On any failure the error is logged, every insert in the transaction is rolled
                // back, and the exception is rethrown, so no id is returned for a partly written
                // item.
                Log.WriteLog(ex);
                session.Rollback();
                throw ex;
            }
            return itemId;
        }

        /// <summary>
        /// 删除测试物料
        /// </summary>
        /// <param name="testItemId">测试物料ID</param>
        public void DeleteTestItem(int testItemId)
        {
            // There is no id check. The main row is deleted by key and the seven child tables by
            // itemId inside one transaction. Tables without rows for the id simply delete nothing.
            Session session = Session;
            try
            {
                session.BeginTransaction();
                session.DeleteByKey<Sp_item>(testItemId);
                session.DeleteByWhere<Sp_itemContent>("itemId={0}", testItemId);
                session.DeleteByWhere<Sp_sellProperty>("itemId={0}", testItemId);
                session.DeleteByWhere<Sp_property>("itemId={0}", testItemId);
                session.DeleteByWhere<Sp_sysSort>("itemId={0}", testItemId);
                session.DeleteByWhere<Sp_shopSort>("itemId={0}", testItemId);
                session.DeleteByWhere<Sp_pictures>("itemId={0}", testItemId);
                session.DeleteByWhere<Sp_foodSecurity>("itemId={0}", testItemId);
                session.Commit();
            }
            catch (Exception ex)
            {
                // The error is logged, the deletes are rolled back, and the exception goes back to
                // the caller.
                Log.WriteLog(ex);
                session.Rollback();
                throw ex;
            }
        }
        /// <summary>
        /// 添加物料主表
        /// </summary>
        /// <param name="session"></param>
        /// <param name="spItem"></param>
        /// <returns></returns>
        private int InsertSpItem(Session session, Sp_item spItem)
        {
            // Returns 0 for missing input. The row inserted is the object returned by Clone, with
            // both dates set to now and Del set to 1, the value UpdateTestItem later resets to 0.
            // Its Id after Insert is the item id used for all child rows.
            if (session == null || spItem == null)
            {
                return 0;
            }
            spItem = spItem.Clone();
            spItem.Crtdate = DateTime.Now; //创建时间
            spItem.Modifydate = DateTime.Now; //修改时间
            spItem.Del = 1;
            return session.Insert<Sp_item>(spItem).Id;
        }

        /// <summary>
        /// 添加食品安全
        /// </summary>
        /// <param name="session"></param>
        /// <param name="sp_foodSecurity"></param>
        /// <param name="itemId"></param>
        private void InsertSpFoodSecurity(Session session, Sp_foodSecurity sp_foodSecurity, int itemId)
        {
            if (session == null || sp_foodSecurity == null || itemId <= 0)
            {
                return;
            }
            // Itemid on the caller's object is overwritten with the new item id before the insert.
            sp_foodSecurity.Itemid = itemId;
            session.Insert<Sp_foodSecurity>(sp_foodSecurity);
        }

        /// <summary>
        /// 添加物料内容
        /// </summary>
        /// <param name="session"></param>
        /// <param name="spItemContent"></param>
        /// <param name="itemId"></param>
        private void InsertSpItemContent(Session session, Sp_itemContent spItemContent, int itemId)
        {
            if (session == null || spItemContent == null || itemId <= 0)
            {
                return;
            }
            // The content row is tied to the new item and given a fresh Modifydate. The caller's
            // object is changed in place.
            spItemContent.Itemid = itemId;
            spItemContent.Modifydate = DateTime.Now;
            session.Insert<Sp_itemContent>(spItemContent);
        }

        /// <summary>
        /// 添加图片
        /// </summary>
        /// <param name="session"></param>
        /// <param name="spPicturesList"></param>
        /// <param name="itemId"></param>
        private void InsertSpPicturesList(Session session, IList<Sp_pictures> spPicturesList, int itemId)
        {
            if (session == null || spPicturesList == null || spPicturesList.Count <= 0 || itemId <= 0)
            {
                return;
            }
            // Each picture is re-pointed at itemId. Unlike the other list inserts, no timestamp is
            // set.
            foreach (Sp_pictures pictures in spPicturesList)
            {
                pictures.Itemid = itemId;
                session.Insert(pictures);
            }
        }

        /// <summary>
        /// 添加内部分类
        /// </summary>
        /// <param name="session"></param>
        /// <param name="spShopSortList"></param>
        /// <param name="itemId"></param>
        private void InsertSpShopSortList(Session session, IList<Sp_shopSort> spShopSortList, int itemId)
        {
            if (session == null || spShopSortList == null || spShopSortList.Count <= 0 || itemId <= 0)
            {
                return;
            }
            // Each shop sort gets the new itemId and the current time as Modifytime, replacing
            // whatever the caller set.
            foreach (Sp_shopSort sp_shopSort in spShopSortList)
            {
                sp_shopSort.Itemid = itemId;
                sp_shopSort.Modifytime = DateTime.Now;
                session.Insert<Sp_shopSort>(sp_shopSort);
            }
        }

        /// <summary>
        /// 添加系统分类
        /// </summary>
        /// <param name="session"></param>
        /// <param name="spSysSort"></param>
        /// <param name="itemId"></param>
        private void InsertSpSysSort(Session session, Sp_sysSort spSysSort, int itemId)
        {
            if (session == null || spSysSort == null || itemId <= 0)
            {
                return;
            }
            // The single system sort row is linked to the new item and stamped with the current
            // time.
            spSysSort.Itemid = itemId;
            spSysSort.Modifytime = DateTime.Now;
            session.Insert<Sp_sysSort>(spSysSort);
        }

        /// <summary>
        /// 添加属性
        /// </summary>
        /// <param name="session"></param>
        /// <param name="spPropertyList"></param>
        /// <param name="itemId"></param>
        private void InsertSpPropertyList(Session session, IList<Sp_property> spPropertyList, int itemId)
        {
            if (session == null || spPropertyList == null || spPropertyList.Count <= 0 || itemId <= 0)
            {
                return;
            }
            // Each property is linked to the new item and timestamped. Rows are inserted in list
            // order.
            foreach (Sp_property sp_property in spPropertyList)
            {
                sp_property.Itemid = itemId;
                sp_property.Modifytime = DateTime.Now;
                session.Insert<Sp_property>(sp_property);
            }
        }

        /// <summary>
        /// 添加数量价格组合
        /// </summary>
        /// <param name="session"></param>
        /// <param name="spSellPropertyList"></param>
        /// <param name="itemId"></param>
        private void InsertSpSellPropertyList(Session session, IList<Sp_sellProperty> spSellPropertyList, int itemId)
        {
            if (session == null || spSellPropertyList == null || spSellPropertyList.Count <= 0 || itemId <= 0)
            {
                return;
            }
            // Each sell-property row, including its quantity and price data, is linked to the new
            // item and timestamped before insert.
            foreach (Sp_sellProperty sellProperty in spSellPropertyList)
            {
                sellProperty.Itemid = itemId;
                sellProperty.Modifytime = DateTime.Now;
                session.Insert<Sp_sellProperty>(sellProperty);
            }
        }

        /// <summary>
        /// 修改临时物料修改状态为正式
        /// </summary>
        /// <param name="testItemId">测试物料ID</param>
        public void UpdateTestItem(int testItemId)
        {
            // Non-positive ids and missing rows are ignored. Otherwise Del is cleared to 0 and the
            // row saved outside any transaction, turning the temporary item into a regular one.
            if (testItemId <= 0)
            {
                return;
            }
            Session session = Session;
            Sp_item spItem = session.GetEntityByKey<Sp_item>(testItemId);
            if (spItem != null)
            {
                spItem.Del = 0;
                session.UpdateByKey<Sp_item>(spItem);
            }
        }

        /// <summary>
        /// 修改物料
        /// </summary>
        /// <param name="itemTaobaoTablesInfo"></param>
        /// <param name="itemId"></param>
        public void UpdateItem(ItemTaobaoTablesInfo itemTaobaoTablesInfo, int itemId)
        {
            // A main row and a positive itemId are required. All other parts may be null and are
            // handled by their helpers on this one session.
            if (itemTaobaoTablesInfo == null || itemTaobaoTablesInfo.SpItem == null || itemId <= 0)
            {
                return;
            }
            Session session = Session;
            try
            {
                // The main row is updated first, then the single-row upserts, then the list
                // replacements. Because they share one transaction, one failing step undoes all
                // eight.
                session.BeginTransaction();
                UpdateSpItem(session, itemTaobaoTablesInfo.SpItem, itemId);
                UpdateSpItemContent(session, itemTaobaoTablesInfo.SpItemContent, itemId);
                UpdateSpFoodSecurity(session, itemTaobaoTablesInfo.SpFoodSecurity, itemId);
                UpdateSpPicturesList(session, itemTaobaoTablesInfo.SpPicturesList, itemId);
                UpdateSpShopSortList(session, itemTaobaoTablesInfo.SpShopSortList, itemId);
                UpdateSpSysSort(session, itemTaobaoTablesInfo.SpSysSort, itemId);
                UpdateSpPropertyList(session, itemTaobaoTablesInfo.SpPropertyList, itemId);
                UpdateSpSellPropertyList(session, itemTaobaoTablesInfo.SpSellPropertyList, itemId);
                session.Commit();
            }
            catch (Exception ex)
            {
                // The failure is logged, all changes of this update are rolled back, and the
                // exception is rethrown.
                Log.WriteLog(ex);
                session.Rollback();
                throw ex;
            }
        }
        /// <summary>
        /// 修改食品安全
        /// </summary>
        /// <param name="session"></param>
        /// <param name="sp_foodSecurity"></param>
        /// <param name="itemId"></param>
        private void UpdateSpFoodSecurity(Session session, Sp_foodSecurity sp_foodSecurity, int itemId)
        {
            if (session == null || sp_foodSecurity == null || itemId <= 0)
            {
                return;
            }
            // The Id of the first existing food security row for the item is put on the entity, so
            // InsertOrUpdateByKey targets that row by key. Itemid is forced to itemId.
            sp_foodSecurity.Id = session.GetFirstIdByWhere<Sp_foodSecurity>("itemId={0}", itemId);
            sp_foodSecurity.Itemid = itemId;
            session.InsertOrUpdateByKey<Sp_foodSecurity>(sp_foodSecurity);
        }

        /// <summary>
        /// 修改物料表
        /// </summary>
        /// <param name="session"></param>
        /// <param name="spItem"></param>
        /// <param name="itemId"></param>
        private void UpdateSpItem(Session session, Sp_item spItem, int itemId)
        {
            if (session == null || spItem == null || itemId <= 0)
            {
                return;
            }
            // Only Modifydate is stamped here. The row is updated with the itemId argument passed
            // as the key.
            spItem.Modifydate = DateTime.Now; //修改时间
            session.UpdateByKey<Sp_item>(spItem, itemId);
        }

        /// <summary>
        /// 修改物料内容
        /// </summary>
        /// <param name="session"></param>
        /// <param name="spItemContent"></param>
        /// <param name="itemId"></param>
        private void UpdateSpItemContent(Session session, Sp_itemContent spItemContent, int itemId)
        {
            if (session == null || spItemContent == null || itemId <= 0)
            {
                return;
            }
            // Same upsert pattern: the first existing content Id is reused, and Itemid and
            // Modifydate are forced before saving.
            spItemContent.Id = session.GetFirstIdByWhere<Sp_itemContent>("itemId={0}", itemId);
            spItemContent.Itemid = itemId;
            spItemContent.Modifydate = DateTime.Now;
            session.InsertOrUpdateByKey<Sp_itemContent>(spItemContent);
        }

        /// <summary>
        /// 修改图片
        /// </summary>
        /// <param name="session"></param>
        /// <param name="spPicturesList"></param>
        /// <param name="itemId"></param>
        private void UpdateSpPicturesList(Session session, IList<Sp_pictures> spPicturesList, int itemId)
        {
            // The delete runs before the list check, so a null or empty list clears every picture
            // of the item. In ItemAlibabaDao such a list leaves the rows in place.
            session.DeleteByWhere<Sp_pictures>("itemId={0}", itemId);
            if (session == null || spPicturesList == null || spPicturesList.Count <= 0 || itemId <= 0)
            {
                return;
            }
            foreach (Sp_pictures pic in spPicturesList)
            {
                pic.Itemid = itemId;
                session.Insert<Sp_pictures>(pic);
            }
        }

        /// <summary>
        /// 修改内部分类
        /// </summary>
        /// <param name="session"></param>
        /// <param name="spShopSortList"></param>
        /// <param name="itemId"></param>
        private void UpdateSpShopSortList(Session session, IList<Sp_shopSort> spShopSortList, int itemId)
        {
            // Existing shop sorts are always removed first. A null or empty list therefore leaves
            // the item with none, and otherwise the given ones are inserted under itemId with a
            // new Modifytime.
            session.DeleteByWhere<Sp_shopSort>("itemId={0}", itemId);
            if (session == null || spShopSortList == null || spShopSortList.Count <= 0 || itemId <= 0)
            {
                return;
            }
            foreach (Sp_shopSort sp_shopSort in spShopSortList)
            {
                sp_shopSort.Itemid = itemId;
                sp_shopSort.Modifytime = DateTime.Now;
                session.Insert<Sp_shopSort>(sp_shopSort);
            }
        }

        /// <summary>
        /// 修改系统分类
        /// </summary>
        /// <param name="session"></param>
        /// <param name="spSysSort"></param>
        /// <param name="itemId"></param>
        private void UpdateSpSysSort(Session session, Sp_sysSort spSysSort, int itemId)
        {
            if (session == null || spSysSort == null || itemId <= 0)
            {
                return;
            }
            // The first existing system sort Id is reused so that row is updated by key. Itemid
            // and Modifytime are forced before InsertOrUpdateByKey.
            spSysSort.Id = session.GetFirstIdByWhere<Sp_sysSort>("itemId={0}", itemId);
            spSysSort.Itemid = itemId;
            spSysSort.Modifytime = DateTime.Now;
            session.InsertOrUpdateByKey<Sp_sysSort>(spSysSort);
        }

        /// <summary>
        /// 修改属性
        /// </summary>
        /// <param name="session"></param>
        /// <param name="spPropertyList"></param>
        /// <param name="itemId"></param>
        private void UpdateSpPropertyList(Session session, IList<Sp_property> spPropertyList, int itemId)
        {
            // Existing properties are deleted before the check, so a null or empty list removes
            // them all. Otherwise each supplied property is inserted under itemId with the current
            // time.
            session.DeleteByWhere<Sp_property>("itemId={0}", itemId);
            if (session == null || spPropertyList == null || spPropertyList.Count <= 0 || itemId <= 0)
            {
                return;
            }
            foreach (Sp_property pro in spPropertyList)
            {
                pro.Itemid = itemId;
                pro.Modifytime = DateTime.Now;
                session.Insert<Sp_property>(pro);
            }
        }

        /// <summary>
        /// 修改销售属性
        /// </summary>
        /// <param name="session"></param>
        /// <param name="spSellPropertyList"></param>
        /// <param name="itemId"></param>
        private void UpdateSpSellPropertyList(Session session, IList<Sp_sellProperty> spSellPropertyList, int itemId)
        {
            // Sell properties follow the same rule: all rows for the item are deleted first, and
            // only a non-empty list puts new rows back, each linked to itemId and timestamped.
            session.DeleteByWhere<Sp_sellProperty>("itemId={0}", itemId);
            if (session == null || spSellPropertyList == null || spSellPropertyList.Count <= 0 || itemId <= 0)
            {
                return;
            }
            foreach (Sp_sellProperty pro in spSellPropertyList)
            {
                pro.Itemid = itemId;
                pro.Modifytime = DateTime.Now;
                session.Insert<Sp_sellProperty>(pro);
            }
        }
        #endregion
    }
}
