/*
 * Post request that records one SKU. It describes the SKU by account names, SKU ids, source
 * system, name, count, price, picture URLs and source item link. The constructor hands the domain
 * name to BaseRequestForPost and then sets RequestPath. SkuIds and SkuPicUrls each pack several
 * values into one comma-separated string.
 */
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Service
{
    /// <summary>
    /// SkuPrice is an int in fen, so a price of 12.50 is sent as 1250. SkuCount and SourceSysId
    /// stay 0 unless set.
    /// </summary>
    public class UploadQQbuySkuRecordRequest : BaseRequestForPost
    {
        public UploadQQbuySkuRecordRequest(string domainName)
            : base(domainName)
        {
            RequestPath = "api/UserShop/UploadQQbuySkuRecord.ashx";
        }

        /// <summary>
        /// 用户Token
        /// </summary>
        [RequestStringField("sequence")]
        public string LoginSequence { get; set; }

        /// <summary>
        /// 易讯网络ERP的账户名
        /// </summary>
        [RequestStringField("qqbuyAccount")]
        public string QqbuyAccount { get; set; }

        /// <summary>
        /// Sku编号(多个Sku编号之间使用英文逗号进行分割)
        /// </summary>
        [RequestStringField("skuIds")]
        public string SkuIds { get; set; }

        /// <summary>
        /// Sku的来源系统编号
        /// </summary>
        [RequestStringField("sourceSysId")]
        public int SourceSysId { get; set; }

        /// <summary>
        /// Sku的各个来源系统的账户名
        /// </summary>
        [RequestStringField("sourceAccount")]
        public string SourceAccount { get; set; }

        /// <summary>
        /// Sku名称
        /// </summary>
        [RequestStringField("skuName")]
        public string SkuName { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        [RequestStringField("skuCount")]
        public int SkuCount { get; set; }

        /// <summary>
        /// 价格,以分为单位
        /// </summary>
        [RequestStringField("skuPrice")]
        public int SkuPrice { get; set; }

        /// <summary>
        /// 图片的路径信息，多种样式的图片通过英文的逗号分割
        /// </summary>
        [RequestStringField("skuPicUrls")]
        public string SkuPicUrls { get; set; }

        /// <summary>
        /// 来源商品链接
        /// </summary>
        [RequestStringField("sourceItemUrl")]
        public string SourceItemUrl { get; set; }
    }
}
