using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QrCode.IPresenter
{
    /// <summary>
    /// 使用须知页面
    /// </summary>
    public interface IWarningInfoPresenter : IPresenterBase
    {
        /// <summary>
        /// 显示页面
        /// </summary>
        void Start();

        /// <summary>
        /// 下一步：继续上次的步骤或从选择商品开始
        /// </summary>
        void OnNext();
    }
}
