using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Snatch.IPresenter
{
    /// <summary>
    /// 信息页呈现器接口
    /// </summary>
    public interface IWarningInfoPresenter : IPresenterBase
    {
        /// <summary>
        /// 开始：显示信息页
        /// </summary>
        void Start();

        /// <summary>
        /// 当用户确定继续处理：继续上次的步骤或从选择商品开始
        /// </summary>
        void OnNext();
    }
}
