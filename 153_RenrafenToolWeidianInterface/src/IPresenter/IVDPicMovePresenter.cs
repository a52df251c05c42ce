using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.IPresenter
{
    /// <summary>
    /// 图片搬家步骤的Presenter接口
    /// </summary>
    public interface IVDPicMovePresenter : IPresenterBase
    {
    }
}
