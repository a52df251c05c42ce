/*
 * Turns one stored item and its related records into a Taobao Assistant 5 row. Columns fixes the
 * column order and both the English and the Chinese header names. ConvertToRow fills a dictionary
 * keyed by Chinese title, then emits the values in Columns order, so any title it never sets
 * becomes an empty cell. The helper methods turn local codes into package values, several of them
 * by looking up shared product, base and shop data through ToolServer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ItemFission.IService;
using Renrafen.Tool.ItemFission.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ItemFission.Service
{
    /// <summary>
    /// 淘宝助理5数据包的导出解析：每个宝贝一行，列与ImportParseTaobao5Service读取的列对应
    /// </summary>
    public partial class ExportParseTaobao5Service : IExportParseTaobao5Service, IServiceBase
    {
        /// <summary>
        /// 列：英文列名、中文列名
        /// </summary>
        private static readonly string[,] Columns =
        {
            { "title", "宝贝名称" }, { "cid", "宝贝类目" }, { "seller_cids", "店铺类目" }, { "stuff_status", "新旧程度" },
            { "location_state", "省" }, { "location_city", "城市" }, { "item_type", "出售方式" }, { "price", "宝贝价格" },
            { "auction_increment", "加价幅度" }, { "num", "宝贝数量" }, { "valid_thru", "有效期" }, { "freight_payer", "运费承担" },
            { "post_fee", "平邮" }, { "ems_fee", "EMS" }, { "express_fee", "快递" }, { "has_invoice", "发票" },
            { "has_warranty", "保修" }, { "approve_status", "放入仓库" }, { "has_showcase", "橱窗推荐" }, { "list_time", "开始时间" },
            { "description", "宝贝描述" }, { "cateProps", "宝贝属性" }, { "postage_id", "邮费模版ID" }, { "has_discount", "会员打折" },
            { "modified", "修改时间" }, { "upload_fail_msg", "上传状态" }, { "picture_status", "图片状态" }, { "auction_point", "返点比例" },
            { "picture", "新图片" }, { "video", "视频" }, { "skuProps", "销售属性组合" }, { "inputPids", "用户输入ID串" },
            { "inputValues", "用户输入名-值对" }, { "outer_id", "商家编码" }, { "propAlias", "销售属性别名" }, { "auto_fill", "代充类型" },
            { "num_id", "数字ID" }, { "local_cid", "本地ID" }, { "navigation_type", "宝贝分类" }, { "user_name", "用户名称" },
            { "syncStatus", "宝贝状态" }, { "is_lighting_consigment", "闪电发货" }, { "is_xinpin", "新品" }, { "foodparame", "食品专项" },
            { "features", "尺码库" }, { "buyareatype", "采购地" }, { "global_stock_type", "库存类型" }, { "global_stock_country", "国家地区" },
            { "sub_stock_type", "库存计数" }, { "item_size", "物流体积" }, { "item_weight", "物流重量" }, { "sell_promise", "退换货承诺" },
            { "custom_design_flag", "定制工具" }, { "wireless_desc", "无线详情" }, { "barcode", "商品条形码" }, { "sku_barcode", "sku 条形码" },
            { "newprepay", "7天退货" }, { "subtitle", "宝贝卖点" }, { "cpv_memo", "属性值备注" }, { "input_custom_cpv", "自定义属性值" },
            { "qualification", "商品资质" }, { "add_qualification", "增加商品资质" }, { "o2o_bind_service", "关联线下服务" },
            { "auto_repost", "自动重发" }
        };

        /// <summary>
        /// 新旧程度名称对应的数据包取值
        /// </summary>
        private static readonly Dictionary<string, string> NewOrOldCode = new Dictionary<string, string>
        {
            { "全新", "1" }, { "个人闲置", "2" }, { "二手", "3" }
        };

        public IList<string> GetFieldNames()
        {
            // Index 0 of each Columns entry is the English field name; GetTitleNames uses index 1
            // for the Chinese title.
            return GetColumn(0);
        }

        public IList<string> GetTitleNames()
        {
            return GetColumn(1);
        }

        private static IList<string> GetColumn(int index)
        {
            List<string> names = new List<string>();
            // A new list is built on each call, so callers may change it without touching Columns.
            for (int i = 0; i < Columns.GetLength(0); i++)
            {
                names.Add(Columns[i, index]);
            }
            return names;
        }

        /// <summary>
        /// 一个宝贝的一行
        /// </summary>
        public IList<string> ConvertToRow(ItemDetailTaobaoViewEntity item, string pictures)
        {
            Sp_item spItem = item.SpItem;
            // Keys must match the Chinese titles in Columns exactly; a key that matches none is
            // silently dropped when the row is assembled below.
            Dictionary<string, string> row = new Dictionary<string, string>();
            row["宝贝名称"] = spItem.Name;
            row["宝贝类目"] = GetSortKey(item.SpSysSort);
            row["店铺类目"] = spItem.Shopsortids;
            row["新旧程度"] = GetNewOrOldCode(spItem.Neworold);
            row["省"] = spItem.Province;
            row["城市"] = spItem.City;
            // Only selltype a maps to 2; everything else, including b from downloaded items, maps
            // to 1.
            row["出售方式"] = spItem.Selltype == "a" ? "2" : "1";
            row["宝贝价格"] = spItem.Price.ToString("0.00");
            row["加价幅度"] = spItem.Pricerise.ToString("0.00");
            row["宝贝数量"] = spItem.Nums.ToString();
            row["有效期"] = string.IsNullOrEmpty(spItem.Validdate) ? "7" : spItem.Validdate;
            // 本地 shipway：2 卖家承担，1 买家承担；数据包：1 卖家承担，2 买家承担
            row["运费承担"] = spItem.Shipway == "2" ? "1" : "2";
            row["平邮"] = spItem.Shipslow.ToString("0.00");
            row["EMS"] = spItem.Shipems.ToString("0.00");
            row["快递"] = spItem.Shipfast.ToString("0.00");
            row["邮费模版ID"] = GetPostageId(spItem);
            row["发票"] = IsTrue(spItem.Isticket) ? "1" : "0";
            row["保修"] = IsTrue(spItem.Isrepair) ? "1" : "0";
            row["橱窗推荐"] = IsTrue(spItem.Isrmd) ? "1" : "0";
            row["会员打折"] = IsTrue(spItem.Discount) ? "1" : "0";
            // Auto repost is copied as stored, and a null value becomes an empty cell.
            row["自动重发"] = spItem.Isautopub;
            SetOnSell(spItem, row);
            // Without a content record, both the description and the wireless detail are empty.
            row["宝贝描述"] = item.SpItemContent != null ? item.SpItemContent.Content : string.Empty;
            row["无线详情"] = item.SpItemContent != null ? item.SpItemContent.Wirelessdesc : string.Empty;
            SetProperty(item.SpPropertyList, row);
            SetSellProperty(item.SpSellPropertyList, row);
            row["食品专项"] = GetFoodParame(item.SpFodSecurity);
            // The modification time is the moment of export, not the stored modify date.
            row["修改时间"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            row["返点比例"] = "0";
            row["新图片"] = pictures;
            row["商家编码"] = spItem.Code;
            row["代充类型"] = "0";
            // 新宝贝：没有数字ID，上传时新建
            row["数字ID"] = "0";
            row["宝贝分类"] = "1";
            row["宝贝状态"] = "1";
            row["采购地"] = "0";
            row["库存类型"] = "-1";
            row["库存计数"] = spItem.Substock.ToString();
            row["物流体积"] = spItem.Size;
            // Weight is written only when positive, with up to three decimals, so 1.5 stays 1.5
            // and 0 gives an empty cell.
            row["物流重量"] = spItem.Weight > 0 ? spItem.Weight.ToString("0.###") : string.Empty;
            row["退换货承诺"] = "0";
            row["商品条形码"] = spItem.Barcode;
            row["宝贝卖点"] = spItem.SellPoint;
            if (!string.IsNullOrEmpty(spItem.Operatetypes))
            {
                // The operate types are wrapped in a one-key JSON object and percent-encoded; when
                // they are empty the 商品资质 cell stays empty.
                row["商品资质"] = Uri.EscapeDataString("{\"var_org_auth_tri_c_code\":\"" + spItem.Operatetypes + "\"}");
            }

            List<string> values = new List<string>();
            foreach (string title in GetTitleNames())
            {
                string value;
                // Titles never set and null values both become empty strings, and order follows
                // Columns.
                values.Add(row.TryGetValue(title, out value) && value != null ? value : string.Empty);
            }
            return values;
        }

        private static bool IsTrue(string value)
        {
            // Accepts 1 or true in any case, which covers both numeric flags and the true/false
            // strings written by DownloadDetailTaobaoService.
            return value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 系统类目对应的淘宝类目编号
        /// </summary>
        private static string GetSortKey(Sp_sysSort spSysSort)
        {
            // A missing or non-positive category id gives an empty category; otherwise the system
            // category's Keys are written.
            if (spSysSort == null || spSysSort.Syssortid <= 0)
            {
                return string.Empty;
            }
            Sys_sysSort sysSort = ToolServer.ProductData.GetSortById(spSysSort.Syssortid);
            return sysSort != null ? sysSort.Keys : string.Empty;
        }

        /// <summary>
        /// 本地新旧程度（枚举值）对应的数据包取值，未知时为全新
        /// </summary>
        private static string GetNewOrOldCode(string newOrOld)
        {
            if (!string.IsNullOrEmpty(newOrOld))
            {
                // The stored value is matched against the enum item values, and the matching
                // item's name is mapped through NewOrOldCode. If the item whose Value equals the
                // stored one is named 二手, the result is 3.
                IList<Sys_sysEnumItem> enumItems = ToolServer.BaseData.GetEnumItemByCode(1, "xjcd");
                if (enumItems != null)
                {
                    foreach (Sys_sysEnumItem enumItem in enumItems)
                    {
                        string code;
                        if (enumItem.Value == newOrOld && NewOrOldCode.TryGetValue(enumItem.Enumitemname, out code))
                        {
                            return code;
                        }
                    }
                }
            }
            // An empty value, missing enum data or a name absent from NewOrOldCode all fall back
            // to 1.
            return "1";
        }

        /// <summary>
        /// 使用运费模板时为店铺运费模板的线上编号
        /// </summary>
        private static string GetPostageId(Sp_item spItem)
        {
            // A template id is written only when the buyer pays (shipway not 2), the template flag
            // is true and the id is positive; otherwise 0.
            if (spItem.Shipway == "2" || !IsTrue(spItem.Useshiptpl) || spItem.Shiptplid <= 0)
            {
                return "0";
            }
            Sys_shopShip shopShip = ToolServer.ShopData.GetShopShipById(spItem.Shiptplid);
            // A template without an online key also gives 0.
            return shopShip != null && !string.IsNullOrEmpty(shopShip.Keys) ? shopShip.Keys : "0";
        }

        /// <summary>
        /// 上架方式：2 放入仓库，1 定时上架（开始时间），0 立即上架
        /// </summary>
        private static void SetOnSell(Sp_item spItem, Dictionary<string, string> row)
        {
            if (spItem.Onsell == "2")
            {
                row["放入仓库"] = "2";
                return;
            }
            // The start time is the date part plus the stored hour and minute, so hour 20 and
            // minute 30 give 20:30 on that day.
            DateTime onSellDate = spItem.Onselldate.Date.AddHours(DataConvert.ToInt(spItem.Onsellhour)).AddMinutes(DataConvert.ToInt(spItem.Onsellmin));
            // Only a future start schedules the listing with a start time; a past or current one
            // lists immediately.
            if (onSellDate > DateTime.Now)
            {
                row["放入仓库"] = "1";
                row["开始时间"] = onSellDate.ToString("yyyy-MM-dd HH:mm:ss");
                return;
            }
            row["放入仓库"] = "0";
        }

        /// <summary>
        /// 宝贝属性（pid:vid;）与属性别名
        /// </summary>
        private static void SetProperty(IList<Sp_property> propertyList, Dictionary<string, string> row)
        {
            StringBuilder props = new StringBuilder();
            StringBuilder alias = new StringBuilder();
            if (propertyList != null)
            {
                List<string> added = new List<string>();
                foreach (Sp_property property in propertyList)
                {
                    string value = (property.Value ?? string.Empty).Trim();
                    // Only pairs of integers, optionally negative, are kept: 10:-20 passes, while
                    // text or a bare number is dropped. Repeated pairs are written once.
                    if (!Regex.IsMatch(value, @"^-?\d+:-?\d+$") || added.Contains(value))
                    {
                        continue;
                    }
                    added.Add(value);
                    props.Append(value).Append(';');
                    if (!string.IsNullOrEmpty(property.Aliasname))
                    {
                        // An alias is recorded as pid:vid:alias; and only for pairs that have one.
                        alias.Append(value).Append(':').Append(property.Aliasname).Append(';');
                    }
                }
            }
            row["宝贝属性"] = props.ToString();
            row["销售属性别名"] = alias.ToString();
        }

        /// <summary>
        /// 销售属性组合：价格:数量:商家编码:pid:vid;pid:vid;
        /// </summary>
        private static void SetSellProperty(IList<Sp_sellProperty> sellPropertyList, Dictionary<string, string> row)
        {
            StringBuilder skuProps = new StringBuilder();
            List<string> barcodes = new List<string>();
            if (sellPropertyList != null)
            {
                foreach (Sp_sellProperty sellProperty in sellPropertyList)
                {
                    string values = GetSellPropertyValues(sellProperty.Sellproinfos);
                    // SKUs with no resolvable property values are skipped and add no barcode
                    // entry, which keeps the barcodes in step with the kept SKUs.
                    if (string.IsNullOrEmpty(values))
                    {
                        continue;
                    }
                    // Each SKU is price, nums and code followed by its pid:vid; pairs, with SKUs
                    // written back to back. Price 12.5, nums 3, code A1 and values 10:20; give
                    // 12.50:3:A1:10:20;.
                    skuProps.Append(sellProperty.Price.ToString("0.00")).Append(':').Append(sellProperty.Nums).Append(':')
                        .Append(sellProperty.Code).Append(':').Append(values);
                    barcodes.Add(sellProperty.Barcode ?? string.Empty);
                }
            }
            row["销售属性组合"] = skuProps.ToString();
            // Barcodes are joined by ; in SKU order, with an empty entry for each SKU that has
            // none.
            row["sku 条形码"] = string.Join(";", barcodes.ToArray());
        }

        /// <summary>
        /// 本地销售属性信息（属性ID:属性值ID:属性名:别名|…）对应的 pid:vid;
        /// </summary>
        private static string GetSellPropertyValues(string sellProInfos)
        {
            StringBuilder values = new StringBuilder();
            if (string.IsNullOrEmpty(sellProInfos))
            {
                return string.Empty;
            }
            foreach (string info in sellProInfos.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Only the second field, the value id, is used; it is looked up to get the stored
                // pid:vid string.
                string[] parts = info.Split(':');
                if (parts.Length < 2)
                {
                    continue;
                }
                Sys_sysPropertyValue propertyValue = ToolServer.ProductData.GetPropertyValueById(DataConvert.ToInt(parts[1]));
                // Entries with too few fields, or an unknown or empty property value, are dropped.
                if (propertyValue != null && !string.IsNullOrEmpty(propertyValue.Value))
                {
                    values.Append(propertyValue.Value).Append(';');
                }
            }
            return values.ToString();
        }

        /// <summary>
        /// 食品专项：key:value;
        /// </summary>
        private static string GetFoodParame(Sp_foodSecurity food)
        {
            // Food data is written only when a factory is set; otherwise the cell stays empty.
            if (food == null || string.IsNullOrEmpty(food.Factory))
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder();
            // Keys are appended in a fixed order, each as key:value;.
            AppendFood(sb, "contact", food.Contact);
            AppendFood(sb, "design_code", food.Designcode);
            AppendFood(sb, "factory", food.Factory);
            AppendFood(sb, "factory_site", food.Factorysite);
            AppendFood(sb, "food_additive", food.Foodadditive);
            AppendFood(sb, "health_product_no", food.HealthProductNo);
            AppendFood(sb, "mix", food.Mix);
            AppendFood(sb, "period", food.Period);
            AppendFood(sb, "plan_storage", food.Planstorage);
            AppendFood(sb, "prd_license_no", food.Prdlicenseno);
            AppendFood(sb, "supplier", food.Supplier);
            return sb.ToString();
        }

        private static void AppendFood(StringBuilder sb, string key, string value)
        {
            // Empty fields are left out entirely rather than written with an empty value.
            if (!string.IsNullOrEmpty(value))
            {
                sb.Append(key).Append(':').Append(value).Append(';');
            }
        }
    }
}
