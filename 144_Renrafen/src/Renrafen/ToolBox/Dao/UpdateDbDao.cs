/*
 * Runs batches of schema SQL in one transaction, either on the inherited Session or on a new SQL
 * Server session built from a tool connection string. The strict path stops and rolls back at the
 * first failing statement unless that exact text is allowed to fail. The lenient path skips
 * statements that start with DELETE FROM, Insert or Update and ignores every other failure. Both
 * reload the session's schema only after a successful commit, because a rollback rethrows before
 * that call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;

namespace Renrafen.ToolBox.Dao
{
    /// <summary>
    /// 数据库结构更新操作类
    /// </summary>
    internal class UpdateDbDao : BaseDao, IUpdateDbDao
    {
        /// <summary>
        /// 更新数据库结构
        /// </summary>
        /// <param name="sqlList">执行的sql语句</param>
        /// <param name="dicSqlAllowError">忽略错误的sql语句</param>
        public void UpdateDb(IList<string> sqlList, Dictionary<string, bool> dicSqlAllowError)
        {
            UpdateDb(this.Session, sqlList, dicSqlAllowError);
        }

        /// <summary>
        /// 至少一个执行错误则全部回滚
        /// </summary>
        /// <param name="session"></param>
        /// <param name="sqlList"></param>
        /// <param name="dicSqlAllowError"></param>
        private void UpdateDb(Session session, IList<string> sqlList, Dictionary<string, bool> dicSqlAllowError)
        {
            // With nothing to run, or with no session, the method returns without opening a
            // transaction or reloading the schema.
            if (sqlList == null || sqlList.Count <= 0 || session == null)
            {
                return;
            }
            // Without a dictionary, every failure is fatal.
            if (dicSqlAllowError == null)
            {
                dicSqlAllowError = new Dictionary<string, bool>();
            }

            // Holds the statement in progress so the log can name it; it stays null if
            // BeginTransaction itself fails.
            string sqlStr = null;
            try
            {
                session.BeginTransaction();
                for (int index = 0; index < sqlList.Count; index++)
                {
                    sqlStr = sqlList[index];
                    try
                    {
                        session.ExecuteNonQuery(sqlStr);
                    }
                    catch (Exception ex)
                    {
                        // Only the presence of the exact SQL text as a key counts; the bool value
                        // is never read. For example, with statements A and B and only B allowed,
                        // a failure of B is ignored, but a failure of A rolls back both.
                        if (!dicSqlAllowError.ContainsKey(sqlStr))
                        {
                            throw ex;
                        }
                    }
                }
                session.Commit();
            }
            catch (Exception e)
            {
                session.Rollback();
                // Logs the failing statement when one was in progress; otherwise it logs the bare
                // exception.
                if (string.IsNullOrEmpty(sqlStr))
                {
                    Log.WriteLog(e);
                }
                else
                {
                    Log.WriteLog("执行数据库语句" + sqlStr + "失败", e);
                }
                throw e;
            }
            // Reached only after Commit, since every failure path rethrows.
            session.ReloadDbSchema();
        }

        /// <summary>
        /// 更新数据库结构
        /// </summary>
        /// <param name="toolConnString">工具包的数据库连接串</param>
        /// <param name="sqlList">执行的sql语句</param>
        /// <param name="dicSqlAllowError">忽略错误的sql语句</param>
        public void UpdateToolDb(string toolConnString, IList<string> sqlList, Dictionary<string, bool> dicSqlAllowError)
        {
            // Opens a new SQL Server session for the given connection string, so the changes go to
            // that database rather than the one behind this.Session.
            Session session = new Session(DbTypeEnum.MSSQLServer, toolConnString);
            UpdateDb(session, sqlList, dicSqlAllowError);
        }

        /// <summary>
        /// 更新数据库结构失败全部允许
        /// </summary>
        /// <param name="sqlList"></param>
        public void UpdateDbAllowAllSqlFail(IList<string> sqlList)
        {
            UpdateDbAllowAllSqlFail(this.Session, sqlList);
        }

        /// <summary>
        /// 更新数据库结构失败全部允许
        /// </summary>
        /// <param name="toolConnString"></param>
        /// <param name="sqlList"></param>
        public void UpdateToolDbAllowAllSqlFail(string toolConnString, IList<string> sqlList)
        {
            Session session = new Session(DbTypeEnum.MSSQLServer, toolConnString);
            UpdateDbAllowAllSqlFail(session, sqlList);
        }

        /// <summary>
        /// 更新数据库结构失败全部允许
        /// </summary>
        /// <param name="session"></param>
        /// <param name="sqlList"></param>
        private void UpdateDbAllowAllSqlFail(Session session, IList<string> sqlList)
        {
            if (sqlList == null || sqlList.Count <= 0 || session == null)
            {
                return;
            }

            string sqlStr = null;
            try
            {
                session.BeginTransaction();
                for (int index = 0; index < sqlList.Count; index++)
                {
                    sqlStr = sqlList[index];
                    // Data statements are skipped rather than run, so only the remaining SQL
                    // executes in this mode; the prefix test ignores case.
                    if (!string.IsNullOrEmpty(sqlStr) && (sqlStr.StartsWith("DELETE FROM", StringComparison.OrdinalIgnoreCase)
                        || sqlStr.StartsWith("Insert", StringComparison.OrdinalIgnoreCase) || sqlStr.StartsWith("Update", StringComparison.OrdinalIgnoreCase)))
                    {
                        continue;
                    }
                    try
                    {
                        // Each failure is swallowed, so the transaction commits whatever
                        // statements succeeded; only a failure of BeginTransaction or Commit leads
                        // to rollback.
                        session.ExecuteNonQuery(sqlStr);
                    }
                    catch (Exception ex)
                    { }
                }
                session.Commit();
            }
            catch (Exception e)
            {
                session.Rollback();
                Log.WriteLog(e);
                throw e;
            }
            session.ReloadDbSchema();
        }
    }
}
