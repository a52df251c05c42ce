namespace Renrafen.ToolBox.Common
{
    /// <summary>
    /// 公共模块的服务层：由使用它的工具设置工具编码
    /// </summary>
    public interface ICommonServiceBase
    {
        /// <summary>
        /// 工具编码
        /// </summary>
        string ToolCode { get; set; }
    }
}
