using Renrafen.ToolBox.Common;

namespace App.Message.Service
{
    /// <summary>
    /// The contract of MessageService, as its callers use it.
    /// </summary>
    internal interface IMessageService : Renrafen.ToolBox.Common.IServiceBase
    {
        void SetMsgRead(Renrafen.ToolBox.DbEntity.Sys_msg msg);
        System.Collections.Generic.IList<MessageItems.MessageView> GetLatestMsg();
        System.Collections.Generic.IList<MessageItems.MessageView> GetHistotyMsg();
        void DelMsgs(System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_msg> msgList);
    }
}
