using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Training.IPresenter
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
        /// 继续：进入教程页面
        /// </summary>
        void OnNext();
    }
}
