/*
 * Plain property-only data holders: descHtml nests DataJson to carry one html string, and
 * ProdSpuInfo groups three string fields.
 */
namespace Renrafen.Tool.BookGather.Service
{
    #region 京东商品相关 商品编辑中使用到的类组合

    public class descHtml
    {
        /// <summary>
        /// The html text is reached as data.html, so this property is null until DataJson is
        /// assigned.
        /// </summary>
        public DataJson data { get; set; }
    }

    public class DataJson
    {
        public string html { get; set; }
    }

    public class ProdSpuInfo
    {
        public string template { get; set; }
        public string describeMap { get; set; }
        public string categoryPath { get; set; }
    }

    #endregion

}
