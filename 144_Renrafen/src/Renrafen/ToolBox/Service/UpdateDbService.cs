/*
 * Brings a database schema up to date from an XML script whose root/version elements each hold sql
 * children. It can target the tool database (given a connection string and the XML text) or the
 * system database (XML from UpdateDbSql.UPDATE_SQL). The upgrade path keeps only version elements
 * newer than the last applied version, trims each statement, records which ones carry
 * allowFail="true", and hands the list and that map to the IUpdateDbDao. The repair path takes
 * every version, drops data-changing statements, and asks the DAO to run the rest with all
 * failures allowed. Errors are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.IService;
using System.Xml;

namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// Its only state is the DAO passed to the constructor; every method builds its own
    /// XmlDocument, statement list and map.
    /// </summary>
    internal class UpdateDbService : IUpdateDbService, Renrafen.ToolBox.Common.IServiceBase
    {
        /// <summary>
        /// UpdateDb 数据层接口
        /// </summary>
        private IUpdateDbDao _updateDbDao = null;

        /// <summary>
        /// 构造方法
        /// </summary>
        public UpdateDbService(IUpdateDbDao updateDbDao)
        {
            // The DAO is stored as given; a null one surfaces only when a method reaches its DAO
            // call, where the exception is caught and logged.
            _updateDbDao = updateDbDao;
        }


        /// <summary>
        /// 修复工具数据库结构
        /// </summary>
        public void RepaireToolDbSchema(string toolConnString, string toolSqlXml)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // XmlResolver is cleared before loading so the parser does not resolve external
                // entities or DTDs referenced by the script.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(toolSqlXml);

                XmlNodeList nodeVer = xmlDoc.SelectNodes("root/version");
                if (nodeVer == null) return;

                IList<string> lstSql = new List<string>();
                XmlNodeList nodelist = null;
                XmlNode sqlNode = null;
                string sql = "";

                for (int i = 0; i < nodeVer.Count; i++)
                {
                    nodelist = nodeVer[i].ChildNodes;
                    for (int sql_index = 0; sql_index < nodelist.Count; sql_index++)
                    {
                        sqlNode = nodelist[sql_index];
                        // Only children named sql, in any letter case, are collected; other
                        // elements and text or comment nodes are passed over.
                        if (sqlNode.Name.ToLower() != "sql") continue;

                        sql = sqlNode.InnerText;

                        // The repair pass keeps schema statements only: text that, once trimmed,
                        // begins with DELETE FROM, Insert or Update in any case is dropped, so "
                        // update t set x=1" is skipped while "ALTER TABLE ..." is kept. The
                        // untrimmed text is what gets added, and empty text is not filtered here.
                        if (!string.IsNullOrEmpty(sql) && (sql.Trim().StartsWith("DELETE FROM", StringComparison.OrdinalIgnoreCase) || sql.Trim().StartsWith("Insert", StringComparison.OrdinalIgnoreCase) || sql.Trim().StartsWith("Update", StringComparison.OrdinalIgnoreCase))) continue;

                        lstSql.Add(sql);
                    }
                }

                // Statements from every version are replayed regardless of the last applied
                // version, and no per-statement allowFail map is passed.
                _updateDbDao.UpdateToolDbAllowAllSqlFail(toolConnString, lstSql);
            }
            catch (Exception ex)
            {
                // Any failure, including malformed XML, is logged and swallowed, so callers get no
                // signal that the repair did not finish.
                Log.WriteLog("修复数据库结构时出现错误", ex);
            }
        }

        /// <summary>
        /// 升级工具数据库
        /// </summary>
        public bool UpdateToolDb(string toolConnString, string toolSqlXml, string curVersion, string lastVersion)
        {
            //用户以前没有版本号，则默认为从0.00.00开始升级
            string lastVer = "0.00.00";
            // A null or empty lastVersion means no upgrade has run yet, so every version element
            // newer than 0.00.00 is applied.
            if (!string.IsNullOrEmpty(lastVersion)) { lastVer = lastVersion; }

            // The result is true only when parsing and the DAO call finish without an exception.
            return UpdateToolDbInternal(toolConnString, toolSqlXml, lastVer);
        }

        /// <summary>
        /// 升级系统数据库
        /// </summary>
        public bool UpdateDb(string curVersion, string lastVersion)
        {
            //用户以前没有版本号，则默认为从0.00.00开始升级
            string lastVer = "0.00.00";
            if (!string.IsNullOrEmpty(lastVersion)) { lastVer = lastVersion; }

            // Same defaulting as UpdateToolDb, but the script comes from UpdateDbSql.UPDATE_SQL
            // and goes to the DAO's system-database method.
            return UpdateDbInternal(lastVer);
        }

        public void UpdateData(string curVersion, string lastVersion)
        {
          
        }

        /// <summary>
        /// 修复系统数据库结构
        /// </summary>
        public void RepaireDbSchema()
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                // Mirrors RepaireToolDbSchema step for step with the built-in script; the two must
                // be changed together to keep the same filtering.
                xmlDoc.LoadXml(UpdateDbSql.UPDATE_SQL);

                XmlNodeList nodeVer = xmlDoc.SelectNodes("root/version");
                if (nodeVer == null) return;

                IList<string> lstSql = new List<string>();
                XmlNodeList nodelist = null;
                XmlNode sqlNode = null;
                string sql = "";
                
                for (int i = 0; i < nodeVer.Count; i++)
                {
                    nodelist = nodeVer[i].ChildNodes;
                    for (int sql_index = 0; sql_index < nodelist.Count; sql_index++)
                    {
                        sqlNode = nodelist[sql_index];
                        if (sqlNode.Name.ToLower() != "sql") continue;

                        sql = sqlNode.InnerText;

                        if (!string.IsNullOrEmpty(sql) && (sql.Trim().StartsWith("DELETE FROM", StringComparison.OrdinalIgnoreCase) || sql.Trim().StartsWith("Insert", StringComparison.OrdinalIgnoreCase) || sql.Trim().StartsWith("Update", StringComparison.OrdinalIgnoreCase))) continue;

                        lstSql.Add(sql);
                    }
                }

                _updateDbDao.UpdateDbAllowAllSqlFail(lstSql);
            }
            catch (Exception ex)
            {
                Log.WriteLog("修复数据库结构时出现错误", ex);
            }
        }

        /// <summary>
        /// 内部实现根据XML升级工具数据库
        /// </summary>
        private bool UpdateToolDbInternal(string toolConnString, string updateSqlXml, string lastVer)
        {
            // existEx stays true unless the catch block runs, so it reports success rather than
            // the presence of an error.
            bool existEx = true;

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(updateSqlXml);
                //只需要加载需要执行的versionNode
                XmlNodeList nodeVer = xmlDoc.SelectNodes("root/version");
                if( nodeVer == null) return true;
                
                IList<string> lstSql = new List<string>();
                // Keyed by the trimmed statement text, so two identical statements share one
                // entry; only true values are ever written, and statements absent from the map
                // keep the DAO's default.
                Dictionary<string, bool> sqlAllowFailDic = new Dictionary<string, bool>();
            
                XmlNodeList nodelist = null;
                XmlNode sqlNode = null;
                string sql = "";
                
                for (int i = 0; i < nodeVer.Count; i++)
                {
                    // A version element without a value attribute throws here; the catch then logs
                    // it and the method returns false, so nothing is sent to the DAO.
                    string curVer = nodeVer[i].Attributes["value"].Value;
                    //非当前版的，则不执行
                    if (false == NeedExcute(curVer, lastVer)) continue;

                    // Reached only for versions strictly newer than lastVer: with lastVer 1.2.3,
                    // versions 1.2.3 and 1.2.0 are skipped and 1.2.4 runs.
                    nodelist = nodeVer[i].ChildNodes;
                    for (int sql_index = 0; sql_index < nodelist.Count; sql_index++)
                    {
                        sqlNode = nodelist[sql_index];
                        if (sqlNode.Name.ToLower() != "sql") continue;

                        sql = sqlNode.InnerText;
                        // Unlike the repair pass, empty sql elements are dropped here and data
                        // statements are kept.
                        if (string.IsNullOrEmpty(sql)) continue;

                        // Trimming happens before both the list add and the map key, so list
                        // entries and map keys are the same strings.
                        sql = sql.Trim();
                        lstSql.Add(sql);
                        //只有明确指出修改的要有 allowFail 属性 且 为 true 时 才设置 true，如果没有该属性或为false值时不设置值，因为subsonic默认值就是false
                        System.Xml.XmlAttribute allowFailAttr = sqlNode.Attributes["allowFail"];
                        // The value check ignores case, so "True" and "TRUE" count; any other
                        // value leaves the statement out of the map.
                        if (allowFailAttr != null && allowFailAttr.Value.ToLower() == "true") sqlAllowFailDic[sql] = true;
                    }
                }
                
                // Statements reach the DAO in document order, version by version, which lets later
                // scripts rely on earlier ones.
                _updateDbDao.UpdateToolDb(toolConnString, lstSql, sqlAllowFailDic);
            }
            catch (Exception ex)
            {
                Log.WriteLog("执行数据库升级脚本时出现意外错误", ex);
                existEx = false;
            }

            return existEx;
        }

        /// <summary>
        /// 内部实现根据XML升级系统数据库
        /// </summary>
        private bool UpdateDbInternal(string lastVer)
        {
            bool existEx = true;
            
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                // Same logic as UpdateToolDbInternal with the built-in script; keep the two in
                // step.
                xmlDoc.LoadXml(UpdateDbSql.UPDATE_SQL);
                //只需要加载需要执行的versionNode
                XmlNodeList nodeVer = xmlDoc.SelectNodes("root/version");
                if (nodeVer == null) return true;

                IList<string> lstSql = new List<string>();
                Dictionary<string, bool> sqlAllowFailDic = new Dictionary<string, bool>();

                XmlNodeList nodelist = null;
                XmlNode sqlNode = null;
                string sql = "";

                for (int i = 0; i < nodeVer.Count; i++)
                {
                    string curVer = nodeVer[i].Attributes["value"].Value;
                    //非当前版的，则不执行
                    if (false == NeedExcute(curVer, lastVer)) continue;

                    nodelist = nodeVer[i].ChildNodes;
                    for (int sql_index = 0; sql_index < nodelist.Count; sql_index++)
                    {
                        sqlNode = nodelist[sql_index];
                        if (sqlNode.Name.ToLower() != "sql") continue;

                        sql = sqlNode.InnerText;
                        if (string.IsNullOrEmpty(sql)) continue;

                        sql = sql.Trim();
                        lstSql.Add(sql);
                        //只有明确指出修改的要有 allowFail 属性 且 为 true 时 才设置 true，如果没有该属性或为false值时不设置值，因为subsonic默认值就是false
                        System.Xml.XmlAttribute allowFailAttr = sqlNode.Attributes["allowFail"];
                        if (allowFailAttr != null && allowFailAttr.Value.ToLower() == "true") sqlAllowFailDic[sql] = true;
                    }
                }
                
                _updateDbDao.UpdateDb(lstSql, sqlAllowFailDic);
            }
            catch (Exception ex)
            {
                Log.WriteLog("执行数据库升级脚本时出现意外错误", ex);
                existEx = false;
            }

            return existEx;
        }

        /// <summary>
        /// 判断某版本是否需要执行
        /// </summary>
        /// <param name="lastVer">上次执行版本</param>
        /// <param name="curVer">当前配置版本</param>
        private bool NeedExcute(string curVer, string lastVer)
        { 
            // A missing or blank version is treated as "0", which compares below any version with
            // a positive segment.
            if (null == lastVer || lastVer.Trim().Length <= 0)  lastVer = "0";
            if (null == curVer || curVer.Trim().Length <= 0)  curVer = "0";

            // Segments are converted with DataConvert.ToInt and compared left to right as
            // integers; the first differing segment decides.
            string[] curVers = curVer.Split('.');
            string[] lastVers = lastVer.Split('.');

            int curLen = curVers.Length;
            int lastLen = lastVers.Length;

            // The shorter array is padded with "-1", so a missing segment ranks below an explicit
            // 0: curVer 1.2.0 against lastVer 1.2 compares 0 with -1 and runs, while curVer 1.2
            // against lastVer 1.2.0 compares -1 with 0 and is skipped.
            if (curLen > lastLen) lastVers = CopySize(lastVers, curLen);
            else if (curLen < lastLen) curVers = CopySize(curVers, lastLen);
            for (int i = 0; i < curVers.Length; i++)
            {
                int num1 = DataConvert.ToInt(curVers[i]);
                int num2 = DataConvert.ToInt(lastVers[i]);
                if (num1 > num2) return true;
                if (num1 < num2) return false;
            }

            // All segments equal means the version was already applied, so it is not run again.
            return false;
        }

        /// <summary>将数组拓展到指定长度</summary>
        private string[] CopySize(string[] arr, int size)
        {
            // Copies arr into the first slots and fills the rest with "-1"; a size smaller than
            // arr.Length would cut off later segments, but NeedExcute only calls it to grow the
            // shorter array.
            string[] newArr = new string[size];
            for (int i = 0; i < newArr.Length; i++)
            {
                if (i < arr.Length) newArr[i] = arr[i];
                else newArr[i] = "-1";
            }
            return newArr;
        }
    }
}
