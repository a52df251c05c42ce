/*
 * Classes that Json.NET fills from the item detail response, keeping only the fields used. These
 * are item id, title, category and images; the grouped basic properties; and the SKU properties
 * with their values. Lower-case member names match the JSON keys directly, so renaming them stops
 * those fields from being filled.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Renrafen.Tool.NoFlowDelete.ViewEntity
{
    /// <summary>
    /// 淘宝详情接口 6.0（acs.m.taobao.com/h5/mtop.taobao.detail.getdetail/6.0）的返回，只有用到的字段；
    /// 成员名称即接口的 JSON 字段
    /// </summary>
    public class ItemJsonEntity60
    {
        public ItemData60 data { get; set; }
    }

    public class ItemData60
    {
        public Item60 item { get; set; }

        public Props60 props { get; set; }

        public SkuBase60 skuBase { get; set; }
    }

    public class Item60
    {
        public string itemId { get; set; }

        public string title { get; set; }

        public string categoryId { get; set; }

        public List<string> images { get; set; }
    }

    public class Props60
    {
        public List<GroupProp60> groupProps { get; set; }
    }

    /// <summary>
    /// 一组属性；第一组为“基本信息”：每项一个 {属性名: 属性值}
    /// </summary>
    public class GroupProp60
    {
        /// <summary>
        /// The JSON key is the Chinese name 基本信息, mapped to BaseInfo; each list entry is a
        /// dictionary of property name to value.
        /// </summary>
        [JsonProperty("基本信息")]
        public List<Dictionary<string, string>> BaseInfo { get; set; }
    }

    public class SkuBase60
    {
        public List<SkuProp60> props { get; set; }
    }

    /// <summary>
    /// pid identifies the SKU property named by name, and values lists its options.
    /// </summary>
    public class SkuProp60
    {
        public string pid { get; set; }

        public string name { get; set; }

        public List<SkuValue60> values { get; set; }
    }

    /// <summary>
    /// Each option carries its own vid, display name and image.
    /// </summary>
    public class SkuValue60
    {
        public string vid { get; set; }

        public string name { get; set; }

        public string image { get; set; }
    }
}
