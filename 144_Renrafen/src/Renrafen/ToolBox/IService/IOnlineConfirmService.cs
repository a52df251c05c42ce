/*
 * Declares a service that exposes only Start and Stop and returns no results.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.ViewEntity;
namespace Renrafen.ToolBox.IService
{
    interface IOnlineConfirmService :IServiceBase
    {
        void Start();

        void Stop();
    }
}
