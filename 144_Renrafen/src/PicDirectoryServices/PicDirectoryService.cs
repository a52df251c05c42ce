/*
 * Serves picture directories and user keywords by passing reads and writes to an IContentDao, and
 * copies the logged-in user's remote directory list into local storage through an ISyncDao. Most
 * methods pass straight through. The logic kept here is paging defaults, page-count arithmetic, a
 * check before inserting a keyword, and building the comma-separated, quoted keyword strings that
 * the DAO receives. Both DAOs come from the constructor and are held for the life of the instance.
 */
using App.KeyWordData;
using App.Picture.Data;
using App.Sync.Data;
using Renrafen.ApiClient.Photo;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System;
using System.Collections.Generic;
using System.Data;

namespace PicDirectoryServices
{
    internal class PicDirectoryService : IPictureDirectoryService, IServiceBase
    {
        /// <summary>
        /// Handles every directory and keyword operation in this class.
        /// </summary>
        private IContentDao picAccess;
        /// <summary>
        /// Used only by UpdatePicDirectoryToLocal.
        /// </summary>
        private ISyncDao syncDao;

        public PicDirectoryService(IContentDao picAccess, ISyncDao syncDao)
        {
            this.picAccess = null;
            this.syncDao = null;
            this.picAccess = picAccess;
            this.syncDao = syncDao;
        }

        public Pic_directory GetPicDirectoryById(int directoryId)
        {
            return this.picAccess.GetPicDirectoryById(directoryId);
        }

        public IList<Pic_directory> GetPicDirectoryByParentId(int parentId)
        {
            return this.picAccess.GetPicDirectoryByParentId(parentId);
        }

        public DataTable GetAllPicDirectoryDt()
        {
            return this.picAccess.GetAllPicDirectoryDt();
        }

        public IList<Pic_directory> GetAllPicDirectory()
        {
            return this.picAccess.GetAllPicDirectory();
        }

        /// <summary>
        /// Fetches the directory list for CurrentLoginUser.Sequence from PhotoService, maps each
        /// entry, and passes the whole list to syncDao in one call. If the remote list is null or
        /// empty, UpdateUserPicDirectory is never called and local data is left untouched.
        /// </summary>
        public void UpdatePicDirectoryToLocal()
        {
            GetUserPicDirectoryResponse response = PhotoService.GetUserPicDirectory(CurrentLoginUser.Sequence);
            if ((response.PicDirectoryList != null) && (response.PicDirectoryList.Length > 0))
            {
                IList<Pic_directory> list = new List<Pic_directory>();
                Pic_directory item = null;
                int length = response.PicDirectoryList.Length;
                for (int i = 0; i < length; i++)
                {
                    // Only the name, id and parent id come from the remote entry. Del is set to 0,
                    // the description and parent directory name are left empty, and Sszgusername
                    // is set to the current user's name.
                    item = new Pic_directory();
                    item.Del = 0;
                    item.Dicrctorydesc = string.Empty;
                    item.Directoryname = response.PicDirectoryList[i].DirectoryName;
                    item.Id = response.PicDirectoryList[i].DirectoryId;
                    item.Parentid = response.PicDirectoryList[i].ParentId;
                    item.Sszgusername = CurrentLoginUser.UserName;
                    item.Parentdirectoryname = "";
                    list.Add(item);
                }
                this.syncDao.UpdateUserPicDirectory(list);
            }
        }

        /// <summary>
        /// Returns true only when a new keyword is stored. A userId of zero or less, a null or
        /// empty keyword, or a keyword that ExistUserKeyWord already reports all return false
        /// without a write.
        /// </summary>
        public bool SaveUserKeyWord(int userId, string keyWord)
        {
            bool isAdd = false;
            if ((userId <= 0) || string.IsNullOrEmpty(keyWord))
            {
                return isAdd;
            }
            if (!this.picAccess.ExistUserKeyWord(userId, keyWord))
            {
                this.picAccess.SaveUserKeyWord(userId, keyWord);
                isAdd = true;
            }
            return isAdd;
        }

        public IList<User_keyWord> GetUserKeyWordList(int userId)
        {
            return this.picAccess.GetUserKeyWordList(userId);
        }

        /// <summary>
        /// Here total is a page count, not a row count, and it rounds up. For 61 rows at size 30,
        /// 61 % 30 = 1, so total is 2 + 1 = 3. For 60 rows it is exactly 2, and for 0 rows it is 0.
        /// </summary>
        public IList<User_keyWord> GetUserKeyWordList(int userId, int pageIndex, int pageSize, out int total)
        {
            total = 0;
            // Page numbers and sizes of zero or less become page 1 and 30 per page. These adjusted
            // values are what the page count and the DAO use.
            if (pageIndex <= 0)
            {
                pageIndex = 1;
            }
            if (pageSize <= 0)
            {
                pageSize = 30;
            }
            int rowNum = this.picAccess.GetUserKeyWordTotal(userId);
            if ((rowNum % pageSize) > 0)
            {
                total = (rowNum / pageSize) + 1;
            }
            else
            {
                total = rowNum / pageSize;
            }
            return this.picAccess.GetUserKeyWordList(userId, pageIndex, pageSize);
        }

        /// <summary>
        /// Uses the same defaults and page-count rounding as the paged GetUserKeyWordList, counted
        /// over the account's keyword filter.
        /// </summary>
        public IList<Gather_keyWord> GetGatherKeyWordList(int accountId, string keyWord, int pageIndex, int pageSize, out int total)
        {
            total = 0;
            if (pageIndex <= 0)
            {
                pageIndex = 1;
            }
            if (pageSize <= 0)
            {
                pageSize = 30;
            }
            int rowNum = this.picAccess.GetTotalCountOfGatherKeyWord(accountId, keyWord);
            if ((rowNum % pageSize) > 0)
            {
                total = (rowNum / pageSize) + 1;
            }
            else
            {
                total = rowNum / pageSize;
            }
            return this.picAccess.GetGatherKeyWordList(accountId, keyWord, pageIndex, pageSize);
        }

        /// <summary>
        /// Unlike the overload above, this one applies no defaults and does no page arithmetic. The
        /// DAO sets total and gets pageIndex and pageSize exactly as passed.
        /// </summary>
        public IList<User_keyWord> GetUserKeyWordList(int userId, string keyWord, int pageIndex, int pageSize, out int total)
        {
            return this.picAccess.GetUserKeyWordList(userId, keyWord, pageIndex, pageSize, out total);
        }

        /// <summary>
        /// A null or empty selection clears all of the user's selections rather than selecting
        /// nothing.
        /// </summary>
        public void SetUserKeyWordSelected(int userId, IList<string> keyWordSelected)
        {
            if ((keyWordSelected == null) || (keyWordSelected.Count <= 0))
            {
                this.picAccess.SetUserKeyWrodsCancel(userId);
                return;
            }
            string sqlIn = string.Empty;
            // Builds a quoted, comma-separated list, so "red" and "blue" become 'red','blue'. Each
            // keyword goes through DbUtil.OerateSpecialChar before it is wrapped in quotes.
            for (int i = 0; i < keyWordSelected.Count; i++)
            {
                if (string.IsNullOrEmpty(sqlIn))
                {
                    sqlIn = "'" + DbUtil.OerateSpecialChar(keyWordSelected[i]) + "'";
                }
                else
                {
                    sqlIn = sqlIn + ",'" + DbUtil.OerateSpecialChar(keyWordSelected[i]) + "'";
                }
            }
            this.picAccess.SetUserKeyWordsSelected(userId, sqlIn);
        }

        public void DeleteUserKeyWord(IList<string> keyWordSelected)
        {
            this.picAccess.DeleteUserKeyWord(keyWordSelected);
        }

        /// <summary>
        /// Unlike the two-argument overload, this one never calls the cancel method. A null or
        /// empty list just leaves its string empty, and the DAO is called even when both strings
        /// are empty.
        /// </summary>
        public void SetUserKeyWordSelected(int userId, IList<string> unSelectKeyWords, IList<string> selectKeyWords)
        {
            string sqlUnSelectIn = string.Empty;
            string sqlSelectIn = string.Empty;
            int i;
            if ((unSelectKeyWords != null) && (unSelectKeyWords.Count > 0))
            {
                i = 0;
                while (i < unSelectKeyWords.Count)
                {
                    if (string.IsNullOrEmpty(sqlUnSelectIn))
                    {
                        sqlUnSelectIn = "'" + DbUtil.OerateSpecialChar(unSelectKeyWords[i]) + "'";
                    }
                    else
                    {
                        sqlUnSelectIn = sqlUnSelectIn + ",'" + DbUtil.OerateSpecialChar(unSelectKeyWords[i]) + "'";
                    }
                    i++;
                }
            }
            if ((selectKeyWords != null) && (selectKeyWords.Count > 0))
            {
                i = 0;
                while (i < selectKeyWords.Count)
                {
                    if (string.IsNullOrEmpty(sqlSelectIn))
                    {
                        sqlSelectIn = "'" + DbUtil.OerateSpecialChar(selectKeyWords[i]) + "'";
                    }
                    else
                    {
                        sqlSelectIn = sqlSelectIn + ",'" + DbUtil.OerateSpecialChar(selectKeyWords[i]) + "'";
                    }
                    i++;
                }
            }
            this.picAccess.SetUserKeyWordSelected(userId, sqlUnSelectIn, sqlSelectIn);
        }
    }
}
