/*
 * Adds the shared parameters of get-style requests: each BaseGetRequest sends Sequence, and
 * BaseGetUpdateRequest also sends StartTime. StartTime is a non-nullable DateTime, so an unset
 * value still goes out, formatted from DateTime.MinValue.
 */
using System;
using Renrafen.ApiClient.Attributes;

namespace Renrafen.ApiClient.Request
{
    public class BaseGetRequest<T> : BaseRequest<T> where T : BaseResponseForSop
    {
        public BaseGetRequest(string domainName)
            : base(domainName)
        {
        }

        #region 公共参数

        /// <summary>
        /// 序列号
        /// </summary>
        [RequestStringField("Sequence", true)]
        public string Sequence { get; set; } 
        #endregion
    }
    [Serializable]
    public class BaseGetUpdateRequest<T> : BaseGetRequest<T> where T : BaseResponseForSop
    {
        public BaseGetUpdateRequest(string domainName)
            : base(domainName)
        {
        }

        #region 公共参数

        /// <summary>
        /// 开始时间
        /// </summary>
        [RequestStringField("StartTime", true)]
        public DateTime StartTime { get; set; } 
        #endregion
    }
}
