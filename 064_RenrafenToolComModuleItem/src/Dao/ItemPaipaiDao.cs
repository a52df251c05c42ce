/*
 * Reads and writes a Paipai item kept in a main Sp_item row and in child tables keyed by itemId:
 * content, pictures, shop and system sorts, properties, custom properties with their values, and
 * sell-property rows. It also looks up sell-property values of the item's category through
 * ToolServer. Each public write runs in one Session transaction. CreateTestItem inserts the main
 * row with Del = 1 and then its children under the new id, UpdateTestItem later sets Del to 0, and
 * DeleteTestItem removes the main row and every child table. UpdateItem keeps the main id, upserts
 * the single-row children and deletes then reinserts the list children. Any failure is logged,
 * rolled back and rethrown.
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

namespace Renrafen.Tool.ComModule.Item.Dao
{
    /// <summary>
    /// 拍拍商品DAL：读写拍拍宝贝的各表（含自定义属性），并创建测试商品
    /// </summary>
    internal class ItemPaipaiDao : CommonBaseDao, IItemPaipaiDao
    {
        #region IItemPaipaiDao成员
        /// <summary>
        /// 查询物料
        /// </summary>
        /// <param name="itemId">物料ID</param>
        /// <returns></returns>
        public Sp_item GetItem(int itemId)
        {
            Session session = Session;
            return session.GetEntityByKey<Sp_item>(itemId);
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
            // A missing content row yields an empty string rather than null, so callers always get
            // a string back.
            Sp_itemContent content = session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", itemId);
            if (content != null)
            {
                return content.Content;
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取系统分类
        /// </summary>
        /// <param name="itemId">物料ID</param>
        /// <returns></returns>
        public int GetSysSortId(int itemId)
        {
            Session session = Session;
            // Without a system sort row the result is 0, which GetSellPropertyValue treats as no
            // category, so GetColorValueId then answers "0".
            Sp_sysSort sysSort = session.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", itemId);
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
        /// 拍拍自定义类目的属性值
        /// </summary>
        /// <param name="itemId">物料ID</param>
        /// <returns></returns>
        public IList<Sp_customPropertyValue> GetSpCustomPropertyValueList(int itemId)
        {
            Session session = Session;
            // Ordering by id keeps the list order the same from one call to the next.
            return session.GetEntityListByWhere<Sp_customPropertyValue>("itemId={0} order by id", itemId);
        }

        /// <summary>
        /// 获取需要上传图片的自定义属性
        /// </summary>
        /// <param name="itemId">物料ID</param>
        /// <returns></returns>
        public Sp_customProperty GetCustomPropertyForAllowPic(int itemId)
        {
            Session session = Session;
            // Only the first matching row is returned. InsertCustomProperty flags every property
            // whose name equals AllowPicProName, so a repeated name in CustomPropertyArray can
            // leave more than one flagged row.
            return session.GetFristEntityByWhere<Sp_customProperty>("itemId={0} and allowPic={1}", itemId, 1);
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
        /// 查询商铺信息
        /// </summary>
        /// <param name="itemId">物料ID</param>
        /// <returns></returns>
        public Sys_shop GetSysShop(int itemId)
        {
            // The shop is resolved through the main row's Shopid; the result is null when the item
            // row is not found.
            Sp_item item = GetItem(itemId);
            if (item != null)
            {
                return ToolServer.ShopData.GetShopById(item.Shopid);
            }
            return null;
        }

        /// <summary>
        /// 创建测试物料（Del=1，UpdateTestItem后转为正式）
        /// </summary>
        /// <param name="itemPaipaiTablesInfo">拍拍物料表</param>
        /// <returns>测试物料ID，未创建时为0</returns>
        public int CreateTestItem(ItemPaipaiTablesInfo itemPaipaiTablesInfo)
        {
            // Returns 0 without opening a transaction when there is nothing to insert. The child
            // inserters also read Sysid and Shopid from SpItem, so it must be non-null.
            if (itemPaipaiTablesInfo == null || itemPaipaiTablesInfo.SpItem == null)
            {
                return 0;
            }
            Session session = Session;
            int itemId = 0;
            try
            {
                session.BeginTransaction();
                // The main row goes first because every child row needs its generated id. All
                // inserts share one transaction, so a failing child insert also undoes the main
                // row.
                itemId = InsertSpItem(session, itemPaipaiTablesInfo.SpItem);
                InsertSpItemContent(session, itemPaipaiTablesInfo.SpItemContent, itemId);
                InsertSpPicturesList(session, itemPaipaiTablesInfo.SpPicturesList, itemId);
                InsertSpShopSortList(session, itemPaipaiTablesInfo.SpShopSortList, itemId);
                InsertSpSysSort(session, itemPaipaiTablesInfo.SpSysSort, itemId);
                InsertSpPropertyList(session, itemPaipaiTablesInfo.SpPropertyList, itemId);
                // These two helpers take the whole info object. They build new entities from
                // CustomPropertyArray, CustomPropertyValueList and SellPropertyValueList and copy
                // Sysid and Shopid from SpItem.
                InsertCustomProperty(session, itemPaipaiTablesInfo, itemId);
                InsertSpSellPropertyList(session, itemPaipaiTablesInfo, itemId);
                session.Commit();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                session.Rollback();
                // The exception is rethrown after rollback, so a failed creation never returns an
                // id to the caller.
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
            Session session = Session;
            try
            {
                // All nine tables are cleared by testItemId in one transaction, so either every
                // row of the item goes or none does.
                session.BeginTransaction();
                session.DeleteByKey<Sp_item>(testItemId);
                session.DeleteByWhere<Sp_itemContent>("itemId={0}", testItemId);
                session.DeleteByWhere<Sp_sellProperty>("itemId={0}", testItemId);
                session.DeleteByWhere<Sp_property>("itemId={0}", testItemId);
                // Custom properties and their values are removed in the same transaction, so no
                // committed value is left pointing at a deleted Custompropertyid.
                session.DeleteByWhere<Sp_customProperty>("itemId={0}", testItemId);
                session.DeleteByWhere<Sp_customPropertyValue>("itemId={0}", testItemId);
                session.DeleteByWhere<Sp_sysSort>("itemId={0}", testItemId);
                session.DeleteByWhere<Sp_shopSort>("itemId={0}", testItemId);
                session.DeleteByWhere<Sp_pictures>("itemId={0}", testItemId);
                session.Commit();
            }
            catch (Exception ex)
            {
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
            // Non-positive ids are ignored, which covers the 0 that CreateTestItem returns when
            // nothing was created.
            if (testItemId <= 0)
            {
                return;
            }
            Session session = Session;
            Sp_item spItem = session.GetEntityByKey<Sp_item>(testItemId);
            if (spItem != null)
            {
                // Clearing Del turns the row that CreateTestItem stored with Del = 1 into a normal
                // item. A missing row is skipped without error, and this single update runs
                // without an explicit transaction.
                spItem.Del = 0;
                session.UpdateByKey<Sp_item>(spItem);
            }
        }

        /// <summary>
        /// 修改物料：主表按ID更新，其余各表先删后插
        /// </summary>
        /// <param name="itemPaipaiTablesInfo">拍拍物料表</param>
        /// <param name="itemId">物料ID</param>
        public void UpdateItem(ItemPaipaiTablesInfo itemPaipaiTablesInfo, int itemId)
        {
            if (itemPaipaiTablesInfo == null || itemPaipaiTablesInfo.SpItem == null || itemId <= 0)
            {
                return;
            }
            Session session = Session;
            try
            {
                session.BeginTransaction();
                Sp_item spItem = itemPaipaiTablesInfo.SpItem;
                // The caller's SpItem object is stamped with the current time before it is written
                // under itemId.
                spItem.Modifydate = DateTime.Now;
                session.UpdateByKey<Sp_item>(spItem, itemId);

                Sp_itemContent spItemContent = itemPaipaiTablesInfo.SpItemContent;
                if (spItemContent != null)
                {
                    // Taking the id of the item's existing content row makes InsertOrUpdateByKey
                    // overwrite that row rather than add a second one. A null SpItemContent leaves
                    // the stored content untouched.
                    spItemContent.Id = session.GetFirstIdByWhere<Sp_itemContent>("itemId={0}", itemId);
                    spItemContent.Itemid = itemId;
                    spItemContent.Modifydate = DateTime.Now;
                    session.InsertOrUpdateByKey<Sp_itemContent>(spItemContent);
                }

                Sp_sysSort spSysSort = itemPaipaiTablesInfo.SpSysSort;
                if (spSysSort != null)
                {
                    // The system sort gets the same upsert; as with content, a null SpSysSort
                    // keeps the stored row.
                    spSysSort.Id = session.GetFirstIdByWhere<Sp_sysSort>("itemId={0}", itemId);
                    spSysSort.Itemid = itemId;
                    spSysSort.Modifytime = DateTime.Now;
                    session.InsertOrUpdateByKey<Sp_sysSort>(spSysSort);
                }

                // List tables are replaced wholesale: old rows are deleted and the new ones
                // inserted. A null list in the info therefore empties that table for the item.
                session.DeleteByWhere<Sp_pictures>("itemId={0}", itemId);
                InsertSpPicturesList(session, itemPaipaiTablesInfo.SpPicturesList, itemId);
                session.DeleteByWhere<Sp_shopSort>("itemId={0}", itemId);
                InsertSpShopSortList(session, itemPaipaiTablesInfo.SpShopSortList, itemId);
                session.DeleteByWhere<Sp_property>("itemId={0}", itemId);
                InsertSpPropertyList(session, itemPaipaiTablesInfo.SpPropertyList, itemId);
                // Values are deleted together with their custom properties because
                // InsertCustomProperty creates new property rows with new ids and attaches the
                // values to those ids.
                session.DeleteByWhere<Sp_customPropertyValue>("itemId={0}", itemId);
                session.DeleteByWhere<Sp_customProperty>("itemId={0}", itemId);
                InsertCustomProperty(session, itemPaipaiTablesInfo, itemId);
                session.DeleteByWhere<Sp_sellProperty>("itemId={0}", itemId);
                InsertSpSellPropertyList(session, itemPaipaiTablesInfo, itemId);
                session.Commit();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                session.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// 根据商品，名称获取颜色标的Id
        /// </summary>
        /// <param name="itemId">商品编号</param>
        /// <param name="propertyValueName">属性值名称</param>
        /// <returns>属性值编号，商品类目的销售属性中没有该名称的值时为"0"</returns>
        public string GetColorValueId(int itemId, string propertyValueName)
        {
            // Example: with no Sp_sysSort row, GetSysSortId gives 0, GetSellPropertyValue returns
            // null and the answer is "0". Otherwise the result is the Value of the first
            // sell-property value named propertyValueName in the item's category.
            Sys_sysPropertyValue propertyValue = GetSellPropertyValue(GetSysSortId(itemId), propertyValueName);
            if (propertyValue == null)
            {
                return "0";
            }
            return propertyValue.Value;
        }

        /// <summary>
        /// 得到尺寸的属性：不上传图片的自定义属性的值
        /// </summary>
        /// <param name="spItemId">上传时的商品编号</param>
        /// <returns></returns>
        public IList<Sp_customPropertyValue> GetOldSizePropList(int spItemId)
        {
            // Size values are the values of custom properties whose AllowPic is not 1.
            return GetCustomPropertyValueList(spItemId, false);
        }

        /// <summary>
        /// 得到颜色的属性列表：上传图片的自定义属性的值
        /// </summary>
        /// <param name="itemId">商品编号</param>
        /// <returns></returns>
        public IList<Sp_customPropertyValue> GetOldProductColor(int itemId)
        {
            // Color values are the values of custom properties with AllowPic = 1, the flag
            // InsertCustomProperty sets through AllowPicProName.
            return GetCustomPropertyValueList(itemId, true);
        }

        /// <summary>
        /// 保存更改销售属性过程：按ID更新颜色和尺寸的自定义属性值
        /// </summary>
        /// <param name="newColorEntityList">新的颜色列表</param>
        /// <param name="newSizeEntityList">新的尺寸列表</param>
        /// <param name="spItemId">商品编号</param>
        public void SaveChangeProductSellProperty(IList<Sp_customPropertyValue> newColorEntityList, IList<Sp_customPropertyValue> newSizeEntityList, int spItemId)
        {
            Session session = Session;
            try
            {
                session.BeginTransaction();
                // Both lists are saved in one transaction, so a failure in the size list also
                // rolls back the color updates. A null list is skipped.
                UpdateCustomPropertyValueList(session, newColorEntityList, spItemId);
                UpdateCustomPropertyValueList(session, newSizeEntityList, spItemId);
                session.Commit();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                session.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// 获取一个属性的实体对象：类目销售属性中名称相同的属性值
        /// </summary>
        /// <param name="sysId">系统编号</param>
        /// <param name="sortId">类目编号</param>
        /// <param name="name">属性名称</param>
        /// <returns>属性实体对象，没有时为null</returns>
        public Sys_sysPropertyValue GetPropertyValueEntity(int sysId, int sortId, string name)
        {
            // Only the first value with this name in the category is checked. If its Sysid differs
            // from sysId the result is null, even when a later value with the same name would
            // match.
            Sys_sysPropertyValue propertyValue = GetSellPropertyValue(sortId, name);
            if (propertyValue != null && propertyValue.Sysid == sysId)
            {
                return propertyValue;
            }
            return null;
        }
        #endregion

        #region 帮助方法
        /// <summary>
        /// 类目的销售属性中名称为name的第一个属性值
        /// </summary>
        private Sys_sysPropertyValue GetSellPropertyValue(int sortId, string name)
        {
            // Rejects a missing category, such as the 0 from GetSysSortId, or an empty name before
            // any ToolServer call.
            if (sortId <= 0 || string.IsNullOrEmpty(name))
            {
                return null;
            }
            IList<Sys_sysProperty> sellPropertyList = ToolServer.ProductData.GetSellPropertyBySortId(sortId);
            if (sellPropertyList == null)
            {
                return null;
            }
            // Walks the category's sell properties in the order ToolServer returns them. It stops
            // at the first value whose Name equals name exactly (case-sensitive), so a name shared
            // by two sell properties resolves to the earlier property.
            foreach (Sys_sysProperty sellProperty in sellPropertyList)
            {
                IList<Sys_sysPropertyValue> valueList = ToolServer.ProductData.GetPropertyValuesByPropertyId(sellProperty.Id);
                if (valueList == null)
                {
                    continue;
                }
                foreach (Sys_sysPropertyValue value in valueList)
                {
                    if (value.Name == name)
                    {
                        return value;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 商品自定义属性的值，按该属性是否上传图片筛选
        /// </summary>
        private IList<Sp_customPropertyValue> GetCustomPropertyValueList(int itemId, bool allowPic)
        {
            Session session = Session;
            IList<Sp_customPropertyValue> list = new List<Sp_customPropertyValue>();
            IList<Sp_customProperty> customPropertyList = session.GetEntityListByWhere<Sp_customProperty>("itemId={0}", itemId);
            foreach (Sp_customProperty customProperty in customPropertyList)
            {
                // A property is kept when its flag matches allowPic. AllowPic 1 goes to the
                // picture (color) list; any other value goes to the non-picture (size) list.
                if ((customProperty.AllowPic == 1) != allowPic)
                {
                    continue;
                }
                // Values are fetched per property, ordered by id, and appended, so the result is
                // grouped by custom property in the order the property query returns them.
                foreach (Sp_customPropertyValue value in session.GetEntityListByWhere<Sp_customPropertyValue>("itemId={0} and customPropertyId={1} order by id", itemId, customProperty.Id))
                {
                    list.Add(value);
                }
            }
            return list;
        }

        /// <summary>
        /// 按ID更新自定义属性值
        /// </summary>
        private void UpdateCustomPropertyValueList(Session session, IList<Sp_customPropertyValue> list, int itemId)
        {
            if (list == null)
            {
                return;
            }
            foreach (Sp_customPropertyValue value in list)
            {
                // Each value is written by its own key, with Itemid forced to itemId and a fresh
                // Modifytime.
                value.Itemid = itemId;
                value.Modifytime = DateTime.Now;
                session.UpdateByKey<Sp_customPropertyValue>(value);
            }
        }

        /// <summary>
        /// 添加物料主表
        /// </summary>
        private int InsertSpItem(Session session, Sp_item spItem)
        {
            // The timestamps and the Del flag are set on the object Clone returns, which is the
            // one inserted. The generated Id is read from the entity that Insert returns.
            spItem = spItem.Clone();
            spItem.Crtdate = DateTime.Now;
            spItem.Modifydate = DateTime.Now;
            // Del = 1 标记为测试物料，UpdateTestItem 后为正式物料
            spItem.Del = 1;
            return session.Insert<Sp_item>(spItem).Id;
        }

        /// <summary>
        /// 添加物料内容
        /// </summary>
        private void InsertSpItemContent(Session session, Sp_itemContent spItemContent, int itemId)
        {
            if (spItemContent == null || itemId <= 0)
            {
                return;
            }
            // The caller's entity is changed in place: Itemid is pointed at the new item before
            // the insert.
            spItemContent.Itemid = itemId;
            spItemContent.Modifydate = DateTime.Now;
            session.Insert<Sp_itemContent>(spItemContent);
        }

        /// <summary>
        /// 添加图片
        /// </summary>
        private void InsertSpPicturesList(Session session, IList<Sp_pictures> spPicturesList, int itemId)
        {
            if (spPicturesList == null || itemId <= 0)
            {
                return;
            }
            foreach (Sp_pictures pictures in spPicturesList)
            {
                // A null list or a non-positive itemId inserts nothing. Each picture object in the
                // caller's list gets the new Itemid.
                pictures.Itemid = itemId;
                session.Insert<Sp_pictures>(pictures);
            }
        }

        /// <summary>
        /// 添加内部分类
        /// </summary>
        private void InsertSpShopSortList(Session session, IList<Sp_shopSort> spShopSortList, int itemId)
        {
            if (spShopSortList == null || itemId <= 0)
            {
                return;
            }
            foreach (Sp_shopSort spShopSort in spShopSortList)
            {
                spShopSort.Itemid = itemId;
                spShopSort.Modifytime = DateTime.Now;
                session.Insert<Sp_shopSort>(spShopSort);
            }
        }

        /// <summary>
        /// 添加系统分类
        /// </summary>
        private void InsertSpSysSort(Session session, Sp_sysSort spSysSort, int itemId)
        {
            if (spSysSort == null || itemId <= 0)
            {
                return;
            }
            spSysSort.Itemid = itemId;
            spSysSort.Modifytime = DateTime.Now;
            session.Insert<Sp_sysSort>(spSysSort);
        }

        /// <summary>
        /// 添加属性
        /// </summary>
        private void InsertSpPropertyList(Session session, IList<Sp_property> spPropertyList, int itemId)
        {
            if (spPropertyList == null || itemId <= 0)
            {
                return;
            }
            foreach (Sp_property spProperty in spPropertyList)
            {
                spProperty.Itemid = itemId;
                spProperty.Modifytime = DateTime.Now;
                session.Insert<Sp_property>(spProperty);
            }
        }

        /// <summary>
        /// 添加拍拍自定义属性及其属性值：CustomPropertyArray 每个名称一条自定义属性，
        /// 名称为 AllowPicProName 的那条上传图片；CustomPropertyValueList 的值挂在同名的自定义属性下
        /// </summary>
        private void InsertCustomProperty(Session session, ItemPaipaiTablesInfo info, int itemId)
        {
            if (info.CustomPropertyArray == null || itemId <= 0)
            {
                return;
            }
            int sysId = info.SpItem.Sysid;
            foreach (string customPropertyName in info.CustomPropertyArray)
            {
                Sp_customProperty customProperty = new Sp_customProperty();
                customProperty.Itemid = itemId;
                customProperty.Sysid = sysId;
                customProperty.Custompropertyname = customPropertyName;
                // Example: with CustomPropertyArray {"Color","Size"} and AllowPicProName "Color",
                // Color is stored with AllowPic 1 and Size with 0. This matches how
                // GetOldProductColor and GetOldSizePropList split them.
                customProperty.AllowPic = (customPropertyName == info.AllowPicProName ? 1 : 0);
                customProperty.Modifytime = DateTime.Now;
                // The entity returned by Insert supplies the generated Id that each value row
                // stores as Custompropertyid.
                customProperty = session.Insert<Sp_customProperty>(customProperty);
                if (info.CustomPropertyValueList == null)
                {
                    continue;
                }
                // The whole value list is scanned for each property name. Values whose Name
                // matches no entry in CustomPropertyArray are never stored, and a name repeated in
                // the array stores its values once per copy.
                foreach (PropertyItem item in info.CustomPropertyValueList)
                {
                    if (item.Name != customPropertyName)
                    {
                        continue;
                    }
                    Sp_customPropertyValue customPropertyValue = new Sp_customPropertyValue();
                    customPropertyValue.Itemid = itemId;
                    customPropertyValue.Sysid = sysId;
                    customPropertyValue.Custompropertyid = customProperty.Id;
                    customPropertyValue.Custompropertyname = customPropertyName;
                    customPropertyValue.Custompropertyvalue = item.Value;
                    customPropertyValue.PicFile = item.PicFile;
                    customPropertyValue.Modifytime = DateTime.Now;
                    session.Insert<Sp_customPropertyValue>(customPropertyValue);
                }
            }
        }

        /// <summary>
        /// 添加数量价格组合
        /// </summary>
        private void InsertSpSellPropertyList(Session session, ItemPaipaiTablesInfo info, int itemId)
        {
            if (info.SellPropertyValueList == null || itemId <= 0)
            {
                return;
            }
            foreach (SellPropertyItem item in info.SellPropertyValueList)
            {
                // One Sp_sellProperty row is written per SellPropertyItem. Shopid and Sysid come
                // from the main SpItem, which the public callers have already checked for null.
                Sp_sellProperty sellProperty = new Sp_sellProperty();
                sellProperty.Itemid = itemId;
                sellProperty.Shopid = info.SpItem.Shopid;
                sellProperty.Sysid = info.SpItem.Sysid;
                sellProperty.Code = item.Code;
                // Nums and Price are converted to int and decimal through DataConvert before they
                // are stored.
                sellProperty.Nums = DataConvert.ToInt(item.Nums);
                sellProperty.Price = DataConvert.ToDecimal(item.Price);
                sellProperty.Sellproinfos = item.SellProInfos;
                sellProperty.Remark = item.Remark;
                sellProperty.Saleattr = item.SaleAttr;
                sellProperty.Modifytime = DateTime.Now;
                session.Insert<Sp_sellProperty>(sellProperty);
            }
        }
        #endregion
    }
}
