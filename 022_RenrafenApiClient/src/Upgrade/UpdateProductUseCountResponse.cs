using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Upgrade
{
    /// <summary>
    /// 更新产品使用次数响应。
    /// </summary>
    [Serializable]
    public class UpdateProductUseCountResponse : BaseResponseForUpgrade
    {
        #region Properties

        /// <summary>
        /// 使用次数
        /// </summary>
        [XmlElement("UseCount")]
        public string UseCount;

        #endregion Properties
    }
}
