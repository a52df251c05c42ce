/*
 * Saves one item's detail across several sp_ tables in a single transaction, and can empty those
 * tables. SaveItemDetail inserts the sp_item row first to get its Id, then writes that Id into
 * each child record (pictures, content, category, properties, sell properties, food security)
 * before inserting it. Null children are skipped, but a null item throws and the whole save is
 * rolled back. ClearAll deletes all rows from the same tables in one transaction. Both methods use
 * the inherited Session and log and roll back on an exception rather than rethrowing it.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.CommOperate;
using Renrafen.Tool.SupplyOfGoods.Common.Constants;
using Renrafen.Tool.SupplyOfGoods.DbEntity;
using Renrafen.Tool.SupplyOfGoods.ViewEntity;
using Renrafen.Tool.SupplyOfGoods.IDao;

namespace Renrafen.Tool.SupplyOfGoods.Dao
{
    public class MirilioApiDao : CommonBaseDao, IMirilioApiDao
    {
        /// <summary>
        /// Returns the new item Id, or 0 if any step fails, so callers can spot failure only by the
        /// 0. InsertSpItem must run before the child inserts because each child needs the Id it
        /// returns.
        /// </summary>
        public int SaveItemDetail(ItemDetailTaobaoViewEntity viewEntity)
        {
            Session session = Session;
            int itemId = 0;
            try
            {
                session.BeginTransaction();

                // sp_item
                itemId = InsertSpItem(session, viewEntity.SpItem).Id;
                // sp_pictures
                InsertSpPictures(session, itemId, viewEntity.SpPicturesList);
                // sp_itemContent
                InsertSpItemContent(session, itemId, viewEntity.SpItemContent);
                // sp_sysSort
                InsertSpSysSort(session, itemId, viewEntity.SpSysSort);
                // sp_property
                InsertSpPropertyList(session, itemId, viewEntity.SpPropertyList);
                // sp_sellProperty
                InsertSpSellPropertyList(session, itemId, viewEntity.SpSellPropertyList);
                // sp_foodSecurity
                InsertFoodSecurity(session, itemId, viewEntity.SpFodSecurity);

                // Nothing is kept until this commit, so an item is never stored without its child
                // rows.
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                Log.WriteLog(ex);
                // Reset because itemId may already hold the Id of an item row that the rollback
                // just removed.
                itemId = 0;
            }
            return itemId;
        }

        /// <summary>
        /// Food security data is optional, so a null entity adds no row.
        /// </summary>
        private void InsertFoodSecurity(Session session, int itemId, Sp_foodSecurity sp_foodSecurity)
        {
            if(sp_foodSecurity == null)
            {
                return;
            }
            sp_foodSecurity.Itemid = itemId;
            session.Insert(sp_foodSecurity);
        }


        #region 清空表数据

        /// <summary>
        /// Each delete has no condition and removes every row of its table. All deletes share one
        /// transaction, so a failure leaves all tables as they were.
        /// </summary>
        public void ClearAll()
        {
            Session session = Session;
            
            try
            {
                session.BeginTransaction();
                session.DeleteByWhere<Sp_item>();//商品描述
                session.DeleteByWhere<Sp_foodSecurity>();//食品安全
                session.DeleteByWhere<Sp_customProperty>();//自定义属性
                session.DeleteByWhere<Sp_customPropertyValue>();//自定义属性值
                session.DeleteByWhere<Sp_foodSecurity>();//食品安全
                session.DeleteByWhere<Sp_itemContent>();//商品描述内容
                session.DeleteByWhere<Sp_pictures>();//商品图片
                session.DeleteByWhere<Sp_property>();//属性
                session.DeleteByWhere<Sp_sellProperty>();//销售属性
                session.DeleteByWhere<Sp_sysSort>();//类目 

                session.Commit();
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the caller cannot tell that the clear
                // failed.
                Log.WriteLog(ex);
                session.Rollback();
            }
        }

        #endregion


        #region 插入sp_sellProperty

        private void InsertSpSellPropertyList(Session session, int itemId, IList<Sp_sellProperty> iList)
        {
            if(iList == null)
            {
                return;
            }
            // Each sell property is bound to the new item by overwriting its Itemid before the
            // insert.
            foreach (Sp_sellProperty sp_property in iList)
            {
                sp_property.Itemid = itemId;
                session.Insert(sp_property);
            }
        }

        #endregion

        #region 插入sp_property

        private void InsertSpPropertyList(Session session, int itemId, IList<Sp_property> iList)
        {
            if (iList == null)
            {
                return;
            }
            foreach (Sp_property sp_property in iList)
            {
                // Names over 100 characters keep only the first 100. For example, a 130-character
                // name keeps characters 0 to 99. Null names are inserted unchanged.
                if (sp_property.Name!=null && sp_property.Name.Length>100)
                {
                    sp_property.Name = sp_property.Name.Substring(0, 100);
                }
                sp_property.Itemid = itemId;
                session.Insert(sp_property);
            }
        }

        #endregion

        #region 插入sp_sysSort

        private void InsertSpSysSort(Session session, int itemId, Sp_sysSort sp_sysSort)
        {
            if (sp_sysSort == null)
            {
                return;
            }

            if(!string.IsNullOrEmpty(sp_sysSort.Syssortpath))
            {
                // Removes every space from the category path, so "A > B" is stored as "A>B". Null
                // or empty paths are left as they are.
                sp_sysSort.Syssortpath = sp_sysSort.Syssortpath.Replace(" ",string.Empty);
            }

            sp_sysSort.Itemid = itemId;
            session.Insert(sp_sysSort);
        }

        #endregion

        #region 插入sp_itemContent

        private void InsertSpItemContent(Session session, int itemId, Sp_itemContent sp_itemContent)
        {
            if (sp_itemContent == null)
            {
                return;
            }
            sp_itemContent.Itemid = itemId;
            session.Insert(sp_itemContent);
        }

        #endregion

        #region 处理商品图片

        private void InsertSpPictures(Session session, int itemId, IList<Sp_pictures> spPicturesList)
        {
            if (spPicturesList == null)
            {
                return;
            }

            // A null list adds no pictures, and an empty list runs no inserts.
            foreach (Sp_pictures sp_pictures in spPicturesList)
            {
                sp_pictures.Itemid = itemId;
                session.Insert(sp_pictures);
            }
        }

        #endregion

        #region 插入sp_item表

        private Sp_item InsertSpItem(Session session, Sp_item sp_item)
        {
            // Throwing here sends SaveItemDetail to its catch block, so it returns 0 and nothing
            // is inserted.
            if (sp_item == null)
            {
                throw new Exception("系统错误");
            }
            // The entity returned by the insert carries the generated Id that SaveItemDetail hands
            // to every child insert.
            return session.Insert(sp_item);
        }

        #endregion
    }
}
