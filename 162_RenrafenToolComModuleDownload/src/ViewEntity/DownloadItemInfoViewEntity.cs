using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Download.ViewEntity
{
    /// <summary>
    /// 下载商品详细信息的参数
    /// </summary>
    public class DownloadItemInfoViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 来源店铺（Sysid 为来源平台）
        /// </summary>
        public Sys_shop SourceShop { get; set; }

        /// <summary>
        /// 是否记录下载历史（historydata）
        /// </summary>
        public bool RecordDownload { get; set; }

        /// <summary>
        /// 是否下载自定义图片
        /// </summary>
        public bool IsDownLoadCustomPicture { get; set; }

        /// <summary>
        /// 只下载这些商品（onlinekey）；为空时下载当前用户全部未下载的待下载商品
        /// </summary>
        public List<string> OnlineKeyList { get; set; }
    }
}
