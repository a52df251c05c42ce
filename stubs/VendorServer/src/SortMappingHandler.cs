// Stand-in for the maker's own server: the category-mapping operations of its Sop service
// (Renrafen.Sop.SortMapping.*) that 097 ComModule.TransSort and the shell's base-data update send.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace VendorServer
{
    /// <summary>
    /// /sop/api: Sop operations. Every posted value is Base64 of UTF-8 text; the reply is Base64 of
    /// the JSON text, gzip'd first when GZip=true. Answers:
    /// UserSortRel.UploadUserSortRel (keeps the pair sortId1 -> sortId2 of the caller's Sequence in
    /// UserSortRel.json), UserSortRel.GetUserSortRelList (the caller's pairs changed at or after
    /// StartTime) and SysSort2SysSortRel.Get (the rows of SysSort2SysSortRel.json, filled by hand).
    /// </summary>
    public class SortMappingHandler : ServiceHandler
    {
        private const string TimeFormat = "yyyy-MM-ddTHH:mm:ss";

        private static readonly object FileLock = new object();

        private readonly string _folder;

        public SortMappingHandler(string folder)
        {
            this._folder = folder;
        }

        public override string Service
        {
            get { return "sop"; }
        }

        public override void Handle(HttpListenerContext context, string path)
        {
            if (!string.Equals(path.Trim('/'), "api", StringComparison.OrdinalIgnoreCase))
            {
                WriteStatus(context, 404);
                return;
            }
            Dictionary<string, string> fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (KeyValuePair<string, string> field in ReadFields(context.Request))
            {
                fields[field.Key] = Encoding.UTF8.GetString(Convert.FromBase64String(field.Value.Trim()));
            }
            string op = Field(fields, "Op");
            JObject reply;
            if (string.IsNullOrEmpty(Field(fields, "Sequence")))
            {
                reply = Error(20, "未登录或登录已失效");
            }
            else if (op == "Renrafen.Sop.SortMapping.UserSortRel.UploadUserSortRel")
            {
                reply = this.UploadUserSortRel(fields);
            }
            else if (op == "Renrafen.Sop.SortMapping.UserSortRel.GetUserSortRelList")
            {
                reply = this.GetUserSortRelList(fields);
            }
            else if (op == "Renrafen.Sop.SortMapping.SysSort2SysSortRel.Get")
            {
                reply = Ok();
                reply["NodeList"] = this.Load("SysSort2SysSortRel.json");
            }
            else
            {
                reply = Error(22, "Invalid method: " + op);
            }
            WriteSop(context, reply, Field(fields, "GZip") == "true");
        }

        /// <summary>
        /// A pair that is there already is touched (Modifytime now, Del 0); a new pair gets the next Id.
        /// </summary>
        private JObject UploadUserSortRel(Dictionary<string, string> fields)
        {
            int sortId1;
            int sortId2;
            if (!int.TryParse(Field(fields, "sortId1"), out sortId1) || !int.TryParse(Field(fields, "sortId2"), out sortId2)
                || sortId1 <= 0 || sortId2 <= 0)
            {
                return Error(40, "类目编号不正确");
            }
            if (sortId1 == sortId2)
            {
                return Error(1, "类目相同，不需上传对应关系");
            }
            string sequence = Field(fields, "Sequence");
            lock (FileLock)
            {
                JArray rows = this.Load("UserSortRel.json");
                JObject row = null;
                int maxId = 0;
                foreach (JObject one in rows)
                {
                    maxId = Math.Max(maxId, (int)one["Id"]);
                    if ((string)one["Sequence"] == sequence && (int)one["Sortid1"] == sortId1 && (int)one["Sortid2"] == sortId2)
                    {
                        row = one;
                    }
                }
                if (row == null)
                {
                    row = new JObject();
                    row["Id"] = maxId + 1;
                    row["Sequence"] = sequence;
                    row["Sortid1"] = sortId1;
                    row["Sortid2"] = sortId2;
                    rows.Add(row);
                }
                row["Modifytime"] = Now();
                row["Del"] = 0;
                File.WriteAllText(Path.Combine(this._folder, "UserSortRel.json"), rows.ToString(), new UTF8Encoding(false));
            }
            return Ok();
        }

        /// <summary>
        /// Rows changed in the same second as StartTime are sent again, so none is missed.
        /// </summary>
        private JObject GetUserSortRelList(Dictionary<string, string> fields)
        {
            DateTime startTime;
            DateTime.TryParse(Field(fields, "StartTime"), out startTime);
            string sequence = Field(fields, "Sequence");
            JArray list = new JArray();
            lock (FileLock)
            {
                foreach (JObject one in this.Load("UserSortRel.json"))
                {
                    if ((string)one["Sequence"] == sequence && DateTime.Parse((string)one["Modifytime"]) >= startTime)
                    {
                        JObject row = (JObject)one.DeepClone();
                        row.Remove("Sequence");
                        list.Add(row);
                    }
                }
            }
            JObject reply = Ok();
            reply["UserSortRelList"] = list;
            return reply;
        }

        private JArray Load(string fileName)
        {
            string file = Path.Combine(this._folder, fileName);
            if (!File.Exists(file))
            {
                Directory.CreateDirectory(this._folder);
                return new JArray();
            }
            using (JsonTextReader reader = new JsonTextReader(new StreamReader(file, Encoding.UTF8)))
            {
                reader.DateParseHandling = DateParseHandling.None;
                return JArray.Load(reader);
            }
        }

        private static string Field(Dictionary<string, string> fields, string key)
        {
            string value;
            return fields.TryGetValue(key, out value) ? value : null;
        }

        private static string Now()
        {
            return DateTime.Now.ToString(TimeFormat);
        }

        private static JObject Ok()
        {
            JObject reply = new JObject();
            reply["ErrorCode"] = 0;
            reply["IsError"] = false;
            reply["LastUpdateTime"] = Now();
            return reply;
        }

        private static JObject Error(int errorCode, string errorMessage)
        {
            JObject reply = new JObject();
            reply["ErrorCode"] = errorCode;
            reply["IsError"] = true;
            reply["ErrorMessage"] = errorMessage;
            return reply;
        }

        private static void WriteSop(HttpListenerContext context, JObject reply, bool gzip)
        {
            byte[] text = Encoding.UTF8.GetBytes(reply.ToString(Formatting.None));
            if (gzip)
            {
                MemoryStream zipped = new MemoryStream();
                using (GZipStream zip = new GZipStream(zipped, CompressionMode.Compress))
                {
                    zip.Write(text, 0, text.Length);
                }
                text = zipped.ToArray();
            }
            byte[] bytes = Encoding.ASCII.GetBytes(Convert.ToBase64String(text));
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
