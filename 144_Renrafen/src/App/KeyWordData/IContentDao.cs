/*
 * Data access contract over picture directories, user keywords and gathered keywords. Picture
 * directories come back by id, by parent id, or all at once as a list or a DataTable. User
 * keywords are read in full, in int-bounded slices, or filtered by a string; gathered keywords are
 * listed with a separate total count call.
 */
namespace App.KeyWordData
{
    using System.Collections.Generic;
    using System.Data;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;

    internal interface IContentDao : IDaoBase
    {
        Pic_directory GetPicDirectoryById(int p0);
        IList<Pic_directory> GetPicDirectoryByParentId(int p0);
        DataTable GetAllPicDirectoryDt();
        IList<Pic_directory> GetAllPicDirectory();
        void SaveUserKeyWord(int p0, string p1);
        bool ExistUserKeyWord(int p0, string p1);
        IList<User_keyWord> GetUserKeyWordList(int p0);
        IList<Gather_keyWord> GetGatherKeyWordList(int p0, string p1, int p2, int p3);
        int GetTotalCountOfGatherKeyWord(int p0, string p1);
        void SetUserKeyWordsSelected(int p0, string p1);
        void DeleteUserKeyWord(IList<string> p0);
        IList<User_keyWord> GetUserKeyWordList(int p0, int p1, int p2);
        int GetUserKeyWordTotal(int p0);
        void SetUserKeyWrodsCancel(int p0);
        void SetUserKeyWordSelected(int p0, string p1, string p2);
        /// <summary>
        /// Unlike the (int, int, int) overload, which is paired with GetUserKeyWordTotal, this
        /// overload hands its count back through p4.
        /// </summary>
        IList<User_keyWord> GetUserKeyWordList(int p0, string p1, int p2, int p3, out int p4);
    }
}
