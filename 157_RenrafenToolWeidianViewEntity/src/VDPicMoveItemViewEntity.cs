namespace Renrafen.Tool.Weidian.ViewEntity
{
    /// <summary>
    /// 图片搬家中一个宝贝的搬家信息
    /// </summary>
    public class VDPicMoveItemViewEntity
    {
        /// <summary>
        /// 宝贝编号
        /// </summary>
        public int ItemId { get; set; }

        /// <summary>
        /// 宝贝名称
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 搬家信息（已搬家、失败的张数）
        /// </summary>
        public string MovedMsg { get; set; }
    }
}
