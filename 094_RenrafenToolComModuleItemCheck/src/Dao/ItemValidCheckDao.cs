/*
 * Reads one product's stored records by product id through the Session inherited from
 * CommonBaseDao: base data, detail content, food-safety data, pictures, its own category, fixed,
 * sale and custom properties, and the Alibaba listing. Each method passes a where-clause template
 * with the ids as arguments and returns what the session gives back. Most methods replace a null
 * result with a new empty entity or an empty list, so callers can read fields or loop without a
 * null check. GetItemFoodSecurity passes null through, and GetItemPropertiesDt replaces null with
 * an empty DataTable. None of these methods saves the empty objects it creates.
 */
using System.Collections.Generic;
using System.Linq;

using System.Transactions;

using Autofac;

using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.ItemCheck.IDao;

namespace Renrafen.Tool.ComModule.ItemCheck.Dao
{
    /// <summary>
    /// It has no access modifier, so the class is internal to its assembly, and code elsewhere
    /// reaches it through IItemValidCheckDao.
    /// </summary>
    class ItemValidCheckDao : CommonBaseDao, IItemValidCheckDao
    {

        /// <summary>
        /// 根据商品Id 获取商品静态资料。无则创建。(修)
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_item GetItem(int itemId)
        {
            Sp_item result = null;
            // Sp_item is matched on its own id column, while the other lookups here filter on the
            // itemId column.
            result = Session.GetFristEntityByWhere<Sp_item>("id={0}", itemId);
            if (result == null)
            {
                // The fallback is a plain new object, not a stored row. A caller cannot tell it
                // from a real row by checking for null, so any check that needs the row to exist
                // must look at its fields.
                result = new Sp_item();
            }
            return result;
        }

        /// <summary>
        /// 根据商品Id 商品详情。无则创建。(修)
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_itemContent GetItemContent(int itemId)
        {
            Sp_itemContent result = null;
            result = Session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", itemId);
            if (result == null)
            {
                result = new Sp_itemContent();
            }
            return result;
        }

        /// <summary>
        /// 根据商品Id 获取食品安全。无则返回null
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_foodSecurity GetItemFoodSecurity(int itemId)
        {
            // There is no fallback here. A product without food-safety data yields null, so
            // callers must check for null before reading fields.
            return Session.GetFristEntityByWhere<Sp_foodSecurity>("itemId={0}", itemId);
        }

        /// <summary>
        /// 根据商品Id 获取商品图片列表。无则创建。(修)
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_pictures> GetItemPictures(int itemId)
        {
            IList<Sp_pictures> result = null;
            // If the session returns null, an empty list takes its place, so callers can count or
            // loop without a check.
            result = Session.GetEntityListByWhere<Sp_pictures>("itemId={0}", itemId);
            if (result == null)
            {
                result = new List<Sp_pictures>();
            }
            return result;
        }

        /// <summary>
        /// 根据商品Id 获取商品自有分类。无则创建。(修)
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_sysSort GetItemSysSort(int itemId)
        {
            Sp_sysSort result = null;
            // Only the first match comes back, even if a product has several category rows. Which
            // row counts as first depends on the session's query order.
            result = Session.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", itemId);
            if (result == null)
            {
                result = new Sp_sysSort();
            }
            return result;
        }

        /// <summary>
        /// 根据商品Id 获取商品固定属性列表。无则创建。(修)
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_property> GetItemProperties(int itemId)
        {
            IList<Sp_property> result = null;
            result = Session.GetEntityListByWhere<Sp_property>("itemId={0}", itemId);
            if (result == null)
            {
                result = new List<Sp_property>();
            }
            return result;
        }

        /// <summary>
        /// 根据商品Id 与属性Id获取商品固定属性列表。无则创建。
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="propertyId"></param>
        /// <returns></returns>
        public IList<Sp_property> GetItemProperties(int itemId, int propertyId)
        {
            IList<Sp_property> result = null;
            // {0} takes itemId and {1} takes propertyId, in argument order. For example, itemId 5
            // and propertyId 20 select only rows that have both values.
            result = Session.GetEntityListByWhere<Sp_property>("itemId={0} and propertyId={1}", itemId, propertyId);
            if (result == null)
            {
                result = new List<Sp_property>();
            }
            return result;
        }

        /// <summary>
        /// 根据商品Id 获取商品固定属性列表。无则返回空列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public System.Data.DataTable GetItemPropertiesDt(int itemId)
        {
            System.Data.DataTable dt = null;

            // This method sends a full select statement rather than a where clause. The result is
            // a DataTable with every sp_property column for the product.
            string sql = "select * from sp_property where itemId ={0}";
            dt = Session.GetDataTable<Sp_property>(sql, itemId);

            if (dt != null)
            {
                return dt;
            }
            // A new DataTable has no columns and no rows, so code that reads columns by name from
            // this fallback will find none.
            return new System.Data.DataTable();
        }

        /// <summary>
        /// 根据商品Id 获取销售属性列表。无则创建。(修)
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_sellProperty> GetItemSellProperties(int itemId)
        {
            IList<Sp_sellProperty> result = null;
            result = Session.GetEntityListByWhere<Sp_sellProperty>("itemId={0}", itemId);
            if (result == null)
            {
                result = new List<Sp_sellProperty>();
            }
            return result;
        }

        /// <summary>
        /// 根据商品获取自定义属性名列表。无则创建。(修)
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_customProperty> GetItemCustomProperties(int itemId)
        {
            IList<Sp_customProperty> result = null;
            result = Session.GetEntityListByWhere<Sp_customProperty>("itemId={0}", itemId);
            if (result == null)
            {
                result = new List<Sp_customProperty>();
            }
            return result;
        }

        /// <summary>
        /// 根据商品获取自定义属性值列表。无则创建。(修)
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_customPropertyValue> GetItemCustomPropertyValues(int itemId)
        {
            IList<Sp_customPropertyValue> result = null;
            result = Session.GetEntityListByWhere<Sp_customPropertyValue>("itemId={0}", itemId);
            if (result == null)
            {
                result = new List<Sp_customPropertyValue>();
            }
            return result;
        }

        /// <summary>
        /// 根据商品获取自定义属性值列表。无则创建。(修)
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="customPropertyId"></param>
        /// <returns></returns>
        public IList<Sp_customPropertyValue> GetItemCustomPropertyValues(int itemId, int customPropertyId)
        {
            IList<Sp_customPropertyValue> result = null;
            // This narrows the product's custom values to one custom property by matching both
            // itemId and Custompropertyid.
            result = Session.GetEntityListByWhere<Sp_customPropertyValue>("itemId={0} and Custompropertyid={1}", itemId, customPropertyId);
            if (result == null)
            {
                result = new List<Sp_customPropertyValue>();
            }
            return result;
        }

        /// <summary>
        /// 根据商品Id 获取一起发商品(阿里巴巴)。无则创建。
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_alibabaItem GetSpAlibabaItemByItemId(int itemId)
        {
            Sp_alibabaItem result = null;
            // The Alibaba record is found by its product id column, not by its own id. When no row
            // matches, a new empty Sp_alibabaItem is returned, as with GetItem.
            result = Session.GetFristEntityByWhere<Sp_alibabaItem>("itemid={0}", itemId);
            if (result == null)
            {
                result = new Sp_alibabaItem();
            }
            return result;
        }


    }
}
