// Stand-in for the maker's own server: the category-mapping operations of its Sop service
// (Renrafen.Sop.SortMapping.*) that 097 ComModule.TransSort and the shell's base-data update send.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace VendorServer
{
    /// <summary>
    /// Sop area Renrafen.Sop.SortMapping.*: UserSortRel.UploadUserSortRel (keeps the pair
    /// sortId1 -> sortId2 of the caller's Sequence in UserSortRel.json),
    /// UserSortRel.GetUserSortRelList (the caller's pairs changed at or after StartTime) and
    /// SysSort2SysSortRel.Get (the rows of SysSort2SysSortRel.json, filled by hand).
    /// </summary>
    public class SortMappingHandler : SopArea
    {
        private static readonly object FileLock = new object();

        private readonly string _folder;

        public SortMappingHandler(string folder)
        {
            this._folder = folder;
        }

        public override bool Answers(string op)
        {
            return op == "Renrafen.Sop.SortMapping.UserSortRel.UploadUserSortRel"
                || op == "Renrafen.Sop.SortMapping.UserSortRel.GetUserSortRelList"
                || op == "Renrafen.Sop.SortMapping.SysSort2SysSortRel.Get";
        }

        public override JObject Answer(string op, Dictionary<string, string> fields)
        {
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
            else
            {
                reply = Ok();
                reply["NodeList"] = this.Load("SysSort2SysSortRel.json");
            }
            return reply;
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
    }
}
