using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IPresenter
{
    /// <summary>
    /// 导出完成
    /// </summary>
    public interface IExportPicCompletePresenter : IPresenterBase
    {
        /// <summary>
        /// 记下步骤并显示导出结果
        /// </summary>
        void Start();

        /// <summary>
        /// 重新开始
        /// </summary>
        void OnReStart();

        /// <summary>
        /// 上一步：导出图片
        /// </summary>
        void OnBeforeStep();

        /// <summary>
        /// 打开导出文件夹
        /// </summary>
        void OnOpenFolder();
    }
}
