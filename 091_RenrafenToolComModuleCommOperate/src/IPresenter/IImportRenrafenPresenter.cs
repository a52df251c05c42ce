/*
 * Declares an import step presenter; unlike IImportLorraroPresenter, its OnNext takes only the
 * database path string.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IPresenter
{
    /// <summary>
    /// 导入工具Presenter接口
    /// </summary>
    public interface IImportRenrafenPresenter : ICommonPresenterBase
    {
        void Start();

        void OnNext(string dbPathStr);
        void OnBeforeStep();
    }
}
