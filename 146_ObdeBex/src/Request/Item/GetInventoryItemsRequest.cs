/*
 * Describes a kdt.items.inventory.get request, version 1.0. Its filter, paging, sort, field-list
 * and banner properties become a parameter map with snake_case keys, and any BusinessParams from
 * the base class are merged in after them.
 */
using System.Collections.Generic;
using ObdeBex.Response.Item;
using ObdeBex;

namespace ObdeBex.Request.Item
{
    public class GetInventoryItemsRequest : BaseRequest<GetInventoryItemsResponse>
    {
        /// <summary>
        /// 分类id
        /// </summary>
        public int TagId { get; set; }
        /// <summary>
        /// 搜索关键字
        /// </summary>
        public string Q { get; set; }
        public int PageSize { get; set; }
        public int PageNo { get; set; }
        public string orderBy { get; set; }
        /// <summary>
        /// num_iid,property_alias,prop_imgs.prop_img,props,props_name,pic_url,price,quantity,sku,desc
        /// </summary>
        public string Fields { get; set; }
        /// <summary>
        /// 是否加入橱窗
        /// true 1记录 false 0记录
        /// </summary>
        public string Banner { get; set; }
        public override string GetApiName()
        {
            return "kdt.items.inventory.get";
        }

        public override string GetApiVsersion()
        {
            return "1.0";
        }

        public override void Validate()
        { 
            
        }
        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary dict = new MDictionary();
            // Int properties go through the object overload and always yield text, so tag_id,
            // page_size and page_no are sent even when 0, while unset string properties are null
            // and dropped.
            dict.Add("tag_id", TagId);
            dict.Add("q", Q);
            dict.Add("page_size", PageSize);
            dict.Add("page_no", PageNo);
            dict.Add("order_by", orderBy);
            dict.Add("fields", Fields);
            dict.Add("banner", Banner);

            // AddAll uses the throwing Add, so a BusinessParams key already set above raises an
            // error instead of overriding it.
            if (BusinessParams != null)
            {
                dict.AddAll(BusinessParams);
            }
            return dict;
        }
    }
}
