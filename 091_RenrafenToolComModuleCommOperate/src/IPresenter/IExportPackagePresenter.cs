/*
 * Declares the packaging step presenter holding a settable SysId. OnExport, OnPictureMove and
 * OnGetItemsPics all take the same int picOpeType, and OnGetItemsPics alone returns an int.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IPresenter
{
    /// <summary>
    /// 导出APP打包阶段
    /// </summary>
    public interface IExportPackagePresenter : ICommonPresenterBase
    {
        int SysId { get; set; }

        void Start();

        void OnExport(string filePath, string photoPath, bool isTaobao5, int picOpeType);
        void OnReStart();
        void OnStop();

        void OnPictureMove(int picOpeType);
        int OnGetItemsPics(int picOpeType);
        void OnBeforeStep();
    }
}
