using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 退出时提醒备份数据的设置
    /// </summary>
    public class BackDataViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 退出时提醒备份
        /// </summary>
        public bool AlertBackWhenExit { get; set; }

        /// <summary>
        /// 提醒间隔
        /// </summary>
        public int Interval { get; set; }
    }
}
