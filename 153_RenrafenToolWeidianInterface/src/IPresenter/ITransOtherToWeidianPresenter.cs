using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.IPresenter
{
    /// <summary>
    /// 转换为微店宝贝步骤的Presenter接口
    /// </summary>
    public interface ITransOtherToWeidianPresenter : IPresenterBase
    {
        /// <summary>
        /// 开始转换到该店铺
        /// </summary>
        void Start(int shopId);
    }
}
