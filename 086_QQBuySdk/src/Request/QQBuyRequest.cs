using System.Collections.Generic;

namespace QQBuySdk.Request
{
    /// <summary>
    /// QQ网购接口请求的基类
    /// </summary>
    /// <typeparam name="T">对应的响应类型</typeparam>
    public abstract class QQBuyRequest<T> where T : QQBuyResponse
    {
        /// <summary>
        /// 接口地址，如 http://api.buy.qq.com/item/batchModifySKUStock.xhtml
        /// </summary>
        public abstract string GetApiName();

        /// <summary>
        /// 业务参数
        /// </summary>
        public abstract IDictionary<string, string> GetParameters();
    }
}
