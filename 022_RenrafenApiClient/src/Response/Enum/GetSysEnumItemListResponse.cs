using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Enum
{
    /// <summary>
    /// 枚举项表
    /// </summary>
    [Serializable]
    public class GetSysEnumItemListResponse : BaseGetResponse<SysEnumItemDTO>
    {
        #region 构造方法

        /// <summary>
        /// 初始类实例
        /// </summary>
        public GetSysEnumItemListResponse()
            : base()
        { }

        #endregion
    }
}
