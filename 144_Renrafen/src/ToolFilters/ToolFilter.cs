using Renrafen.ToolBox.ViewEntity;

namespace ToolFilters
{
    /// <summary>
    /// One condition of a tool search: its kind (keywords, platform, tool sort), the text shown
    /// for it and the value searched for.
    /// </summary>
    internal class ToolFilter
    {
        private string name;

        /// <summary>
        /// 条件类型
        /// </summary>
        public ConditionTypeEnum Type { get; set; }

        /// <summary>
        /// 条件值
        /// </summary>
        public string Value { get; set; }

        public ConditionTypeEnum GetConditionType()
        {
            return Type;
        }

        public ConditionTypeEnum GetConType()
        {
            return Type;
        }

        public void SetConType(ConditionTypeEnum type)
        {
            Type = type;
        }

        public void SetConName(string conName)
        {
            name = conName;
        }

        /// <summary>
        /// The text of the condition as the user sees it. A keyword condition searches for that
        /// same text, so the find-tool panel sets its value from here.
        /// </summary>
        public string GetConValue()
        {
            return name;
        }

        public void SetConValue(string value)
        {
            Value = value;
        }

        public string GetValue()
        {
            return Value;
        }
    }
}
