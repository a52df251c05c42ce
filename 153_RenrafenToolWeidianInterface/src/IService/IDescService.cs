using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.IService
{
    /// <summary>
    /// 宝贝描述业务接口
    /// </summary>
    public interface IDescService : IServiceBase
    {
        /// <summary>
        /// 移除描述中的外链及外链图片
        /// </summary>
        void ClearATag(ref string desc);
    }
}
