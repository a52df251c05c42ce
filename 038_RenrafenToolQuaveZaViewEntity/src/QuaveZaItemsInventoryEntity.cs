using System.Collections.Generic;

namespace Renrafen.Tool.QuaveZa.ViewEntity
{
    /// <summary>
    /// Wraps the stock-list reply; Response is null when the reply carries no such object.
    /// </summary>
    public class QuaveZaItemsInventoryEntity
    {
        /// <summary>
        /// 调用返回结果 
        /// </summary>
        public Response Response { get; set; }
    }

    /// <summary>
    /// TotalResults arrives as a string and counts all matches, so it can exceed Items.Count for a
    /// single page.
    /// </summary>
    public class Response
    {
        /// <summary>
        /// 商品列表
        /// </summary>
        public List<Items> Items { get; set; }
        /// <summary>
        /// 总数量
        /// </summary>
        public string TotalResults { get; set; }
    }

    /// <summary>
    /// The Num_iid and Alias fields are held as strings, so they are compared as text, not numbers.
    /// </summary>
    public class Items
    {
        /// <summary>
        /// 商品id
        /// </summary>
        public string Num_iid { get; set; }
        /// <summary>
        /// 商品长id
        /// </summary>
        public string Alias { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 商家编宝
        /// </summary>
        public string Outer_id { get; set; }
        /// <summary>
        /// 商品地址
        /// </summary>
        public string Detail_url { get; set; }
    }


}
