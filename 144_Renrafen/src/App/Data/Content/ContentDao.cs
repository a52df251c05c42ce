/*
 * Reads and writes picture folders, per-system user keywords and gathered keywords, asking
 * CreateSession for a session on every query. Picture-folder queries are limited to rows owned by
 * the logged-in user's name. User keyword queries filter by SysId only when it is positive and
 * otherwise cover all rows. SQL text built by concatenation takes id lists only after IsIdList
 * accepts them, and keyword text only after DbUtil.OerateSpecialChar, placed inside quotes. Paged
 * lists and their counts share one where clause, so a page can be paired with its total.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using App.Dao.Base;
using App.KeyWordData;
namespace App.Data.Content {
internal class ContentDao:DataAccessBase,IContentDao,IDaoBase {[MethodImpl(MethodImplOptions.NoInlining)]
		public Pic_directory GetPicDirectoryById(int id) {
			// Looks up a single folder by its primary key, with no owner filter.
			return CreateSession().GetEntityByKey<Pic_directory>(id);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IList<Pic_directory> GetPicDirectoryByParentId(int ParentId) {
			// Binds the argument to ParentId and the logged-in user to UserName, so the child
			// folders of the given parent owned by that user are read.
			string whereStr="where ParentId=? and UserName=?";
			object[] values=new object[] {ParentId,Renrafen.ToolBox.Common.CurrentLoginUser.UserName};
			return CreateSession().GetEntityListByWhere<Pic_directory>(whereStr, values);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public System.Data.DataTable GetAllPicDirectoryDt() {
			string whereStr="where ParentId=? and UserName=?";
			// Binds 0 as ParentId, so only folders with parent 0 owned by the current user come
			// back; GetAllPicDirectory uses the same filter but returns entities instead of a
			// DataTable.
			object[] values=new object[] {0,Renrafen.ToolBox.Common.CurrentLoginUser.UserName};
			return CreateSession().GetDataTable<Pic_directory>(whereStr, values);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IList<Pic_directory> GetAllPicDirectory() {
			string whereStr="where ParentId=? and UserName=?";
			object[] values=new object[] {0,Renrafen.ToolBox.Common.CurrentLoginUser.UserName};
			return CreateSession().GetEntityListByWhere<Pic_directory>(whereStr, values);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveUserKeyWord(int sysId,string keyWord) {
			// Builds a keyword row that starts selected and not deleted, stamped with local time;
			// nothing here checks for duplicates, so ExistUserKeyWord is the check to use first.
			User_keyWord ukw=new User_keyWord();
			ukw.Del=0;
			ukw.ModifyTime=DateTime.Now;
			ukw.Name=keyWord;
			ukw.Selected=true;
			ukw.SysId=sysId;
			CreateSession().Insert<User_keyWord>(ukw);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool ExistUserKeyWord(int sysId,string keyWord) {
			string whereStr="where SysId=? and Name=?";
			// Exact match on both SysId and Name, so the same name under another system does not
			// count.
			return CreateSession().ExistsRecord<User_keyWord>(whereStr, new object[] {sysId,keyWord});
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IList<User_keyWord> GetUserKeyWordList(int sysId) {
			// A sysId of zero or below drops the filter and returns keywords of every system.
			if (sysId > 0) {
				string whereStr="where SysId=?";
				return CreateSession().GetEntityListByWhere<User_keyWord>(whereStr, new object[] {sysId});
			} else {
				return CreateSession().GetEntityListByWhere<User_keyWord>(null, null);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IList<User_keyWord> GetUserKeyWordList(int sysId, int pageSize, int lastIndexNumber) {
			if (sysId > 0) {
				string whereStr="where SysId=?";
				// pageSize and lastIndexNumber go to the session's paging unchanged.
				return CreateSession().GetEntityListByWhere<User_keyWord>(whereStr, new object[] {sysId}, pageSize, lastIndexNumber);
			} else {
				return CreateSession().GetEntityListByWhere<User_keyWord>(null, null, pageSize, lastIndexNumber);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IList<User_keyWord> GetUserKeyWordList(int sysId, string keyWord, int pageSize, int lastIndexNumber, out int total) {
			string whereStr="";
			if (sysId > 0) {
				// The keyword is wrapped in % on both sides for a contains match: "shoe" gives
				// Name like '%shoe%', and an empty keyword gives '%%', which matches every name.
				// Count and page run the same clause, so total is all matches, not the page
				// length.
				whereStr = " where SysId=? and Name like '%" + Renrafen.DataUtil.DbUtil.OerateSpecialChar(keyWord) + "%' ";
				total = CreateSession().GetCount<User_keyWord>(whereStr, new object[] {sysId});
				return CreateSession().GetEntityListByWhere<User_keyWord>(whereStr, new object[] {sysId}, pageSize, lastIndexNumber);
			} else {
				whereStr = " where Name like '%" + Renrafen.DataUtil.DbUtil.OerateSpecialChar(keyWord) + "%' ";
				total = CreateSession().GetCount<User_keyWord>(whereStr, null);
				return CreateSession().GetEntityListByWhere<User_keyWord>(whereStr, null, pageSize, lastIndexNumber);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetUserKeyWordTotal(int sysId) {
			// Same sysId rule as GetUserKeyWordList: zero or below counts every row.
			if (sysId <= 0) {
				return CreateSession().GetCount<User_keyWord>(null, null);
			}
			string whereStr="where SysId=?";
			return CreateSession().GetCount<User_keyWord>(whereStr, new object[] {sysId});
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IList<Gather_keyWord> GetGatherKeyWordList(int sysId, string keyWord, int pageSize, int lastIndexNumber) {
			// Unlike the user keyword search, SysId is always bound, even when it is zero.
			string whereStr=" where SysId=? and Name like '%" + Renrafen.DataUtil.DbUtil.OerateSpecialChar(keyWord) + "%' ";
			return CreateSession().GetEntityListByWhere<Gather_keyWord>(whereStr, new object[] {sysId}, pageSize, lastIndexNumber);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetTotalCountOfGatherKeyWord(int sysId, string keyWord) {
			// Same clause as GetGatherKeyWordList so this count matches its pages.
			string whereStr=" where SysId=? and Name like '%" + Renrafen.DataUtil.DbUtil.OerateSpecialChar(keyWord) + "%' ";
			return CreateSession().GetCount<Gather_keyWord>(whereStr, new object[] {sysId});
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetUserKeyWordsSelected(int sysId, string ids) {
			// Does nothing when sysId is not positive, ids is empty, or ids holds anything but
			// digits, commas and spaces; "3, 7" passes while "3;7" is rejected.
			if (sysId <= 0 || string.IsNullOrEmpty(ids) || !IsIdList(ids)) {
				return;
			}
			string sqlStr="";
			// The first statement selects the listed ids and the second clears every other keyword
			// of the same sysId, so afterwards exactly the listed ids are selected.
			sqlStr = "update user_keyWord set Selected=1 where SysId=" + sysId + " and Id in(" + ids + ")";
			CreateSession().ExecuteNonQuery(sqlStr);
			sqlStr = "update user_keyWord set Selected=0 where SysId=" + sysId + " and Id not in(" + ids + ")";
			CreateSession().ExecuteNonQuery(sqlStr);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetUserKeyWrodsCancel(int sysId) {
			// Clears Selected on every keyword of sysId; sysId is an int, so the text holds only a
			// number.
			string sqlStr="update user_keyWord set Selected=0 where SysId=" + sysId;
			CreateSession().ExecuteNonQuery(sqlStr);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DeleteUserKeyWord(IList<string> KeyWords) {
			// A null or empty list deletes nothing.
			if (KeyWords == null || KeyWords.Count <= 0) {
				return;
			}
			string nameStr=string.Empty;
			// Joins the names as quoted values: ["a","b"] becomes 'a','b'.
			for (int i = 0 ; i < KeyWords.Count ; i ++) {
				if (string.IsNullOrEmpty(nameStr)) {
					nameStr = "'" + Renrafen.DataUtil.DbUtil.OerateSpecialChar(KeyWords[i]) + "'";
				} else {
					nameStr += "," + "'" + Renrafen.DataUtil.DbUtil.OerateSpecialChar(KeyWords[i]) + "'";
				}
			}
			if (!string.IsNullOrEmpty(nameStr)) {
				// Matches on Name only, so rows with these names are removed under every SysId.
				string sqlStr=@"delete user_keyWord where Name in(" + nameStr + ")";
				CreateSession().ExecuteNonQuery(sqlStr);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetUserKeyWordSelected(int sysId, string selectIds, string unSelectIds) {
			// Unlike SetUserKeyWordsSelected, only the listed ids change; keywords in neither list
			// keep their state. Each list is checked on its own, so a rejected list is skipped
			// while the other is still applied.
			if (!(sysId > 0)) {
				return;
			}
			string sql;
			if (!(string.IsNullOrEmpty(selectIds)) && IsIdList(selectIds)) {
				sql = "update user_keyWord set Selected=1 where SysId=" + sysId + " and Id in(" + selectIds + ")";
				CreateSession().ExecuteNonQuery(sql);
			}
			if (!(string.IsNullOrEmpty(unSelectIds)) && IsIdList(unSelectIds)) {
				sql = "update user_keyWord set Selected=0 where SysId=" + sysId + " and Id in(" + unSelectIds + ")";
				CreateSession().ExecuteNonQuery(sql);
			}
		}
		/// <summary>
		/// Checks characters only, not shape: ",,", "1 2" and the empty string all return true,
		/// which is why callers test for empty first.
		/// </summary>
		private static bool IsIdList(string ids) {
			foreach (char c in ids) {
				if ((c < '0' || c > '9') && c != ',' && c != ' ') {
					return false;
				}
			}
			return true;
		}
		
	}
}
