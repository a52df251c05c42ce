using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Grid
{
    /// <summary>
    /// Grid格式视图表
    /// </summary>
    [Serializable]
    public class GetGrdGridViewListResponse : BaseGetResponse<GrdGridViewDTO>
    {
        #region 构造方法

        /// <summary>
        /// 初始类实例
        /// </summary>
        public GetGrdGridViewListResponse()
            : base()
        { }

        #endregion
    }
}
