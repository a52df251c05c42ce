using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ItemFission.IDao
{
    /// <summary>
    /// 导出数据包的数据访问接口：要裂变的宝贝及其明细、品牌
    /// </summary>
    public interface IExportPackageDao : IDaoBase
    {
        /// <summary>
        /// 用户的商品（未删除的）
        /// </summary>
        IList<Sp_item> GetItemList(string renrafenUserName);

        /// <summary>
        /// 一个商品
        /// </summary>
        Sp_item GetItem(int itemId);

        /// <summary>
        /// 商品描述
        /// </summary>
        Sp_itemContent GetItemContent(int itemId);

        /// <summary>
        /// 商品图片（按图片顺序）
        /// </summary>
        IList<Sp_pictures> GetPhotos(int itemId);

        /// <summary>
        /// 商品的系统类目
        /// </summary>
        Sp_sysSort GetSpSysSort(int itemId);

        /// <summary>
        /// 商品属性
        /// </summary>
        IList<Sp_property> GetPropertyListByItemId(int itemId);

        /// <summary>
        /// 商品销售属性（SKU）
        /// </summary>
        IList<Sp_sellProperty> GetSellProperty(int itemId);

        /// <summary>
        /// 食品安全
        /// </summary>
        Sp_foodSecurity GetFoodSecurityByItemId(int itemId);

        /// <summary>
        /// 品牌
        /// </summary>
        IList<Sp_shopSort> GetBrandList();
    }
}
