using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadToTB.IPresenter
{
    /// <summary>
    /// 选择数据包步骤
    /// </summary>
    public interface ISelectPackagePresenter : IPresenterBase
    {
        /// <summary>
        /// 打开此步骤
        /// </summary>
        void Start();
    }
}
