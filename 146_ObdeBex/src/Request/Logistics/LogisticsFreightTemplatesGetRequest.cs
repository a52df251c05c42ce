/*
 * Requests freight templates through meilishuo.logistics.freight.templates.get, version 1.0, with
 * no validation. Unlike GetInventoryItemsRequest, it ignores BusinessParams and always sends an
 * empty parameter map.
 */
using System.Collections.Generic;
using ObdeBex.Response.Logistics;

namespace ObdeBex.Request.Logistics
{
    public class LogisticsFreightTemplatesGetRequest : BaseRequest<LogisticsFreightTemplatesGetResponse>
    {
        public override string GetApiName()
        {
            return "meilishuo.logistics.freight.templates.get";
        }

        public override string GetApiVsersion()
        {
            return "1.0";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            return new MDictionary();
        }

        public override void Validate()
        { 
        }
    }
}
