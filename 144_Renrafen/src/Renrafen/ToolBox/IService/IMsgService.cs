/*
 * Declares message handling over Sys_msg entities and MsgViewEntity lists: marking one as read,
 * listing the latest or the history, and deleting a batch.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IService
{
    interface IMsgService : IServiceBase
    {
        void SetMsgRead(Sys_msg msg);

        IList<MsgViewEntity> GetLatestMsg();

        IList<MsgViewEntity> GetHistotyMsg();

        void DelMsgs(IList<Sys_msg> msgList);
    }
}
