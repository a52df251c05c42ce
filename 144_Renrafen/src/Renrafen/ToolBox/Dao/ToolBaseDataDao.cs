/*
 * Gives table-name-based access to local tool-box data. It covers per-table last-update times
 * stored in Sys_dataUpdateInfo, insert-or-update and delete helpers, and a reset of the user sort
 * relations.
 */
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using System;
using System.Linq;

namespace Renrafen.ToolBox.Dao
{
    /// <summary>
    /// 系统基础类数据访问实现类
    /// </summary>
    class ToolBaseDataDao : BaseDao, IToolBaseDataDao
    {
        #region IToolBaseDataDao 成员

        /// <summary>
        /// 获取指定数据的最后更新时间
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public DateTime GetLastUpdateTime(string tableName)
        {
            // Reads the newest Sys_dataUpdateInfo record with data type 1 for this table name;
            // when none is found, 2000-01-01 is returned instead.
            string strWhere = "dataType={0} and tableName={1} order by id desc";
            Sys_dataUpdateInfo lastEntity = Session.GetFristEntityByWhere<Sys_dataUpdateInfo>(strWhere, 1, tableName);
            DateTime retDateTime = DateTime.Now;
            if (lastEntity == null)
            {
                retDateTime = new DateTime(2000, 1, 1);
            }
            else
            {
                retDateTime = lastEntity.Updatetime;
            }
            return retDateTime;
        }

        /// <summary>
        /// 更新基础数据的最后更新时间
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="lastUpdateTime"></param>
        public void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime)
        {
            // Counterpart of GetLastUpdateTime with the same filter: updates the newest record's
            // time, or inserts a Datatype 1 record for the table when none exists.
            string strWhere = "dataType={0} and tableName={1} order by id desc";
            Sys_dataUpdateInfo lastEntity = Session.GetFristEntityByWhere<Sys_dataUpdateInfo>(strWhere, 1, tableName);
            if (lastEntity == null)
            {
                lastEntity = new Sys_dataUpdateInfo();
                lastEntity.Datatype = 1; lastEntity.Tablename = tableName; lastEntity.Updatetime = lastUpdateTime;
                Session.Insert<Sys_dataUpdateInfo>(lastEntity);
            }
            else
            {
                lastEntity.Updatetime = lastUpdateTime;
                Session.UpdateByKey<Sys_dataUpdateInfo>(lastEntity);
            }
        }

        /// <summary>
        /// 获取登录会话使用的域名
        /// </summary>
        /// <returns></returns>
        public string GetLoginDomainName()
        {
            return base.LoginDomainName;
        }

        /// <summary>
        /// 插入或更新指定的实体
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity"></param>
        public void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity
        {
            // A null entity is ignored rather than passed to the session.
            if (entity == null)
            { return; }
            Session.InsertOrUpdateByKey(entity);
        }


        /// <summary>
        /// 删除垃圾数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="delFieldName"></param>
        public void DeleteDataWhichHasDel<T>(string delFieldName) where T : BaseEntity
        {
            if (string.IsNullOrEmpty(delFieldName)) { return; }
            string strWhere = delFieldName + "=1";
            Session.DeleteByWhere<T>(strWhere);
        }
        /// <summary>
        /// 删除指定主键的数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="keyValue"></param>
        public void DeleteDataByKey<T>(string keyValue) where T : BaseEntity
        {
            // A null or empty key does nothing; otherwise the row of T with that primary key is
            // deleted.
            if (string.IsNullOrEmpty(keyValue)) { return; }
            Session.DeleteByKey<T>(keyValue);
        }

        #region 删除数据
        /// <summary>
        /// 删除垃圾数据
        /// </summary>
        /// <param name="tableName">表名称</param>
        /// <param name="delFieldName">del字段名称</param>
        public void DeleteDataWhichHasDel(string tableName, string delFieldName)
        {
            // Both names are required; they are placed directly into the SQL text, which deletes
            // rows whose field equals 1.
            if (string.IsNullOrEmpty(delFieldName) || string.IsNullOrEmpty(tableName)) { return; }
            try
            {
                string sql = "delete from " + tableName + " where " + delFieldName + "=1";
                Session.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                // The failure is logged and swallowed here, so the caller gets no exception and
                // cannot tell that rows remain.
                Log.WriteLog("删除" + tableName + "垃圾数据失败", ex);
            }
        }
        #endregion

        /// <summary>
        /// 清除用户自定义排序
        /// </summary>
        public void ClearUserSortRel()
        {
            Session dataSession = Session;
            string sql = "delete from sys_userSortRel";
            dataSession.ExecuteNonQuery(sql);
            // Removing the update record for sys_userSortRel makes a later
            // GetLastUpdateTime("sys_userSortRel") return the 2000-01-01 date.
            sql = "delete from Sys_dataUpdateInfo where dataType=1 and tableName='sys_userSortRel'";
            dataSession.ExecuteNonQuery(sql);
        }

        #endregion
    }
}
