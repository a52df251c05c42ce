using Newtonsoft.Json;

namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    /// <summary>
    /// 销售属性
    /// </summary>
    [JsonObject]
    public class SellPropertyItem
    {
        /// <summary>
        /// 销售属性列表，以;分隔(键1:值1;键2:值2;键3:值3)
        /// </summary>
        [JsonProperty("sellProInfos")]
        public string SellProInfos { get; set; }

        /// <summary>
        /// 价格，单位为分
        /// </summary>
        [JsonProperty("price")]
        public decimal? Price { get; set; }

        /// <summary>
        /// 优惠价格，单位为分
        /// </summary>
        [JsonProperty("salePrice")]
        public decimal? SalePrice { get; set; }

        /// <summary>
        /// 优惠起始时间，日期格式为yyyy-MM-dd
        /// </summary>
        [JsonProperty("saleBegin")]
        public string SaleBegin { get; set; }

        /// <summary>
        /// 结束日期
        /// </summary>
        [JsonProperty("saleEnd")]
        public string SaleEnd { get; set; }

        /// <summary>
        /// 一次性购买的数量(单位是总数量)
        /// </summary>
        [JsonProperty("nums")]
        public int? Nums { get; set; }

        /// <summary>
        /// 标准ISBN13规则
        /// </summary>
        [JsonProperty("standardCode")]
        public string StandardCode { get; set; }

        /// <summary>
        /// 编号，例如ISBN
        /// </summary>
        [JsonProperty("code")]
        public string Code { get; set; }

        /// <summary>
        /// (卡密)说明 (不超过20个字符)
        /// </summary>
        [JsonProperty("remark")]
        public string Remark { get; set; }

        /// <summary>
        /// 卡密号码 (注意:卡密数量在format为1(走id形式的情况下可以为0; 走所见即所得编辑器下，则需要添加卡密数量)
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// 卡密状态 (0：默认可用状态 1：已发出，一次性，用完即删除 2：已使用 3：无效) (非生成卡密时必填)
        /// </summary>
        [JsonProperty("state")]
        public string State { get; set; }

        /// <summary>
        /// 产品编码类型
        /// </summary>
        [JsonProperty("productIdType")]
        public string ProductIdType { get; set; }

        /// <summary>
        /// 销售属性组合，例如：颜色:100832844股:黑&颜色:100832844股:白(目前销售属性在颜色，尺码间以&分隔，组合内的销售属性间是:来分隔)
        /// </summary>
        public string SellInfos { get; set; }

        /// <summary>
        /// 销售属性组合
        /// </summary>
        [JsonProperty("saleAttr")]
        public string SaleAttr { get; set; }

        /// <summary>
        /// 物品编号(SKU条码)
        /// </summary>
        [JsonProperty("barCode")]
        public string BarCode { get; set; }
    }
}
