// Stand-in for the Pinduoduo open-platform SDK (PDDZHULISDK.Response): the answers, filled from the local store.
using System.Collections.Generic;

namespace PDDZHULISDK.Response
{
    /// <summary>
    /// An error answer: its code and message.
    /// </summary>
    public class errorResponse
    {
        public string error_code { get; set; }

        public string error_msg { get; set; }
    }

    /// <summary>
    /// The base of every answer: the error (null on success) and the answer's JSON text.
    /// </summary>
    public abstract class PDDResponse
    {
        public errorResponse errorResponse { get; set; }

        public string Body { get; set; }
    }

    public class GoodsRelationAddResponse : PDDResponse
    {
    }

    public class pddGoodsAddResponse : PDDResponse
    {
    }

    public class pddGoodsAuthorizationCatsResponse : PDDResponse
    {
    }

    public class pddGoodsCatsGetResponse : PDDResponse
    {
    }

    public class pddGoodsCountryGetResponse : PDDResponse
    {
    }

    public class pddGoodsMallTemplateGetResponse : PDDResponse
    {
    }

    public class pddGoodsPictureUploadResponse : PDDResponse
    {
    }

    public class pddGoodsSpecGetResponse : PDDResponse
    {
    }

    public class pddGoodsSpecIdGetResponse : PDDResponse
    {
    }

    public class pddLogisticsTemplateGetResponse : PDDResponse
    {
        public CostTemplateResult UploadResult { get; set; }
    }

    /// <summary>
    /// One page of freight templates.
    /// </summary>
    public class CostTemplateResult
    {
        public List<CostTemplate> costTemplateList { get; set; }
    }

    public class CostTemplate
    {
        public long costTemplateId { get; set; }

        public string costTemplateName { get; set; }
    }
}
