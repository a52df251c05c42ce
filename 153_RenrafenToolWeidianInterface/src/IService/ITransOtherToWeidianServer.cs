using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.IService
{
    /// <summary>
    /// 转换为微店宝贝的业务接口
    /// </summary>
    public interface ITransOtherToWeidianServer : IServiceBase
    {
    }
}
