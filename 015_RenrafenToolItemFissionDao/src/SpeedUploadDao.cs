/*
 * Stores one item detail and all its related rows in one transaction, and also replaces, reads and
 * clears whole tables of brands, properties and items. SaveItemDetail inserts the item first to
 * get its Id, then stamps that Id on each child entity before inserting food-safety data,
 * pictures, description, brands, system category, properties and sale properties, committing only
 * if every step succeeds. The private Insert helpers take the caller's session so they run inside
 * that transaction; the public methods otherwise each read a fresh Session. Exceptions in
 * SaveItemDetail and ClearAll are logged and rolled back instead of rethrown.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ItemFission.IDao;
using Renrafen.Tool.ItemFission.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ItemFission.Dao
{
    public class SpeedUploadDao : BaseDao, ISpeedUploadDao, IDaoBase
    {
        /// <summary>
        /// 保存品牌信息
        /// </summary>
        /// <param name="shopSortList"></param>
        public void Save(IList<Sp_shopSort> shopSortList)
        {
            Session session = Session;
            // The delete without a condition empties the brand table, as it does in ClearAll,
            // before the new list goes in; unlike SaveItemDetail, no BeginTransaction wraps the
            // two steps.
            session.DeleteByWhere<Sp_shopSort>();
            session.InsertList<Sp_shopSort>(shopSortList);
        }

        public IList<Sp_shopSort> GetShopSortList()
        {
            Session session = Session;
            // No condition is given, so all stored brand rows are returned.
            return session.GetEntityListByWhere<Sp_shopSort>();
        }

        /// <summary>
        /// 增加商品详情
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <returns></returns>
        public int SaveItemDetail(ItemDetailTaobaoViewEntity viewEntity)
        {
            // All inserts use this one session so that BeginTransaction, Commit and Rollback cover
            // them together.
            Session session = Session;
            int itemId = 0;
            try
            {
                session.BeginTransaction();

                // The item is inserted first because every later helper needs its generated Id; a
                // null SpItem, or a null entity back from Insert, throws here and lands in the
                // catch.
                itemId = InsertSpItem(session, viewEntity.SpItem).Id;

                InsertSpFoodSecurity(session, itemId, viewEntity.SpFodSecurity);

                InsertSpPictures(session, itemId, viewEntity.SpPicturesList);

                InsertSpItemContent(session, itemId, viewEntity.SpItemContent);

                InsertSysShopSort(session, itemId, viewEntity.SpShopSortList);

                InsertSpSysSort(session, itemId, viewEntity.SpSysSort);
                InsertSpPropertyList(session, itemId, viewEntity.SpPropertyList);
                InsertSpSellPropertyList(session, itemId, viewEntity.SpSellPropertyList);
                session.Commit();
            }
            catch (System.Exception ex)
            {
                session.Rollback();
                Log.WriteLog(ex);
                // Needed because itemId may already hold the new item's Id when a later step
                // fails, e.g. item inserted as 57 and then a picture insert throws: without the
                // reset 57 would be returned for a rolled-back row.
                itemId = 0;
            }
            // This is 0 whenever any step fails and the transaction is rolled back.
            return itemId;
        }

        #region 私有方法

        /// <summary>
        /// 插入食品安全
        /// </summary>
        /// <param name="session"></param>
        /// <param name="itemId"></param>
        /// <param name="sp_foodSecurity"></param>
        private void InsertSpFoodSecurity(Session session, int itemId, Sp_foodSecurity sp_foodSecurity)
        {
            // Skipped unless Factory is filled, so a food-safety entity without a factory adds no
            // row.
            if (sp_foodSecurity == null || string.IsNullOrEmpty(sp_foodSecurity.Factory))
            {
                return;
            }
            sp_foodSecurity.Itemid = itemId;
            session.Insert<Sp_foodSecurity>(sp_foodSecurity);
        }


        /// <summary>
        /// 保存销售属性
        /// </summary>
        /// <param name="session"></param>
        /// <param name="itemId"></param>
        /// <param name="iList"></param>
        private void InsertSpSellPropertyList(Session session, int itemId, IList<Sp_sellProperty> iList)
        {
            // A null list is skipped; each entry is stamped with the new item id and inserted one
            // at a time inside the caller's transaction.
            if (iList == null)
            {
                return;
            }
            foreach (Sp_sellProperty sp_sellProperty in iList)
            {
                sp_sellProperty.Itemid = itemId;
                session.Insert<Sp_sellProperty>(sp_sellProperty);
            }
        }

        /// <summary>
        /// 保存属性
        /// </summary>
        /// <param name="session"></param>
        /// <param name="itemId"></param>
        /// <param name="iList"></param>
        private void InsertSpPropertyList(Session session, int itemId, IList<Sp_property> iList)
        {
            if (iList == null)
            {
                return;
            }
            foreach (Sp_property sp_property in iList)
            {
                // Names longer than 100 characters are cut to their first 100, e.g. a
                // 130-character name keeps characters 0 to 99; shorter or null names pass
                // unchanged.
                if (sp_property.Name != null && sp_property.Name.Length > 100)
                {
                    sp_property.Name = sp_property.Name.Substring(0, 100);
                }
                sp_property.Itemid = itemId;
                session.Insert<Sp_property>(sp_property);
            }
        }

        /// <summary>
        /// 插入系统分类
        /// </summary>
        /// <param name="session"></param>
        /// <param name="itemId"></param>
        /// <param name="sp_sysSort"></param>
        private void InsertSpSysSort(Session session, int itemId, Sp_sysSort sp_sysSort)
        {
            if (sp_sysSort == null)
            {
                return;
            }
            // Removes every space from the category path, e.g. "a > b" becomes "a>b"; an empty or
            // null path is inserted as it is.
            if (!string.IsNullOrEmpty(sp_sysSort.Syssortpath))
            {
                sp_sysSort.Syssortpath = sp_sysSort.Syssortpath.Replace(" ", string.Empty);
            }
            sp_sysSort.Itemid = itemId;
            session.Insert<Sp_sysSort>(sp_sysSort);
        }

        // 插入品牌
        private void InsertSysShopSort(Session session, int itemId, IList<Sp_shopSort> spShopSortList)
        {
            // A null list is skipped; each brand is tied to the new item before its insert.
            if (spShopSortList == null)
            {
                return;
            }
            foreach (Sp_shopSort spShopSort in spShopSortList)
            {
                spShopSort.Itemid = itemId;
                session.Insert<Sp_shopSort>(spShopSort);
            }
        }

        //插入商品内容
        private void InsertSpItemContent(Session session, int itemId, Sp_itemContent sp_itemContent)
        {
            // A missing description is skipped, not treated as an error.
            if (sp_itemContent == null)
            {
                return;
            }
            sp_itemContent.Itemid = itemId;
            session.Insert<Sp_itemContent>(sp_itemContent);
        }

        //插入图片
        private void InsertSpPictures(Session session, int itemId, IList<Sp_pictures> spPicturesList)
        {
            if (spPicturesList == null)
            {
                return;
            }
            foreach (Sp_pictures sp_pictures in spPicturesList)
            {
                sp_pictures.Itemid = itemId;
                session.Insert<Sp_pictures>(sp_pictures);
            }
        }

        //插入商品
        private Sp_item InsertSpItem(Session session, Sp_item sp_item)
        {
            // A missing item aborts the whole save: SaveItemDetail catches this, rolls back and
            // returns 0.
            if (sp_item == null)
            {
                throw new System.Exception("系统错误");
            }
            return session.Insert<Sp_item>(sp_item);
        }

        #endregion

        /// <summary>
        /// Empties the item table and the tables of its related rows in one transaction; the brand
        /// rows in Sp_shopSort are left, and ClearBand handles those.
        /// </summary>
        public void ClearAll()
        {
            Session session = Session;
            try
            {
                session.BeginTransaction();
                session.DeleteByWhere<Sp_item>();
                session.DeleteByWhere<Sp_foodSecurity>();
                session.DeleteByWhere<Sp_customProperty>();
                session.DeleteByWhere<Sp_customPropertyValue>();
                session.DeleteByWhere<Sp_foodSecurity>();
                session.DeleteByWhere<Sp_itemContent>();
                session.DeleteByWhere<Sp_pictures>();
                session.DeleteByWhere<Sp_property>();
                session.DeleteByWhere<Sp_sellProperty>();
                session.DeleteByWhere<Sp_sysSort>();
                session.Commit();
            }
            catch (System.Exception ex)
            {
                // The error is logged and rolled back but not rethrown, so callers get no sign
                // that nothing was cleared.
                Log.WriteLog(ex);
                session.Rollback();
            }
        }

        /// <summary>
        /// 根据商品ID获取系统分类对象
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_sysSort GetSysSortByItemId(int itemId)
        {
            Session session = Session;
            return session.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", itemId);
        }

        public void ClearBand()
        {
            Session session = Session;
            // Unlike Save, only empties the brand table, with no insert and no transaction.
            session.DeleteByWhere<Sp_shopSort>();
        }

        public void SaveProList(IList<Sp_property> spProList)
        {
            Session session = Session;
            // Bulk insert with none of the item-id stamping or 100-character name cut that
            // InsertSpPropertyList applies.
            session.InsertList<Sp_property>(spProList);
        }


        public Sp_item GetSpItem()
        {
            var session = Session;
            // The always-true condition returns whichever item row comes first, with null passed
            // as the argument list.
            return session.GetFristEntityByWhere<Sp_item>("1=1", null);
        }
    }
}
