/*
 * Client contract whose Execute calls return the response type that each request is bound to.
 */
using System;
using QQBuySdk.Parser;
using QQBuySdk.Request;
using QQBuySdk.Response;
using QQBuySdk;

namespace QQBuySdk 
{
	/// <summary>
	/// QQBuy的client端接口。
	/// </summary>
	public interface IQQBuyClient 
	{
		T Execute<T>(QQBuyRequest<T> request) where T : QQBuyResponse;
		/// <summary>
		/// Overload that also passes a nullable uin and an access token along with the request.
		/// </summary>
		T Execute<T>(QQBuyRequest<T> request, Nullable<long> uin, string accessToken) where T : QQBuyResponse;
	}
}
