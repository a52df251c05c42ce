/*
 * Fills in the Paipai sale-attribute string on an item's stock rows, working from their older
 * free-form property text. It matches that text by name against the category's sell properties and
 * their values. OldTransNewStock loads the category and its sell properties through
 * ToolServer.ProductData, then reads the item's stock rows from the given session. It writes back
 * each row it can fully translate, and FindValue does the value lookup for each segment. Nothing
 * happens unless the category exists and uses new sell properties.
 */
using System.Collections.Generic;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Commom
{
    /// <summary>
    /// 拍拍老库存转新库存
    /// </summary>
    public static class PaipaiOldStockTransNewStock
    {
        /// <summary>
        /// 类目用新销售属性(IsNewSellPro)时，给商品还没有拍拍销售属性表示(Saleattr)的库存补上：
        /// 库存的自由属性 "属性ID:值ID:属性名:值名|…" 按名称对到类目的销售属性和属性值，写成 "属性Keys:值Value|…"。
        /// 有一段对不上的库存不改。
        /// </summary>
        /// <param name="sortId">拍拍类目</param>
        /// <param name="itemId">商品</param>
        /// <param name="shopId">店铺</param>
        /// <param name="session">商品所在的数据库</param>
        public static void OldTransNewStock(int sortId, int itemId, int shopId, Session session)
        {
            Sys_sysSort sort = ToolServer.ProductData.GetSortById(sortId);
            if (sort == null || !sort.IsNewSellPro)
            {
                return;
            }
            IList<Sys_sysProperty> sellProperties = ToolServer.ProductData.GetSellPropertyBySortId(sortId);
            IList<Sp_sellProperty> stocks = session.GetEntityListByWhere<Sp_sellProperty>("itemId={0}", new object[] { itemId }, true);
            if (sellProperties == null || sellProperties.Count <= 0 || stocks == null)
            {
                return;
            }
            // Keyed by property name; if two sell properties share a name, the later one in the
            // list wins.
            Dictionary<string, Sys_sysProperty> dicNameAndProperty = new Dictionary<string, Sys_sysProperty>();
            foreach (Sys_sysProperty property in sellProperties)
            {
                dicNameAndProperty[property.Name] = property;
            }
            foreach (Sp_sellProperty stock in stocks)
            {
                // Rows that already have Saleattr are left alone, so a second run rewrites
                // nothing; rows with no source text have nothing to translate.
                if (!string.IsNullOrEmpty(stock.Saleattr) || string.IsNullOrEmpty(stock.Sellproinfos))
                {
                    continue;
                }
                string saleAttr = string.Empty;
                foreach (string sellProInfo in stock.Sellproinfos.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] parts = sellProInfo.Split(':');
                    Sys_sysPropertyValue value = null;
                    // A segment with fewer than four colon-separated parts, or whose name is not a
                    // sell property of the category, leaves value null and abandons the whole row.
                    if (parts.Length >= 4 && dicNameAndProperty.ContainsKey(parts[2]))
                    {
                        value = FindValue(dicNameAndProperty[parts[2]], parts[3]);
                    }
                    if (value == null)
                    {
                        saleAttr = null;
                        break;
                    }
                    // For example "1:2:Color:Red|3:4:Size:L", where Color's Keys is K1 and Red's
                    // Value is V1 (and likewise K2 and V2 for Size and L), builds "K1:V1|K2:V2|";
                    // the trailing bar is trimmed before saving.
                    saleAttr = saleAttr + dicNameAndProperty[parts[2]].Keys + ":" + value.Value + "|";
                }
                // The string is null after a failed segment, or empty when the source held only
                // bars, so such rows are never written.
                if (!string.IsNullOrEmpty(saleAttr))
                {
                    stock.Saleattr = saleAttr.Trim('|');
                    session.UpdateByKey(stock);
                }
            }
        }

        private static Sys_sysPropertyValue FindValue(Sys_sysProperty property, string valueName)
        {
            // Values are fetched again for every segment, and the first value whose name matches
            // exactly (case-sensitive) is returned; the result is null when none match or the list
            // is null.
            IList<Sys_sysPropertyValue> values = ToolServer.ProductData.GetPropertyValuesByPropertyId(property.Id);
            if (values != null)
            {
                foreach (Sys_sysPropertyValue value in values)
                {
                    if (value.Name == valueName)
                    {
                        return value;
                    }
                }
            }
            return null;
        }
    }
}
