using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.IPresenter
{
    /// <summary>
    /// 使用须知步骤的Presenter接口
    /// </summary>
    public interface IWarningInfoPresenter : IPresenterBase
    {
        /// <summary>
        /// 下一步
        /// </summary>
        void OnNext();

        /// <summary>
        /// 显示使用须知
        /// </summary>
        void Start();
    }
}
