using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 消息的视图实体
    /// </summary>
    public class MsgViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 消息
        /// </summary>
        public Sys_msg Msg { get; set; }

        /// <summary>
        /// 显示的信息
        /// </summary>
        public string DisplayInfo { get; set; }
    }
}
