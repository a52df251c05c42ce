using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Enum
{
    /// <summary>
    /// 系统枚举项视图
    /// </summary>
    [Serializable]
    public class GetSysSysEnumItemListResponse : BaseGetResponse<SysSysEnumItemDTO>
    {
        #region 构造方法

        /// <summary>
        /// 初始类实例
        /// </summary>
        public GetSysSysEnumItemListResponse()
            : base()
        { }

        #endregion
    }
}
