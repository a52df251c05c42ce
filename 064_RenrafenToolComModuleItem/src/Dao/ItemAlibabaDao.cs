/*
 * Reads and writes the tables behind one 1688 item, linked by item id: the main item row, its 1688
 * row, content, pictures, properties, sell properties and system sort. Every public method takes a
 * fresh Session from the base class, so ToolCode must be set first. UpdateItem runs its private
 * update helpers on one shared session inside a single transaction and rolls back on any failure,
 * and each helper skips a part that is null. No test item is created here, but an existing one can
 * still be confirmed by clearing Del, or removed together with its child rows. GetCanSellCount
 * matches a sell-property string against every arrangement of its parts that GetPermutation
 * returns.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.IDao;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Item.Dao
{
    internal class ItemAlibabaDao : CommonBaseDao, IItemAlibabaDao
    {
        #region IItemAlibabaDao成员

        /// <summary>
        /// 查询物料主表
        /// </summary>
        /// <param name="itemId">物料ID</param>
        /// <returns></returns>
        public Sp_item GetItem(int itemId)
        {
            Session session = Session;
            return session.GetEntityByKey<Sp_item>(itemId);
        }

        /// <summary>
        /// 查询1688物料
        /// </summary>
        /// <param name="itemId">物料ID</param>
        /// <returns></returns>
        public Sp_alibabaItem GetAlibabaItem(int itemId)
        {
            Session session = Session;
            // Only the first row whose itemId matches is returned.
            return session.GetFristEntityByWhere<Sp_alibabaItem>("itemId = {0}", itemId);
        }

        /// <summary>
        /// 查询商铺信息
        /// </summary>
        /// <param name="itemId">物料ID</param>
        /// <returns></returns>
        public Sys_shop GetSysShop(int itemId)
        {
            Session session = Session;
            Sp_item item = GetItem(itemId);
            // A missing item gives null. Otherwise the shop is looked up by the item's Shopid
            // through ToolServer.ShopData, not through this database session.
            if (item != null)
            {
                return ToolServer.ShopData.GetShopById(item.Shopid);
            }
            return null;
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
        /// 查询物料内容
        /// </summary>
        /// <param name="itemId">物料ID</param>
        /// <returns></returns>
        public string GetContent(int itemId)
        {
            Session session = Session;
            // Only the Content column is requested, and a missing row yields an empty string
            // rather than null.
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
            // Only Syssortid is loaded, and 0 stands for "no system sort row for this item".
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
        /// 创建测试物料,1688物料不创建,始终返回0
        /// </summary>
        /// <param name="itemTaobaoTablesInfo"></param>
        /// <returns></returns>
        public int CreateTestItem(ItemTaobaoTablesInfo itemTaobaoTablesInfo)
        {
            return 0;
        }

        /// <summary>
        /// 删除测试物料
        /// </summary>
        /// <param name="testItemId">测试物料ID</param>
        public void DeleteTestItem(int testItemId)
        {
            Session session = Session;
            // There is no id check. The main row is deleted by key and the seven child tables by
            // itemId inside one transaction, so a failure part way rolls back the deletes already
            // made.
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
                // The error is logged, the transaction rolled back, and the exception rethrown to
                // the caller.
                Log.WriteLog(ex);
                session.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// 修改临时物料修改状态为正式
        /// </summary>
        /// <param name="testItemId">测试物料ID</param>
        public void UpdateTestItem(int testItemId)
        {
            // Non-positive ids and missing rows are ignored without error. Otherwise Del is set to
            // 0 and the row is saved, outside any transaction.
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
        /// <param name="itemAlibabaTablesInfo">1688物料表</param>
        /// <param name="itemId">物料id</param>
        public void UpdateItem(ItemAlibabaTablesInfo itemAlibabaTablesInfo, int itemId)
        {
            // Nothing is written unless the 1688 row is supplied and itemId is positive. SpItem,
            // content and the lists may be null, and their helpers then skip them.
            if (itemAlibabaTablesInfo == null || itemAlibabaTablesInfo.SpAlibabaItem == null || itemId <= 0)
            {
                return;
            }
            Session session = Session;
            try
            {
                // All six helpers share this session, so one commit covers them together. System
                // sort, shop sort and food security rows are not touched by this update.
                session.BeginTransaction();
                UpdateSpAlibabaItem(session, itemAlibabaTablesInfo.SpAlibabaItem, itemId);
                UpdateSpPicturesList(session, itemAlibabaTablesInfo.SpPicturesList, itemId);
                UpdateItemContent(session, itemAlibabaTablesInfo.SpItemContent, itemId);
                UpdateSpItem(session, itemAlibabaTablesInfo.SpItem, itemId);
                UpdateSpPropertyList(session, itemAlibabaTablesInfo.SpPropertyList, itemId);
                UpdateSpSellPropertyList(session, itemAlibabaTablesInfo.SpSellPropertyList, itemId);
                session.Commit();
            }
            catch (Exception ex)
            {
                // Any helper failure is logged, everything written so far is rolled back, and the
                // exception is rethrown.
                Log.WriteLog(ex);
                session.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// 修改1688物料表
        /// </summary>
        /// <param name="session"></param>
        /// <param name="spAlibabaItem"></param>
        /// <param name="itemId"></param>
        private void UpdateSpAlibabaItem(Session session, Sp_alibabaItem spAlibabaItem, int itemId)
        {
            if (session == null || spAlibabaItem == null || itemId <= 0)
            {
                return;
            }
            // The Id of the first existing 1688 row for this item overwrites the entity's own Id,
            // so InsertOrUpdateByKey targets that row by its key. The caller's object is changed
            // in place.
            spAlibabaItem.Id = session.GetFirstIdByWhere<Sp_alibabaItem>("itemId = {0}", itemId);
            session.InsertOrUpdateByKey<Sp_alibabaItem>(spAlibabaItem);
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
            // Modifydate is stamped on the caller's object, and the row is then updated using the
            // itemId argument as the key.
            spItem.Modifydate = DateTime.Now; //修改时间
            session.UpdateByKey<Sp_item>(spItem, itemId);
        }

        /// <summary>
        /// 修改图片
        /// </summary>
        /// <param name="session"></param>
        /// <param name="spPicturesList"></param>
        /// <param name="itemId"></param>
        private void UpdateSpPicturesList(Session session, IList<Sp_pictures> spPicturesList, int itemId)
        {
            // A null or empty list returns before the delete, so existing pictures stay as they
            // are. A non-empty list replaces them all.
            if (session == null || spPicturesList == null || spPicturesList.Count <= 0 || itemId <= 0)
            {
                return;
            }
            // Old rows are removed first so that only the supplied pictures remain. Each one is
            // re-pointed at itemId, whatever Itemid it carried before.
            session.DeleteByWhere<Sp_pictures>("itemId={0}", itemId);
            foreach (Sp_pictures pic in spPicturesList)
            {
                pic.Itemid = itemId;
                session.Insert<Sp_pictures>(pic);
            }
        }

        /// <summary>
        /// 修改物料内容
        /// </summary>
        /// <param name="session"></param>
        /// <param name="spItemContent"></param>
        /// <param name="itemId"></param>
        private void UpdateItemContent(Session session, Sp_itemContent spItemContent, int itemId)
        {
            if (session == null || spItemContent == null || itemId <= 0)
            {
                return;
            }
            // Same upsert pattern as the 1688 row: the first existing content Id is reused, and
            // Itemid and Modifydate are forced before InsertOrUpdateByKey.
            spItemContent.Id = session.GetFirstIdByWhere<Sp_itemContent>("itemId={0}", itemId);
            spItemContent.Itemid = itemId;
            spItemContent.Modifydate = DateTime.Now;
            session.InsertOrUpdateByKey<Sp_itemContent>(spItemContent);
        }
        /// <summary>
        /// 获取属性组合可售数量 根据“XX颜色；XX尺码”格式来进行排列组合 返回匹配到的第一条数量
        /// </summary>
        /// <param name="sellProInfos"></param>
        /// <returns></returns>
        public int GetCanSellCount(string sellProInfos, int itemid)
        {
            // sellProInfos must not be null. Its '|'-separated parts go to GetPermutation, and
            // each returned array is rejoined with '|' below, so a stored value matches if it
            // equals any of those arrangements.
            string[] proInfo = sellProInfos.Split('|');
            List<string[]> liss = PermutationAndCombination<string>.GetPermutation(proInfo);

            string cdt = string.Empty;
            string proInfos = string.Empty;
            List<object> args = new List<object>();
            foreach (string[] pro in liss)
            {
                proInfos = string.Join("|", pro);

                // Arrays that join to an empty string add no condition.
                if (!string.IsNullOrEmpty(proInfos))
                {
                    // Each placeholder index is taken from args.Count just before the Add, so {n}
                    // always points at the value added right after it. For example, if
                    // GetPermutation yields [Red, XL] and [XL, Red], cdt becomes "sellProInfos
                    // ={0} or sellProInfos ={1}" with args "Red|XL" and "XL|Red".
                    if (string.IsNullOrEmpty(cdt)) { cdt = cdt + "sellProInfos ={" + args.Count + "}"; } else { cdt = cdt + " or sellProInfos ={" + args.Count + "}"; }
                    args.Add(proInfos);
                }
            }

            // When no usable arrangement is left, no query is run and 0 is returned.
            if (string.IsNullOrEmpty(cdt))
            {
                return 0;
            }

            // The OR list is wrapped in parentheses so the itemid filter applies to every
            // alternative. For itemid 5 and the example above this gives "(sellProInfos ={0} or
            // sellProInfos ={1}) and itemid=5".
            cdt = "(" + cdt + ") and itemid=" + itemid;

            Session session = this.Session;
            IList<Sp_sellProperty> spSellProperty= session.GetEntityListByWhere<Sp_sellProperty>(cdt, args.ToArray());

            // When several rows match, only the first row returned supplies Nums. No match gives
            // 0.
            if (spSellProperty != null && spSellProperty.Count > 0)
            {
                return spSellProperty[0].Nums;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 修改属性
        /// </summary>
        /// <param name="session"></param>
        /// <param name="spPropertyList"></param>
        /// <param name="itemId"></param>
        private void UpdateSpPropertyList(Session session, IList<Sp_property> spPropertyList, int itemId)
        {
            // A null or empty list returns before the delete, so the existing properties are kept.
            // Otherwise all rows for the item are replaced by the supplied ones, each re-pointed
            // at itemId.
            if (session == null || spPropertyList == null || spPropertyList.Count <= 0 || itemId <= 0)
            {
                return;
            }
            session.DeleteByWhere<Sp_property>("itemId={0}", itemId);
            foreach (Sp_property pro in spPropertyList)
            {
                pro.Itemid = itemId;
                session.Insert<Sp_property>(pro);
            }
        }

        /// <summary>
        /// 修改销售属性
        /// </summary>
        /// <param name="session"></param>
        /// <param name="SpSellPropertyList"></param>
        /// <param name="itemId"></param>
        private void UpdateSpSellPropertyList(Session session, IList<Sp_sellProperty> SpSellPropertyList, int itemId)
        {

            // Same replace rule as properties: nothing changes for a null or empty list, and
            // otherwise old sell-property rows are deleted and the given ones are inserted under
            // itemId. No Modifytime is set here.
            if (session == null || SpSellPropertyList == null || SpSellPropertyList.Count <= 0 || itemId <= 0)
            {
                return;
            }
            session.DeleteByWhere<Sp_sellProperty>("itemId={0}", itemId);
            foreach (Sp_sellProperty pro in SpSellPropertyList)
            {
                pro.Itemid = itemId;
                session.Insert<Sp_sellProperty>(pro);
            }
        }

        /// <summary>
        /// Public single-table update. It runs UpdateSpAlibabaItem on its own session without a
        /// transaction, with the same null and non-positive id checks.
        /// </summary>
        public void UpdateAlibabaItem(Sp_alibabaItem alibabaItem, int itemId)
        {
            Session session = this.Session;
            this.UpdateSpAlibabaItem(session, alibabaItem, itemId);
        }

        #endregion
    }
}
