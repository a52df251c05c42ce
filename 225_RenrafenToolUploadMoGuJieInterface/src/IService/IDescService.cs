using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadMoGuJie.IService
{
    /// <summary>
    /// 商品描述处理的服务接口
    /// </summary>
    public interface IDescService : IServiceBase
    {
        /// <summary>
        /// 移除描述中的外链及外链图片
        /// </summary>
        void ClearATag(ref string desc);
    }
}
