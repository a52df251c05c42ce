namespace Renrafen.ToolBox.Common
{
    /// <summary>
    /// 数据访问层的标记接口
    /// </summary>
    public interface IDaoBase
    {
    }
}
