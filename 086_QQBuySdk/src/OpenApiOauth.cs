/*
 * Sends one typed API request and returns its typed response. Execute merges the request's own
 * parameters with the app ID, optional user number and token, a Unix-seconds timestamp, a random
 * value and fixed format and charset, signs the whole set, posts it through WebUtils and passes
 * the body to the XML parser. Transport failures never escape: the exception message becomes the
 * body and parses into an error response.
 */
using System;
using System.Collections.Generic;
using QQBuySdk.Parser;
using QQBuySdk.Request;
using QQBuySdk.Util;

namespace QQBuySdk
{
    /// <summary>
    /// QQ网购开放接口的客户端（OAuth方式）：给请求加上应用、用户、令牌、时间戳和随机数，
    /// 按OAuth方式签名后POST到接口地址（发往设置项 QQBuyServer 指定的平台服务器），解析XML响应
    /// </summary>
    public class OpenApiOauth : IQQBuyClient
    {
        private string _appOAuthID;
        private string _appOAuthKey;
        private WebUtils webUtils = new WebUtils();
        /// <summary>
        /// Shared by every instance, and System.Random is not thread-safe, which is why Execute
        /// locks it while drawing a value.
        /// </summary>
        private static Random random = new Random();

        /// <summary>
        /// 创建客户端
        /// </summary>
        /// <param name="appOAuthID">应用的AppKey（appOAuthID）</param>
        /// <param name="appOAuthKey">应用的密钥</param>
        public OpenApiOauth(string appOAuthID, string appOAuthKey)
        {
            this._appOAuthID = appOAuthID;
            this._appOAuthKey = appOAuthKey;
        }

        public T Execute<T>(QQBuyRequest<T> request) where T : QQBuyResponse
        {
            return this.Execute<T>(request, null, null);
        }

        public T Execute<T>(QQBuyRequest<T> request, Nullable<long> uin, string accessToken) where T : QQBuyResponse
        {
            string apiUrl = request.GetApiName();
            QQBuyDictionary txtParams = new QQBuyDictionary(request.GetParameters());
            txtParams.Add("appOAuthID", this._appOAuthID);
            // A null uin boxes to null and the token may be null; QQBuyDictionary.Add drops both,
            // so a call without a user carries neither key.
            txtParams.Add("uin", uin);
            txtParams.Add("accessToken", accessToken);
            txtParams.Add("timeStamp", QQBuyUtils.GetTimeStamp(DateTime.Now));
            lock (random)
            {
                // The upper bound is exclusive, so the value lies between 10000 and 99998, always
                // five digits.
                txtParams.Add("randomValue", random.Next(10000, 99999));
            }
            txtParams.Add("format", "xml");
            txtParams.Add("charset", "utf-8");
            // 签名最后加入，覆盖上面的所有参数
            txtParams.Add("sign", QQBuyUtils.SignRequest("POST", new Uri(apiUrl).AbsolutePath, txtParams, this._appOAuthKey));

            string body;
            try
            {
                body = this.webUtils.DoPost(WebUtils.ResolveUrl(apiUrl), txtParams);
            }
            catch (Exception ex)
            {
                // 网络异常的信息作为内容，解析成错误响应
                body = ex.Message;
            }

            IQQBuyParser<T> parser = new QQBuyXmlParser<T>();
            return parser.Parse(body);
        }
    }
}
