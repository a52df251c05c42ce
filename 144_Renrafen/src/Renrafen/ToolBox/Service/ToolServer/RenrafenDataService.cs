/*
 * Application service for locally stored picture folders and per-platform user keywords, layered
 * over IRenrafenDataDao and ISysBaseDataDao. Most methods pass their arguments straight to a DAO.
 * Those with logic add input defaults, compute page counts, or assemble quoted, escaped keyword
 * lists. UpdatePicDirectoryToLocal pulls the current user's folders from PhotoService and hands
 * them to the base-data DAO for storage. Keyword selection is sent to the DAO as comma-separated
 * quoted literal strings built here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.IService.ToolServer;
using Renrafen.ToolBox.DbEntity;
using System.Data;
using Renrafen.ApiClient.Photo;
using Renrafen.ToolBox.Common;
using Renrafen.DataUtil;

namespace Renrafen.ToolBox.Service.ToolServer
{
    /// <summary>
    /// Both DAOs arrive through the constructor. Folder and keyword reads go through the first; the
    /// folder sync write goes through the second.
    /// </summary>
    class RenrafenDataService :IRenrafenDataService, IServiceBase
    {
        /// <summary>
        /// 数据服务接口
        /// </summary>
        private IRenrafenDataDao _renrafenDataDao = null;

        /// <summary>
        /// 系统数据服务接口(基础数据)
        /// </summary>
        private ISysBaseDataDao _sysBaseDataDao = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="renrafenDataDao"></param>
        /// <param name="sysBaseDataDao"></param>
        public RenrafenDataService(IRenrafenDataDao renrafenDataDao, ISysBaseDataDao sysBaseDataDao)
        {
            _renrafenDataDao = renrafenDataDao;
            _sysBaseDataDao = sysBaseDataDao;
        }

        /// <summary>
        /// 根据图片文件夹id获取图片文件夹对象
        /// </summary>
        /// <param name="directoryId"></param>
        /// <returns></returns>
        public Pic_directory GetPicDirectoryById(int directoryId)
        {
            return _renrafenDataDao.GetPicDirectoryById(directoryId);
        }

        /// <summary>
        /// 根据父级目录的id获取图片文件夹
        /// </summary>
        /// <param name="parentDirectoryId"></param>
        /// <returns></returns>
        public IList<Pic_directory> GetPicDirectoryByParentId(int parentDirectoryId)
        {
            return _renrafenDataDao.GetPicDirectoryByParentId(parentDirectoryId);
        }

        /// <summary>
        /// 获取本地所有的图片文件夹列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllPicDirectoryDt()
        {
            return _renrafenDataDao.GetAllPicDirectoryDt();
        }

        /// <summary>
        /// 获取本地图片文件夹
        /// </summary>
        /// <returns></returns>
        public IList<Pic_directory> GetAllPicDirectory()
        {
            return _renrafenDataDao.GetAllPicDirectory();
        }

        /// <summary>
        /// 更新图片文件夹(与服务器同步)
        /// </summary>
        public void UpdatePicDirectoryToLocal()
        {
            //获取服务器上的所有用户图片文件夹信息
            GetUserPicDirectoryResponse res = PhotoService.GetUserPicDirectory(CurrentLoginUser.Sequence);
            // When the server returns a null or empty folder list, nothing is written, so the
            // locally stored folders stay as they were.
            if (res.PicDirectoryList != null && res.PicDirectoryList.Length > 0)
            {
                IList<Pic_directory> picDirectoryList = new List<Pic_directory>();
                Pic_directory picDirectory = null;
                for (int i = 0, len = res.PicDirectoryList.Length; i < len; i++)
                {
                    picDirectory = new Pic_directory();
                    // Each folder is stored as not deleted, with an empty description and an empty
                    // parent folder name; only name, id and parent id come from the server.
                    picDirectory.Del = 0;
                    picDirectory.Dicrctorydesc = string.Empty;
                    picDirectory.Directoryname = res.PicDirectoryList[i].DirectoryName;
                    picDirectory.Id = res.PicDirectoryList[i].DirectoryId;
                    picDirectory.Parentid = res.PicDirectoryList[i].ParentId;
                    // The owner is set to the current login user's name, matching the Sequence
                    // used for the fetch above.
                    picDirectory.Sszgusername = CurrentLoginUser.UserName;
                    picDirectory.Parentdirectoryname = "";
                    picDirectoryList.Add(picDirectory);
                }
                // The whole mapped list is handed over in one call; how existing rows are replaced
                // is up to the DAO.
                _sysBaseDataDao.UpdateUserPicDirectory(picDirectoryList);
            }
        }

        /// <summary>
        /// 保存关键词
        /// </summary>
        public Boolean SaveUserKeyWord(int sysId, string keyWord)
        {
            Boolean flag = false;
            // Returns false for a non-positive sysId or an empty keyword without touching the data
            // store.
            if (sysId <= 0 || string.IsNullOrEmpty(keyWord))
            {
                return flag;
            }
            // Returns true only when a new row was saved; a keyword that already exists for the
            // platform gives false.
            if (!_renrafenDataDao.ExistUserKeyWord(sysId,keyWord))
            {
                _renrafenDataDao.SaveUserKeyWord(sysId,keyWord);
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// 获取所有的关键词
        /// </summary>
        /// <returns></returns>
        public IList<User_keyWord> GetUserKeyWordList(int sysId)
        {
            return _renrafenDataDao.GetUserKeyWordList(sysId);
        }

        /// <summary>
        /// 获取选中的关键词(分页)
        /// </summary>
        /// <returns></returns>
        public IList<User_keyWord> GetUserKeyWordList(int sysId, int pageIndex, int pageSize, out int totalPage)
        {
            totalPage = 0;
            // Out-of-range inputs fall back to page 1 and 30 rows per page before counting.
            if (pageIndex <= 0)
            {
                pageIndex = 1;
            }
            if (pageSize <= 0)
            {
                pageSize = 30;
            }
            int totalRecord = _renrafenDataDao.GetUserKeyWordTotal(sysId);
            // Ceiling division: 61 records at 30 per page gives 61 % 30 = 1, so 2 + 1 = 3 pages;
            // 60 records gives 2, and 0 records gives 0.
            if (totalRecord % pageSize > 0)
            {
                totalPage = totalRecord / pageSize + 1;
            }
            else
            {
                totalPage = totalRecord / pageSize;
            }
            // The page is fetched with the adjusted pageIndex even when it lies beyond totalPage.
            return _renrafenDataDao.GetUserKeyWordList(sysId,pageIndex, pageSize);
        }

        /// <summary>
        /// 获取采集的关键词(分页)
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="keys"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="totalPage"></param>
        /// <returns></returns>
        public IList<Gather_keyWord> GetGatherKeyWordList(int sysId, string keys, int pageIndex, int pageSize, out int totalPage)
        {
            totalPage = 0;
            if (pageIndex <= 0)
            {
                pageIndex = 1;
            }
            if (pageSize <= 0)
            {
                pageSize = 30;
            }
            // Same defaults and page count as the user keyword paging, but the total is counted
            // with the same keys filter used for the page fetch.
            int totalRecord = _renrafenDataDao.GetTotalCountOfGatherKeyWord(sysId,keys);
            if (totalRecord % pageSize > 0)
            {
                totalPage = totalRecord / pageSize + 1;
            }
            else
            {
                totalPage = totalRecord / pageSize;
            }
            return _renrafenDataDao.GetGatherKeyWordList(sysId,keys,pageIndex, pageSize);
        }

        /// <summary>
        /// 根据关键词分页获取关键词
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="keyName"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="totalPage"></param>
        /// <returns></returns>
        public IList<User_keyWord> GetUserKeyWordList(int sysId, string keyName, int pageIndex, int pageSize, out int totalPage)
        {
            // Paging and the total page count are left entirely to the DAO here, with no defaults
            // applied.
            return _renrafenDataDao.GetUserKeyWordList(sysId, keyName, pageIndex, pageSize, out totalPage);
        }

        /// <summary>
        /// 设置关键是否选中
        /// </summary>
        /// <param name="keyWordList"></param>
        public void SetUserKeyWordSelected(int sysId,IList<String> keyWordList)
        {
            //先把以前选中的取消了
            if (keyWordList == null || keyWordList.Count <= 0)
            {
                _renrafenDataDao.SetUserKeyWrodsCancel(sysId);
            }
            // A null list stops after cancelling. An empty list continues and passes an empty
            // string as the selection.
            if (keyWordList == null)
            {
                return;
            }
            string whereStr = string.Empty;
            for (int i = 0; i < keyWordList.Count; i++)
            {
                if (string.IsNullOrEmpty(whereStr))
                {
                    // Each word is passed through DbUtil.OerateSpecialChar and then wrapped in
                    // single quotes; e.g. ["a","b"] becomes 'a','b'.
                    whereStr = "'" + DbUtil.OerateSpecialChar(keyWordList[i]) + "'";
                }
                else
                {
                    whereStr = whereStr + ",'" + DbUtil.OerateSpecialChar(keyWordList[i]) + "'";
                }
            }
            //将当前指定的关键词设置为选中
            _renrafenDataDao.SetUserKeyWordsSelected(sysId, whereStr);
        }

        /// <summary>
        /// 删除这些关键词
        /// </summary>
        /// <param name="keyWordList"></param>
        public void DeleteUserKeyWord(IList<string> keyWordList)
        {
            // The list is passed straight through; no sysId is involved in this delete.
            _renrafenDataDao.DeleteUserKeyWord(keyWordList);
        }

        /// <summary>
        /// 设置关键词状态(选中或未选中)
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="selectWordList"></param>
        /// <param name="cancelWordList"></param>
        public void SetUserKeyWordSelected(int sysId, IList<string> selectWordList,IList<string> cancelWordList)
        {
            // Both lists are built the same way as in the single-list overload, and either string
            // stays empty when its list is null or empty.
            string whereStr = string.Empty;
            string whereStr1 = string.Empty;
            if (selectWordList != null && selectWordList.Count > 0)
            {
                for (int i = 0; i < selectWordList.Count; i++)
                {
                    if (string.IsNullOrEmpty(whereStr))
                    {
                        whereStr = "'" + DbUtil.OerateSpecialChar(selectWordList[i]) + "'";
                    }
                    else
                    {
                        whereStr = whereStr + ",'" + DbUtil.OerateSpecialChar(selectWordList[i]) + "'";
                    }
                }
            }
            // Both strings always reach the DAO in one call, even when both are empty.
            if (cancelWordList != null && cancelWordList.Count > 0)
            {
                for (int i = 0; i < cancelWordList.Count; i++)
                {
                    if (string.IsNullOrEmpty(whereStr1))
                    {
                        whereStr1 = "'" + DbUtil.OerateSpecialChar(cancelWordList[i]) + "'";
                    }
                    else
                    {
                        whereStr1 = whereStr1 + ",'" + DbUtil.OerateSpecialChar(cancelWordList[i]) + "'";
                    }
                }
            }
            //将指定的关键词设置为选中或未选中
            _renrafenDataDao.SetUserKeyWordSelected(sysId, whereStr, whereStr1);
        }
    }
}
