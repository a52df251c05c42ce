// Stand-in for the maker's own server: its NetShop data service (service.asmx and the plain posts
// API/Service/*.ashx, API/property/*.ashx): base tables and the properties of a category, from the
// data files of data/netshop.
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Newtonsoft.Json.Linq;

namespace VendorServer
{
    /// <summary>
    /// Each table is a file &lt;table&gt;.json of rows (the table name matched ignoring case; column
    /// names as the entities name them, Modifytime "yyyy-MM-ddTHH:mm:ss", Del 1 for a deleted row).
    /// The text result is XML, as the toolbox's readers take it (DownloadOrUpdatePropertyService,
    /// ToolBaseDataService): &lt;root&gt;&lt;data tableName="Sys_sysProperty" fieldName="Id|Sortid|..."&gt;
    /// row;row&lt;/data&gt;...&lt;updateTime&gt;yyyy-MM-dd HH:mm:ss.fff&lt;/updateTime&gt;&lt;/root&gt;, a row being its values
    /// joined by "|" (";" written "&amp;#59;", "|" "&amp;#124;"). Download* answer the rows not
    /// deleted, Update* the rows changed at or after lastUpdateTime (deleted ones included):
    /// DownloadBasicData / DownloadBaseData / UpdateBaseData (tableName);
    /// DownloadPropertyInfoBySysSortId / UpdatePropertyBySysSortId (Sys_sysProperty and
    /// Sys_sysPropertyValue of Sortid = sysSortId); DownloadPropertyDefValueBySysSortId /
    /// UpdatePropertyDefValueBySysSortId (Sys_productDefaultValue); DownloadProperty /
    /// DownloadPropertyValue (rows changed since lastUpdateTime) and their *Del (the deleted ones).
    /// A caller whose sequence is not a login gets "Error:" and the message.
    /// </summary>
    public class NetShopHandler : SoapServiceHandler
    {
        private readonly string _folder;

        private readonly Accounts _accounts;

        public NetShopHandler(string folder, Accounts accounts)
        {
            this._folder = folder;
            this._accounts = accounts;
        }

        public override string Service
        {
            get { return "netshopservice"; }
        }

        protected override string Answer(string method, Dictionary<string, string> fields)
        {
            if (fields.ContainsKey("sequence") && this._accounts.UserOf(Field(fields, "sequence")) == null)
            {
                return "Error:未登录或登录已失效";
            }
            DateTime since = DataFile.ToTime(Field(fields, "lastUpdateTime"));
            string sortId = Field(fields, "sysSortId");
            switch (method)
            {
                case "DownloadBasicData":
                case "DownloadBaseData":
                    return this.ToXml(null, null, Field(fields, "tableName"));
                case "UpdateBaseData":
                    return this.ToXml(since, null, Field(fields, "tableName"));
                case "DownloadPropertyInfoBySysSortId":
                    return this.ToXml(null, sortId, "Sys_sysProperty", "Sys_sysPropertyValue");
                case "UpdatePropertyBySysSortId":
                    return this.ToXml(since, sortId, "Sys_sysProperty", "Sys_sysPropertyValue");
                case "DownloadPropertyDefValueBySysSortId":
                    return this.ToXml(null, sortId, "Sys_productDefaultValue");
                case "UpdatePropertyDefValueBySysSortId":
                    return this.ToXml(since, sortId, "Sys_productDefaultValue");
                case "DownloadProperty":
                    return this.ToXml(since, sortId, "Sys_sysProperty");
                case "DownloadPropertyValue":
                    return this.ToXml(since, sortId, "Sys_sysPropertyValue");
                case "DownloadPropertyDel":
                    return this.ToXml(since, sortId, true, "Sys_sysProperty");
                case "DownloadPropertyValueDel":
                    return this.ToXml(since, sortId, true, "Sys_sysPropertyValue");
                default:
                    return null;
            }
        }

        private string ToXml(DateTime? since, string sortId, params string[] tables)
        {
            return this.ToXml(since, sortId, false, tables);
        }

        /// <summary>
        /// The tables' rows of the category (sortId; null: all), changed at or after since (null:
        /// the rows not deleted); onlyDeleted: the deleted rows only.
        /// </summary>
        private string ToXml(DateTime? since, string sortId, bool onlyDeleted, params string[] tables)
        {
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            StringBuilder text = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement("root");
                foreach (string table in tables)
                {
                    if (string.IsNullOrEmpty(table) || table.IndexOfAny(new char[] { '/', '\\', '.' }) >= 0)
                    {
                        continue;
                    }
                    List<JObject> rows = new List<JObject>();
                    lock (DataFile.Lock)
                    {
                        foreach (JObject row in DataFile.LoadArray(this._folder, FileOf(table)))
                        {
                            bool deleted = (int?)row["Del"] == 1;
                            bool wanted = since == null ? !deleted : DataFile.ToTime((string)row["Modifytime"]) >= since.Value && (!onlyDeleted || deleted);
                            if (wanted && (sortId == null || (string)row["Sortid"] == sortId))
                            {
                                rows.Add(row);
                            }
                        }
                    }
                    if (rows.Count == 0)
                    {
                        continue;
                    }
                    List<string> names = new List<string>();
                    foreach (JProperty column in rows[0].Properties())
                    {
                        names.Add(column.Name);
                    }
                    List<string> values = new List<string>();
                    foreach (JObject row in rows)
                    {
                        List<string> one = new List<string>();
                        foreach (string name in names)
                        {
                            one.Add(((string)row[name] ?? string.Empty).Replace(";", "&#59;").Replace("|", "&#124;"));
                        }
                        values.Add(string.Join("|", one));
                    }
                    writer.WriteStartElement("data");
                    writer.WriteAttributeString("tableName", table);
                    writer.WriteAttributeString("fieldName", string.Join("|", names));
                    writer.WriteString(string.Join(";", values));
                    writer.WriteEndElement();
                }
                writer.WriteElementString("updateTime", now);
                writer.WriteEndElement();
            }
            return text.ToString();
        }

        /// <summary>
        /// The data file of a table, its name matched ignoring case (callers write sys_sysSort).
        /// </summary>
        private string FileOf(string table)
        {
            foreach (string file in System.IO.Directory.Exists(this._folder) ? System.IO.Directory.GetFiles(this._folder, "*.json") : new string[0])
            {
                if (string.Equals(System.IO.Path.GetFileNameWithoutExtension(file), table, StringComparison.OrdinalIgnoreCase))
                {
                    return System.IO.Path.GetFileName(file);
                }
            }
            return table + ".json";
        }
    }
}
