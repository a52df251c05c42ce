namespace Renrafen.ToolBox.Common
{
    /// <summary>
    /// 展示器层的标记接口
    /// </summary>
    public interface IPresenterBase
    {
    }
}
