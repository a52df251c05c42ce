/*
 * Service contract for exporting the current user's goods as a Taobao Assistant 5 data package.
 * Callers subscribe to ProgressChanged and IExportCompleted before calling ExportData.
 * ExportPackageService raises ProgressChanged after each item and IExportCompleted once with the
 * success and failure counts.
 */
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.Tool.SupplyOfGoods.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SupplyOfGoods.IService
{
    /// <summary>
    /// 导出进度改变
    /// </summary>
    public delegate void ProgressChangedEventHandler(ProgressBarViewEntity viewEntity);

    /// <summary>
    /// 导出结束
    /// </summary>
    public delegate void ImportCompletedEventHandler(int successCount, int failureCount);

    /// <summary>
    /// 导出淘宝助理5数据包
    /// </summary>
    public interface IExportPackageService : IServiceBase
    {
        event ProgressChangedEventHandler ProgressChanged;

        event ImportCompletedEventHandler IExportCompleted;

        /// <summary>
        /// 导出当前用户的商品
        /// </summary>
        void ExportData(ExportFileInfo info);
    }
}
