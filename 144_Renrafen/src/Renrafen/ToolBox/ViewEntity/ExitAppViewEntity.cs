using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 退出程序时的设置
    /// </summary>
    public class ExitAppViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 退出时选择的操作
        /// </summary>
        public int SelectOpe { get; set; }

        /// <summary>
        /// 下次不再提醒
        /// </summary>
        public bool NoRemindNextTime { get; set; }
    }
}
