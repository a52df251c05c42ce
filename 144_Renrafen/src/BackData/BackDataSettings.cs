/*
 * Holds the exit-time backup reminder settings, reachable both by their own names and as the
 * settings page's primary and secondary options.
 */
using Renrafen.ToolBox.Common;

namespace BackData
{
    /// <summary>
    /// 退出时提醒备份数据的设置
    /// </summary>
    internal class BackDataSettings : ViewEntityBase
    {
        /// <summary>
        /// The same field backs GetAlertBackWhenExit and GetPrimaryOption, so setting either one
        /// changes what both return.
        /// </summary>
        private bool alertBackWhenExit;
        /// <summary>
        /// Backs both the interval accessors and the secondary option; no range is enforced here.
        /// </summary>
        private int alertBackWhenExitInterval;

        /// <summary>
        /// 退出时提醒备份
        /// </summary>
        public bool GetAlertBackWhenExit() => alertBackWhenExit;

        public void SetAlertBackWhenExit(bool value) => alertBackWhenExit = value;

        /// <summary>
        /// 提醒备份的间隔
        /// </summary>
        public int GetAlertBackWhenExitInterval() => alertBackWhenExitInterval;

        public void SetAlertBackWhenExitInterval(int value) => alertBackWhenExitInterval = value;

        /// <summary>
        /// 设置页的主选项：退出时提醒备份（同 GetAlertBackWhenExit）
        /// </summary>
        public bool GetPrimaryOption() => alertBackWhenExit;

        public void SetPrimaryOption(bool value) => alertBackWhenExit = value;

        /// <summary>
        /// 设置页的次选项：提醒备份的间隔（同 GetAlertBackWhenExitInterval）
        /// </summary>
        public int GetSecondaryOption() => alertBackWhenExitInterval;

        public void SetSecondaryOption(int value) => alertBackWhenExitInterval = value;
    }
}
