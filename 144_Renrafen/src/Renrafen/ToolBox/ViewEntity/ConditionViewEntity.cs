using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 查找工具的条件
    /// </summary>
    public class ConditionViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 条件类型
        /// </summary>
        public ConditionTypeEnum ConditionType { get; set; }

        /// <summary>
        /// 条件名称（显示）
        /// </summary>
        public string ConditionName { get; set; }

        /// <summary>
        /// 条件值
        /// </summary>
        public string ConditionValue { get; set; }
    }
}
