/*
 * Service with Start and Stop that raises HaveGetMsg with a Sys_msg list and a topWindow flag.
 */
namespace App.MsgServices
{
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.IService;

    internal interface IMessagePoller : IServiceBase
    {
        event HaveGetMsgHandler HaveGetMsg;
        void Start();
        void Stop();
    }
}
