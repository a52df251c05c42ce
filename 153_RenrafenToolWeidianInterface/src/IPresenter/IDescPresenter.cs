using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.IPresenter
{
    /// <summary>
    /// 宝贝描述页面的Presenter接口
    /// </summary>
    public interface IDescPresenter : IPresenterBase
    {
    }
}
