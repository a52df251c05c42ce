using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.ViewEntity
{
    /// <summary>
    /// 过滤设置
    /// </summary>
    public class FilterSetDataViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 智能过滤
        /// </summary>
        public bool SmartFilter { get; set; }
    }
}
