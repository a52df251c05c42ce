/*
 * Defines an empty marker attribute that may appear once on a field or property. It carries no
 * values, so only its presence matters.
 */
using System;
using System.IO.Compression;

namespace Renrafen.ApiClient
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public class RequestFileFieldAttribute : System.Attribute
    {
        /// <summary>
        /// 标记请求中的文件字段
        /// </summary>
        public RequestFileFieldAttribute()
        {
        }
    }
}
