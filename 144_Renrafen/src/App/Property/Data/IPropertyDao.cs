/*
 * Declares the property data calls. They read and save download-property info by sysid and
 * fromType, and insert or update properties, custom properties, values, product relations, default
 * values and sort logs. They also delete a property with its values, delete default values, and
 * run delete statements.
 */
using Renrafen.ToolBox.Common;

namespace App.Property.Data
{
    /// <summary>
    /// The contract of PropertyDao, as its callers use it.
    /// </summary>
    internal interface IPropertyDao : Renrafen.ToolBox.Common.IDaoBase
    {
        Renrafen.ToolBox.DbEntity.Sys_downloadPropertyInfo GetDownloadPropertyInfo(int sysid, int fromType);
        void SaveDownloadPropertyInfo(Renrafen.ToolBox.DbEntity.Sys_downloadPropertyInfo info);
        void InsertOrUpdateProperty(Renrafen.ToolBox.DbEntity.Sys_sysProperty pro);
        /// <summary>
        /// Inserts a list of any BaseEntity type in one call, where the other calls each take a
        /// single typed entity.
        /// </summary>
        void InsertPropertys<T>(System.Collections.Generic.IList<T> ls) where T : Renrafen.CommonUtil.BaseEntity;
        void InsertOrUpdateCustomProperty(Renrafen.ToolBox.DbEntity.Sys_customProperty pro);
        void InsertOrUpdatePropertyValue(Renrafen.ToolBox.DbEntity.Sys_sysPropertyValue value);
        void InsertOrUpdatePropertyRel(Renrafen.ToolBox.DbEntity.Sys_prdPropertyRel rel);
        void InsertOrUpdatePropertyDefValue(Renrafen.ToolBox.DbEntity.Sys_productDefaultValue d);
        void DeletePropertyAndValue(int proId);
        void InsertOrUpdateSysSortLog(Renrafen.ToolBox.DbEntity.Sp_sysSortLog log);
        /// <summary>
        /// Takes ready-made SQL statements, so the caller builds the delete text.
        /// </summary>
        void DeleteDataBySql(System.Collections.Generic.IList<string> sqls);
        void DeletePropertyDefaultValue(int id);
    }
}
