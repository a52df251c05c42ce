/*
 * Contract for a running package import: a caller starts it with a system type, a source file and
 * photo folders, then can stop it or poll InExc, and hears progress through ProgressChanged and
 * per-batch success and failure counts through ImportCompleted.
 */
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Import.IService
{
    /// <summary>
    /// 进度条改变时发生
    /// </summary>
    public delegate void ProgressChangedEventHandler(ProgressBarViewEntity viewEntity);
    /// <summary>
    /// 导入一批完成后发生
    /// </summary>
    public delegate void ImportCompletedEventHandler(int successCount, int failureCount);

    public interface IImportPackageService : ICommonServiceBase
    {
        event ProgressChangedEventHandler ProgressChanged;
        event ImportCompletedEventHandler ImportCompleted;
        //开始导入
        void StartImport(SysEnum sysEnum, string sourcefileName, string sourcePhotoFolder, string tempPhotoFolder);
        //停止进程
        void Stop();
        //获取导入操作是否在操作中
        bool InExc { get; }
    }
}
