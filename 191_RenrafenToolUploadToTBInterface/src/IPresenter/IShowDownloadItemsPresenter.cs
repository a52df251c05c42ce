using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadToTB.IPresenter
{
    /// <summary>
    /// 已下载宝贝步骤
    /// </summary>
    public interface IShowDownloadItemsPresenter : IPresenterBase
    {
        /// <summary>
        /// 打开此步骤
        /// </summary>
        void Start();
    }
}
