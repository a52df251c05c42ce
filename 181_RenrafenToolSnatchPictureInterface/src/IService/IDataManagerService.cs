using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IService
{
    /// <summary>
    /// 数据管理：清空本工具的数据
    /// </summary>
    public interface IDataManagerService : IServiceBase
    {
        /// <summary>
        /// 清空抓到的商品、图片和图片文件夹
        /// </summary>
        /// <param name="isClearSpWaitDownload">是否也清空待抓取商品</param>
        void ClearAll(bool isClearSpWaitDownload);

        /// <summary>
        /// 删除商品
        /// </summary>
        void DeleteByOnlineKey(string keys);
    }
}
