/*
 * Wraps single-table inserts, updates, deletes and lookups for an imported item: the item row, its
 * description, pictures, system category, ordinary and sale properties, custom properties and
 * their values, food-safety data and generated Alibaba items. Every method reads the inherited
 * Session property, so each call builds its own session, and no method here begins a transaction.
 * Methods that report an id through an out parameter set it to 0 when the session hands back null.
 * SaveProperty and SaveAlibabaProperty delete rows with the same property, value and item before
 * inserting, while the list savers insert without that step.
 */
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ItemFission.IDao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ItemFission.Dao
{

    public class ImportTaobao5PackgeDao : BaseDao, IImportTaobao5PackgeDao, IDaoBase
    {

        #region 商品表

        /// <summary>
        /// newPrdId is the Id of the entity that Insert returns, or 0 when it returns null, so 0
        /// means no entity came back.
        /// </summary>
        public void AddProduct(Sp_item sp_item, out int newPrdId)
        {
            Session session = Session;
            Sp_item prd = session.Insert<Sp_item>(sp_item);
            newPrdId = prd != null ? prd.Id : 0;
        }

        /// <summary>
        /// The row to change is found through the key held in sp_item; newPrdId follows the same
        /// 0-on-null rule as AddProduct.
        /// </summary>
        public void UpdateProduct(Sp_item sp_item, out int newPrdId)
        {
            Session session = Session;
            Sp_item prd = session.UpdateByKey(sp_item);
            newPrdId = prd != null ? prd.Id : 0;
        }

        /// <summary>
        /// Loads the item by productId, changes only Ispaipainewstock and writes the entity back;
        /// the load and the update each read Session, so they run on different session instances.
        /// If GetEntityByKey returns null, setting the field throws NullReferenceException.
        /// </summary>
        public void UpdateIsPaipaiNewStock(int isPaipaiNewStock, int productId)
        {
            Sp_item prd = Session.GetEntityByKey<Sp_item>(productId);
            prd.Ispaipainewstock = isPaipaiNewStock;
            Session.UpdateByKey<Sp_item>(prd);
        }
        #endregion

        #region 商品内容


        /// <summary>
        /// newContentId is the inserted row's Id, or 0 when Insert returns null.
        /// </summary>
        public void AddProductDescription(Sp_itemContent sp_itemContent, out int newContentId)
        {
            Session session = Session;
            Sp_itemContent sp_prdContent = session.Insert<Sp_itemContent>(sp_itemContent);
            newContentId = sp_prdContent != null ? sp_prdContent.Id : 0;
        }

        /// <summary>
        /// The update relies on the key already set in sp_itemContent; newContentId is 0 when
        /// UpdateByKey returns null.
        /// </summary>
        public void UpdateProductDescription(Sp_itemContent sp_itemContent, out int newContentId)
        {
            Session session = Session;
            Sp_itemContent sp_prdContent = session.UpdateByKey(sp_itemContent);
            newContentId = sp_prdContent != null ? sp_prdContent.Id : 0;
        }


        #endregion

        #region 商品图片
        /// <summary>
        /// 保存商品图片
        /// </summary>
        /// <param name="sp_pictures"></param>
        public void SavePhoto(Sp_pictures sp_pictures)
        {
            Session session = Session;
            session.Insert<Sp_pictures>(sp_pictures);
        }
        #endregion

        #region 系统分类

        /// <summary>
        /// 保存系统分类
        /// </summary>
        /// <param name="sp_sysSort"></param>
        public void SaveSysSort(Sp_sysSort sp_sysSort)
        {
            Session session = Session;
            session.Insert<Sp_sysSort>(sp_sysSort);
        }
        #endregion

        #region 一般属性
        /// <summary>
        /// 保存一般属性
        /// </summary>
        /// <param name="sp_property"></param>
        public void SaveProperty(Sp_property sp_property)
        {
            Session session = Session;
            // Saves only when the property id, value and item id are all set; otherwise the call
            // does nothing and reports nothing. Deleting the same property/value/item first keeps
            // one row per triple, e.g. saving propertyid 5, value "red", itemid 9 twice leaves a
            // single row.
            if (sp_property != null && sp_property.Propertyid != 0 && !string.IsNullOrEmpty(sp_property.Value) && sp_property.Itemid != 0)
            {
                session.DeleteByWhere<Sp_property>("propertyid={0} and value={1} and itemid={2}", sp_property.Propertyid, sp_property.Value, sp_property.Itemid);
                session.Insert<Sp_property>(sp_property);
            }
        }
        /// <summary>
        /// 保存阿里巴巴属性
        /// </summary>
        /// <param name="sp_property"></param>
        public void SaveAlibabaProperty(Sp_property sp_property)
        {
            Session session = Session;
            // Unlike SaveProperty, Value is not checked, so a property with an empty or null value
            // still goes through the delete-then-insert.
            if (sp_property != null && sp_property.Propertyid != 0 && sp_property.Itemid != 0)
            {
                session.DeleteByWhere<Sp_property>("propertyid={0} and value={1} and itemid={2}",
                    sp_property.Propertyid, sp_property.Value, sp_property.Itemid);

                session.Insert<Sp_property>(sp_property);
            }
        }

        public bool IsContainsProperty(int propertyId, int itemId)
        {
            Session session = Session;
            // True when any row links the property to the item, whatever its value.
            if (session.GetCount<Sp_property>("propertyid={0} and itemid={1}", propertyId, itemId) != 0)
            {
                return true;
            }
            return false;
        }

        public void SavePropertyList(List<Sp_property> spPropertyList)
        {
            Session session = Session;
            // Inserts the list as given, without the field checks or the delete step that
            // SaveProperty applies.
            session.InsertList(spPropertyList);
        }
        #endregion

        #region 销售属性
        /// <summary>
        /// 保存销售属性
        /// </summary>
        /// <param name="sp_sellProperty"></param>
        public void SaveSellProperty(Sp_sellProperty sp_sellProperty)
        {
            Session session = Session;
            session.Insert<Sp_sellProperty>(sp_sellProperty);
        }

        public void SaveSellPropertyList(List<Sp_sellProperty> spSellPropertyList)
        {
            Session session = Session;
            session.InsertList<Sp_sellProperty>(spSellPropertyList);
        }

        #endregion

        #region 自定义属性

        /// <summary>
        /// 保存自定义属性
        /// </summary>
        /// <param name="sp_customProperty"></param>
        public void SaveCustomProperty(Sp_customProperty sp_customProperty, out int newPropId)
        {
            // newPropId is the inserted row's Id, or 0 when Insert returns null; callers can use
            // it to link values to this property.
            Session session = Session;
            Sp_customProperty sp_prop = session.Insert<Sp_customProperty>(sp_customProperty);
            newPropId = sp_prop != null ? sp_prop.Id : 0;
        }

        /// <summary>
        /// 保存自定义属性值
        /// </summary>
        /// <param name="sp_customProperty"></param>
        public void SaveCustomPropertyValue(Sp_customPropertyValue sp_customProperty, out int newPropValueId)
        {
            // newPropValueId is the inserted row's Id, or 0 when Insert returns null.
            Session session = Session;
            Sp_customPropertyValue sp_prop = session.Insert<Sp_customPropertyValue>(sp_customProperty);
            newPropValueId = sp_prop != null ? sp_prop.Id : 0;
        }

        public Sp_customProperty GetCustomPropertyById(string cusPropName, int productId)
        {
            Session session = Session;
            // Matches on the custom property name and the item id, not on an id, and returns the
            // first matching row.
            return session.GetFristEntityByWhere<Sp_customProperty>("customPropertyName={0} and itemId={1}", cusPropName, productId);
        }

        public int GetCustomPropertyPropertyValueId(string cusPropName, string cusPropValue, int productId)
        {
            int id = 0;
            Session session = Session;
            // Returns the Id of the first value row matching name, value and item; the initial 0
            // is replaced by whatever GetFirstIdByWhere returns.
            id = session.GetFirstIdByWhere<Sp_customPropertyValue>("customPropertyName={0} and customPropertyValue={1} and itemId={2}", cusPropName, cusPropValue, productId);
            return id;
        }
        #endregion

        #region 多规格
        public void UploadItemTotalNums(int productId, decimal totalNums)
        {
            Session session = Session;
            // Passes a new Sp_item whose only assigned field is Nums, applied to the row whose id
            // equals productId; the decimal total is converted by DataConvert.ToInt first.
            session.UpdateByWhere(new Sp_item { Nums = DataConvert.ToInt(totalNums) }, "id={0}", productId);
        }
        #endregion

        #region 奥莱


        /// <summary>
        /// 删除原商品图片
        /// </summary>
        /// <param name="productId"></param>
        public void DeletePicture(int productId)
        {
            Session session = Session;
            // Removes every picture row of the item, so it has none until new ones are saved
            // through SavePhoto.
            session.DeleteByWhere<Sp_pictures>("itemid={0}", productId);
        }

        /// <summary>
        /// 根据itemid获取商品内容列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_itemContent> GetItemContentListByItemId(int itemId)
        {
            Session session = Session;
            return session.GetEntityListByWhere<Sp_itemContent>("itemid={0}", itemId);
        }

        /// <summary>
        /// 更新商品首图
        /// <para>update sp_item set photo=? where id=@itemId</para>
        /// </summary>
        /// <param name="itemId"></param>
        public void UpdateSpItemPhoto(int itemId, string localPath)
        {
            Session session = Session;
            // Changes just the photo column of one item, filling {0} with localPath and {1} with
            // itemId, without loading the entity.
            session.ExecuteNonQuery("update sp_item set photo={0} where id={1}", localPath, itemId);
        }
        #endregion


        #region 食品安全
        public void SaveSpFoodSecurity(Sp_foodSecurity foodEntity)
        {
            Session session = Session;
            session.Insert<Sp_foodSecurity>(foodEntity);
        }
        #endregion


        #region 旧商品转为新商品

        /// <summary>
        /// 旧商品转为新商品
        /// </summary>
        /// <param name="sortId"></param>
        /// <param name="productId"></param>
        /// <param name="shopId"></param>
        public void OldTransNewStock(int sortId, int productId, int shopId)
        {
            // Hands a newly built session to PaipaiOldStockTransNewStock, which performs the
            // conversion with it.
            PaipaiOldStockTransNewStock.OldTransNewStock(sortId, productId, shopId, Session);
        }
        #endregion


        #region 删除


        /// <summary>
        /// 根据属性id和value删除指定属性
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="propertyId"></param>
        /// <param name="propValue"></param>
        public void DeletePropertyByProIdAndProvalue(int itemId, int propertyId, string propValue)
        {
            Session session = Session;
            // Deletes only rows matching all three of item, property and value; other values of
            // the same property stay.
            session.DeleteByWhere<Sp_property>("itemId={0} and propertyId = {1} and value={2}", itemId, propertyId, propValue);
        }
        #endregion

        #region 腾讯拍拍

        /// <summary>
        /// 根据商品id获取一组商品属性集合
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="isSellPro"></param>
        /// <returns></returns>
        public IList<Sp_property> GetSppropertyListByItemidAndIsSellpro(int itemId, int isSellPro)
        {
            Session session = Session;
            // Returns every property row of the item whose isSellPro equals the given value.
            return session.GetEntityListByWhere<Sp_property>("itemId={0} and isSellPro={1}", itemId, isSellPro);
        }

        /// <summary>
        /// 更新商品属性
        /// </summary>
        /// <param name="pro"></param>
        public void UpdateSpropertyByKey(Sp_property pro)
        {
            Session session = Session;
            // The row is located by the key already set on pro.
            session.UpdateByKey<Sp_property>(pro);
        }
        #endregion

        #region 阿里巴巴商品存储

        /// <summary>
        /// 存储生成的阿里巴巴商品
        /// </summary>
        /// <param name="spAlibabaItem"></param>
        public void AddAlibabaProduct(Sp_alibabaItem spAlibabaItem)
        {
            Session session = Session;
            session.Insert<Sp_alibabaItem>(spAlibabaItem);
        }
        #endregion

        #region 返回系统分类

        /// <summary>
        /// 返回系统分类
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public Sp_sysSort GetItemSysSort(int productId)
        {
            Session session = Session;
            // Returns the first system-category row of the item; the query sets no order, so with
            // several rows which one comes first is not defined here.
            return session.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", productId);
        }
        #endregion
    }
}
