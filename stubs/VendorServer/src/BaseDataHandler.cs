// Stand-in for the maker's own server: the base-data tables of its Sop service (addresses,
// districts, enums, platforms, engine steps, grids, sizes, shipping, property names, gather words,
// ...: Renrafen.Sop.<Table>.Get / GetUpdate / GetValidList) from the data files of data/basedata.
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace VendorServer
{
    /// <summary>
    /// The table of an operation is the part between "Renrafen.Sop." and the verb, and its file
    /// is &lt;table&gt;.json (Renrafen.Sop.Address.SysAddress.GetUpdate reads
    /// Address.SysAddress.json). A file holding a list answers it as NodeList (BaseGetResponse);
    /// a file holding an object answers its lists under their own names (e.g.
    /// Sort.PropertyKeyName.json: Sys_propertyKeyNameList, ...). GetUpdate answers the rows whose
    /// Modifytime is at or after StartTime (deleted rows, Del 1, included); Get and GetValidList
    /// answer the rows not deleted. Word.UploadGatherWord adds a gather word to Word.json.
    /// </summary>
    public class BaseDataHandler : SopArea
    {
        private const string Prefix = "Renrafen.Sop.";

        private static readonly string[] Verbs = { ".GetUpdate", ".GetValidList", ".Get" };

        private readonly string _folder;

        private readonly Accounts _accounts;

        public BaseDataHandler(string folder, Accounts accounts)
        {
            this._folder = folder;
            this._accounts = accounts;
        }

        public override bool Answers(string op)
        {
            return op == "Renrafen.Sop.Word.UploadGatherWord" || TableOf(op) != null;
        }

        public override JObject Answer(string op, Dictionary<string, string> fields)
        {
            if (this._accounts.UserOf(Field(fields, "Sequence")) == null)
            {
                return NotLoggedIn();
            }
            if (op == "Renrafen.Sop.Word.UploadGatherWord")
            {
                return this.UploadGatherWord(fields);
            }

            bool update = op.EndsWith(".GetUpdate", StringComparison.Ordinal);
            DateTime startTime = DataFile.ToTime(Field(fields, "StartTime"));
            JToken data;
            lock (DataFile.Lock)
            {
                data = DataFile.Load(this._folder, TableOf(op) + ".json") ?? new JArray();
            }
            JObject reply = Ok();
            if (data is JArray)
            {
                reply["NodeList"] = Select((JArray)data, update, startTime);
            }
            else
            {
                foreach (JProperty list in ((JObject)data).Properties())
                {
                    reply[list.Name] = Select((JArray)list.Value, update, startTime);
                }
            }
            return reply;
        }

        /// <summary>
        /// The table of a read operation, or null for any other operation.
        /// </summary>
        private static string TableOf(string op)
        {
            if (!op.StartsWith(Prefix, StringComparison.Ordinal))
            {
                return null;
            }
            foreach (string verb in Verbs)
            {
                if (op.EndsWith(verb, StringComparison.Ordinal) && op.Length > Prefix.Length + verb.Length)
                {
                    return op.Substring(Prefix.Length, op.Length - Prefix.Length - verb.Length);
                }
            }
            return null;
        }

        private static JArray Select(JArray rows, bool update, DateTime startTime)
        {
            JArray selected = new JArray();
            foreach (JObject row in rows)
            {
                bool wanted = update
                    ? DataFile.ToTime((string)row["Modifytime"]) >= startTime
                    : (int?)row["Del"] != 1;
                if (wanted)
                {
                    selected.Add(row);
                }
            }
            return selected;
        }

        /// <summary>
        /// A word that is there already (same Sysid and Name) is touched; a new one gets the next Id.
        /// </summary>
        private JObject UploadGatherWord(Dictionary<string, string> fields)
        {
            string name = (Field(fields, "Name") ?? string.Empty).Trim();
            int sysId;
            int.TryParse(Field(fields, "sysId"), out sysId);
            if (name.Length == 0)
            {
                return Error(40, "关键词不能为空");
            }
            lock (DataFile.Lock)
            {
                JArray words = DataFile.LoadArray(this._folder, "Word.json");
                JObject word = null;
                foreach (JObject one in words)
                {
                    if ((int)one["Sysid"] == sysId && (string)one["Name"] == name)
                    {
                        word = one;
                    }
                }
                if (word == null)
                {
                    word = new JObject();
                    word["Id"] = DataFile.NextId(words);
                    word["Sysid"] = sysId;
                    word["Name"] = name;
                    words.Add(word);
                }
                word["Modifytime"] = Now();
                word["Del"] = 0;
                DataFile.Save(this._folder, "Word.json", words);
            }
            return Ok();
        }
    }
}
