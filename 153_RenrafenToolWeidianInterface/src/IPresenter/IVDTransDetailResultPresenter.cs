using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.IPresenter
{
    /// <summary>
    /// 转换结果步骤的Presenter接口
    /// </summary>
    public interface IVDTransDetailResultPresenter : IPresenterBase
    {
        /// <summary>
        /// 显示转换结果
        /// </summary>
        void Start();
    }
}
