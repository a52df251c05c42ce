using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Enum
{
    /// <summary>
    /// 枚举类型表
    /// </summary>
    [Serializable]
    public class GetSysEnumTypeListResponse : BaseGetResponse<SysEnumTypeDTO>
    {
        #region 构造方法

        /// <summary>
        /// 初始类实例
        /// </summary>
        public GetSysEnumTypeListResponse()
            : base()
        { }

        #endregion
    }
}
