using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService
{
    /// <summary>
    /// Background service for item snatching; Start and Stop bracket its worker thread.
    /// </summary>
    interface ISnatchService : IServiceBase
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
