using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService
{
    /// <summary>
    /// Background service that fetches waiting snatch items; Start and Stop bracket its worker
    /// thread.
    /// </summary>
    interface IWaitSnatchItemGetService : IServiceBase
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
