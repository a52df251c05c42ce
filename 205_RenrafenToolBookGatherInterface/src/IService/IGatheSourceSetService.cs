/*
 * Service contract for gather-source settings: a count of saved rows, reading them, inserting a
 * new list and updating an existing one.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.IService
{
    /// <summary>
    /// 采集来源网站设置
    /// </summary>
    public interface IGatheSourceSetService : IServiceBase
    {
        int GetCount();

        IList<Sp_gatherSourceSet> GetUserGatherSetInfo();

        /// <summary>
        /// Insert and update are separate calls, so a caller can use GetCount to choose between
        /// them.
        /// </summary>
        void InsertUserSetInfo(IList<Sp_gatherSourceSet> spGatherSourceSetList);

        void UpdateUserGatherSetInfo(IList<Sp_gatherSourceSet> spGatherSourceSetList);
    }
}
