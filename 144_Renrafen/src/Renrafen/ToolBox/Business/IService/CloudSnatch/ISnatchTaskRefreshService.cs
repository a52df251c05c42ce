/*
 * Service contract declaring only Start and Stop, which its own comments say start and end a
 * worker thread.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Business.IService.CloudSnatch
{
    interface ISnatchTaskRefreshService : IServiceBase
    {
        /// <summary>
        /// 开始线程
        /// </summary>
        void Start();

        /// <summary>
        /// 终止线程
        /// </summary>
        void Stop();
    }
}
