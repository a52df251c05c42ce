// Stand-in for the maker's Upgrade service (022 Renrafen.ApiClient.Upgrade.UpgradeService): the
// upgrade information of a tool and its files, from <data>/upgrade/<productCode>/<version>/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace VendorServer
{
    /// <summary>
    /// /upgrade/api/GetUpgradeInfo.ashx: the latest version of a tool (its highest version folder)
    /// and, with needReturnFiles=true, every file of that version with its MD5 computed from the
    /// file. /upgrade/files/&lt;productCode&gt;/&lt;version&gt;/&lt;path&gt;: the file itself (the
    /// FilePath of the list, which the client appends to its upgrade domain).
    /// </summary>
    public class UpgradeHandler : ServiceHandler
    {
        private readonly string _root;

        public UpgradeHandler(string root)
        {
            _root = Path.GetFullPath(root);
        }

        public override string Service
        {
            get { return "upgrade"; }
        }

        public override void Handle(HttpListenerContext context, string path)
        {
            if (path.Equals("api/GetUpgradeInfo.ashx", StringComparison.OrdinalIgnoreCase))
            {
                WriteJson(context, GetUpgradeInfo(ReadFields(context.Request)));
                return;
            }
            if (path.StartsWith("files/", StringComparison.OrdinalIgnoreCase))
            {
                string file = Path.GetFullPath(Path.Combine(_root, path.Substring("files/".Length)));
                if (file.StartsWith(_root + Path.DirectorySeparatorChar) && File.Exists(file))
                {
                    WriteFile(context, file);
                    return;
                }
            }
            WriteStatus(context, 404);
        }

        private Dictionary<string, object> GetUpgradeInfo(Dictionary<string, string> fields)
        {
            string productCode = Field(fields, "productCode");
            string toolFolder = Path.Combine(_root, productCode);
            Version latest = null;
            if (productCode.Length > 0 && productCode.IndexOfAny(new char[] { '/', '\\' }) < 0 && !productCode.Contains("..") && Directory.Exists(toolFolder))
            {
                latest = Directory.GetDirectories(toolFolder)
                    .Select(d => ParseVersion(Path.GetFileName(d)))
                    .Where(v => v != null)
                    .OrderByDescending(v => v)
                    .FirstOrDefault();
            }
            Dictionary<string, object> reply = new Dictionary<string, object>();
            if (latest == null)
            {
                reply["ErrorCode"] = "1";
                reply["ErrorMessage"] = "没有软件[" + productCode + "]的升级信息";
                reply["IsError"] = true;
                return reply;
            }

            Version current = ParseVersion(Field(fields, "curVersion"));
            reply["ErrorCode"] = "0";
            reply["ErrorMessage"] = string.Empty;
            reply["IsError"] = false;
            reply["NeedUpdate"] = current == null || current < latest;
            reply["MustUpdate"] = false;
            reply["LatestVer"] = latest.ToString();
            // The client's install folder (Base64 of UTF-8), sent back as it came.
            reply["StartupPath"] = Field(fields, "startupPath");
            if (Field(fields, "needReturnFiles").Equals("true", StringComparison.OrdinalIgnoreCase))
            {
                reply["UpgradeFileInfoList"] = ListFiles(productCode, latest.ToString());
            }
            return reply;
        }

        /// <summary>
        /// The FileBeans (022 Upgrade/FileBean.cs) of one version folder.
        /// </summary>
        private List<Dictionary<string, object>> ListFiles(string productCode, string version)
        {
            string versionFolder = Path.Combine(_root, productCode, version);
            List<Dictionary<string, object>> files = new List<Dictionary<string, object>>();
            foreach (string file in Directory.GetFiles(versionFolder, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
            {
                string relative = file.Substring(versionFolder.Length + 1);
                byte[] bytes = File.ReadAllBytes(file);
                Dictionary<string, object> bean = new Dictionary<string, object>();
                bean["ID"] = files.Count + 1;
                bean["UuidName"] = new Guid(Md5(Encoding.UTF8.GetBytes(productCode + "/" + version + "/" + relative))).ToString();
                bean["Name"] = Path.GetFileName(relative);
                // The folder under the install folder, "" for the install folder itself.
                bean["Path"] = Path.GetDirectoryName(relative);
                bean["Version"] = version;
                bean["Md5"] = BitConverter.ToString(Md5(bytes)).Replace("-", string.Empty);
                bean["NeedReg"] = 0;
                bean["Size"] = bytes.LongLength;
                bean["FilePath"] = "files/" + string.Join("/", (productCode + "/" + version + "/" + relative.Replace(Path.DirectorySeparatorChar, '/'))
                    .Split('/').Select(Uri.EscapeDataString));
                files.Add(bean);
            }
            return files;
        }

        private static byte[] Md5(byte[] bytes)
        {
            using (MD5 md5 = MD5.Create())
            {
                return md5.ComputeHash(bytes);
            }
        }

        private static Version ParseVersion(string text)
        {
            Version version;
            return Version.TryParse(text, out version) ? version : null;
        }

        private static string Field(Dictionary<string, string> fields, string key)
        {
            string value;
            return fields.TryGetValue(key, out value) && value != null ? value.Trim() : string.Empty;
        }
    }
}
