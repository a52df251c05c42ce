/*
 * Declares persistence of downloaded category properties on IDaoBase. It covers a download record
 * per sort id and type, and insert-or-update calls for properties, values, relations, custom
 * properties, default values and sort logs. Deletes work by sort id or by a list of SQL strings,
 * and DominName is exposed read-only.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.IDao.ToolServer
{
    internal interface IDownloadOrUpdatePropertyDao: IDaoBase
    {
        string DominName { get; }
        Sys_downloadPropertyInfo GetDownloadPropertyInfo(int sortId, int type);
        void SaveDownloadPropertyInfo(Sys_downloadPropertyInfo downloadPropertyInfo);
        void InsertOrUpdateProperty(Sys_sysProperty property);
        /// <summary>
        /// Generic bulk insert for a list of any BaseEntity, beside the single-entity
        /// insert-or-update calls.
        /// </summary>
        void InsertPropertys<T>(IList<T> list) where T : BaseEntity;
        void DeletePropertyAndValue(int sortId);
        void DeletePropertyDefaultValue(int sortId);
        void InsertOrUpdateSysSortLog(Sp_sysSortLog sysSortLog);
        void InsertOrUpdateCustomProperty(Sys_customProperty customProperty);
        void InsertOrUpdatePropertyValue(Sys_sysPropertyValue propertyValue);
        void DeleteDataBySql(IList<string> sqlList);
        void InsertOrUpdatePropertyRel(Sys_prdPropertyRel propertyRel);
        void InsertOrUpdatePropertyDefValue(Sys_productDefaultValue propertyDefValue);
    }
}
