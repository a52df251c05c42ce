using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.IPresenter
{
    /// <summary>
    /// 已下载宝贝列表步骤的Presenter接口
    /// </summary>
    public interface IShowDownloadItemsPresenter : IPresenterBase
    {
        /// <summary>
        /// 显示已下载宝贝列表
        /// </summary>
        void Start(string args);
    }
}
