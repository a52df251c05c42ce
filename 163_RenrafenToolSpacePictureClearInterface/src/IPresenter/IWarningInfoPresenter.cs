using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SpacePictureClear.IPresenter
{
    /// <summary>
    /// 存在操作数据提示 Presenter接口
    /// </summary>
    public interface IWarningInfoPresenter : IPresenterBase
    {
        /// <summary>
        /// 显示提示页面
        /// </summary>
        void Start();

        /// <summary>
        /// 下一步：有上次操作时到上次操作提示，否则到选择清理页面
        /// </summary>
        void OnNext();
    }
}
