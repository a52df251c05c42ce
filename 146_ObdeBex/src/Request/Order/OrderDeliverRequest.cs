/*
 * Builds the kdt.logistics.online.confirm request, version 1.0, whose response type is
 * OrderDeliverResponse. The caller sets the order and shipping fields, and GetBusinessParams maps
 * them to the API's snake_case keys. Any extra BusinessParams are merged in after those fields.
 * Validate performs no checks, so a request with missing fields is not stopped here.
 */
using System.Collections.Generic;
using ObdeBex.Util;
using ObdeBex.Response.Order;

namespace ObdeBex.Request.Order
{
    /// <summary>
    /// kdt.logistics.online.confirm
    /// </summary>
    public class OrderDeliverRequest : BaseRequest<OrderDeliverResponse>
    {
        /// <summary>
        /// tid
        /// </summary>
        public string Tid { get; set; }

        /// <summary>
        /// 外部订单号 
        /// </summary>
        public string OuterTid { get; set; }

        /// <summary>
        /// 指定发货子订单列表，（从getTradesInfo接口获取，为空则全单发货） 
        /// </summary>
        public string Oids { get; set; }

        /// <summary>
        /// 是否开启虚拟发货0表示关闭1表示开启 
        /// </summary>
        public string IsNoExpress { get; set; }

        /// <summary>
        /// 发货快递公司编码shipper_code，如顺丰物流为SF，中通物流为ZTO，可调用getExpresslist接口获取 
        /// </summary>
        public string OutStype { get; set; }

        /// <summary>
        /// 物流编号 
        /// </summary>
        public string OutSid { get; set; }

        /// <summary>
        /// API名称
        /// </summary>      
        public override string GetApiName()
        {
            return "kdt.logistics.online.confirm";
        }

        /// <summary>
        /// API版本号
        /// </summary>
        /// <returns></returns>
        public override string GetApiVsersion()
        {
            return "1.0";
        }

        /// <summary>
        /// 获取所有请求的参数，包括：业务参数，系统参数和签名参数。
        /// </summary>
        /// <returns>字典格式的参数集合</returns>
        public override IDictionary<string, string> GetBusinessParams()
        {
            // Each of the six fields is added whether or not it was set, so any dropping of null
            // or empty values is left to MDictionary.
            MDictionary parameters = new MDictionary();
            parameters.Add("tid", Tid);
            parameters.Add("outer_tid", OuterTid);
            parameters.Add("oids", Oids);
            parameters.Add("is_no_express", IsNoExpress);
            parameters.Add("out_stype", OutStype);
            parameters.Add("out_sid", OutSid);

            //自定义的 字典参数
            if (this.BusinessParams != null)
            {
                // Custom entries are added after the fixed fields, so a clash with a key such as
                // "tid" is resolved by AddAll.
                parameters.AddAll(BusinessParams);
            }

            return parameters;
        }

        /// <summary>
        /// 验证参数
        /// </summary>
        public override void Validate()
        {
        }
    }
}
