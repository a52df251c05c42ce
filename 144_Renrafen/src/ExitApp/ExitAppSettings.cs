/*
 * Holds the settings for what happens when the program is closed, reachable by their own names and
 * as the settings page's primary and secondary options.
 */
using Renrafen.ToolBox.Common;

namespace ExitApp
{
    /// <summary>
    /// 退出程序时的设置
    /// </summary>
    internal class ExitAppSettings : ViewEntityBase
    {
        /// <summary>
        /// Read by ExitPromptForm as a choice: any value above zero means minimise to the tray, and
        /// zero or below means exit.
        /// </summary>
        private int selectOpeWhenExit;
        private bool noRemindNextTimeWhenExit;

        /// <summary>
        /// 退出时选择的操作
        /// </summary>
        public int GetSelectOpeWhenExit() => selectOpeWhenExit;

        public void SetSelectOpeWhenExit(int value) => selectOpeWhenExit = value;

        /// <summary>
        /// 下次退出时不再提醒
        /// </summary>
        public bool GetNoRemindNextTimeWhenExit() => noRemindNextTimeWhenExit;

        public void SetNoRemindNextTimeWhenExit(bool value) => noRemindNextTimeWhenExit = value;

        /// <summary>
        /// 设置页的主选项：退出时选择的操作（同 GetSelectOpeWhenExit）
        /// </summary>
        public int GetPrimaryOption() => selectOpeWhenExit;

        /// <summary>
        /// Same field as SetSelectOpeWhenExit; the primary and secondary options are aliases, not
        /// copies.
        /// </summary>
        public void SetPrimaryOption(int value) => selectOpeWhenExit = value;

        /// <summary>
        /// 设置页的次选项：下次退出时不再提醒（同 GetNoRemindNextTimeWhenExit）
        /// </summary>
        public bool GetSecondaryOption() => noRemindNextTimeWhenExit;

        public void SetSecondaryOption(bool value) => noRemindNextTimeWhenExit = value;
    }
}
