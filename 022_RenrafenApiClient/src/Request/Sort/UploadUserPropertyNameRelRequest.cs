/*
 * Uploads a pair of property names, with Op fixed in the constructor. Besides the two names, sent
 * as "propertyName1" and "propertyName2", it inherits Sequence and StartTime from
 * BaseGetUpdateRequest, so those parameters go out with it as well.
 */
using Renrafen.ApiClient.Attributes;
using Renrafen.ApiClient.Response.Sort;

namespace Renrafen.ApiClient.Request.Sort
{
    public class UploadUserPropertyNameRelRequest : BaseGetUpdateRequest<UploadUserPropertyNameRelResponse>
    {
        public UploadUserPropertyNameRelRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.Sort.PropertyKeyName.UpoloadUserPropertyNameRel";
        }

        /// <summary>
        /// PS的属性名称   提交保存/SOP的属性名称 (使用JSON)
        /// </summary>
        [RequestStringField("propertyName1", true)]
        public string PropertyName1 { get; set; }

        /// <summary>
        /// SOP的属性名称   提交保存/PS的属性名称	(使用JSON)
        /// </summary>
        [RequestStringField("propertyName2", true)]
        public string PropertyName2 { get; set; }

    }
}
