using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.District
{
    /// <summary>
    /// 系统地域表
    /// </summary>
    [Serializable]
    public class GetSysSysDistrictListResponse : BaseGetResponse<SysSysDistrictDTO>
    {
        #region 构造方法

        /// <summary>
        /// 初始类实例
        /// </summary>
        public GetSysSysDistrictListResponse()
            : base()
        { }

        #endregion
    }
}
