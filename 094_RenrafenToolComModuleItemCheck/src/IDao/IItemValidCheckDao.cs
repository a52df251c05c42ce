using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Commom;

namespace Renrafen.Tool.ComModule.ItemCheck.IDao
{
    /// <summary>
    /// 商品合规验证Dao
    /// </summary>
    public interface IItemValidCheckDao : ICommonDaoBase
    {
        /// <summary>
        /// 根据商品Id 获取商品静态资料。无则创建。
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_item GetItem(int itemId);

        /// <summary>
        /// 根据商品Id 获取商品详情。无则创建。
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_itemContent GetItemContent(int itemId);

        /// <summary>
        /// 获取商品图片
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_pictures> GetItemPictures(int itemId);

        /// <summary>
        /// 根据商品Id 获取商品自有分类。无则创建。
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_sysSort GetItemSysSort(int itemId);

        /// <summary>
        /// 根据商品Id 获取商品固定属性列表。无则创建。
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_property> GetItemProperties(int itemId);

        /// <summary>
        /// 根据商品Id 与属性Id获取商品固定属性列表。无则创建。
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="propertyId"></param>
        /// <returns></returns>
        IList<Sp_property> GetItemProperties(int itemId, int propertyId);

        /// <summary>
        /// 根据商品Id 获取销售属性列表。无则创建。
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_sellProperty> GetItemSellProperties(int itemId);

        /// <summary>
        /// 根据商品获取自定义属性名列表。无则创建。
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_customProperty> GetItemCustomProperties(int itemId);

        /// <summary>
        /// 根据商品获取自定义属性值列表。无则创建。
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_customPropertyValue> GetItemCustomPropertyValues(int itemId);

        /// <summary>
        /// 根据商品获取自定义属性值列表。无则创建。
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="customPropertyId"></param>
        /// <returns></returns>
        IList<Sp_customPropertyValue> GetItemCustomPropertyValues(int itemId, int customPropertyId);

        /// <summary>
        /// 根据商品Id 获取食品安全。无则返回null
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_foodSecurity GetItemFoodSecurity(int itemId);

        /// <summary>
        /// 根据商品Id 获取一起发商品(阿里巴巴)
        /// </summary>
        /// <param name="p">商品Id</param>
        /// <returns></returns>
        Sp_alibabaItem GetSpAlibabaItemByItemId(int p);
    }
}
