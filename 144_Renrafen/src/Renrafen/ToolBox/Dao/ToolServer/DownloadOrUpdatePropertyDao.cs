/*
 * Writes downloaded product property data: download records, properties, custom properties,
 * values, relations, default values and sort logs. Each single-entity write is skipped on null and
 * otherwise done as an insert-or-update by key. Deletes by sort id run inside a transaction that
 * is rolled back and logged on error, while DeleteDataBySql runs caller-supplied statements one by
 * one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.DataUtil;

namespace Renrafen.ToolBox.Dao.ToolServer
{
    internal class DownloadOrUpdatePropertyDao : BaseDao, IDownloadOrUpdatePropertyDao
    {
        #region IDownloadOrUpdatePropertyDao 成员
        /// <summary>
        /// Exposes the base class's LoginDomainName under this property name.
        /// </summary>
        public string DominName
        {
            get
            {
                return this.LoginDomainName;
            }
        }

        /// <summary>
        /// 获取下载或更新发布属性信息
        /// </summary>
        /// <param name="sortId">排序Id(商品属性类别Id)</param>
        /// <param name="type">类型：1下载 2更新 0下载和更新</param>
        /// <returns></returns>
        public Sys_downloadPropertyInfo GetDownloadPropertyInfo(int sortId, int type)
        {
            // The type fills {0} for the sorttype column and sortId fills {1}; only the first
            // matching record is returned.
            string sectionWhere = "sorttype={0} and sortId={1}";
            object[] paramObjects = new object[] { type, sortId };
            return Session.GetFristEntityByWhere<Sys_downloadPropertyInfo>(sectionWhere, paramObjects);
        }

        /// <summary>
        /// 保存下载发布产品信息
        /// </summary>
        /// <param name="downloadPropertyInfo"></param>
        public void SaveDownloadPropertyInfo(Sys_downloadPropertyInfo downloadPropertyInfo)
        {
            // A null record is ignored; otherwise the row is inserted or updated depending on its
            // key.
            if (downloadPropertyInfo == null)
            {
                return;
            }
            Session.InsertOrUpdateByKey<Sys_downloadPropertyInfo>(downloadPropertyInfo);
        }

        /// <summary>
        /// 插入或更新属性
        /// </summary>
        /// <param name="property"></param>
        public void InsertOrUpdateProperty(Sys_sysProperty property)
        {
            if (property == null)
            {
                return;
            }
            Session.InsertOrUpdateByKey<Sys_sysProperty>(property);
        }

        /// <summary>
        /// 插入属性
        /// </summary>
        /// <param name="list"></param>
        public void InsertPropertys<T>(IList<T> list) where T : BaseEntity
        {
            // A null list is ignored, while an empty list is still passed to InsertList.
            if (list == null)
            {
                return;
            }
            Session.InsertList<T>(list);

        }

        /// <summary>
        /// 插入或更新属性单位信息
        /// </summary>
        /// <param name="customProperty"></param>
        public void InsertOrUpdateCustomProperty(Sys_customProperty customProperty)
        {
            if (customProperty == null)
            {
                return;
            }
            Session.InsertOrUpdateByKey<Sys_customProperty>(customProperty);
        }

        /// <summary>
        /// 插入或更新属性值
        /// </summary>
        /// <param name="propertyValue"></param>
        public void InsertOrUpdatePropertyValue(Sys_sysPropertyValue propertyValue)
        {
            if (propertyValue == null)
            {
                return;
            }
            Session.InsertOrUpdateByKey<Sys_sysPropertyValue>(propertyValue);
        }

        /// <summary>
        /// 插入或更新属性关联
        /// </summary>
        /// <param name="propertyRel"></param>
        public void InsertOrUpdatePropertyRel(Sys_prdPropertyRel propertyRel)
        {
            if (propertyRel == null)
            {
                return;
            }
            Session.InsertOrUpdateByKey<Sys_prdPropertyRel>(propertyRel);
        }

        /// <summary>
        /// 插入或更新属性默认值
        /// </summary>
        /// <param name="propertyDefValue"></param>
        public void InsertOrUpdatePropertyDefValue(Sys_productDefaultValue propertyDefValue)
        {
            if (propertyDefValue == null)
            {
                return;
            }
            Session.InsertOrUpdateByKey<Sys_productDefaultValue>(propertyDefValue);
        }

        /// <summary>
        ///删除商品属性及属性值
        /// </summary>
        /// <param name="sortId"></param>
        public void DeletePropertyAndValue(int sortId)
        {
            // Property values are deleted before properties in one transaction. On any exception
            // it is rolled back, logged and rethrown, so callers still see the failure.
            Session session = Session;
            try
            {
                string strSql = string.Empty;
                session.BeginTransaction();
                strSql = "delete from sys_sysPropertyValue where sortId=" + sortId;
                session.ExecuteNonQuery(strSql);
                strSql = "delete from sys_sysProperty where sortId=" + sortId;
                session.ExecuteNonQuery(strSql);
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                Log.WriteLog("删除属性时出现异常", ex);
                throw ex;
            }
        }

        /// <summary>
        /// 保存属性和属性值下载记录
        /// </summary>
        /// <param name="sysSortLog"></param>
        public void InsertOrUpdateSysSortLog(Sp_sysSortLog sysSortLog)
        {
            if (sysSortLog == null)
            {
                return;
            }
            Session.InsertOrUpdateByKey<Sp_sysSortLog>(sysSortLog);
        }

        /// <summary>
        /// 删除之前的数据
        /// </summary>
        /// <param name="sqlList"></param>
        public void DeleteDataBySql(IList<string> sqlList)
        {
            // Statements run in list order, skipping null or empty entries; an exception from one
            // ends the loop and the remaining statements do not run.
            if (sqlList == null || sqlList.Count <= 0)
            {
                return;
            }
            Session session = Session;
            for (int i = 0; i < sqlList.Count; i++)
            {
                if (string.IsNullOrEmpty(sqlList[i]))
                {
                    continue;
                }
                session.ExecuteNonQuery(sqlList[i]);
            }
        }

        /// <summary>
        ///删除属性默认值
        /// </summary>
        /// <param name="sortId"></param>
        public void DeletePropertyDefaultValue(int sortId)
        {
            // A single delete in a transaction with the same rollback, log and rethrow handling as
            // DeletePropertyAndValue.
            Session session = Session;
            try
            {
                string strSql = string.Empty;
                session.BeginTransaction();

                strSql = "delete from sys_productDefaultValue where sortId=" + sortId;
                session.ExecuteNonQuery(strSql);
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                Log.WriteLog("删除默认属性时出现异常", ex);
                throw ex;
            }
        }
        #endregion
    }
}
