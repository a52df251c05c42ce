/*
 * Reads and writes per-item property data for batch editing. The two lookups turn a list of item
 * ids into a comma-joined list for an "in (...)" where-clause and return either the matching
 * Sp_sysSort rows or just the names of the matching Sp_item rows. SaveSpProperty replaces an
 * item's values for the given property ids inside one transaction on the shared Session: it first
 * deletes the existing sp_property rows for those property ids, then inserts one row per value.
 * Both lookups return null, not an empty list, when given no ids or when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.Tool.UploadMoGuJie.IDao;
using System.Data.SqlClient;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.UploadMoGuJie.Dao
{
    public class BatchEditPropertyDao:BaseDao,IBatchEditPropertyDao
    {
        #region 查询宝贝列表
        /// <summary>
        /// 查询宝贝列表
        /// </summary>
        /// <param name="itemIdList">是宝贝id列表</param>
        /// <returns>查到的宝贝实体列表</returns>
        public IList<Sp_sysSort> GetSpSysSortList(IList<int> itemIdList)
        {
            // A null or empty id list returns null, so callers must check for null; it also keeps
            // the clause from becoming "itemId in()".
            if (itemIdList == null || itemIdList.Count <= 0)
            {
                return null;
            }
            // Example: ids 5 and 9 build "5,9,", and trimming commas from both ends leaves "itemId
            // in(5,9)".
            StringBuilder ids = new StringBuilder();
            foreach(int itemId in itemIdList)
            {
                ids.Append(itemId+",");
            }
            return Session.GetEntityListByWhere<Sp_sysSort>(string.Format("itemId in({0})", ids.ToString().Trim(new char[]{','})), null);
        }
        #endregion

        #region 查询宝贝名称列表
        /// <summary>
        /// 查询宝贝名称列表
        /// </summary>
        /// <param name="itemIdList">宝贝id列表</param>
        /// <returns>宝贝名称列表</returns>
        public IList<string> GetItemNames(IList<int> itemIdList)
        {
            if (itemIdList == null || itemIdList.Count <= 0)
            {
                return null;
            }
            StringBuilder ids = new StringBuilder();
            foreach (int itemId in itemIdList)
            {
                ids.Append(itemId + ",");
            }
            // The third argument asks only for the name column, so the returned Sp_item objects
            // are read here for Name alone.
            IList<Sp_item> itemList = Session.GetEntityListByWhere<Sp_item>(
                string.Format("id in({0})", ids.ToString().Trim(new char[] { ',' })), null, new string[] { "name" });
            // No matching items gives null rather than an empty list, matching the empty-input
            // case.
            if (itemList == null || itemList.Count <= 0)
            {
                return null;
            }
            IList<string> itemNames = new List<string>();
            foreach (Sp_item item in itemList)
            {
                itemNames.Add(item.Name);
            }
            return itemNames;
        }
        #endregion

        #region 保存宝贝属性
        /// <summary>
        /// 保存宝贝属性
        /// </summary>
        /// <param name="itemId">宝贝id</param>
        /// <param name="viewEntityList">另类属性实体列表</param>
        public void SaveSpProperty(int itemId, IList<PropertyValueMogujieViewEntity> viewEntityList)
        {
            if (viewEntityList == null || viewEntityList.Count <= 0 || itemId <= 0)
                return;//宝贝id和属性值列表应该不能为空
            DataUtil.Session session = Session;
            // The shop id is read before the transaction opens and is copied into every inserted
            // row; because this lookup sits outside the try, a failure here is neither logged nor
            // rolled back by the catch below.
            int shopId = session.GetEntityByKey<Sp_item>(itemId).Shopid;//获取某商品信息
            try
            {
                session.BeginTransaction();//开启数据库事务
                // propertyIds starts as null so the first id is added without a leading comma;
                // e.g. property ids 3 and 7 give "3,7".
                string propertyIds=null;
                for (int i = 0; i < viewEntityList.Count; i++)
                {
                    if (propertyIds==null)
                    {
                        propertyIds = propertyIds + viewEntityList[i].PropertyId;
                    }
                    else
                    {
                        propertyIds = propertyIds +"," +viewEntityList[i].PropertyId;
                    }
                }
                // Only the listed property ids are deleted for this item, so its other properties
                // stay; delete then insert in one transaction makes the save a replacement of
                // those properties.
                string strDelete = string.Format("delete from sp_property where itemId={0} and propertyId in({1})"
                    ,itemId,propertyIds);
                session.ExecuteNonQuery(strDelete);
                Sp_property property = null;
                IList<string> list = null;
                for (int i = 0; i < viewEntityList.Count; i++)
                {
                    #region/*保存宝贝属性*/
                    // Each value in PropertyValues becomes its own sp_property row, with the
                    // entry's property id, sys id and key repeated on each.
                    list = viewEntityList[i].PropertyValues;
                    for (int j = 0; j < list.Count; j++)
                    {
                        property = new Sp_property();
                        property.Itemid = itemId;
                        property.Propertyid = viewEntityList[i].PropertyId;
                        property.Sysid = viewEntityList[i].SysId;
                        property.Shopid = shopId;
                        property.Propertykeys = viewEntityList[i].PropertyKey;
                        // When PropertyNames has fewer entries than values, the value doubles as
                        // the name; e.g. names ["Red"] with values ["r","b"] store names "Red" and
                        // "b".
                        if(viewEntityList[i].PropertyNames.Count>j){
                            property.Name= viewEntityList[i].PropertyNames[j];//属性名称
                        }else{
                            property.Name = list[j];
                        }                  
                        property.Value = list[j];//属性值
                        property.Modifytime = DateTime.Now;
                        session.Insert<Sp_property>(property);
                    }
                    #endregion
                }
                // Commit happens only after every insert; any exception instead rolls back both
                // the delete and the inserts, is logged, and is thrown again to the caller.
                session.Commit();//提交
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                session.Rollback();//回滚
                throw ex;
            }
        }
        #endregion


    }
}
