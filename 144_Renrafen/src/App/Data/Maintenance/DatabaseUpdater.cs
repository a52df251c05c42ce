/*
 * Applies batches of SQL statements to the main database from CreateSession or to a named SQLite
 * tool database, each batch inside one transaction. On the strict path a failing statement rolls
 * the batch back and is rethrown, unless its exact text is a key in sqlMethodFailSqlDict. On the
 * lenient path statements starting with alter table, create table or create reference are not run,
 * and failures of the rest are ignored. The session's schema is reloaded only after a successful
 * commit.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Renrafen.ToolBox.Common;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using App.Dao.Base;
using App.Tool.DbUpdate;
namespace App.Data.Maintenance {
    using Session = Renrafen.DataUtil.Session;

internal class DatabaseUpdater:DataAccessBase,IToolDbUpdateDao,IDaoBase {[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateDb(IList<string> sqlStrs, Dictionary<string, bool> sqlMethodFailSqlDict) {
			ExecuteSql(CreateSession(), sqlStrs, sqlMethodFailSqlDict);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateToolDb(string dbName, IList<string> sqlStrs, Dictionary<string, bool> sqlMethodFailSqlDict) {
			// Opens a session on the file named by dbName instead of the default connection.
			Session session=new Renrafen.DataUtil.Session(DbTypeEnum.SQLITE_JB2323, dbName);
			ExecuteSql(session, sqlStrs, sqlMethodFailSqlDict);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateDbAllowAllSqlFail(IList<string> sqlStrs) {
			ExecuteSqlAllowSomeSqlFail(CreateSession(), sqlStrs);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateToolDbAllowAllSqlFail(string dbName, IList<string> sqlStrs) {
			Session session=new Session(DbTypeEnum.SQLITE_JB2323, dbName);
			ExecuteSqlAllowSomeSqlFail(session, sqlStrs);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExecuteSqlAllowSomeSqlFail(Renrafen.DataUtil.Session sesssion, IList<string> sqlStrs) {
			// A null or empty list, or a null session, returns before any transaction starts.
			if (sqlStrs == null || sqlStrs.Count <= 0 || sesssion == null) {
				return;
			}
			string sqlStr=null;
			try {
				sesssion.BeginTransaction();
				for (int i = 0 ; i < sqlStrs.Count ; i ++) {
					sqlStr = sqlStrs[i];
					// Statements beginning with the three listed prefixes, in any letter case, are
					// passed over; empty entries still go to ExecuteNonQuery and any error they
					// raise is swallowed.
					if (string.IsNullOrEmpty(sqlStr) || !(sqlStr.StartsWith("alter table", StringComparison.OrdinalIgnoreCase) || sqlStr.StartsWith("create table", StringComparison.OrdinalIgnoreCase) || sqlStr.StartsWith("create reference", StringComparison.OrdinalIgnoreCase))) {
						try {
							sesssion.ExecuteNonQuery(sqlStr);
						} catch (Exception) {
						}
					}
				}
				// Since per-statement errors are swallowed, only failures of BeginTransaction,
				// Commit or reading the list reach the outer catch.
				sesssion.Commit();
			} catch (Exception e) {
				sesssion.Rollback();
				Renrafen.CommonUtil.Log.WriteLog(e);
				throw e;
			}
			// Reached only on success, because the catch rethrows.
			sesssion.ReloadDbSchema();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExecuteSql(Renrafen.DataUtil.Session sesssion, IList<string> sqlStrs, Dictionary<string, bool> sqlMethodFailSqlDict) {
			if (sqlStrs == null || sqlStrs.Count <= 0 || sesssion == null) {
				return;
			}
			// With no dictionary every failing statement aborts the batch.
			if (sqlMethodFailSqlDict == null) {
				sqlMethodFailSqlDict = new Dictionary<string, bool>();
			}
			string sqlStr=null;
			try {
				sesssion.BeginTransaction();
				for (int i = 0 ; i < sqlStrs.Count ; i ++) {
					sqlStr = sqlStrs[i];
					try {
						sesssion.ExecuteNonQuery(sqlStr);
					} catch (Exception e) {
						// Only key presence counts; the bool value is never read, and the key must
						// equal the statement text exactly.
						if (!sqlMethodFailSqlDict.ContainsKey(sqlStr)) {
							throw e;
						}
					}
				}
				sesssion.Commit();
			} catch (Exception e) {
				sesssion.Rollback();
				// sqlStr is still null when the failure happens before the first statement, so
				// only the exception is logged; otherwise the message names the failing statement.
				if (string.IsNullOrEmpty(sqlStr)) {
					Renrafen.CommonUtil.Log.WriteLog(e);
				} else {
					Renrafen.CommonUtil.Log.WriteLog("数据库更新，语句没有执行成功：" + sqlStr, e);
				}
				throw e;
			}
			sesssion.ReloadDbSchema();
		}
		
	}
}
