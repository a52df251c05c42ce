/*
 * Lazily creates one API client from the stored app key and secret, then hands that same instance
 * to every caller. The credentials must already be set on first use, because later changes to them
 * never reach the existing client.
 */
using QQBuySdk;
using QQBuySdk.Domain;
using QQBuySdk.Request;
using QQBuySdk.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;

namespace App.OpenApi
{
    /// <summary>
    /// 提供QQ510接口请求对象的类
    /// </summary>
    class OpenApiClientHolder
    {
        /// <summary>
        /// api对象
        /// </summary>
        static QQBuySdk.OpenApiOauth OpenApiOauth = null;
        static object lockobj = new object();
        public static OpenApiOauth GetOpenApiOauth()
        {
            if (OpenApiOauth == null)
            {
                //防止多线程脏数据的存在
                lock (lockobj)
                {
                    // A thread that waited on the lock sees the client built by the thread ahead
                    // of it, so only one is ever created.
                    if (OpenApiOauth == null)
                    {
                        //根据你的请求方式创建QQ510对象
                        OpenApiOauth = new QQBuySdk.OpenApiOauth(App.Credentials.OpenApiCredentials.GetAppKey(), App.Credentials.OpenApiCredentials.GetAppSecret());
                    }
                }
            }
            //返回QQ510请求对象
            return OpenApiOauth;
        }
    }
}
