using System.Xml.Serialization;
using System;
namespace ObdeBex.Domain.Order
{
    /// <summary>
    /// Shipping address of an order. Postcode is a long, so leading zeros are lost: 010020 reads
    /// back as 10020. Phone holds the mobile number and Tel the landline.
    /// </summary>
    [Serializable]
	public class Address : MObject
	{
        /// <summary>
        /// 订单:邮编
        /// </summary>
        [XmlElement("postcode")]
        public long Postcode { get; set; }

        /// <summary>
        /// 订单:收货人姓名
        /// </summary>
        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// 订单:收件人手机
        /// </summary>
        [XmlElement("phone")]
        public string Phone { get; set; }

        /// <summary>
        /// 订单:详细地址
        /// </summary>
        [XmlElement("address")]
        public string address { get; set; }

        /// <summary>
        /// 订单:省
        /// </summary>
        [XmlElement("province")]
        public string Province { get; set; }

        /// <summary>
        /// 订单:市
        /// </summary>
        [XmlElement("city")]
        public string City { get; set; }

        /// <summary>
        /// 订单:区
        /// </summary>
        [XmlElement("county")]
        public string County { get; set; }

        /// <summary>
        /// 订单:电话
        /// </summary>
        [XmlElement("tel")]
        public string Tel { get; set; }
    }
}
