/*
 * Incremental property request for one category. Besides setting Op, it adds SortId, tagged
 * "SortId" with IsToBase64 set. An unset SortId stays at the int default 0.
 */
using Renrafen.ApiClient.Response.Sort.Property;
namespace Renrafen.ApiClient.Request.Sort.Property
{
	/// <summary>
	/// 根据商品类别Id获取自定义属性列表增量请求API
	/// </summary>
	public class SysPropertyGetUpdateBySortIdRequest : BaseGetUpdateRequest<GetUpdateSysPropertyListBySortIdResponse>
	{
		/// <summary>
		/// 生成api的请求
		/// </summary>
		public SysPropertyGetUpdateBySortIdRequest(string domainName)
			: base(domainName)
		{
			Op = "Renrafen.Sop.Sort.Property.SysProperty.GetUpdateBySortId";
		}
		/// <summary>
        ///商品类别Id
		/// </summary>
		[RequestStringField("SortId", true)]
		public int SortId
		{
			get;
			set;
		}
	}
}
