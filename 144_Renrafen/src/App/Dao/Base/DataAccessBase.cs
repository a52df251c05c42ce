/*
 * Base class for the data-access objects. It opens database sessions, caches domain settings on
 * first use, computes page counts, copies DataTable rows, and reads or writes system and per-user
 * configuration rows. Every query method calls CreateSession for a new session built from
 * AppConfig, takes its SQL text from the resource string table, and passes parameters as an object
 * array. Each domain getter reads DomainSetting on first use and keeps the value in a private
 * field for later calls on the same instance. GetUserConfig and SetUserConfig form an upsert keyed
 * by section group, section name, key and the current login user name.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Renrafen.DataUtil;
using Renrafen.CommonUtil;

using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Business.IService;
using Renrafen.ToolBox.DbEntity;

namespace App.Dao.Base
{
    using Session = Renrafen.DataUtil.Session;

    /// <summary>
    /// Every cache field is per instance and nothing here is static, so each derived DAO object
    /// keeps its own copy of the domain strings.
    /// </summary>
    class DataAccessBase
    {
        #region 公共访问变量

        /// <summary>
        /// 操作域名
        /// </summary>
        private string m_SopDomain = null;
        /// <summary>
        /// 图片域名
        /// </summary>
        private string m_ImgDomain = null;
        /// <summary>
        /// 升级域名
        /// </summary>
        private string m_SjDomain = null;
        /// <summary>
        /// 服务域名
        /// </summary>
        private string m_ServiceDomain = null;
        /// <summary>
        /// 官网域名
        /// </summary>
        private string m_WWWDomain = null;
        /// <summary>
        /// 页面显示数量
        /// </summary>
        private int m_PageNum = 10000;

        #endregion

        #region 公共函数封装

        /// <summary>
        /// 获得数据库连接会话
        /// </summary>
        protected Session CreateSession()
        {
            // A new session is created on every call. Callers that run several statements on one
            // connection keep the returned session, as GetUserConfig and SetUserConfig do.
            Session session = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn);
            return session;
        }

        /// <summary>
        /// 操作域名
        /// </summary>
        protected string GetSopDomain()
        {
            // The check uses IsNullOrEmpty rather than a null test, so an empty setting is read
            // from DomainSetting again on every call until it becomes non-empty. The other domain
            // getters work the same way.
            if (string.IsNullOrEmpty(this.m_SopDomain))
            {
                this.m_SopDomain = DomainSetting.SopUrl;
            }
            return this.m_SopDomain;
        }

        /// <summary>
        /// 图片域名
        /// </summary>
        protected string GetImgDomain()
        {
            if (string.IsNullOrEmpty(this.m_ImgDomain))
            {
                this.m_ImgDomain = DomainSetting.IMG;
            }
            return this.m_ImgDomain;
        }

        /// <summary>
        /// 升级域名
        /// </summary>
        protected string GetSjDomain()
        {
            if (string.IsNullOrEmpty(this.m_SjDomain))
            {
                this.m_SjDomain = DomainSetting.SjUrl;
            }
            return this.m_SjDomain;
        }

        /// <summary>
        /// 服务域名
        /// </summary>
        protected string GetFuwuDomain()
        {
            if (string.IsNullOrEmpty(this.m_ServiceDomain))
            {
                this.m_ServiceDomain = DomainSetting.ServiceHostUrl;
            }
            return this.m_ServiceDomain;
        }

        /// <summary>
        /// 官网域名
        /// </summary>
        protected string GetWwwDomain()
        {
            if (string.IsNullOrEmpty(this.m_WWWDomain))
            {
                this.m_WWWDomain = DomainSetting.WebUrl;
            }
            return this.m_WWWDomain;
        }

        /// <summary>
        /// 页面显示数量
        /// </summary>
        protected int GetPageSize()
        {
            // The field is private, set to 10000 by its initializer and never assigned again, so
            // CountPages always divides by 10000.
            return this.m_PageNum;
        }
        
        /// <summary>
        /// 计算分页
        /// </summary>
        /// <param name="count">总数</param>
        /// <returns></returns>
        protected int CountPages(int count)
        {
            int totalPage = 0;

            // This is ceiling division. 20000 gives 2 pages, 25000 gives 2 + 1 = 3, and 0 gives 0
            // because 0 % 10000 is 0.
            if (count % this.GetPageSize() == 0)
            {
                totalPage = count / this.GetPageSize();
            }
            else
            {
                totalPage = (count / this.GetPageSize()) + 1;
            }

            return totalPage;
        }

        public Tool_productsInfo GetToolByCode(string toolcode)
        {
            Session session = this.CreateSession();
            string sql = Resources2.StringTable.GetText2(0);

            IList<Tool_productsInfo> tools = session.GetEntityListByWhere<Tool_productsInfo>(sql, new object[] { toolcode });
            // Only the first match is returned, and any further matches are ignored. A null or
            // empty list gives null.
            if (tools == null || tools.Count <= 0)
            {
                return null;
            }
            else
            {
                return tools[0];
            }
        }


        /// <summary>
        /// 克隆一行数据
        /// </summary>
        /// <param name="table"></param>
        /// <param name="dr"></param>
        /// <returns></returns>
        protected DataTable CopyRowToTable(DataTable table, DataRow dr)
        {
            // A null row becomes a null array, which CopyRowsToTable treats as no rows, so the
            // result is an empty copy of the table's schema.
            DataRow[] rs = null;
            if (dr != null)
            {
                rs = new DataRow[] { dr };
            }
            return this.CopyRowsToTable(table, rs);
        }

        /// <summary>
        /// 克隆多行数据
        /// </summary>
        /// <param name="table"></param>
        /// <param name="dr"></param>
        /// <returns></returns>
        protected DataTable CopyRowsToTable(DataTable table, DataRow[] dr)
        {
            // With no source table there is no schema to clone, so a bare DataTable with no
            // columns is returned.
            if (table == null)
            {
                return new DataTable();
            }
            else
            {
                // Clone copies the columns and constraints but no rows.
                DataTable result = table.Clone();
                if (dr == null || dr.Length <= 0)
                {
                    return result;
                }
                else
                {
                    for (int i = 0; i < dr.Length; i++)
                    {
                        DataRow newdr = result.NewRow();
                        // Each row is rebuilt through NewRow and ItemArray because a DataRow that
                        // already belongs to another table cannot be added to this one. Values are
                        // copied by column position.
                        newdr.ItemArray = dr[i].ItemArray;
                        result.Rows.Add(newdr);
                    }
                    return result;
                }
            }
        }
        #endregion



        #region 公共接口函数

        /// <summary>
        /// 获得系统配置信息
        /// </summary>
        /// <param name="sectionGroup"></param>
        /// <param name="sectionName"></param>
        /// <param name="key"></param>
        /// <param name="defalutValue"></param>
        /// <returns></returns>
        public string GetSysConfig(string sectionGroup, string sectionName, string key, string defalutValue)
        {
            string sql = Resources2.StringTable.GetText2(20);
            object[] parameter = new object[] { sectionGroup, sectionName, key };

            // Only the first matching row is used. A missing row yields defalutValue and nothing
            // is written, unlike GetUserConfig.
            Renrafen.ToolBox.DbEntity.Sys_sysConfig entity = this.CreateSession().GetFristEntityByWhere<Renrafen.ToolBox.DbEntity.Sys_sysConfig>(sql, parameter);
            if (entity == null)
            {
                return defalutValue;
            }
            return entity.Configvalue;
        }

        /// <summary>
        /// 获得用户系统配置信息
        /// </summary>
        /// <param name="sectionGroup"></param>
        /// <param name="sectionName"></param>
        /// <param name="key"></param>
        /// <param name="defalutValue"></param>
        /// <returns></returns>
        public string GetUserConfig(string sectionGroup, string sectionName, string key, string defalutValue)
        {
            Session session = this.CreateSession();

            // The current login user name is part of the lookup, so each user has a separate row
            // for the same group, section and key.
            string userName = CurrentLoginUser.UserName;
            string sql = Resources2.StringTable.GetText2(132);
            object[] parameter = new object[] { sectionGroup, sectionName, key, userName };

            Renrafen.ToolBox.DbEntity.Sys_userConfig entity = session.GetFristEntityByWhere<Renrafen.ToolBox.DbEntity.Sys_userConfig>(sql, parameter);
            // A read that finds no stored row inserts one holding defalutValue. Later calls then
            // return that stored value, even if a different default is passed.
            if (entity == null)
            {
                entity = new Renrafen.ToolBox.DbEntity.Sys_userConfig();
                entity.Sectiongroup = sectionGroup;
                entity.Sectionname = sectionName;
                entity.Configkey = key;
                entity.Configvalue = defalutValue;
                entity.Sszgusername = userName;

                session.Insert<Renrafen.ToolBox.DbEntity.Sys_userConfig>(entity);
                return defalutValue;
            }
            else
            {
                return entity.Configvalue;
            }
        }

        /// <summary>
        /// 设置用户系统配置信息
        /// </summary>
        /// <param name="sectionGroup"></param>
        /// <param name="sectionName"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void SetUserConfig(string sectionGroup, string sectionName, string key, string value)
        {
            // An empty group, section or key makes the call a silent no-op. The value itself may
            // be null or empty.
            if (string.IsNullOrEmpty(sectionGroup) || string.IsNullOrEmpty(sectionName) || string.IsNullOrEmpty(key))
                return;

            Session session = this.CreateSession();

            string userName = CurrentLoginUser.UserName;
            string sql = Resources2.StringTable.GetText2(132);
            object[] parameter = new object[] { sectionGroup, sectionName, key, userName };

            // The query text and parameters are the same as in GetUserConfig, so both methods
            // address the same row.
            Renrafen.ToolBox.DbEntity.Sys_userConfig entity = session.GetFristEntityByWhere<Renrafen.ToolBox.DbEntity.Sys_userConfig>(sql, parameter);
            if (entity == null)
            {
                entity = new Renrafen.ToolBox.DbEntity.Sys_userConfig();
                entity.Sectiongroup = sectionGroup;
                entity.Sectionname = sectionName;
                entity.Configkey = key;
                entity.Configvalue = value;
                entity.Sszgusername = userName;

                session.Insert<Renrafen.ToolBox.DbEntity.Sys_userConfig>(entity);
            }
            else
            {
                // On an existing row only Configvalue changes before the row is written back by
                // key.
                entity.Configvalue = value;
                session.UpdateByKey<Renrafen.ToolBox.DbEntity.Sys_userConfig>(entity);
            }
        }

        #endregion

    }



}
