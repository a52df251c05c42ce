namespace Renrafen.ToolBox.DbEntity.Config
{
    /// <summary>
    /// 数据配置的级别（配置的节名）
    /// </summary>
    public static class DataConst
    {
        /// <summary>
        /// 公共级别的配置节
        /// </summary>
        public const string CommonLevel = "AppConfig";
    }
}
