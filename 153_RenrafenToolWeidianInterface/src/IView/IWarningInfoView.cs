using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.IView
{
    /// <summary>
    /// 使用须知页面接口
    /// </summary>
    public interface IWarningInfoView : IViewBase
    {
    }
}
