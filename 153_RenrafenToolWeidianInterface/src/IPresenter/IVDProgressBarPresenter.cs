using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.IPresenter
{
    /// <summary>
    /// 进度条的Presenter接口
    /// </summary>
    public interface IVDProgressBarPresenter : IPresenterBase
    {
    }
}
