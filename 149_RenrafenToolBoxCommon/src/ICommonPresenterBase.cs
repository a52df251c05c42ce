namespace Renrafen.ToolBox.Common
{
    /// <summary>
    /// 公共模块的展示器层：由使用它的工具设置工具编码
    /// </summary>
    public interface ICommonPresenterBase
    {
        /// <summary>
        /// 工具编码
        /// </summary>
        string ToolCode { get; set; }
    }
}
