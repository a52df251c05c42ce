using System.Collections.Generic;

namespace Renrafen.Tool.NoFlowDelete.ViewEntity
{
    /// <summary>
    /// 淘宝手机详情接口（hws.m.taobao.com/cache/wdetail/5.0）的返回，只有用到的字段；
    /// 名称按接口的 JSON 字段（Json.NET 不区分大小写）
    /// </summary>
    public class ItemTaobaoEntity
    {
        /// <summary>
        /// 返回状态，如 SUCCESS::调用成功
        /// </summary>
        public List<string> Ret { get; set; }

        /// <summary>
        /// 商品数据
        /// </summary>
        public Data Data { get; set; }
    }

    /// <summary>
    /// 商品数据
    /// </summary>
    public class Data
    {
        /// <summary>
        /// 基本信息
        /// </summary>
        public ItemInfoModel ItemInfoModel { get; set; }

        /// <summary>
        /// 详情地址
        /// </summary>
        public DescInfo DescInfo { get; set; }

        /// <summary>
        /// 销售属性
        /// </summary>
        public SkuModel SkuModel { get; set; }

        /// <summary>
        /// 商品属性
        /// </summary>
        public List<Prop> Props { get; set; }
    }

    /// <summary>
    /// 商品基本信息
    /// </summary>
    public class ItemInfoModel
    {
        /// <summary>
        /// 商品编号
        /// </summary>
        public string ItemId { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 类目
        /// </summary>
        public int CategoryId { get; set; }

        /// <summary>
        /// 主图地址
        /// </summary>
        public List<string> picsPath { get; set; }
    }

    /// <summary>
    /// 电脑端和手机端详情的地址
    /// </summary>
    public class DescInfo
    {
        /// <summary>
        /// 电脑端详情地址
        /// </summary>
        public string PcDescUrl { get; set; }

        /// <summary>
        /// 手机端详情地址
        /// </summary>
        public string H5DescUrl { get; set; }
    }

    /// <summary>
    /// 销售属性
    /// </summary>
    public class SkuModel
    {
        /// <summary>
        /// 销售属性列表
        /// </summary>
        public List<SkuPropMobile> SkuProps { get; set; }
    }

    /// <summary>
    /// 一个销售属性（如颜色）
    /// </summary>
    public class SkuPropMobile
    {
        /// <summary>
        /// 属性编号
        /// </summary>
        public string PropId { get; set; }

        /// <summary>
        /// 属性名
        /// </summary>
        public string PropName { get; set; }

        /// <summary>
        /// 属性值
        /// </summary>
        public List<Value> Values { get; set; }
    }

    /// <summary>
    /// 销售属性值
    /// </summary>
    public class Value
    {
        /// <summary>
        /// 值编号
        /// </summary>
        public int ValueId { get; set; }

        /// <summary>
        /// 值名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 属性图片
        /// </summary>
        public string ImgUrl { get; set; }
    }

    /// <summary>
    /// 商品属性
    /// </summary>
    public class Prop
    {
        /// <summary>
        /// 属性名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 属性值
        /// </summary>
        public string Value { get; set; }
    }
}
