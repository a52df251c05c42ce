/*
 * Read-only data-access contract for the AmazonItem export. It lists every Sp_item and, for one
 * item id, reads its pictures, content, sorts and properties, matching the arguments of
 * IExportAmazonPresenter.CopySpitemInfo.
 */
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.BookGather.IDao
{
    /// <summary>
    /// 数据访问：ExportAmazonDao
    /// </summary>
    public interface IExportAmazonDao : IDaoBase
    {
        IList<Sp_item> GetitemList();

        IList<Sp_pictures> GetpicturesList(int itemid);

        IList<Sp_itemContent> GetitemContentList(int itemid);

        IList<Sp_sysSort> GetsysSortList(int itemid);

        IList<Sp_property> GetpropertyList(int itemid);
    }
}
