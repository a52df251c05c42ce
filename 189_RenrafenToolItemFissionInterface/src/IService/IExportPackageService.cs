using Renrafen.Tool.ItemFission.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ItemFission.IService
{
    /// <summary>
    /// 导出进度变更
    /// </summary>
    public delegate void ExportProgressChangedEventHandler(ProgressBarViewEntity viewEntity);

    /// <summary>
    /// 导出结束（导出的宝贝数，出错时的说明）
    /// </summary>
    public delegate void ExportCompletedEventHandler(int exportCount, string errorInfo);

    /// <summary>
    /// 裂变导出：宝贝按每个品牌生成一个新宝贝，导出为淘宝助理5数据包
    /// </summary>
    public interface IExportPackageService : IServiceBase
    {
        /// <summary>
        /// 导出进度变更
        /// </summary>
        event ExportProgressChangedEventHandler ProgressChanged;

        /// <summary>
        /// 导出结束
        /// </summary>
        event ExportCompletedEventHandler ExportCompleted;

        /// <summary>
        /// 是否正在导出
        /// </summary>
        bool InExc { get; }

        /// <summary>
        /// 开始导出（后台线程）：fileName为数据包文件，图片放在同名文件夹
        /// </summary>
        void StartExport(string fileName);

        /// <summary>
        /// 停止导出
        /// </summary>
        void Stop();
    }
}
