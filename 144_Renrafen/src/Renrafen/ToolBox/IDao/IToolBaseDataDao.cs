/*
 * Declares persistence of tool base data on IDaoBase, keyed by table name: last-update timestamps,
 * generic insert-or-update and delete constrained to BaseEntity, a delete by key, and one
 * parameterless clear.
 */
#region

using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System;

#endregion

namespace Renrafen.ToolBox.IDao {
    // 工具基础数据操作
    internal interface IToolBaseDataDao : IDaoBase {
        DateTime GetLastUpdateTime(string tableName);
        void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime);
        string GetLoginDomainName();
        void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity;
        // 删除指定标记为已删除的基础数据
        void DeleteDataWhichHasDel<T>(string delFieldName) where T : BaseEntity;
        // 删除指定标记为已删除的基础数据
        void DeleteDataWhichHasDel(string tableName, string delFieldName);
        void DeleteDataByKey<T>(string keyValue) where T : BaseEntity;
        void ClearUserSortRel();
    }
}
