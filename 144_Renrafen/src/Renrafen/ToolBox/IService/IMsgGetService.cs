/*
 * Declares a message fetcher with Start and Stop that reports results through the HaveGetMsg
 * event.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IService
{
    interface IMsgGetService : IServiceBase
    {
        void Start();

        void Stop();

        event HaveGetMsgHandler HaveGetMsg;
    }
}
