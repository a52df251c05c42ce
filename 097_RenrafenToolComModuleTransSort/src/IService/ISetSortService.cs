/*
 * Service contract for the sort-mapping screen: it builds the screen's rows, reports the target
 * system id through an out parameter, and saves the chosen sort pairs.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.TransSort.ViewEntity;

namespace Renrafen.Tool.ComModule.TransSort.IService
{
    public interface ISetSortService : ICommonServiceBase
    {
        IList<SetSortViewEntity> GetViewEntityList(out int targetSysId);

        void Save(Dictionary<int, int> dicSortId1AndSortId2);

        /// <summary>
        /// 获取店铺Id
        /// </summary>
        int GetShopId();
    }
}
