using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.IPresenter
{
    /// <summary>
    /// 宝贝检查结果步骤的Presenter接口
    /// </summary>
    public interface IVDCheckItemResultPresenter : IPresenterBase
    {
    }
}
