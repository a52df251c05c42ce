using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService
{
    /// <summary>
    /// Background service for snatch tasks; Start and Stop bracket its worker thread.
    /// </summary>
    interface ISnatchTaskService : IServiceBase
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
