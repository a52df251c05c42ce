using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Size
{
    /// <summary>
    /// 尺码组关联表响应对象
    /// </summary>
    [Serializable]
    public class SizeGroupTypeListGetResponse : BaseGetResponse<SizeGroupTypeDTO>
    {
        #region 构造方法

        /// <summary>
        /// 初始类实例
        /// </summary>
        public SizeGroupTypeListGetResponse()
            : base()
        { }

        #endregion
    }
}
