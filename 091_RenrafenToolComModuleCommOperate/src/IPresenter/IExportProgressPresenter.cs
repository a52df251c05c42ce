/*
 * Declares an export progress presenter started with isTaobao5 and picOpeType, and stopped through
 * OnStop.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IPresenter
{
    /// <summary>
    /// 导出Presenter接口
    /// </summary>
    public interface IExportProgressPresenter : ICommonPresenterBase
    {
        void Start(bool isTaobao5, int picOpeType);

        void OnStop();
    }
}
