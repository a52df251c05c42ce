using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IPresenter
{
    /// <summary>
    /// 使用须知
    /// </summary>
    public interface IWarningInfoPresenter : IPresenterBase
    {
        /// <summary>
        /// 显示使用须知
        /// </summary>
        void Start();

        /// <summary>
        /// 下一步：有上次未完成的步骤时询问是否继续，否则选择商品
        /// </summary>
        void OnNext();
    }
}
