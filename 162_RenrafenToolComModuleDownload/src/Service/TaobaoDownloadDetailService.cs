/*
 * Fetches a Taobao or Tmall item by its numeric Onlinekey through taobao.item.get. It converts the
 * result into an Sp_item with a description and main picture and, when the category is known
 * locally, a category, properties and SKU stock. GetItem maps the item fields and looks up the
 * local category for the Taobao cid. GetProperties then matches the item's pid:vid pairs against
 * that category's property values. A non-positive key gives null, an API error is logged and gives
 * null, and a missing response throws.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.Tool.ComModule.Download.Service
{
    /// <summary>
    /// 淘宝、天猫商品：按商品编号调用淘宝API（taobao.item.get）取回商品、类目、描述与主图
    /// </summary>
    public class TaobaoDownloadDetailService : DownloadDetailService
    {
        /// <summary>
        /// Fields requested from the API: desc, props and sku must stay in the list because the
        /// content, the properties and the SKU rows read them.
        /// </summary>
        private const string ItemFields = "num_iid,title,price,num,cid,pic_url,outer_id,valid_thru,has_showcase,has_discount,desc,stuff_status,location,props,sku";

        protected override Sp_item GetItem(Sp_waitDownloadItem waitItem, out Sp_itemContent content, out List<Sp_pictures> pictures, out Sp_sysSort sysSort, out List<Sp_property> properties, out List<Sp_sellProperty> sellProperties)
        {
            content = new Sp_itemContent { Content = string.Empty };
            pictures = new List<Sp_pictures>();
            sysSort = null;
            properties = new List<Sp_property>();
            sellProperties = new List<Sp_sellProperty>();
            // Keys that convert to zero or less are never sent to the API.
            long numIid = DataConvert.ToLong(waitItem.Onlinekey);
            if (numIid <= 0)
            {
                return null;
            }
            ItemGetRequest request = new ItemGetRequest();
            request.Fields = ItemFields;
            request.NumIid = numIid;
            ItemGetResponse response = ToolServer.Taobao.Item.Get(request, 0);
            // A missing response throws, unlike an API error, which is logged and returns null.
            if (response == null)
            {
                throw new Exception("淘宝API（taobao.item.get）没有返回");
            }
            if (response.IsError || response.Item == null)
            {
                Log.WriteLog("获取宝贝" + waitItem.Onlinekey + "失败：" + response.ErrMsg + response.SubErrMsg);
                return null;
            }
            Top.Api.Domain.Item topItem = response.Item;
            content.Content = topItem.Desc ?? string.Empty;
            Sp_item item = new Sp_item();
            item.Name = topItem.Title;
            item.Code = topItem.OuterId;
            item.Price = DataConvert.ToDecimal(topItem.Price);
            item.Nums = DataConvert.ToInt(topItem.Num);
            // A positive ValidThru is kept as text, so 14 gives "14"; otherwise "7" is used.
            item.Validdate = topItem.ValidThru > 0 ? topItem.ValidThru.ToString() : "7";
            item.Isrmd = topItem.HasShowcase ? "true" : "false";
            item.Discount = topItem.HasDiscount ? "true" : "false";
            // 新旧程度与所在地照淘宝商品（新旧程度 5 全新、6 二手、8 闲置，上传时的对应）
            item.Neworold = topItem.StuffStatus == "new" ? "5" : topItem.StuffStatus == "second" ? "6" : topItem.StuffStatus == "unused" ? "8" : string.Empty;
            // Without a location, the province and city stay unset.
            if (topItem.Location != null)
            {
                // The location's state and city fill both the key field and the name field.
                item.Province = item.Provincename = topItem.Location.State;
                item.City = item.Cityname = topItem.Location.City;
            }
            // 类目照淘宝商品的 cid（淘宝系统 1 的类目），检测和上传读取商品的 sp_sysSort
            Sys_sysSort sort = ToolServer.ProductData.GetSortBySysIdAndKeys(1, topItem.Cid.ToString());
            // When no local category matches the cid, sysSort stays null and properties and
            // sellProperties stay empty.
            if (sort != null)
            {
                sysSort = new Sp_sysSort { Sysid = 1, Syssortid = sort.Id, Syssortname = sort.Name, Syssortpath = sort.Path, Modifytime = DateTime.Now };
                GetProperties(topItem, sort.Id, properties, sellProperties);
            }
            item.Selltype = "b";
            item.Selltypename = "一口价";
            item.Onsell = "0";
            // Without a stored Detailurl, the item page URL is built from the Onlinekey, and
            // Showurl copies it.
            item.Detailurl = string.IsNullOrEmpty(waitItem.Detailurl) ? "http://item.taobao.com/item.htm?id=" + waitItem.Onlinekey : waitItem.Detailurl;
            item.Showurl = item.Detailurl;
            AddPicture(pictures, topItem.PicUrl);
            return item;
        }

        /// <summary>
        /// 属性和库存照淘宝商品的 props、skus，按淘宝助理数据包导入的形式：属性值为类目的属性值（pid:vid），
        /// 库存组合为“属性ID:属性值ID:属性名:属性值名”，以“|”相连；类目里没有的属性值不取
        /// </summary>
        private static void GetProperties(Top.Api.Domain.Item topItem, int sortId, List<Sp_property> properties, List<Sp_sellProperty> sellProperties)
        {
            // values maps each property value's Value string (the pid:vid form) to its row, across
            // every property of the category; if two rows share a Value, the later one wins.
            Dictionary<string, Sys_sysPropertyValue> values = new Dictionary<string, Sys_sysPropertyValue>();
            Dictionary<int, Sys_sysProperty> sysProperties = new Dictionary<int, Sys_sysProperty>();
            foreach (Sys_sysProperty sysProperty in ToolServer.ProductData.GetPropertyBySortId(sortId) ?? new List<Sys_sysProperty>())
            {
                sysProperties[sysProperty.Id] = sysProperty;
                foreach (Sys_sysPropertyValue value in ToolServer.ProductData.GetPropertyValuesByPropertyId(sysProperty.Id) ?? new List<Sys_sysPropertyValue>())
                {
                    values[value.Value] = value;
                }
            }
            // Props is ';'-separated, e.g. "20000:3275069;1627207:28326". Each pair becomes one
            // Sp_property only if it is a value of this category, and Issellpro copies that
            // category property's flag.
            foreach (string pv in (topItem.Props ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                Sys_sysPropertyValue value;
                if (values.TryGetValue(pv, out value) && sysProperties.ContainsKey(value.Propertyid))
                {
                    properties.Add(new Sp_property { Sysid = 1, Propertyid = value.Propertyid, Name = value.Name, Value = pv, Issellpro = sysProperties[value.Propertyid].Issellpro ? 1 : 0, Modifytime = DateTime.Now });
                }
            }
            // Each SKU always yields one row. When none of its pairs match, Sellproinfos is empty.
            foreach (Top.Api.Domain.Sku sku in topItem.Skus ?? new List<Top.Api.Domain.Sku>())
            {
                List<string> infos = new List<string>();
                foreach (string pv in (sku.Properties ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    Sys_sysPropertyValue value;
                    if (values.TryGetValue(pv, out value) && sysProperties.ContainsKey(value.Propertyid))
                    {
                        // For example, property 12 named 颜色 with value 345 named 红色 gives
                        // "12:345:颜色:红色"; two matched pairs are joined as "a|b".
                        infos.Add(value.Propertyid + ":" + value.Id + ":" + sysProperties[value.Propertyid].Name + ":" + value.Name);
                    }
                }
                sellProperties.Add(new Sp_sellProperty { Sysid = 1, Sellproinfos = string.Join("|", infos.ToArray()), Nums = (int)sku.Quantity, Price = DataConvert.ToDecimal(sku.Price), Code = sku.OuterId, Modifytime = DateTime.Now });
            }
        }
    }
}
