using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IPresenter
{
    /// <summary>
    /// 导出商品图片
    /// </summary>
    public interface IExportPicturePresenter : IPresenterBase
    {
        /// <summary>
        /// 记下步骤并显示页面
        /// </summary>
        void Start();

        /// <summary>
        /// 重新开始
        /// </summary>
        void OnRestart();

        /// <summary>
        /// 上一步：图片处理
        /// </summary>
        void OnBeforeStep();

        /// <summary>
        /// 导出图片
        /// </summary>
        void ExportPicture();
    }
}
