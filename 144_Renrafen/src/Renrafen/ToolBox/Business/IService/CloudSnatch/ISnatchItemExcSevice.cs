using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Business.IService.CloudSnatch
{
    /// <summary>
    /// 任务执行服务接口
    /// </summary>
    interface ISnatchItemExcSevice : IServiceBase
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
