using System;

namespace Renrafen.ApiClient.Response.SortMapping
{
    /// <summary>
    /// 各类目属性下载API信息
    /// </summary>
    [Serializable]
    public class SysDownloadPropertyInfoDTO : BaseDTO
    {
        /// <summary>
        /// 类目ID
        /// </summary>
        public int Sortid { get; set; }
        /// <summary>
        /// 最后下载时间
        /// </summary>
        public DateTime Modifytime { get; set; }
        /// <summary>
        /// 属性更新状态(0：未更新  1：已更新 )
        /// </summary>
        public int Updatestate { get; set; }
        /// <summary>
        /// 类目类型
        /// </summary>
        public int Sorttype { get; set; }
        /// <summary>
        /// 下载属性状态
        /// </summary>
        public int Downloadstate { get; set; }
    }
}
