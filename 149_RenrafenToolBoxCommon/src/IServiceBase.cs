namespace Renrafen.ToolBox.Common
{
    /// <summary>
    /// 服务层的标记接口
    /// </summary>
    public interface IServiceBase
    {
    }
}
