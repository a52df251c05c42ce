using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ItemFission.IPresenter
{
    /// <summary>
    /// 预警信息控制层接口
    /// </summary>
    public interface IWarningInfoPresenter : IPresenterBase
    {
        /// <summary>
        /// 显示预警信息
        /// </summary>
        void Start();

        /// <summary>
        /// 下一步：极速上传页面
        /// </summary>
        void OnNext();
    }
}
