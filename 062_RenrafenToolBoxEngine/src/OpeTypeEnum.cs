namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 数据操作的类型：the operatetype column of the data operate types (sys_dataOpeType). The
    /// maker's numbering is not in the first commit.
    /// </summary>
    public enum OpeTypeEnum
    {
        /// <summary>
        /// 无
        /// </summary>
        NONE = 0,

        /// <summary>
        /// 采集
        /// </summary>
        Gather = 1,

        /// <summary>
        /// 下载
        /// </summary>
        Download = 2,

        /// <summary>
        /// 读取页面
        /// </summary>
        Reader = 3,

        /// <summary>
        /// 抓取
        /// </summary>
        Snatch = 4,

        /// <summary>
        /// 检查网店
        /// </summary>
        CHECK_SHOP = 5,
    }
}
