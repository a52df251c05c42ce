using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService
{
    /// <summary>
    /// Background service for the auto-close alert; Start and Stop bracket its worker thread.
    /// </summary>
    interface IAutoCloseSafeAlertService : IServiceBase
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
