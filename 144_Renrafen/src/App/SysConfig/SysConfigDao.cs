/*
 * Reads system and user configuration rows for a section and key through sessions from
 * DataAccessBase. The query text comes from the string table, with section and skey as positional
 * parameters. The system lookup returns the raw DataTable, while the user lookup flattens its rows
 * into a name-to-value dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.DataUtil;
using System.Data;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using App.Dao.Base;
using Dao.SysConfig;

namespace App.SysConfig
{
    /// <summary>
    /// 加载系统参数配置信息
    /// </summary>
    internal class SysConfigDao : DataAccessBase, ISysConfigDao, IDaoBase
    {
        /// <summary>
        /// 查询给定的系统配置参数
        /// </summary>
        public DataTable GetSysConfigData(string section, string skey)
        {
            string sql = Resources2.StringTable.GetText2(13652);
            object[] paramArray = new object[] { section, skey };
            return CreateSession().GetDataTable<Sys_sysConfig>(sql, paramArray);
        }

        /// <summary>
        /// 加载给定的用户参数配置
        /// </summary>
        public Dictionary<string, string> GetUserConfigBySection(string section, string skey)
        {
            string sql = Resources2.StringTable.GetText2(13748);
            object[] paramArray = new object[] { section, skey };

            DataTable dt = CreateSession().GetDataTable<Sys_userConfig>(sql, paramArray);
            Dictionary<string, string> dict = new Dictionary<string, string>();
            // A null or empty table produces an empty dictionary, never null.
            if (dt == null || dt.Rows.Count <= 0) { return dict; }
            string name = string.Empty; string value = string.Empty;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Both column names come from the string table, and DataConvert.ToString turns
                // each cell into text.
                name = DataConvert.ToString(dt.Rows[i][Resources2.StringTable.GetText2(13824)]);
                value = DataConvert.ToString(dt.Rows[i][Resources2.StringTable.GetText2(13846)]);
                // Because this uses indexer assignment, a repeated name keeps the value from its
                // last row instead of throwing.
                dict[name] = value;
            }
            return dict;
        }
    }
}
