using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Product
{
    /// <summary>
    /// 商品属性表
    /// </summary>
    [Serializable]
    public class GetSysPrdPropertyListResponse : BaseGetResponse<SysPrdPropertyDTO>
    {
        #region 构造方法

        /// <summary>
        /// 初始类实例
        /// </summary>
        public GetSysPrdPropertyListResponse()
            : base()
        { }

        #endregion
    }
}
