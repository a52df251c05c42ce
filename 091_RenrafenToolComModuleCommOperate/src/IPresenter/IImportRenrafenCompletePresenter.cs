/*
 * Declares an import-complete presenter with the same four members and signatures as
 * IImportLorraroCompletePresenter.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IPresenter
{
    /// <summary>
    /// 工具导入完成 Presenter接口
    /// </summary>
    public interface IImportRenrafenCompletePresenter : ICommonPresenterBase
    {
        void Start(string startFile);

        void OnReStart();

        void OnOpenTool();

        void OnExportPackage();
    }
}
