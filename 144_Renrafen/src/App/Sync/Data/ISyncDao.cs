/*
 * Declares the sync data calls. It reads and records a last-update time per SysBaseDataTypeEnum,
 * inserts or updates any BaseEntity, and deletes rows marked as deleted. It also replaces user
 * shop, picture directory and tool lists, and saves Tool_pubScopUser records.
 */
using Renrafen.ToolBox.Common;

namespace App.Sync.Data
{
    /// <summary>
    /// The contract of ToolBoxDao, as its callers use it.
    /// </summary>
    internal interface ISyncDao : Renrafen.ToolBox.Common.IDaoBase
    {
        /// <summary>
        /// Paired with UpdateLastUpdateTime: a caller reads the time for a type, syncs, then
        /// records the new time.
        /// </summary>
        System.DateTime GetLastUpdateTime(Renrafen.ToolBox.IDao.SysBaseDataTypeEnum typeEnum);
        string GetLoginDomainName();
        void InsertOrUpdateEntity<T>(T entity) where T : Renrafen.CommonUtil.BaseEntity;
        /// <summary>
        /// Deletes rows of entity type T, and the caller supplies the where clause as text.
        /// </summary>
        void DeleteDataWhichHasDel<T>(string strWhere) where T : Renrafen.CommonUtil.BaseEntity;
        void UpdateUserShop(System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_shop> list);
        void UpdateUserPicDirectory(System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Pic_directory> list);
        void UpdateLastUpdateTime(Renrafen.ToolBox.IDao.SysBaseDataTypeEnum typeEnum, System.DateTime time);
        /// <summary>
        /// These three take the new rows plus a list of tool codes alongside them.
        /// </summary>
        void UpdateToolProductSort(System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Tool_productSort> list, System.Collections.Generic.IList<string> toolCodeList);
        void UpdateToolRel(System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Tool_rel> list, System.Collections.Generic.IList<string> toolCodeList);
        void UpdateToolSys(System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Tool_SysInfo> list, System.Collections.Generic.IList<string> toolCodeList);
        void DeleteToolProductWhichHasDel();
        void DeleteToolSortWhichHasDel();
        void SaveTool_pubScopUser(Renrafen.ApiClient.Upgrade.Tool_pubScopUser[] sortList);
    }
}
