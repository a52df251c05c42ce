/*
 * Service contract for the Paipai colour and size sell-property transfer: lookups keyed by item id
 * return the item, its colour value id and its old colour and size value lists, and one save
 * writes both new lists for an item.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using CommonUtilTools;
using Renrafen.Data.DataUtility;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.ViewEntity;

namespace Renrafen.Tool.ComModule.Item.IService
{
    /// <summary>
    /// 宝贝属性标签页Service接口
    /// </summary>
    public interface IItemTransPaipaiPropertyService : ICommonServiceBase, IServiceBase
    {
        Sp_item GetSpItemById(int itemId);
        /// <summary>
        /// The value name is passed as text and the matching id comes back as a string.
        /// </summary>
        string GetColorValueId(int itemId, string propertyValueName);
        /// <summary>
        /// Old size values come back as a list of custom property values, like the colour list
        /// below.
        /// </summary>
        IList<Sp_customPropertyValue> GetOldSizePropList(int spItemId);
        IList<Sp_customPropertyValue> GetOldProductColor(int itemId);

        //保存颜色和大小信息到拍拍销售属性表
        void SaveChangeProductSellProperty(IList<Sp_customPropertyValue> newColorEntityList, IList<Sp_customPropertyValue> newSizeEntityList, int spItemId);
    }
}
