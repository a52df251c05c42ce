using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.NoFlowDelete.ViewEntity
{
    /// <summary>
    /// 一个商品在统计期内的流量（生意参谋“商品效果”的一行）
    /// </summary>
    public class ItemSycmViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 商品编号（onlinekey）
        /// </summary>
        public string ItemId { get; set; }

        /// <summary>
        /// 商品标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 商家编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 商品地址
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// 浏览量
        /// </summary>
        public int Pv { get; set; }

        /// <summary>
        /// 访客数
        /// </summary>
        public int Uv { get; set; }

        /// <summary>
        /// 处理状态
        /// </summary>
        public NoFlowItemStateEnum State { get; set; }
    }

    /// <summary>
    /// 无流量商品的处理状态（sp_itemList.status；查询时 0 表示全部）
    /// </summary>
    public enum NoFlowItemStateEnum
    {
        /// <summary>
        /// 未处理
        /// </summary>
        未处理 = 1,

        /// <summary>
        /// 已导出
        /// </summary>
        已导出 = 2,

        /// <summary>
        /// 已下架
        /// </summary>
        已下架 = 3,

        /// <summary>
        /// 已删除
        /// </summary>
        已删除 = 4
    }
}
