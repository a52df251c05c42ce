namespace Renrafen.ToolBox.Common
{
    /// <summary>
    /// 视图层的标记接口
    /// </summary>
    public interface IViewBase
    {
    }
}
