/*
 * Reads configuration entries. System settings come back as a raw DataTable of non-deleted rows
 * for one section group and section name. User settings for a section are folded into a
 * key-to-value dictionary built from the configKey and configValue columns.
 */
using System;
using System.Data;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.DbEntity;
using Renrafen.DataUtil;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Dao.ToolServer
{
    internal class ConfigDataDao : BaseDao, IConfigDataDao, global::Dao.SysConfig.ISysConfigDao
    {
        /// <summary>
        /// 获取系统配置数据
        /// </summary>
        /// <param name="sectionGroup"></param>
        /// <param name="section"></param>
        /// <returns></returns>
        public DataTable GetSysConfigData(string sectionGroup, string section)
        {
            // Only rows with del=0 are returned; filtering on group and section is done by the
            // database.
            string sectionWhere = "sectionGroup={0} and sectionName={1} and del=0";
            object[] paramObjects = new object[] { sectionGroup, section };
            return Session.GetDataTable<Sys_sysConfig>(sectionWhere, paramObjects);
        }

        /// <summary>
        /// 根据ConfigGroup和Section获取用户配置字典信息
        /// </summary>
        /// <param name="sectionGroup"></param>
        /// <param name="section"></param>
        /// <returns></returns>
        public Dictionary<string, string> GetUserConfigBySection(string sectionGroup, string section)
        {
            // The user config query has no del condition, so every row of the section is read.
            string sectionWhere = "sectionGroup={0} and sectionName={1}";
            object[] paramObjects = new object[] { sectionGroup, section };
            DataTable dt = Session.GetDataTable<Sys_userConfig>(sectionWhere, paramObjects);
            Dictionary<string, string> dicVal = new Dictionary<string, string>();
            // A null or empty result yields an empty dictionary rather than null.
            if (dt == null || dt.Rows.Count <= 0)
            {
                return dicVal;
            }

            int rowCount = dt.Rows.Count;
            string key = string.Empty;
            string value = string.Empty;
            for (int i = 0; i < rowCount; i++)
            {
                key = DataConvert.ToString(dt.Rows[i]["configKey"]);
                value = DataConvert.ToString(dt.Rows[i]["configValue"]);
                // Indexer assignment means a repeated configKey keeps the value of the later row;
                // rows "a"→"1" then "a"→"2" give "a"→"2".
                dicVal[key] = value;
            }
            return dicVal;

        }
    }
}
