/*
 * Server reply saying, through IsActive, whether a login sequence is still valid.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Login
{
    [Serializable]
    public class IsActiveSequenceResponse : BaseResponseForSop
    {
      
        /// <summary>
        /// 序列号是否有效
        /// </summary>
        public bool IsActive { get; set; }
    }
}
