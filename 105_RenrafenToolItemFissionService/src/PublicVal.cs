/*
 * Declares plain internal data holders for item properties, property aliases with image URLs, sale
 * attributes and the parameters of a single-item download. They carry no logic: each is a set of
 * settable fields.
 */
using Top.Api;
using Top.Api.Request;

namespace Renrafen.Tool.ItemFission.Service
{
    /// <summary>
    /// 属性别名
    /// </summary>
    internal class PropertyAliasViewEntity
    {
        public string Value { set; get; }
        public string Alias { set; get; }
        public string ImageUrl { set; get; }
    }

    /// <summary>
    /// 属性
    /// </summary>
    internal class PropsViewEntity
    {
        /// <summary>
        /// 属性key
        /// </summary>
        public string ProKey { get; set; }
        /// <summary>
        /// 属性值
        /// </summary>
        public string PropertyValue { get; set; }
        /// <summary>
        /// 属性名称
        /// </summary>
        public string PropertyName { get; set; }
        /// <summary>
        /// 属性值名称
        /// </summary>
        public string PropertyValueName { get; set; }
        /// <summary>
        /// 属性值名称属性值
        /// </summary>
        public string PropertyValueAndName { get; set; }
    }

    /// <summary>
    /// 销售属性
    /// </summary>
    internal class SellProInfo
    {
        public string Value { set; get; }
        public string Name { set; get; }
    }

    /// <summary>
    /// 下载单个宝贝信息参数
    /// </summary>
    internal class DownloadSingleItemTaobaoInfo
    {
        /// <summary>
        /// Holds the Top API item-get request for one item, paired with OnlineKey.
        /// </summary>
        public ItemGetRequest ItemGetRequest { set; get; }
        public string OnlineKey { set; get; }
    }

    /// <summary>
    /// Same Value/Name shape as SellProInfo but a separate type, so values must be copied field by
    /// field to move between them.
    /// </summary>
    internal class SellNewProInfo
    {
        public string Value { set; get; }
        public string Name { set; get; }
    }
}
