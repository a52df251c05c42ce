/*
 * Get request for the valid system properties of one system sort, typed to
 * GetValidSysPropertyListBySortIdResponse.
 */
using Renrafen.ApiClient.Response.Sort.Property;

namespace Renrafen.ApiClient.Request.Sort.Property
{
    public class SysPropertyGetBySortIdRequest : BaseGetRequest<GetValidSysPropertyListBySortIdResponse>
    {
        /// <summary>
        /// 储存的系统分类标识
        /// </summary>
        [RequestStringField("SortId",true)]
        public int SortId
        {
            get;
            set;
        }

        /// <summary>
        /// The integer SortId is tagged as the SortId field; the constructor only sets the
        /// operation name.
        /// </summary>
        public SysPropertyGetBySortIdRequest(string domainName)
            : base(domainName)
        {
            Op = "Renrafen.Sop.Sort.Property.SysProperty.GetBySortId";
        }
    }
}
