/*
 * Reads an exported traffic report into a dictionary keyed by item ID. It then joins that
 * dictionary with the on-sale item list to pick out items whose visitor count is at most a limit.
 * Read runs first, and FindNoFlowItems accepts its result, including null, and updates the on-sale
 * entities in place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.NoFlowDelete.ViewEntity;

namespace Renrafen.Tool.NoFlowDelete.Common
{
    /// <summary>
    /// 生意参谋“商品效果”报表（导出的CSV）：每个商品在统计期内的浏览量和访客数
    /// </summary>
    public static class SycmReport
    {
        /// <summary>
        /// 读入报表：商品ID → 流量。列按表头找（商品ID、商品名称、商家编码、浏览量、访客数），
        /// 逗号或Tab分隔；没有“商品ID”列时返回null。数字中的千分位逗号被忽略。
        /// </summary>
        public static Dictionary<string, ItemSycmViewEntity> Read(string fileName)
        {
            // The file encoding is detected, and UTF-8 is used when detection gives null.
            Encoding encoding = new TxtFileEncoding().GetEncoding(fileName) ?? Encoding.UTF8;
            string firstLine;
            // The first line is read in a separate pass only to choose the delimiter: tab if the
            // header contains one, otherwise comma.
            using (StreamReader sr = new StreamReader(fileName, encoding))
            {
                firstLine = sr.ReadLine() ?? string.Empty;
            }
            char delimiter = firstLine.Contains("\t") ? '\t' : ',';

            Dictionary<string, ItemSycmViewEntity> result = new Dictionary<string, ItemSycmViewEntity>();
            using (StreamReader sr = new StreamReader(fileName, encoding))
            using (CsvReader csv = new CsvReader(sr, true, delimiter))
            {
                // Short rows read missing columns as empty strings, so the indexed reads below do
                // not fail.
                csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
                List<string> headers = new List<string>(csv.GetFieldHeaders());
                // Header names are compared after trimming, and only 商品ID is required.
                int idIndex = headers.FindIndex(h => h.Trim() == "商品ID");
                if (idIndex < 0)
                {
                    return null;
                }
                int titleIndex = headers.FindIndex(h => h.Trim() == "商品名称");
                int codeIndex = headers.FindIndex(h => h.Trim() == "商家编码");
                int pvIndex = headers.FindIndex(h => h.Trim() == "浏览量");
                int uvIndex = headers.FindIndex(h => h.Trim() == "访客数");
                while (csv.ReadNextRecord())
                {
                    string itemId = csv[idIndex].Trim();
                    if (string.IsNullOrEmpty(itemId))
                    {
                        // Rows with a blank item ID are skipped.
                        continue;
                    }
                    ItemSycmViewEntity entity = new ItemSycmViewEntity();
                    entity.ItemId = itemId;
                    entity.Title = titleIndex < 0 ? string.Empty : csv[titleIndex].Trim();
                    entity.Code = codeIndex < 0 ? string.Empty : csv[codeIndex].Trim();
                    // Thousands separators are stripped, so "1,234" becomes 1234; a column absent
                    // from the header gives 0.
                    entity.Pv = pvIndex < 0 ? 0 : DataConvert.ToInt(csv[pvIndex].Replace(",", "").Trim());
                    entity.Uv = uvIndex < 0 ? 0 : DataConvert.ToInt(csv[uvIndex].Replace(",", "").Trim());
                    // A repeated item ID overwrites the earlier row, so the last row wins.
                    result[itemId] = entity;
                }
            }
            return result;
        }

        /// <summary>
        /// 无流量商品：出售中的商品里访客数不超过 maxUv 的（报表里没有的商品访客数为0）
        /// </summary>
        public static List<ItemSycmViewEntity> FindNoFlowItems(IList<ItemSycmViewEntity> onsaleItems, Dictionary<string, ItemSycmViewEntity> report, int maxUv)
        {
            List<ItemSycmViewEntity> result = new List<ItemSycmViewEntity>();
            foreach (ItemSycmViewEntity item in onsaleItems)
            {
                ItemSycmViewEntity flow;
                // The entity's own Pv and Uv are overwritten from the report, or set to 0 when the
                // report is null or lacks the ID.
                if (report != null && report.TryGetValue(item.ItemId, out flow))
                {
                    item.Pv = flow.Pv;
                    item.Uv = flow.Uv;
                }
                else
                {
                    item.Pv = 0;
                    item.Uv = 0;
                }
                // For example, with maxUv 0 an item with 3 visitors is dropped, while an item
                // missing from the report is kept; kept items are marked 未处理.
                if (item.Uv <= maxUv)
                {
                    item.State = NoFlowItemStateEnum.未处理;
                    result.Add(item);
                }
            }
            return result;
        }
    }
}
