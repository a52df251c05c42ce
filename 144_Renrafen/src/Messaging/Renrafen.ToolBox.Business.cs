/*
 * Declares internal contracts with no implementations: a message store covering messages, read
 * records and a stored fetch time; a tool store returning entity lists, a single tool by code and
 * several URL strings; a service taking Open.Paipai request objects and returning their responses;
 * and a callback type over ToolFilter. Both stores extend IDaoBase, and the service extends
 * IServiceBase.
 */
namespace Messaging
{
    using System;
    using System.Collections.Generic;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;

    internal interface IMessageDao : Renrafen.ToolBox.Common.IDaoBase
    {
        void InsertOrUpdateMsg(Renrafen.ToolBox.DbEntity.Sys_msg msg);

        IList<Renrafen.ToolBox.DbEntity.Sys_msg> GetLatestMsg();

        IList<Renrafen.ToolBox.DbEntity.Sys_msg> GetHistotyMsg();

        void DelMsg(IList<Renrafen.ToolBox.DbEntity.Sys_msg> msgs);

        void InsertMsgRead(Renrafen.ToolBox.DbEntity.Sys_msgRead msg);

        IList<Renrafen.ToolBox.DbEntity.Sys_msgRead> GetMsgReads();

        void DeleteMsgRead(IList<Renrafen.ToolBox.DbEntity.Sys_msgRead> msg);

        /// <summary>
        /// This returns a non-nullable DateTime, so an implementation must produce some value even
        /// when no time has been stored yet.
        /// </summary>
        System.DateTime GetLastGetTime();

        void UpdateLastGetTime(System.DateTime d);
    }
}

namespace Tools
{
    using System;
    using System.Collections.Generic;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;

    internal interface IToolDao : Renrafen.ToolBox.Common.IDaoBase
    {
        IList<Renrafen.ToolBox.DbEntity.Tool_productsInfo> GetToolsNotOftenTool();

        /// <summary>
        /// This yields Tool_Often entries, while GetToolsNotOftenTool yields Tool_productsInfo, so
        /// callers handle two entity types.
        /// </summary>
        IList<Renrafen.ToolBox.DbEntity.Tool_Often> GetOftenTools();

        IList<Renrafen.ToolBox.DbEntity.Tool_latestUse> GetLastestUseTools();

        IList<Renrafen.ToolBox.DbEntity.Tool_productsInfo> GetToolBoxTools();

        IList<Renrafen.ToolBox.DbEntity.Tool_productsInfo> GetNotToolBoxTools();

        Renrafen.ToolBox.DbEntity.Tool_productsInfo GetToolByCode(string code);

        void DeleteOtherToolsFroomOften();

        string GetFeedbackInfoUrl();

        string GetActivePicUrl();

        string GetActiveOrderUrl();

        string GetGGUrl();
    }
}

namespace SpuServices
{
    using Open.Paipai.Request;
    using Open.Paipai.Response;
    using Renrafen.ToolBox.Common;

    internal interface ISpuService : Renrafen.ToolBox.Common.IServiceBase
    {
        GetSpuResponse GetSpu(GetSpuRequest req);

        FindSpuListBySpuInfoResponse FindSpuListBySpuInfo(FindSpuListBySpuInfoRequest req);
    }
}

namespace Conditions
{
    /// <summary>
    /// Because this returns void, several handlers can be combined into one multicast instance.
    /// </summary>
    internal delegate void ConditionHandler(ToolFilter conditon);
}
