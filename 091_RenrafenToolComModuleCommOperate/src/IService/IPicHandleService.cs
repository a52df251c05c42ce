/*
 * Declares a picture service with a parameterless TransferUrl and the same ProgressChanged and
 * DownCompleted event types as IIsUseShortUrlService.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IService
{
    /// <summary>
    /// 图片处理Service接口
    /// </summary>
    public interface IPicHandleService : ICommonServiceBase
    {
        /// <summary>
        /// 未做水印但需要，转原图路径
        /// </summary>
        void TransferUrl();

        event ProgressWaterChangedEventHandler ProgressChanged;

        event DownCompletedEventHandler DownCompleted;
    }
}
