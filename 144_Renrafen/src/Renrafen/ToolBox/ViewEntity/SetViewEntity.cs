using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 系统设置
    /// </summary>
    public class SetViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 退出设置
        /// </summary>
        public ExitAppViewEntity ExitApp { get; set; }

        /// <summary>
        /// 备份提醒设置
        /// </summary>
        public BackDataViewEntity BackData { get; set; }

        /// <summary>
        /// 图片设置
        /// </summary>
        public PicSetDataViewEntity PicSetData { get; set; }

        /// <summary>
        /// 过滤设置
        /// </summary>
        public Renrafen.ToolBox.Business.ViewEntity.FilterSetDataViewEntity FilterSetData { get; set; }

        /// <summary>
        /// 工具速度设置
        /// </summary>
        public Renrafen.ToolBox.Business.ViewEntity.ToolSpeedSetDataViewEntity ToolSpeedSetData { get; set; }
    }
}
