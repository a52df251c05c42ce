// Stand-in for the maker's own server: the tool catalogue of its Upgrade service
// (api/GetToolProduct.ashx) and the tools' use counts (api/UpdateProductUseCount.ashx), from the
// data files of data/toolcatalog.
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace VendorServer
{
    /// <summary>
    /// GetToolProduct (sequence, startTime): 022's GetToolProductResponse, each list from its file
    /// (Tool_productsInfo.json, Tool_sort.json, Tool_SysInfo.json, Tool_productSort.json,
    /// Tool_rel.json, Tool_pubScopUser.json; rows as the DTOs of 022 Upgrade name them), the rows
    /// changed at or after startTime (rows without Modifytime always). UpdateProductUseCount
    /// (sequence, toolCode) counts one use of the tool in usecount.json and answers the count.
    /// </summary>
    public class ToolCatalogHandler : PostHandler
    {
        private static readonly string[] Lists = { "Tool_productsInfo", "Tool_sort", "Tool_SysInfo", "Tool_productSort", "Tool_rel", "Tool_pubScopUser" };

        private readonly string _folder;

        public ToolCatalogHandler(string folder, Accounts accounts)
            : base("upgrade", "api/", accounts)
        {
            this._folder = folder;
        }

        public override bool Handles(string path)
        {
            return path.Equals("api/GetToolProduct.ashx", StringComparison.OrdinalIgnoreCase)
                || path.Equals("api/UpdateProductUseCount.ashx", StringComparison.OrdinalIgnoreCase);
        }

        protected override JObject Answer(string name, Dictionary<string, string> fields)
        {
            if (this._accounts.UserOf(Field(fields, "sequence")) == null)
            {
                return PostError("20", "未登录或登录已失效");
            }
            JObject reply = new JObject();
            reply["ErrorCode"] = "0";
            reply["ErrorMessage"] = string.Empty;
            reply["IsError"] = false;
            lock (DataFile.Lock)
            {
                if (name.Equals("GetToolProduct.ashx", StringComparison.OrdinalIgnoreCase))
                {
                    DateTime startTime = DataFile.ToTime(Field(fields, "startTime"));
                    reply["LastUpdateTime"] = Now();
                    foreach (string list in Lists)
                    {
                        JArray rows = new JArray();
                        foreach (JObject row in DataFile.LoadArray(this._folder, list + ".json"))
                        {
                            if (row["Modifytime"] == null || DataFile.ToTime((string)row["Modifytime"]) >= startTime)
                            {
                                rows.Add(row);
                            }
                        }
                        reply[list + "List"] = rows;
                    }
                    return reply;
                }

                string toolCode = Field(fields, "toolCode");
                JArray counts = DataFile.LoadArray(this._folder, "usecount.json");
                JObject count = null;
                foreach (JObject one in counts)
                {
                    if ((string)one["Toolcode"] == toolCode)
                    {
                        count = one;
                    }
                }
                if (count == null)
                {
                    count = new JObject();
                    count["Toolcode"] = toolCode;
                    count["UseCount"] = 0;
                    counts.Add(count);
                }
                count["UseCount"] = (int)count["UseCount"] + 1;
                DataFile.Save(this._folder, "usecount.json", counts);
                reply["UseCount"] = ((int)count["UseCount"]).ToString();
                return reply;
            }
        }
    }
}
