/*
 * Saves download-property settings, product properties, property values, relations, defaults and
 * sort logs through sessions from DataAccessBase. Most methods ignore a null argument and pass the
 * entity to a key-based insert-or-update, or a bulk insert, on a new session from CreateSession.
 * The two delete methods that build SQL from string-table text plus a numeric id run inside a
 * transaction. On any exception they roll back, log and rethrow. DeleteDataBySql instead runs the
 * caller's statements one after another on one session, with no transaction opened here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using App.Dao.Base;
using App.Property.Data;

namespace App.Property
{
    /// <summary>
    /// 保存下载属性的DAO的类
    /// </summary>
    internal class PropertyDao : DataAccessBase, IPropertyDao, IDaoBase
    {
        /// <summary>
        /// Computed on every read by calling the inherited GetSopDomain, so nothing is cached in
        /// this class.
        /// </summary>
        public string DominName
        {
            get { return GetSopDomain(); }
        }

        #region ----------------------------------------------获取属性保存配置信息------------------------------------------
        /// <summary>
        /// 获取属性配置信息
        /// </summary>
        public Sys_downloadPropertyInfo GetDownloadPropertyInfo(int sysid, int fromType)
        {
            string sql = Resources2.StringTable.GetText2(13872);

            // The values are positional, with fromType first and sysid second, so the placeholders
            // in the string-table query must use that order.
            object[] param = new object[] { fromType, sysid };
            // Only the first matching row becomes the result, so several rows for the same pair
            // are never reported.
            return CreateSession().GetFristEntityByWhere<Sys_downloadPropertyInfo>(sql, param);
        }

        /// <summary>
        /// 保存下载配置属性信息
        /// </summary>
        public void SaveDownloadPropertyInfo(Sys_downloadPropertyInfo info)
        {
            // A null info is dropped without an error, so the caller gets no sign that nothing was
            // saved.
            if (info == null) { return; }
            this.CreateSession().InsertOrUpdateByKey(info);
        }
        #endregion
        #region -------------------------------------------------属性及属性值的存储--------------------------
        /// <summary>
        /// 保存属性
        /// </summary>
        public void InsertOrUpdateProperty(Sys_sysProperty pro)
        {
            if (pro == null) { return; }
            CreateSession().InsertOrUpdateByKey<Sys_sysProperty>(pro);
        }

        /// <summary>
        /// 批量属性数据
        /// </summary>
        public void InsertPropertys<T>(IList<T> ls) where T : BaseEntity
        {
            // Only null is rejected; an empty list is still handed to InsertList.
            if (ls == null) { return; }
            // Because T is only constrained to BaseEntity, this one method can bulk-insert any
            // entity type, not just property rows.
            CreateSession().InsertList<T>(ls);
        }
    

        /// <summary>
        /// 保存或更新自定义属性
        /// </summary>
        public void InsertOrUpdateCustomProperty(Sys_customProperty pro)
        {
            // Same null guard as the other save methods: a null entity does nothing.
            if (pro == null) { return; }
            CreateSession().InsertOrUpdateByKey<Sys_customProperty>(pro);
        }

        /// <summary>
        /// 保存属性值
        /// </summary>
        public void InsertOrUpdatePropertyValue(Sys_sysPropertyValue value)
        {
            if (value == null) { return; }
            CreateSession().InsertOrUpdateByKey<Sys_sysPropertyValue>(value);
        }

        /// <summary>
        /// 保存属性与属性值的对应关系
        /// </summary>
        public void InsertOrUpdatePropertyRel(Sys_prdPropertyRel rel)
        {
            if (rel == null) { return; }
            CreateSession().InsertOrUpdateByKey<Sys_prdPropertyRel>(rel);
        }

        /// <summary>
        /// 保存商品属性的默认值 
        /// </summary>
        public void InsertOrUpdatePropertyDefValue(Sys_productDefaultValue d)
        {
            if (d == null) { return; }
            CreateSession().InsertOrUpdateByKey<Sys_productDefaultValue>(d);
        }


        /// <summary>
        /// 删除给定属性以及属性值
        /// </summary>
        public void DeletePropertyAndValue(int proId)
        {
            // Both deletes share this one session so that they run under the transaction started
            // below.
            Renrafen.DataUtil.Session session = CreateSession();

            try
            {
                string sql = string.Empty;
                session.BeginTransaction();
                // The id is appended straight onto the string-table SQL, so that text must end
                // where a number can follow.
                sql = Resources2.StringTable.GetText2(13930) + proId;
                session.ExecuteNonQuery(sql);
                // The second delete runs only if the first did not throw, and a failure in either
                // one rolls back both.
                sql = Resources2.StringTable.GetText2(14026) + proId;
                session.ExecuteNonQuery(sql);
                session.Commit();
            }
            catch (Exception exp)
            {
                // The rollback undoes any statement that already ran. The error is then logged
                // under a string-table message and rethrown to the caller.
                session.Rollback();
                Log.WriteLog(Resources2.StringTable.GetText2(14112), exp);
                throw exp;
            }
        }
        #endregion

        #region ----------------------保存商品排序行为的操作-------------------------
        /// <summary>
        /// 保存商品排序日志的操作
        /// </summary>
        public void InsertOrUpdateSysSortLog(Sp_sysSortLog log)
        {
            if (log == null) { return; }
            CreateSession().InsertOrUpdateByKey<Sp_sysSortLog>(log);
        }
        #endregion

        #region ---------------------商品审核相关的操作-------------------------
        /// <summary>
        /// Runs the given statements in list order on one session. A null or empty list does
        /// nothing, and null or empty entries are skipped.
        /// </summary>
        public void DeleteDataBySql(IList<string> sqls)
        {
            if (sqls == null || sqls.Count <= 0) { return; }
            Renrafen.DataUtil.Session session = CreateSession();
            for (int i = 0; i < sqls.Count; i++)
            {
                if (string.IsNullOrEmpty(sqls[i])) { continue; }
                session.ExecuteNonQuery(sqls[i]);
            }
        }

        /// <summary>
        /// 删除默认属性值操作
        /// </summary>
        public void DeletePropertyDefaultValue(int id)
        {
            Renrafen.DataUtil.Session session = CreateSession();
            try
            {
                string sql = string.Empty;
                // Uses the same transactional pattern as DeletePropertyAndValue, but with a single
                // statement built by appending the id to string-table text.
                session.BeginTransaction();
                sql = Resources2.StringTable.GetText2(14134) + id;
                session.ExecuteNonQuery(sql);
                session.Commit();
            }
            catch (Exception exp)
            {
                session.Rollback();
                Log.WriteLog(Resources2.StringTable.GetText2(14236), exp);
                throw exp;
            }
        }
        #endregion
    }
}
