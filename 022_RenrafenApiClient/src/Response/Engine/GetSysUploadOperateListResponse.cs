using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Engine
{
    /// <summary>
    /// 数据库字典
    /// </summary>
    [Serializable]
    public class GetSysUploadOperateListResponse : BaseGetResponse<SysUploadOperateDTO>
    {
        #region 构造方法

        /// <summary>
        /// 初始类实例
        /// </summary>
        public GetSysUploadOperateListResponse()
            : base()
        { }

        #endregion
    }
}
