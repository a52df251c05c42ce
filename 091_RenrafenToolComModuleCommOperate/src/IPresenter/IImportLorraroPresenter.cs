/*
 * Declares an import step presenter whose OnNext takes a database path string and an isFenpi flag.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IPresenter
{
    /// <summary>
    /// 导入易掌柜Presenter接口
    /// </summary>
    public interface IImportLorraroPresenter : ICommonPresenterBase
    {
        void Start();

        void OnNext(string dbPathStr, bool isFenpi);

        void OnBeforeStep();
    }
}
