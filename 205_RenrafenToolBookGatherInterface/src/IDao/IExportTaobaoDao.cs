/*
 * Same contract as IExportPaipaiDao, without the two property lookups by item and sysId or by
 * property id. It lists items, builds ProductItem lists, updates item content, and reads sort
 * keys, pictures and properties.
 */
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.BookGather.IDao
{
    /// <summary>
    /// 数据访问：ExportTaobaoDao
    /// </summary>
    public interface IExportTaobaoDao : ICommonDaoBase
    {
        IList<Renrafen.Tool.BookGather.DbEntity.Sp_item> GetList();

        List<ProductItem> GetProductList(int sysId, string renrafenUserName, IList<Sp_item> itemList);

        List<Renrafen.Tool.BookGather.DbEntity.ProductItem> GetProductList(int sysId, string renrafenUserName);

        void UpdateItemContent(int itemId, string itemContent);

        string GetSortKeyBySortId(int sysId, int sysSortId);

        IList<Sp_property> GetPropertyListByItemId(int itemId);

        IList<Sp_pictures> GetPhotos(int itemId);

        IList<Sys_sysProperty> GetPropertyAllTopLevelProperty(string propertyId);
    }
}
