/*
 * Declares picture directory lookups and user keyword management per sysId. Directories are read
 * by id, by parent id, or all at once as entities or as a DataTable, and UpdatePicDirectoryToLocal
 * takes no arguments.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using System.Data;

namespace Renrafen.ToolBox.IService.ToolServer
{
    interface IRenrafenDataService : Common.IServiceBase
    {
        Pic_directory GetPicDirectoryById(int directoryId);

        IList<Pic_directory> GetPicDirectoryByParentId(int parentDirectoryId);

        DataTable GetAllPicDirectoryDt();

        IList<Pic_directory> GetAllPicDirectory();

        void UpdatePicDirectoryToLocal();

        /// <summary>
        /// 保存用户关键字（去重复）
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="keyWord"></param>
        /// <returns></returns>
        bool SaveUserKeyWord(int sysId, string keyWord);

        IList<User_keyWord> GetUserKeyWordList(int sysId);

        IList<Gather_keyWord> GetGatherKeyWordList(int sysId, string keys, int pageIndex, int pageSize, out int totalPage);

        /// <summary>
        /// Two overloads: this one takes a single list, and the next one takes separate select and
        /// cancel lists.
        /// </summary>
        void SetUserKeyWordSelected(int sysId ,IList<string> keyWordList);

        /// <summary>
        /// Unlike the other keyword methods it takes no sysId, so only the keyword strings identify
        /// what is deleted.
        /// </summary>
        void DeleteUserKeyWord(IList<string> keyWordList);

        /// <summary>
        /// The three GetUserKeyWordList overloads return all keywords for a sysId, one page of
        /// them, or one page filtered by keyName; the paged forms report totalPage through an out
        /// parameter.
        /// </summary>
        IList<User_keyWord> GetUserKeyWordList(int sysId, int pageIndex, int pageSize, out int totalPage);

        void SetUserKeyWordSelected(int sysId, IList<string> selectWordList, IList<string> cancelWordList);

        /// <summary>
        /// 通过名称模糊查询用户关键字
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="keyName"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="totalPage"></param>
        /// <returns></returns>
        IList<User_keyWord> GetUserKeyWordList(int sysId,string keyName, int pageIndex, int pageSize, out int totalPage);
    }
}
