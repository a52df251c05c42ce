using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IService
{
    /// <summary>
    /// Stores search settings grouped by source system id and type id; deleting by the same pair
    /// clears one group.
    /// </summary>
    public interface IUserSetDataService : ICommonServiceBase
    {
        /// <summary>
        /// 根据搜索来源和类型信息获取收索设置信息
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="typeId"></param>
        /// <returns></returns>
        IList<UserSetData> GetUserSetDataList(int sysId,int typeId);

        /// <summary>
        /// 保存搜索设置
        /// </summary>
        /// <param name="userSetDataList"></param>
        void SaveUserSetDataList(IList<UserSetData> userSetDataList);

        /// <summary>
        /// 根据搜索来源和类型删除设置信息
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="typeId"></param>
        void DeleteUserSetData(int sysId,int typeId);

    }
}
