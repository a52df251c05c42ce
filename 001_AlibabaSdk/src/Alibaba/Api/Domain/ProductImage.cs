using System;
using System.Xml.Serialization;

namespace Alibaba.Api.Domain
{
    /// <summary>
    /// 产品图片
    /// </summary>
    [Serializable]
    public class ProductImage
    {
        /// <summary>
        /// 原图地址
        /// </summary>
        [XmlElement("originalImageURI")]
        public string OriginalImageURI { get; set; }
    }
}
