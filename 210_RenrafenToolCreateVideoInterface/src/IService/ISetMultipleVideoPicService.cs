using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IService
{
    /// <summary>
    /// 批量设置视频图片业务接口
    /// </summary>
    public interface ISetMultipleVideoPicService : ICommonServiceBase
    {
    }
}
