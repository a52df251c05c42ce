using System.Collections.Generic;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Export.IService
{
    /// <summary>
    /// 进度条改变时发生
    /// </summary>
    public delegate void ProgressChangedEventHandler(ProgressBarViewEntity viewEntity);
    /// <summary>
    /// 导出完成后发生
    /// </summary>
    public delegate void ImportCompletedEventHandler(int successCount, int failureCount);

    /// <summary>
    /// 导出数据包：StartExport在后台导出，进度与结束通过两个事件通知，InExc表示是否正在导出
    /// </summary>
    public interface IExportPackageService : ICommonServiceBase
    {
        event ProgressChangedEventHandler ProgressChanged;

        event ImportCompletedEventHandler IExportCompleted;

        /// <summary>
        /// 开始导出
        /// </summary>
        /// <param name="sysEnum">导出包的平台格式</param>
        /// <param name="itemIdList">商品ID</param>
        /// <param name="fileName">数据包文件</param>
        /// <param name="photoPath">图片目录</param>
        /// <param name="picOpeType">图片处理方式</param>
        void StartExport(SysEnum sysEnum, IList<int> itemIdList, string fileName, string photoPath, int picOpeType);

        /// <summary>
        /// 开始导出
        /// </summary>
        /// <param name="isTaobao5">是否淘宝助理5格式</param>
        void StartExport(SysEnum sysEnum, IList<int> itemIdList, string fileName, string photoPath, bool isTaobao5);

        /// <summary>
        /// 开始导出
        /// </summary>
        void StartExport(SysEnum sysEnum, IList<int> itemIdList, string fileName, string photoPath, bool isTaobao5, int picOpeType);

        /// <summary>
        /// 停止导出(已导出的商品写入数据包)
        /// </summary>
        void Stop();

        /// <summary>
        /// 是否正在导出
        /// </summary>
        bool InExc { get; }

        /// <summary>
        /// 平台的默认导出目录
        /// </summary>
        string GetDefaultExportPath(SysEnum sysEnum);

        /// <summary>
        /// 检查数据包文件路径是否可用
        /// </summary>
        bool CheckPath(string path, out string message);
    }
}
