// Stand-in for the maker's own server: its Sop service (/sop/api), which hands each operation
// to the area that answers it (Login, base data, sort mapping, error reports).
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
    /// /sop/api: every posted value is Base64 of UTF-8 text; Op names the operation. The reply is
    /// Base64 of the JSON text, gzip'd first when GZip=true. An operation no area answers gets
    /// error 22.
    /// </summary>
    public class SopHandler : ServiceHandler
    {
        private readonly List<SopArea> _areas;

        public SopHandler(params SopArea[] areas)
        {
            this._areas = new List<SopArea>(areas);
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
            string op;
            fields.TryGetValue("Op", out op);
            SopArea area = this._areas.Find(a => a.Answers(op ?? string.Empty));
            JObject reply = area == null ? SopArea.Error(22, "Invalid method: " + op) : area.Answer(op, fields);
            string gzip;
            WriteSop(context, reply, fields.TryGetValue("GZip", out gzip) && gzip == "true");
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
            WriteText(context, Convert.ToBase64String(text), "text/plain; charset=utf-8");
        }
    }
}
