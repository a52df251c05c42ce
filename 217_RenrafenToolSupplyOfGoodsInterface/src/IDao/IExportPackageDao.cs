/*
 * Declares the reads and writes used when exporting a data package: product lists for a platform
 * and user, optionally limited to given item ids, plus per-item pictures, properties, sell
 * properties, custom property values, food security and Alibaba details, the sort key and system
 * sort, and updates to an item's content and wireless description.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SupplyOfGoods.ViewEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.SupplyOfGoods.IDao
{
    /// <summary>
    /// 导出数据包的数据接口
    /// </summary>
    public interface IExportPackageDao
    {
        void UpdateItemContent(int itemId, string itemContent);

        List<ProductItemExport> GetProductList(int sysId, string renrafenUserName);

        List<ProductItemExport> GetProductList(int sysId, string renrafenUserName, IList<int> itemsIdList);

        string GetSortKeyBySortId(int sysId, int sysSortId);

        IList<Sp_pictures> GetPhotos(int itemId);

        IList<Sp_property> GetPropertyByPrdIdAndSysId(int itemId, int sysId);

        IList<Sp_sellProperty> GetSellProperty(int itemId, int sysId);

        IList<Sp_property> GetPropertyByItemIdAndPropertyId(int itemId, int propertyId);

        IList<Sp_property> GetPropertyListByItemId(int itemId);

        /// <summary>
        /// Takes the property id as a string, unlike the int ids used by the other property
        /// lookups.
        /// </summary>
        IList<Sys_sysProperty> GetPropertyAllTopLevelProperty(string propertyId);

        Sp_foodSecurity GetFoodSecurityByItemId(string id);

        Sp_alibabaItem GetSpAlibabaItemByItemId(string itemId);

        IList<Sp_customPropertyValue> GetSpCustomPropertyValueList(int itemId, int sysId);

        void UpdateItemWirelessdesc(int itemId, string itemWirelessdesc);

        IList<Sp_property> GetSpPropertyItemList();

        Sp_sysSort GetSpSysSort(int itemId);
    }
}
