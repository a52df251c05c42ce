using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.TransPackage.IPresenter
{
    /// <summary>
    /// 导入数据包进度控制层接口
    /// </summary>
    public interface IImportProgressPresenter : IPresenterBase
    {
        /// <summary>
        /// 显示进度并开始导入数据包
        /// </summary>
        /// <param name="fileName">数据包文件</param>
        /// <param name="photoPath">图片文件夹</param>
        void Start(string fileName, string photoPath);
    }
}
