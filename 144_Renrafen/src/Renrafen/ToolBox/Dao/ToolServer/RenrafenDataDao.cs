/*
 * Reads and writes the local picture directory and keyword tables through the Session inherited
 * from BaseDao. Most queries pass a where template whose {0}, {1} placeholders are filled by
 * position from an object array. The like filters and the selection updates instead splice text
 * straight into the SQL. Directory lists are limited to rows with del 0 owned by
 * CurrentLoginUser.UserName, and keyword methods treat a sysId of zero or less as all platforms.
 * The selection methods expect keyword lists that are already quoted and comma separated, ready to
 * sit inside an in clause.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.Common;
using System.Data;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;

namespace Renrafen.ToolBox.Dao.ToolServer
{
    /// <summary>
    /// 素材数据操作类
    /// </summary>
    internal class RenrafenDataDao : BaseDao, IRenrafenDataDao
    {
        /// <summary>
        /// 根据图片目录Id获取图片目录对象
        /// </summary>
        /// <param name="directoryId">图片目录Id</param>
        public Pic_directory GetPicDirectoryById(int directoryId)
        {
            // No del or user filter is applied to this key lookup, unlike the list methods below.
            return this.Session.GetEntityByKey<Pic_directory>(directoryId);
        }

        /// <summary>
        /// 根据图片目录的父Id获取下级的图片目录列表
        /// </summary>
        /// <param name="parentDirectoryId">父目录Id</param>
        public IList<Pic_directory> GetPicDirectoryByParentId(int parentDirectoryId)
        {
            // Returns the children of the given parent with del 0; unlike GetAllPicDirectory, the
            // result is not limited to the current user.
            string where = "del={0} and parentId={1}";
            object[] parameters = new object[] { 0, parentDirectoryId };
            return this.Session.GetEntityListByWhere<Pic_directory>(where, parameters);
        }

        /// <summary>
        /// 得到所有目录，并以DataTable格式返回
        /// </summary>
        public DataTable GetAllPicDirectoryDt()
        {
            // Limits rows to non-deleted directories of the user currently logged in;
            // GetAllPicDirectory uses the same filter but returns entities instead of a DataTable.
            string where = "del={0} and RenrafenUsername={1}";
            object[] parameters = new object[] { 0, CurrentLoginUser.UserName };
            return this.Session.GetDataTable<Pic_directory>(where, parameters);
        }

        /// <summary>
        /// 得到所有目录，并以实体列表返回
        /// </summary>
		public IList<Pic_directory> GetAllPicDirectory()
		{
			string where="del={0} and RenrafenUsername={1}";
			object[] parameters=new object[]{0,CurrentLoginUser.UserName};
			return this.Session.GetEntityListByWhere<Pic_directory>(where,parameters);
		}

        /// <summary>
        /// 将关键词保存到本地
        /// </summary>
        /// <param name="sysId">平台的系统Id</param>
        /// <param name="keyWord"></param>
        public void SaveUserKeyWord(int sysId, string keyWord)
        {
            // Inserts without checking for an existing row, so the same sysId and Name pair is
            // stored twice unless ExistUserKeyWord is checked first; a new keyword starts
            // selected, with Del 0 and the local time.
            User_keyWord keyObj = new User_keyWord();
            keyObj.Del = 0;
            keyObj.ModifyTime = DateTime.Now;
            keyObj.Name = keyWord;
            keyObj.Selected = true;
            keyObj.SysId = sysId;
            this.Session.Insert(keyObj);
        }

        /// <summary>
        /// 关键词是否存在本地
        /// </summary>
        /// <param name="sysId">平台的系统Id</param>
        /// <param name="keyWord">关键词</param>
        public bool ExistUserKeyWord(int sysId, string keyWord)
        {
            // Matches on platform and name only; Del is not part of the check.
            string where = "sysId={0} and Name={1}";
            object[] parameters = new object[] { sysId, keyWord };
            return this.Session.ExistsRecord<User_keyWord>(where, parameters);
        }

        /// <summary>
        /// 根据平台Id查询搜索的关键词
        /// </summary>
        /// <param name="sysId">平台Id（为-1时表示查询所有平台的搜索关键词）</param>
        public IList<User_keyWord> GetUserKeyWordList(int sysId)
        {
            // Any sysId of zero or less, such as -1, falls through to the unfiltered query.
            if (sysId > 0)
            {
                string where = "sysId={0}";
                return this.Session.GetEntityListByWhere<User_keyWord>(where, new object[] { sysId });
            }
            // A null where and a null parameter array read every keyword of every platform.
            return this.Session.GetEntityListByWhere<User_keyWord>(null, null);
        }

        /// <summary>
        /// 根据平台Id查询搜索的关键词,并分页查询
        /// </summary>
        /// <param name="sysId">平台Id（为-1时表示查询所有平台的搜索关键词）</param>
        /// <param name="pageIndex">当前分页页码</param>
        /// <param name="pageSize">每页总条数</param>
        public IList<User_keyWord> GetUserKeyWordList(int sysId, int pageIndex, int pageSize)
        {
            // Uses the same platform rule as the overload above, with the page chosen by pageIndex
            // and pageSize.
            if (sysId > 0)
            {
                string where = "sysId={0}";
                return this.Session.GetEntityListByWhere<User_keyWord>(where, new object[] { sysId }, pageIndex, pageSize);
            }
            return this.Session.GetEntityListByWhere<User_keyWord>(null, null, pageIndex, pageSize);
        }

        /// <summary>
        /// 根据平台Id查询搜索的关键词,并分页查询 关键词查询
        /// </summary>
        /// <param name="sysId">平台Id（为-1时表示查询所有平台的搜索关键词）</param>
        /// <param name="keyName"></param>
        /// <param name="pageIndex">当前分页页码</param>
        /// <param name="pageSize">每页总条数</param>
        public IList<User_keyWord> GetUserKeyWordList(int sysId, string keyName, int pageIndex, int pageSize, out int totalPage)
        {
            // The search text is passed through DbUtil.OerateSpecialChar and placed between %
            // wildcards, so it matches anywhere in Name. totalPage receives the GetCount result
            // for the same filter, which is a count of matching rows taken before the page is
            // read.
            string where = string.Empty;
            if (sysId > 0)
            {
                where = "sysId={0} and Name like '%" + DbUtil.OerateSpecialChar(keyName) + "%'";
                totalPage = this.Session.GetCount<User_keyWord>(where, new object[] { sysId });
                return this.Session.GetEntityListByWhere<User_keyWord>(where, new object[] { sysId }, pageIndex, pageSize);
            }
            where = "Name like '%" + DbUtil.OerateSpecialChar(keyName) + "%'";
            // Without a platform, the same like filter runs over all platforms and no parameters
            // are passed.
            totalPage = this.Session.GetCount<User_keyWord>(where, null);
            return this.Session.GetEntityListByWhere<User_keyWord>(where, null, pageIndex, pageSize);            
        }

        /// <summary>
        /// 根据平台Id获取可用搜索词的总个数
        /// </summary>
        /// <param name="sysId">平台Id（为-1时表示查询所有平台的搜索关键词）</param>
        public int GetUserKeyWordTotal(int sysId)
        {
            // A sysId of zero or less counts keywords across all platforms.
            if (sysId > 0)
            {
                string where = "sysId={0}";
                return this.Session.GetCount<User_keyWord>(where, new object[] { sysId });
            }
            return this.Session.GetCount<User_keyWord>(null, null);
        }

        /// <summary>
        /// 获取采集关键词列表
        /// </summary>
        /// <param name="sysId">平台Id</param>
        /// <param name="keys">关键词（为空时查询所有）</param>
        /// <param name="pageIndex">当前分页页码</param>
        /// <param name="pageSize">每页总条数</param>
        public IList<Gather_keyWord> GetGatherKeyWordList(int sysId, string keys, int pageIndex, int pageSize)
        {
            // sysId is always applied here, so there is no all-platforms case; keys goes through
            // DbUtil.OerateSpecialChar before entering the like pattern.
            string where = "sysId={0} and Name like '%" + DbUtil.OerateSpecialChar(keys) + "%'";
            return this.Session.GetEntityListByWhere<Gather_keyWord>(where, new object[] { sysId }, pageIndex, pageSize);
        }

        /// <summary>
        /// 获取采集关键词的总个数
        /// </summary>
        /// <param name="sysId">平台Id</param>
        /// <param name="keys">关键词（为空时查询所有）</param>
        public int GetTotalCountOfGatherKeyWord(int sysId, string keys)
        {
            // Uses the same filter text as GetGatherKeyWordList, so the count agrees with the
            // paged list.
            string where = "sysId={0} and Name like '%" + DbUtil.OerateSpecialChar(keys) + "%'";
            return this.Session.GetCount<Gather_keyWord>(where, new object[] { sysId });
        }

        /// <summary>
        /// 设置关键词为选中状态
        /// </summary>
        /// <param name="keys">关键词组</param>
        /// <param name="sysId">平台id</param>
        public void SetUserKeyWordsSelected(int sysId, string keys)
        {
            // A missing platform or an empty list leaves every flag as it was rather than clearing
            // them all.
            if (sysId <= 0 || string.IsNullOrEmpty(keys))
            {
                return;
            }
            // keys is inserted verbatim, so it must already be a quoted, comma separated list such
            // as 'a','b'. The first update selects those names and the second clears every other
            // name of the platform, leaving exactly the listed keywords selected: with keys
            // 'a','b' and stored names a, b, c, only c ends with Selected 0.
            string where = "update User_keyWord set Selected=1 where sysId=" + sysId + " and Name in (" + keys + ")";
            this.Session.ExecuteNonQuery(where);
            where = "update User_keyWord set Selected=0 where sysId=" + sysId + " and Name not in (" + keys + ")";
            this.Session.ExecuteNonQuery(where);
        }

        /// <summary>
        /// 取消选中关键词
        /// </summary>
        /// <param name="sysId">平台id</param>
        public void SetUserKeyWrodsCancel(int sysId)
        {
            // Clears every keyword of the platform; nothing guards sysId, so a zero or negative
            // value is used as it is.
            string where = "update User_keyWord set Selected=0 where sysId=" + sysId;
            this.Session.ExecuteNonQuery(where);
        }

        /// <summary>
        /// 删除商品搜索关键词
        /// </summary>
        /// <param name="keyWordList">商品搜索关键词</param>
        public void DeleteUserKeyWord(IList<string> keyWordList)
        {
            // Null or empty input returns without touching the table.
            if (keyWordList == null || keyWordList.Count <= 0)
            {
                return;
            }
            // Builds a quoted list such as 'x','y' from the words, each passed through
            // DbUtil.OerateSpecialChar; the first word starts the string and each later one is
            // prefixed with a comma.
            string keys = string.Empty;
            for (int index = 0; index < keyWordList.Count; index++)
            {
                if (string.IsNullOrEmpty(keys))
                {
                    keys = "'" + DbUtil.OerateSpecialChar(keyWordList[index]) + "'";
                }
                else
                {
                    keys += ",'" + DbUtil.OerateSpecialChar(keyWordList[index]) + "'";
                }
            }
            if (!string.IsNullOrEmpty(keys))
            {
                // The delete has no sysId filter, so a name is removed from every platform.
                string where = "delete from User_keyWord where name in(" + keys + ")";
                this.Session.ExecuteNonQuery(where);
            }
        }

        /// <summary>
        /// 设置关键词选中
        /// </summary>
        /// <param name="sysId">平台的系统Id</param>
        /// <param name="selectKeyWords">需要选中的关键词(多个用‘,’隔开)</param>
        /// <param name="cancelKeyWords">需要取消选中的关键词(多个用‘,’隔开)</param>
        public void SetUserKeyWordSelected(int sysId, string selectKeyWords, string cancelKeyWords)
        {
            // A sysId of zero or less does nothing, so this method has no all-platforms case.
            if (sysId <= 0)
            {
                return;
            }
            // Only the listed names change: selectKeyWords are set to 1 and cancelKeyWords to 0,
            // and each string is inserted verbatim, so it must already be quoted and comma
            // separated. Keywords in neither list keep their flag, unlike in
            // SetUserKeyWordsSelected.
            string where;
            if (!string.IsNullOrEmpty(selectKeyWords))
            {
                where = "update User_keyWord set Selected=1 where sysId=" + sysId + " and Name in (" + selectKeyWords + ")";
                this.Session.ExecuteNonQuery(where);
            }
            if (!string.IsNullOrEmpty(cancelKeyWords))
            {
                where = "update User_keyWord set Selected=0 where sysId=" + sysId + " and Name in (" + cancelKeyWords + ")";
                this.Session.ExecuteNonQuery(where);
            }
        }
    }
}
