namespace QQBuySdk.Parser
{
	/// <summary>
	/// 返回结果解析接口
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public interface IQQBuyParser<T> 
	{
		/// <summary>
		/// Turns the raw reply body into a response of type T.
		/// </summary>
		T Parse(string body);
	}
}
