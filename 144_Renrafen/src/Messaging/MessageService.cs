using Renrafen.ToolBox.Common;

namespace Messaging
{
    /// <summary>
    /// The message service under the name ServiceRegister registers: the service of MessageAccess.
    /// </summary>
    internal class MessageService : MessageAccess.MessageService, App.Message.Service.IMessageService, IServiceBase
    {
        public MessageService(IMessageDao logicEngine)
            : base(logicEngine)
        {
        }
    }
}
