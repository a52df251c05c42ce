/*
 * Declares access to UserSetData rows scoped by a pair of int ids, sysId and typeId, which are
 * used both for reading and for deleting; a list save completes it.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IDao
{
    /// <summary>
    /// UserSetData表 Dao接口
    /// </summary>
    public interface IUserSetDataDao : ICommonDaoBase
    {
        IList<UserSetData> GetUserSetDataList(int sysId, int typeId);

        /// <summary>
        /// 保存本地配置列表
        /// </summary>
        /// <param name="userSetDataList"></param>
        void SaveUserSetDataList(IList<UserSetData> userSetDataList);

        void DeleteUserSetData(int sysId, int typeId);
    }
}
