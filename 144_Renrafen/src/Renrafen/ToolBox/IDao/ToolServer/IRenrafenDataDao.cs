/*
 * Declares reads of the picture directory dictionary and storage of per-system keyword lists on
 * IDaoBase. Picture directories come by id, by parent id, or all at once as a list or a DataTable.
 * Keyword methods are keyed by an int sysId, and the paged reads take pageIndex and pageSize.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.IDao.ToolServer {
    internal interface IRenrafenDataDao : IDaoBase {
        //获取图片类目服务器信息
        Pic_directory GetPicDirectoryById(int directoryId);

        #region 图片采集字典

        IList<Pic_directory> GetPicDirectoryByParentId(int parentDirectoryId);

        DataTable GetAllPicDirectoryDt();

        IList<Pic_directory> GetAllPicDirectory();

        #endregion

        #region 采集生意参谋关键词
        /// <summary>
        /// 对于已有的不会被覆盖
        /// </summary>
        void SaveUserKeyWord(int sysId, string keyWord);

        bool ExistUserKeyWord(int sysId, string keyWord);

        IList<User_keyWord> GetUserKeyWordList(int sysId);

        /// <summary>
        /// Paged read; GetTotalCountOfGatherKeyWord below takes the same sysId and keys and returns
        /// the total.
        /// </summary>
        IList<Gather_keyWord> GetGatherKeyWordList(int sysId, string keys, int pageIndex, int pageSize);

        int GetTotalCountOfGatherKeyWord(int sysId, string keys);

        /// <summary>
        /// 选择用户输入的关键词,如果不存在，则先保存
        /// </summary>
        void SetUserKeyWordsSelected(int sysId, string keys);

        /// <summary>
        /// Takes only the keyword list, with no sysId.
        /// </summary>
        void DeleteUserKeyWord(IList<string> keyWordList);

        IList<User_keyWord> GetUserKeyWordList(int sysId, int pageIndex, int pageSize);

        int GetUserKeyWordTotal(int sysId);

        void SetUserKeyWrodsCancel(int sysId);

        /// <summary>
        /// 选择指定的关键词
        /// </summary>
        void SetUserKeyWordSelected(int sysId, string selectKeyWords, string cancelKeyWords);

        /// <summary>
        /// Third GetUserKeyWordList overload: it filters by keyName and returns the page count
        /// through totalPage instead of through a separate count call.
        /// </summary>
        IList<User_keyWord> GetUserKeyWordList(int sysId, string keyName, int pageIndex, int pageSize, out int totalPage);
        #endregion
    }
}
