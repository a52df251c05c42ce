using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Enum
{
    /// <summary>
    /// 枚举关联表
    /// </summary>
    [Serializable]
    public class GetSysEnumitemRelListResponse : BaseGetResponse<SysEnumitemRelDTO>
    {
        #region 构造方法

        /// <summary>
        /// 初始类实例
        /// </summary>
        public GetSysEnumitemRelListResponse()
            : base()
        { }

        #endregion
    }
}
