using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 工具咨询的视图实体
    /// </summary>
    public class ProductAskViewEntity : ViewEntityBase
    {
    }
}
