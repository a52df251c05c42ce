/*
 * GetUpdate request for product default values by system category: besides fixing the operation
 * name, it adds an integer SortId property tagged with the "SortId" request field name, and it
 * ties the request to GetUpdateListBySysSortIdResponse.
 */
using System;
using Renrafen.ApiClient.Response.Sort.Property;

namespace Renrafen.ApiClient.Request.Sort.Property
{
    public class ProductDefaultValueGetUpdateBySysSortIdRequest : BaseGetUpdateRequest<GetUpdateListBySysSortIdResponse>
    {
        [RequestStringField("SortId", true)]
        public int SortId { get; set; }
        
        public ProductDefaultValueGetUpdateBySysSortIdRequest(String domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.Sort.Property.ProductDefaultValue.GetUpdateBySysSortId";
        }
    }
}
