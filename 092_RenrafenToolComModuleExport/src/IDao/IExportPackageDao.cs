using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Export.IDao
{
    /// <summary>
    /// 导出数据包的数据访问接口
    /// </summary>
    public interface IExportPackageDao : ICommonDaoBase
    {
        /// <summary>
        /// 按给定顺序读出商品(含平台分类与描述)，不存在的商品略过
        /// </summary>
        List<ProductItem> GetProductList(IList<int> itemIdList);

        /// <summary>
        /// 平台分类的Key，分类不存在时为空字符串
        /// </summary>
        string GetSortKeyBySortId(int sysId, int sysSortId);

        /// <summary>
        /// 商品图片
        /// </summary>
        IList<Sp_pictures> GetPhotos(int itemId);

        /// <summary>
        /// 商品在某平台的属性
        /// </summary>
        IList<Sp_property> GetPropertyByPrdIdAndSysId(int itemId, int sysId);

        /// <summary>
        /// 商品某个属性的所有值
        /// </summary>
        IList<Sp_property> GetPropertyByItemIdAndPropertyId(int itemId, int propertyId);

        /// <summary>
        /// 商品在某平台的销售属性
        /// </summary>
        IList<Sp_sellProperty> GetSellProperty(int itemId, int sysId);

        /// <summary>
        /// 商品在某平台的自定义属性值
        /// </summary>
        IList<Sp_customPropertyValue> GetSpCustomPropertyValueList(int itemId, int sysId);

        /// <summary>
        /// 商品的阿里巴巴资料，没有时为null
        /// </summary>
        Sp_alibabaItem GetSpAlibabaItemByItemId(string itemId);
    }
}
