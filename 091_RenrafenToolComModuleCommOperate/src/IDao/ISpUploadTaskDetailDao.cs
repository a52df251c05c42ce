using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IDao
{
    /// <summary>
    /// sp_uploadTaskDetail表 Dao接口
    /// </summary>
    public interface ISpUploadTaskDetailDao : ICommonDaoBase
    {
        /// <summary>
        /// Removes the upload task details of the logged-in user.
        /// </summary>
        void ClearAll();

        void InsertUploadTaskDetailList(IList<Sp_uploadTaskDetail> list);

        /// <summary>
        /// Deletes only the rows that are passed in.
        /// </summary>
        void ClearUploadTaskDetailList(IList<Sp_uploadTaskDetail> spUploadTaskDetailListNeedDel);

        /// <summary>
        /// Returns the existing upload task details for one user as a dictionary keyed by string,
        /// for quick existence lookups.
        /// </summary>
        Dictionary<string, Sp_uploadTaskDetail> GetExistSp_uploadTaskDetailList(string renrafenUserName);
    }
}
