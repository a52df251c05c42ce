using System.Xml.Serialization;
using System.Collections.Generic;
using System;
namespace ObdeBex.Domain.Order
{
    /// <summary>
    /// One order line item. Amounts (price, total_fee, discount_fee, payment, fenxiao_price,
    /// fenxiao_payment) are held as strings exactly as received, so parse them before doing
    /// arithmetic. Oid, NumIid, SkuId and Num are longs and read 0 when their element is absent.
    /// Wire names come from the Xml attributes, not the property names. Renaming a property is
    /// harmless, but changing an attribute string breaks the mapping. Both lists use the same name
    /// for the wrapper and for each item: buyer_messages inside buyer_messages, and
    /// order_promotion_details inside order_promotion_details. In BuyerMessages, Title carries a
    /// type code such as generalMemo or receiverMobile, not display text. The nested BuyerMessages
    /// and OrderPromotion types are also marked Serializable, which runtime serialization of this
    /// object graph needs. Keep that attribute on any type added here.
    /// </summary>
    [Serializable]
	public class ProductInfo : MObject
	{
        /// <summary>
        /// 订单:子订单号
        /// </summary>
        [XmlElement("oid")]
        public long Oid { get; set; }

        /// <summary>
        /// 商品:宝贝ID
        /// </summary>
        [XmlElement("num_iid")]
        public long NumIid { get; set; }

        /// <summary>
        /// 订单:商品SKU的ID
        /// </summary>
        [XmlElement("sku_id")]
        public long SkuId { get; set; }

        /// <summary>
        /// 订单:商品SKU编码
        /// </summary>
        [XmlElement("sku_unique_code")]
        public string SkuUniqueCode { get; set; }

        /// <summary>
        /// 订单:购买数量
        /// </summary>
        [XmlElement("num")]
        public long Num { get; set; }

        /// <summary>
        /// 订单:外部SKU编号
        /// </summary>
        [XmlElement("outer_sku_id")]
        public string OuterSkuId { get; set; }

        /// <summary>
        /// 订单:商品SPU的编码
        /// </summary>
        [XmlElement("outer_item_id")]
        public string OuterItemId { get; set; }

        /// <summary>
        /// 订单:商品标题
        /// </summary>
        [XmlElement("title")]
        public string Title { get; set; }

        /// <summary>
        /// 订单:商家昵称
        /// </summary>
        [XmlElement("seller_nick")]
        public string SellerNick { get; set; }

        /// <summary>
        /// 订单:分销采购单价
        /// </summary>
        [XmlElement("fenxiao_price")]
        public string FenxiaoPrice { get; set; }

        /// <summary>
        /// 订单:	分销实付金额，这个金额等于商品实际支付金额加上11%增值税。单笔订单行的分销实付金额=（分销价×购买数量-单笔订单行优惠金额/每个订单行均摊优惠金额）×1.17
        /// </summary>
        [XmlElement("fenxiao_payment")]
        public string FenxiaoPayment { get; set; }

        /// <summary>
        /// 订单:商品价格
        /// </summary>
        [XmlElement("price")]
        public string Price { get; set; }

        /// <summary>
        /// 订单:总价
        /// </summary>
        [XmlElement("total_fee")]
        public string TotalFee { get; set; }

        /// <summary>
        /// 订单:详细优惠金额
        /// </summary>
        [XmlElement("discount_fee")]
        public string DiscountFee { get; set; }

        /// <summary>
        /// 订单:买家实付金额
        /// </summary>
        [XmlElement("payment")]
        public string Payment { get; set; }

        /// <summary>
        /// 订单:SKU属性值
        /// </summary>
        [XmlElement("sku_properties_name")]
        public string SkuPropertiesName { get; set; }

        /// <summary>
        /// 订单:商品主图片地址
        /// </summary>
        [XmlElement("pic_path")]
        public string PicPath { get; set; }

        /// <summary>
        /// 订单:商品缩略图片地址
        /// </summary>
        [XmlElement("pic_thumb_path")]
        public string PicThumbPath { get; set; }

        /// <summary>
        /// 订单:子订单类型，其值有“NORMAL”和“JIFENBAO”表示普通商品和集分宝商品。
        /// </summary>
        [XmlElement("item_type")]
        public string ItemType { get; set; }

        /// <summary>
        /// 订单:a) 买家留言, b)说明 c) 修改价格原因，映射的是原来订单的订单备注	d) 修改价格原因提醒	e) 收货人信息	f) 收件人手机号码
        /// </summary>
        [XmlArray("buyer_messages"), XmlArrayItem("buyer_messages")]
        public IList<BuyerMessages> BuyerMessages { get; set; }

        /// <summary>
        /// 订单:具体的子订单优惠详情。
        /// </summary>
        [XmlArrayItem("order_promotion_details"), XmlArray("order_promotion_details")]
        public IList<OrderPromotion> OrderPromotion { get; set; }
    }
    /// <summary>
    /// 订单:a) 买家留言, b)说明 c) 修改价格原因，映射的是原来订单的订单备注	d) 修改价格原因提醒	e) 收货人信息	f) 收件人手机号码
    /// </summary>
    [Serializable]
    public class BuyerMessages : MObject
	{
        /// <summary>
        /// 订单:	留言的类型。取值有：买家留言：generalMemo, 说明：remark,修改价格原因：changePriceDetail,修改价格原因提醒 :changePriceRemind,收货人信息：receiverInfo,收件人手机号码:receiverMobile
        /// </summary>
        [XmlElement("title")]
        public string Title { get; set; }

        /// <summary>
        /// 订单:留言内容
        /// </summary>
        [XmlElement("content")]
        public string Content { get; set; }
    }
    /// <summary>
    /// 订单:具体的子订单优惠详情。
    /// </summary>
    [Serializable]
    public class OrderPromotion : MObject
	{
        /// <summary>
        /// 订单:优惠的名字
        /// </summary>
        [XmlElement("promotion_name")]
        public string PromotionName { get; set; }

        /// <summary>
        /// 订单:优惠类型，其值有“couponPromotion”和“discountPromotion”，分别是店铺优惠券，会员折扣
        /// </summary>
        [XmlElement("promotion_type")]
        public string PromotionType { get; set; }

        /// <summary>
        /// 订单:优惠生效时间
        /// </summary>
        [XmlElement("apply_at")]
        public string ApplyAt { get; set; }

        /// <summary>
        /// 订单:优惠的金额
        /// </summary>
        [XmlElement("discount_fee")]
        public string DiscountFee { get; set; }
    }
}
