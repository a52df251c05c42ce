using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Engine
{
    /// <summary>
    /// 数据操作类型表
    /// </summary>
    [Serializable]
    public class GetSysDataOpeTypeListResponse : BaseGetResponse<SysDataOpeTypeDTO>
    {
        #region 构造方法

        /// <summary>
        /// 初始类实例
        /// </summary>
        public GetSysDataOpeTypeListResponse()
            : base()
        { }

        #endregion
    }
}
