/*
 * Builds the kdt.trade.memo.update call. The caller sets the trade id, memo text, flag and fields,
 * and then GetBusinessParams turns them into a string-keyed map, merging any extra BusinessParams
 * after them. Every value is a string passed along unchanged, and the empty Validate means this
 * class requires none of them.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using ObdeBex.Response.Order;
using ObdeBex.Util;
namespace ObdeBex.Request.Order
{
    public class OrderMemoUpdateRequest : BaseRequest<OrderMemoUpdateResponse>
    {
        private string tid;
        private string memo;
        private string flag;
        private string fields;

        ///<Summary>
        ///订单:交易ID	
        ///</Summary>
        public string Tid
        {
            get
            {
                return this.tid;
            }
            set
            {
                this.tid = value;
            }
        }

        ///<Summary>
        ///订单:卖家备注	
        ///</Summary>
        public string Memo
        {
            get
            {
                return this.memo;
            }
            set
            {
                this.memo = value;
            }
        }

        ///<Summary>
        ///订单:备忘标记（0为灰色/1为红色/2为黄色/3为绿色/4为蓝色/5为粉红色）	
        ///</Summary>
        public string Flag
        {
            get
            {
                return this.flag;
            }
            set
            {
                this.flag = value;
            }
        }

        public string Fields
        {
            get
            {
                return this.fields;
            }
            set
            {
                this.fields = value;
            }
        }

        public  override string GetApiName()
        {
            return "kdt.trade.memo.update";
        }

        public override string GetApiVsersion()
        {
            return "1.0";
        }

        /// <summary>
        /// Adds the four named fields first and then merges BusinessParams, so what happens when a
        /// merged key matches one already added depends on MDictionary's AddAll.
        /// </summary>
        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary paras = new MDictionary();

            paras.Add("tid", this.Tid);
            paras.Add("memo", this.Memo);
            // Flag is a string, so a colour code such as "1" is sent exactly as given, and nothing
            // here checks it against the 0 to 5 range.
            paras.Add("flag", this.Flag);
            paras.Add("fields", this.Fields);

            if (this.BusinessParams != null)
            {
                paras.AddAll(this.BusinessParams);
            }

            return paras;
        }

        public override void Validate()
        {
        }
    }
}
