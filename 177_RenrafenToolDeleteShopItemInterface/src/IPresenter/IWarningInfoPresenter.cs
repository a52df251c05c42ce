using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.DeleteShopItem.IPresenter
{
    /// <summary>
    /// 警告信息控制层接口
    /// </summary>
    public interface IWarningInfoPresenter : IPresenterBase
    {
        /// <summary>
        /// 开始执行：显示警告信息
        /// </summary>
        void Start();

        /// <summary>
        /// 继续：有上次的操作时提示继续，否则进入店铺商品页面
        /// </summary>
        void OnNext();
    }
}
