namespace Renrafen.ToolBox.DbEntity.Config
{
    /// <summary>
    /// 工具箱自身用到的配置名称
    /// </summary>
    public static class ToolConst
    {
        /// <summary>
        /// 工具箱数据的配置组名
        /// </summary>
        public const string ToolMeta = "ToolMeta";

        /// <summary>
        /// 最近一次获取系统消息的时间的配置项名
        /// </summary>
        public const string SpecailDateConfigName = "SpecailDate";

        /// <summary>
        /// 时间存为文字时的格式
        /// </summary>
        public const string DataTimeFormat = "yyyy-MM-dd HH:mm:ss";
    }
}
