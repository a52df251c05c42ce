// Stand-in for the shops' own web pages (the item pages that the gathering tools queue and download):
// answers a request that no platform handler takes from the file of the same path under pages/.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace PlatformServer
{
    /// <summary>
    /// GET /&lt;host&gt;/&lt;path&gt;[?&lt;query&gt;] — the file pages/&lt;host&gt;/&lt;path&gt;[?&lt;query&gt;] as HTML, put there
    /// by hand (e.g. pages/item.jd.com/100001.html, pages/mobile.yangkeduo.com/goods.html?goods_id=8000001),
    /// in the charset its meta tag names (a GBK shop page stays GBK), else UTF-8; 404 when there is none.
    /// </summary>
    internal class PageHandler
    {
        private readonly string folder;

        public PageHandler(string folder)
        {
            this.folder = Path.GetFullPath(folder);
        }

        public void Handle(HttpListenerContext context, string path)
        {
            string file = Path.GetFullPath(Path.Combine(this.folder, Uri.UnescapeDataString(context.Request.Url.AbsolutePath.TrimStart('/') + context.Request.Url.Query)));
            if (!file.StartsWith(this.folder + Path.DirectorySeparatorChar) || !File.Exists(file))
            {
                Program.Write(context, 404, "text/plain", "not found");
                return;
            }
            Match charset = Regex.Match(Encoding.ASCII.GetString(File.ReadAllBytes(file)), "(?i)<meta[^>]+charset=[\"']?(?<name>[\\w-]+)");
            Encoding encoding = charset.Success ? Encoding.GetEncoding(charset.Groups["name"].Value) : Encoding.UTF8;
            Program.Write(context, 200, "text/html", File.ReadAllText(file, encoding), encoding);
        }
    }
}
