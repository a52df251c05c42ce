/*
 * Returns a constant string, so the key never depends on instance state.
 */
namespace Renrafen.ToolBox.Presenter.ToolServer
{
    partial class ConfigData
    {
        /// <summary>
        /// 用户配置中记录本地自带工具（类型 2）文件位置的节名
        /// </summary>
        public string UpdateLaterDir
        {
            get { return "UpdateLaterDir"; }
        }
    }
}
