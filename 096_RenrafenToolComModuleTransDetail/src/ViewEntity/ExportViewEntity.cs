using Renrafen.ToolBox.Common;


namespace Renrafen.Tool.ComModule.TransDetail.ViewEntity
{
    /// <summary>
    /// One export row per item, joined to the rest of the export by ItemId; SysInfo is free text
    /// kept beside the name.
    /// </summary>
    public class ExportViewEntity : ViewEntityBase
    {
        /// <summary>
        /// ITEM_ID
        /// </summary>
        public int ItemId { get; set; }

        /// <summary>
        /// ITEM_NAME
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 系统信息
        /// </summary>
        public string SysInfo { get; set; }
    }
}
