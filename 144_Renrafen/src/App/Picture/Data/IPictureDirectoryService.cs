/*
 * Declares picture-directory lookups by id, by parent id, or all at once, either as a list or as a
 * DataTable. It also declares keyword operations: saving user keywords, paging through user and
 * gather keywords, marking keywords selected and deleting them.
 */
using Renrafen.ToolBox.Common;

namespace App.Picture.Data
{
    /// <summary>
    /// The contract of PicDirectoryService, as its callers use it.
    /// </summary>
    internal interface IPictureDirectoryService : Renrafen.ToolBox.Common.IServiceBase
    {
        Renrafen.ToolBox.DbEntity.Pic_directory GetPicDirectoryById(int directoryId);
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Pic_directory> GetPicDirectoryByParentId(int parentId);
        System.Data.DataTable GetAllPicDirectoryDt();
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Pic_directory> GetAllPicDirectory();
        /// <summary>
        /// Takes no arguments and returns nothing, so callers only start the refresh and get no
        /// result back.
        /// </summary>
        void UpdatePicDirectoryToLocal();
        bool SaveUserKeyWord(int userId, string keyWord);
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.User_keyWord> GetUserKeyWordList(int userId);
        /// <summary>
        /// The paged overloads return one page and report the full match count through total, so
        /// callers can work out how many pages there are.
        /// </summary>
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.User_keyWord> GetUserKeyWordList(int userId, int pageIndex, int pageSize, out int total);
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Gather_keyWord> GetGatherKeyWordList(int accountId, string keyWord, int pageIndex, int pageSize, out int total);
        /// <summary>
        /// The same paging as above, narrowed by a keyWord filter.
        /// </summary>
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.User_keyWord> GetUserKeyWordList(int userId, string keyWord, int pageIndex, int pageSize, out int total);
        void SetUserKeyWordSelected(int userId, System.Collections.Generic.IList<string> keyWordSelected);
        void DeleteUserKeyWord(System.Collections.Generic.IList<string> keyWordSelected);
        /// <summary>
        /// This overload takes two lists, the keywords to unselect and the keywords to select, in a
        /// single call.
        /// </summary>
        void SetUserKeyWordSelected(int userId, System.Collections.Generic.IList<string> unSelectKeyWords, System.Collections.Generic.IList<string> selectKeyWords);
    }
}
