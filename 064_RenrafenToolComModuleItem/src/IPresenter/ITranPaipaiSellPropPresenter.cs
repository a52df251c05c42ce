/*
 * Presenter contract for the Paipai colour and size sell-property transfer: it reads an item and
 * its existing custom property values by item id, then saves new colour and size lists for one
 * item in a single call. Its five members have the same signatures as
 * IItemTransPaipaiPropertyService.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    public interface ITranPaipaiSellPropPresenter : ICommonPresenterBase, IPresenterBase
    {
        Sp_item GetSpItemById(int itemId);
        IList<Sp_customPropertyValue> GetOldProductColor(int itemId);
        /// <summary>
        /// Looks up by item id plus a property value name and returns the id as a string, not an
        /// int.
        /// </summary>
        string GetColorValueId(int itemId, string propertyValueName);

        /// <summary>
        /// Takes an item id like the other lookups, under the parameter name spItemId.
        /// </summary>
        IList<Sp_customPropertyValue> GetOldSizePropList(int spItemId);

        //更改拍拍销售属性
        void SaveChangeProductSellProperty(IList<Sp_customPropertyValue> newColorEntityList, IList<Sp_customPropertyValue> newSizeEntityList, int spItemId);
    }
}
