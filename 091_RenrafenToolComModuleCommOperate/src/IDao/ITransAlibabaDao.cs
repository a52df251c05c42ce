/*
 * Declares an internal read contract. Picture, content, property and source-sort queries take an
 * int item id. The Sp_alibabaItem lookup takes a string item id. A string-keyed Sys_sysProperty
 * dictionary is fetched by sort id.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IDao
{
    /// <summary>
    /// 1688.com Dao接口
    /// </summary>
    interface ITransAlibabaDao : ICommonDaoBase
    {
        IList<Sp_pictures> GetPhotos(int itemId);
        Sp_alibabaItem GetSpAlibabaItemByItemId(string itemId);
        Sp_itemContent GetItemContent(int itemId);
        Dictionary<string, Sys_sysProperty> GetDicProKeyAndSysSysProperty(int sortId);
        IList<Sp_property> GetProductProperty(int itemId);
        Sp_sysSort GetSourceProductSort(int itemId);
    }
}
