using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Address
{
    /// <summary>
    /// 地址表
    /// </summary>
    [Serializable]
    public class GetAddressListResponse : BaseGetResponse<AddressDTO>
    {
        #region 构造方法

        /// <summary>
        /// 初始类实例
        /// </summary>
        public GetAddressListResponse()
            : base()
        { }

        #endregion
    }
}
