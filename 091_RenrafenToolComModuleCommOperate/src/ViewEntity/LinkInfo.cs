namespace Renrafen.Tool.ComModule.CommOperate.ViewEntity
{
    /// <summary>
    /// 连接信息
    /// </summary>
    public class LinkInfo
    {
        /// <summary>
        /// 连接内容
        /// </summary>
        public string LinkUrl { get; set; }

        /// <summary>
        /// 连接名称
        /// </summary>
        public string LinkName { get; set; }
    }
}
