using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Commom
{
    /// <summary>
    /// 商品描述中的图片：下载与本地图片路径处理
    /// </summary>
    public static class DownloadContentPic
    {
        /// <summary>
        /// 把描述里本地图片(file:///)地址中URL编码的字符还原，如 %20 还原为空格
        /// </summary>
        /// <param name="desc">商品描述</param>
        public static void DecodeLocalImgPath(ref string desc)
        {
            if (string.IsNullOrEmpty(desc))
            {
                return;
            }
            desc = Regex.Replace(desc, @"file:///[^""'<>]+", delegate(Match m)
            {
                return HttpUtility.UrlDecode(m.Value);
            }, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// 下载一张图片保存到指定目录
        /// </summary>
        /// <param name="url">图片地址</param>
        /// <param name="folder">保存目录(不存在则创建)</param>
        /// <param name="fileName">文件名(只取最后一段)</param>
        /// <param name="tempFilePath">保存后的文件路径</param>
        /// <param name="hadFullForOtherUser">本方法不改动</param>
        /// <param name="oldPath">原图片地址</param>
        /// <returns>下载并保存成功为true</returns>
        public static bool DownLoadPicture(string url, string folder, string fileName, out string tempFilePath, ref bool hadFullForOtherUser, out string oldPath)
        {
            // Both out values are assigned first, so they hold defined values even when the method
            // returns false.
            oldPath = url;
            tempFilePath = string.Empty;
            try
            {
                byte[] data = DownloadAndChangePic.DownloadPicToBytes(url);
                if (data == null || data.Length == 0)
                {
                    return false;
                }
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                // Only the last segment of fileName is used, so "a/b/c.jpg" or "a\b\c.jpg" saves
                // as c.jpg and a trailing slash is dropped first ("a/b/" saves as b). Only an
                // empty or all-slash name gets a random .jpg name.
                string name = Path.GetFileName(fileName.Replace('\\', '/').TrimEnd('/').Replace('/', Path.DirectorySeparatorChar));
                if (string.IsNullOrEmpty(name))
                {
                    name = Guid.NewGuid().ToString() + ".jpg";
                }
                tempFilePath = Path.Combine(folder, name);
                // WriteAllBytes replaces any existing file of the same name.
                File.WriteAllBytes(tempFilePath, data);
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog("下载图片" + url + "失败", ex);
                return false;
            }
        }
    
        /// <summary>
        /// 描述中的图片：img标签(到src之后、不含&gt;)、网络图片地址、background的网络或本地图片；Group 0为整段，交给GetSourceUrlDic
        /// </summary>
        public static readonly string _imgPatern = "<\\s*img\\s+[^>]*(src)+[^>]*|http[s]?://[^<>\\s&\\u0022]+\\.(?:jpg|gif|bmp|png|jpeg)[^<>\"\\s\\(\\)]*|(?<=background=[\"]?)(http[s]?://)+[^>\\s\"]*|(?<=background=[\"]?)file://[^>\"]*\\.(?:jpg|gif|bmp|png|jpeg)";

        /// <summary>
        /// 网络图片地址
        /// </summary>
        public static readonly string _patternUrl = "http[s]?://[^<>\\s&\\u0022]+\\.(?:jpg|gif|bmp|png|jpeg)";

        /// <summary>
        /// 防盗用的透明保护图片(图片服务PhotoService下的images/baohu.gif)：ProtectPic把它盖在图片上，图片搬家不移动它
        /// </summary>
        public static readonly string _baohuSrcUrl = StringUtil.GetPhotoServiceUrl("images/baohu.gif");

        /// <summary>
        /// img标签中src属性的值(带引号或不带)
        /// </summary>
        private const string SrcAttributePattern = @"\bsrc\s*=\s*(?:""(?<url>[^""]*)""|'(?<url>[^']*)'|(?<url>[^\s>""']*))";

        /// <summary>
        /// 一段_imgPatern匹配中的图片地址：键为HTML解码后的地址，值为匹配中原样的地址文本(调用方把它换成新地址)；
        /// 保护图片的键和值都是_baohuSrcUrl。没有地址时为空字典
        /// </summary>
        /// <param name="mValue">_imgPatern的一段匹配</param>
        public static Dictionary<string, string> GetSourceUrlDic(string mValue)
        {
            Dictionary<string, string> source = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(mValue))
            {
                return source;
            }
            // 网络图片地址和background的图片：整段就是地址
            if (mValue.StartsWith("http", StringComparison.OrdinalIgnoreCase) || mValue.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
            {
                // For the web-address and background alternatives, the whole match is the address.
                // The key is HTML-decoded while the value keeps the original text, so the two
                // differ only when the text contains entities such as &amp;.
                source[HttpUtility.HtmlDecode(mValue)] = mValue;
                return source;
            }
            // \b also matches after a hyphen, so attributes such as data-src are collected too.
            // When two values decode to the same address, the later one overwrites the earlier.
            foreach (Match m in Regex.Matches(mValue, SrcAttributePattern, RegexOptions.IgnoreCase))
            {
                string url = m.Groups["url"].Value;
                // 不带引号的地址后面紧跟的"/"属于标签的"/>"
                if (!m.Value.EndsWith("\"") && !m.Value.EndsWith("'"))
                {
                    // Example: for <img src=a.jpg/>, the unquoted group captures "a.jpg/", which
                    // is trimmed to "a.jpg".
                    url = url.TrimEnd('/');
                }
                // Empty or whitespace-only values are skipped, so an empty dictionary means the
                // fragment has no usable address.
                if (!string.IsNullOrEmpty(url.Trim()))
                {
                    source[HttpUtility.HtmlDecode(url)] = url;
                }
            }
            return source;
        }

        /// <summary>
        /// 描述中所有的图片地址(按出现顺序、去重)，为描述中原样的文本，调用方可以用它在描述里替换；不含保护图片_baohuSrcUrl
        /// </summary>
        /// <param name="content">商品描述</param>
        public static List<string> GetAllPicUrlByItemContent(string content)
        {
            List<string> urls = new List<string>();
            if (string.IsNullOrEmpty(content))
            {
                return urls;
            }
            // Matches come in document order, and the Contains check keeps only the first
            // occurrence, which gives the ordered, duplicate-free list.
            foreach (Match m in Regex.Matches(content, _imgPatern, RegexOptions.IgnoreCase))
            {
                foreach (string url in GetSourceUrlDic(m.Value).Values)
                {
                    if (url != _baohuSrcUrl && !urls.Contains(url))
                    {
                        urls.Add(url);
                    }
                }
            }
            return urls;
        }

        /// <summary>
        /// 把大图缩到maxWidth宽(不放大)，再按maxHeight高从上到下切成几张，每张压到maxSize字节以内的JPEG；
        /// 第一张存为destPath，其后为destPath在扩展名之前加"_1"、"_2"…
        /// </summary>
        /// <param name="srcPath">源图片</param>
        /// <param name="destPath">目标图片</param>
        /// <param name="maxWidth">最大宽度</param>
        /// <param name="maxHeight">每张最大高度</param>
        /// <param name="maxSize">每张最大字节数</param>
        /// <param name="result">写出的图片张数，源图读不出时为0</param>
        /// <returns>写出的图片路径，源图读不出时为空列表</returns>
        public static List<string> CompressDescJpeg(string srcPath, string destPath, int maxWidth, int maxHeight, long maxSize, out int result)
        {
            // Passes startIndex 0, so the first piece is written to destPath itself.
            return CompressDescJpeg(srcPath, destPath, maxWidth, maxHeight, maxSize, out result, 0);
        }

        /// <summary>
        /// 同上，切出的第i张(从0起)存为destPath在扩展名之前加"_" + (startIndex + i)；startIndex为0时第一张就是destPath
        /// </summary>
        /// <param name="srcPath">源图片</param>
        /// <param name="destPath">目标图片</param>
        /// <param name="maxWidth">最大宽度</param>
        /// <param name="maxHeight">每张最大高度</param>
        /// <param name="maxSize">每张最大字节数</param>
        /// <param name="result">写出的图片张数，源图读不出时为0</param>
        /// <param name="startIndex">第一张的序号</param>
        /// <returns>写出的图片路径，源图读不出时为空列表</returns>
        public static List<string> CompressDescJpeg(string srcPath, string destPath, int maxWidth, int maxHeight, long maxSize, out int result, int startIndex)
        {
            List<string> paths = new List<string>();
            result = 0;
            try
            {
                using (Image src = Image.FromFile(srcPath))
                {
                    // Example: a 1500×4000 source with maxWidth 750 and maxHeight 1500 scales to
                    // 750×2000 and gives two pieces, 750×1500 and 750×500, saved as destPath and
                    // destPath with "_1".
                    int width = src.Width > maxWidth ? maxWidth : src.Width;
                    // Max(1, …) keeps at least one row for very wide, thin images.
                    int height = Math.Max(1, (int)Math.Round((double)src.Height * width / src.Width));
                    using (Bitmap scaled = new Bitmap(src, width, height))
                    {
                        // maxHeight must be greater than zero, otherwise top never advances.
                        for (int top = 0, index = 0; top < height; top += maxHeight, index++)
                        {
                            int pieceHeight = Math.Min(maxHeight, height - top);
                            int number = startIndex + index;
                            // The suffix goes before the last dot, e.g. out.jpg with number 2
                            // becomes out_2.jpg, so destPath must contain a dot. With startIndex
                            // 3, the first piece is already out_3.jpg.
                            string piecePath = number == 0 ? destPath : destPath.Insert(destPath.LastIndexOf('.'), "_" + number);
                            using (Bitmap piece = scaled.Clone(new Rectangle(0, top, width, pieceHeight), scaled.PixelFormat))
                            using (MemoryStream ms = new MemoryStream())
                            {
                                piece.Save(ms, ImageFormat.Jpeg);
                                // Each piece is first encoded as JPEG in memory; the bytes
                                // returned by ImageCompress.CompressImageByData for maxSize are
                                // what gets written.
                                File.WriteAllBytes(piecePath, ImageCompress.CompressImageByData(ms.ToArray(), maxSize, piecePath));
                            }
                            paths.Add(piecePath);
                        }
                    }
                }
                // result is set only after every piece is written. If a later piece throws, result
                // stays 0 while the returned list still holds the pieces written so far.
                result = paths.Count;
            }
            catch (Exception ex)
            {
                Log.WriteLog("压缩描述图片失败：" + srcPath, ex);
            }
            return paths;
        }

        /// <summary>
        /// 同CompressDescJpeg：长图按原宽度(不超过maxWidth)切成每张不超过maxHeight高、maxSize字节的图片
        /// </summary>
        /// <param name="result">写出的图片张数，源图读不出时为0</param>
        /// <param name="startIndex">第一张的序号</param>
        /// <returns>写出的图片路径，源图读不出时为空列表</returns>
        public static List<string> CompressDescJpegBig(string srcPath, string destPath, int maxWidth, int maxHeight, long maxSize, out int result, int startIndex)
        {
            // Delegates unchanged, so slicing, naming and the result rules are the same as
            // CompressDescJpeg.
            return CompressDescJpeg(srcPath, destPath, maxWidth, maxHeight, maxSize, out result, startIndex);
        }

        /// <summary>
        /// 去除搬家失败的图片：src为空或为空白图片(StringUtil.GetEmptyPicture())的img标签换成&amp;nbsp;；null或空原样返回
        /// </summary>
        /// <param name="content">商品描述</param>
        public static string RemoveUselessPictures(string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                return content;
            }
            string emptyPicture = StringUtil.GetEmptyPicture();
            foreach (Match m in Regex.Matches(content, @"<img\b[^<>]*>", RegexOptions.IgnoreCase))
            {
                Match src = Regex.Match(m.Value, SrcAttributePattern, RegexOptions.IgnoreCase);
                // Tags without any src attribute are left as they are.
                if (!src.Success)
                {
                    continue;
                }
                // The value is decoded and trimmed before the comparison, so src="" and src="  "
                // both count as empty.
                string url = HttpUtility.HtmlDecode(src.Groups["url"].Value).Trim();
                if (url.Length == 0 || url == emptyPicture)
                {
                    // String.Replace changes every identical copy of the tag, so repeated copies
                    // are all removed at the first hit.
                    content = content.Replace(m.Value, "&nbsp;");
                }
            }
            return content;
        }

        /// <summary>
        /// 描述图片防盗：描述中已下载到本地、不小于400*300的图片换成以它为背景、同样大小的表格，表格中是透明的保护图片(_baohuSrcUrl)，
        /// 在图片上右键保存或复制得到的只是保护图片；较小的图片不变
        /// </summary>
        /// <param name="content">商品描述(DownloadItemContentPic下载后的)</param>
        /// <param name="protectPicList">DownloadItemContentPic填入的 本地地址→原图片地址</param>
        public static string ProtectPic(string content, Dictionary<string, string> protectPicList)
        {
            if (string.IsNullOrEmpty(content) || protectPicList == null || protectPicList.Count == 0)
            {
                return content;
            }
            foreach (Match m in Regex.Matches(content, ImgSrcPattern, RegexOptions.IgnoreCase))
            {
                string rawSrc = m.Groups["src"].Value;
                if (!protectPicList.ContainsKey(HttpUtility.HtmlDecode(rawSrc)))
                {
                    continue;
                }
                int width = 0;
                int height = 0;
                try
                {
                    // The file is opened only to read its size; an unreadable image is logged and
                    // left unchanged.
                    using (Image image = Image.FromFile(GetLocalPath(HttpUtility.HtmlDecode(rawSrc))))
                    {
                        width = image.Width;
                        height = image.Height;
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog("读取图片" + rawSrc + "出错", ex);
                    continue;
                }
                // Example: an 800×250 image stays unchanged because its height is below 300, while
                // a 400×300 image is wrapped.
                if (width < 400 || height < 300)
                {
                    continue;
                }
                // The original src text becomes the table background and the transparent overlay
                // gets the same size, so the picture still shows while the img element is the
                // overlay.
                string table = string.Format("<table background=\"{0}\" width=\"{1}\" height=\"{2}\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\"><tr><td><img src=\"{3}\" width=\"{1}\" height=\"{2}\" /></td></tr></table>",
                    rawSrc, width, height, _baohuSrcUrl);
                // Matches were collected from the original content, so a later match with
                // identical tag text finds nothing left to replace.
                content = content.Replace(m.Value, table);
            }
            return content;
        }

        /// <summary>
        /// 描述中的img标签，src组为图片地址(带引号或不带)
        /// </summary>
        private const string ImgSrcPattern = @"<img\b[^<>]*?\bsrc\s*=\s*[""']?\s*(?<src>[^\s""'<>]+)[^<>]*>";

        /// <summary>
        /// 已加水印图片文件名中的标记(与批量加水印相同)
        /// </summary>
        private const string WaterMarkSign = "_wdajtser";

        /// <summary>
        /// 去除描述中无效的图片：本地文件不存在或网络地址打不开的img标签换成&amp;nbsp;
        /// </summary>
        /// <param name="desc">商品描述</param>
        /// <param name="removeCount">去除的图片数(先清零)</param>
        public static void RemoveUselessPictures(ref string desc, ref int removeCount)
        {
            // The counter is reset before anything else, so the caller's earlier value is
            // discarded.
            removeCount = 0;
            if (string.IsNullOrEmpty(desc))
            {
                return;
            }
            foreach (Match m in Regex.Matches(desc, ImgSrcPattern, RegexOptions.IgnoreCase))
            {
                string src = HttpUtility.HtmlDecode(m.Groups["src"].Value);
                // Each web image costs a request with a 5-second timeout, so descriptions with
                // many images can take a long time.
                if (!PictureCanBeRead(src))
                {
                    desc = desc.Replace(m.Value, "&nbsp;");
                    // Counts every matching tag, so two identical broken tags count as 2 even
                    // though the first Replace removed both.
                    removeCount++;
                }
            }
        }

        /// <summary>
        /// 本地图片存在，或网络图片能打开
        /// </summary>
        private static bool PictureCanBeRead(string src)
        {
            // Protocol-relative addresses are checked over http.
            if (src.StartsWith("//"))
            {
                src = "http:" + src;
            }
            if (!src.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !src.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                // An address that is not a web address counts as readable only when the resolved
                // local file exists.
                return File.Exists(GetLocalPath(src));
            }
            try
            {
                HttpWebRequest request = UrlUtil.GetHttpWebRequest(src);
                request.Timeout = 5000;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    // Any status other than 200 counts as unreadable; error statuses throw from
                    // GetResponse and also end as false.
                    return response.StatusCode == HttpStatusCode.OK;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 本地图片地址(file:///、绝对路径或相对程序目录的路径)转成本机文件路径
        /// </summary>
        public static string GetLocalPath(string src)
        {
            // Used by ProtectPic, PictureCanBeRead and MakeMobilePicture; e.g. a relative
            // pic\a.jpg resolves under AppConfig.CurrentDomainDirectory.
            string path = src;
            if (path.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
            {
                path = HttpUtility.UrlDecode(path.Substring("file:".Length)).TrimStart('/', '\\');
                if (Path.DirectorySeparatorChar == '/' && !path.Contains(":"))
                {
                    path = "/" + path;
                }
            }
            path = path.Replace('\\', Path.DirectorySeparatorChar);
            if (!Path.IsPathRooted(path))
            {
                path = Path.Combine(AppConfig.CurrentDomainDirectory, path);
            }
            return path;
        }

        /// <summary>
        /// 下载描述中的图片(不加水印)，见下一个重载
        /// </summary>
        /// <param name="picMovedUrls">已下载的图片：原地址→本地文件</param>
        /// <param name="occurError">保存目录无法写入时为true</param>
        public static string DownloadItemContentPic(int itemId, string content, string photoPath, bool isFangBaohu,
            ref Dictionary<string, string> picMovedUrls, ref bool occurError)
        {
            // Passes isPicAddWater false and null for the watermark and imgTag, so images are only
            // downloaded, and re-encoded when isFangBaohu is set.
            return DownloadItemContentPic(itemId, content, photoPath, isFangBaohu, false, ref picMovedUrls, ref occurError, null, null);
        }

        /// <summary>
        /// 下载描述中的网络图片到photoPath，返回图片地址换成本地地址(file:///)的描述
        /// </summary>
        /// <param name="itemId">商品ID(只用于日志)</param>
        /// <param name="content">商品描述</param>
        /// <param name="photoPath">图片保存目录</param>
        /// <param name="isFangBaohu">防保护：图片重新编码保存，不再是原文件</param>
        /// <param name="isPicAddWater">给图片加水印(小于240*240的图片不加)</param>
        /// <param name="picMovedUrls">已下载的图片：原地址→本地文件(多个商品共用，同一图片只下载一次)</param>
        /// <param name="occurError">保存目录无法写入时为true，调用方应停止</param>
        /// <param name="addWaterMarkEntity">水印设置(isPicAddWater时用)</param>
        /// <param name="imgTag">填入本次描述中换上的本地地址→原图片地址</param>
        public static string DownloadItemContentPic(int itemId, string content, string photoPath, bool isFangBaohu, bool isPicAddWater,
            ref Dictionary<string, string> picMovedUrls, ref bool occurError, AddWaterMarkEntity addWaterMarkEntity, Dictionary<string, string> imgTag)
        {
            // Empty content is returned before the folder is created.
            if (string.IsNullOrEmpty(content))
            {
                return content;
            }
            string folder = photoPath.Replace('\\', Path.DirectorySeparatorChar);
            try
            {
                // CreateDirectory does nothing when the folder exists. A failure here stops before
                // any download, sets occurError and returns the content unchanged.
                Directory.CreateDirectory(folder);
            }
            catch (Exception ex)
            {
                Log.WriteLog("图片目录" + folder + "无法创建", ex);
                occurError = true;
                return content;
            }
            if (picMovedUrls == null)
            {
                // A null cache is replaced, and the caller receives the new one through the ref
                // parameter.
                picMovedUrls = new Dictionary<string, string>();
            }
            foreach (Match m in Regex.Matches(content, ImgSrcPattern, RegexOptions.IgnoreCase))
            {
                string rawSrc = m.Groups["src"].Value;
                string src = HttpUtility.HtmlDecode(rawSrc);
                if (src.StartsWith("//"))
                {
                    src = "http:" + src;
                }
                if (!src.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !src.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                {
                    // Only web images are downloaded; local or other addresses stay as they are.
                    continue;
                }
                string localFile = null;
                // Lookup and insert hold the lock separately. Two threads that miss the same
                // address both download it, and the later insert wins.
                lock (picMovedUrls)
                {
                    picMovedUrls.TryGetValue(src, out localFile);
                }
                if (localFile == null)
                {
                    byte[] data;
                    try
                    {
                        data = DownloadAndChangePic.DownloadPicToBytes(src);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("商品" + itemId + "下载描述图片" + src + "失败", ex);
                        // A failed download leaves the tag unchanged and is not cached, so a later
                        // item tries that address again.
                        continue;
                    }
                    // The extension comes from the path before any query string, e.g.
                    // "…/a.PNG?x=1" gives ".png". IsImage is given a dummy file name, and an
                    // unrecognised extension becomes .jpg.
                    string extension = Path.GetExtension(src.Split('?')[0]).ToLower();
                    if (!FileUtil.IsImage("a" + extension))
                    {
                        extension = ".jpg";
                    }
                    if (isFangBaohu || (isPicAddWater && addWaterMarkEntity != null))
                    {
                        // ChangePicture may rewrite the extension, and the file below is named
                        // with that result.
                        data = ChangePicture(data, isFangBaohu, isPicAddWater ? addWaterMarkEntity : null, ref extension);
                    }
                    // Random names keep images that share a file name from overwriting each other.
                    localFile = Path.Combine(folder, Guid.NewGuid().ToString("N") + extension);
                    try
                    {
                        File.WriteAllBytes(localFile, data);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("图片" + localFile + "无法保存", ex);
                        occurError = true;
                        // A write failure ends the whole description: occurError is set and the
                        // content is returned with only the replacements made so far.
                        return content;
                    }
                    lock (picMovedUrls)
                    {
                        picMovedUrls[src] = localFile;
                    }
                }
                string localUrl = "file:///" + localFile.TrimStart('/');
                // Every occurrence of rawSrc inside this tag is swapped, and content.Replace
                // updates every identical tag in the description.
                content = content.Replace(m.Value, m.Value.Replace(rawSrc, localUrl));
                if (imgTag != null)
                {
                    // Keyed by the new local address; the value is the decoded original, with
                    // http: already prefixed when it was protocol-relative.
                    imgTag[localUrl] = src;
                }
            }
            return content;
        }

        /// <summary>
        /// 图片重新编码(防保护)或加水印后的数据；不是图片时原样返回
        /// </summary>
        private static byte[] ChangePicture(byte[] data, bool isFangBaohu, AddWaterMarkEntity addWaterMarkEntity, ref string extension)
        {
            try
            {
                using (MemoryStream source = new MemoryStream(data))
                using (Image image = Image.FromStream(source))
                {
                    Image result = null;
                    // Watermarking takes precedence. Images under 240 in either dimension are not
                    // watermarked, but they are still re-encoded when isFangBaohu is set.
                    if (addWaterMarkEntity != null && image.Width >= 240 && image.Height >= 240)
                    {
                        PictureWaterMark waterMark = addWaterMarkEntity.aexeType == "pic"
                            ? new PictureWaterMark(image, addWaterMarkEntity.awaterImg, addWaterMarkEntity.atransparence, addWaterMarkEntity.amarkLocation, addWaterMarkEntity.compressSize)
                            : new PictureWaterMark(image, addWaterMarkEntity.awaterText, addWaterMarkEntity.atextFont, addWaterMarkEntity.atextColor, addWaterMarkEntity.atransparence, addWaterMarkEntity.amarkLocation, addWaterMarkEntity.compressSize);
                        result = waterMark.MarkByLocation();
                        // The saved file name then ends with WaterMarkSign followed by .jpg, which
                        // marks the file as watermarked.
                        extension = WaterMarkSign + ".jpg";
                    }
                    else if (isFangBaohu)
                    {
                        result = new Bitmap(image);
                        extension = ".jpg";
                    }
                    if (result == null)
                    {
                        // When neither branch applies, for example a small image when only a
                        // watermark was requested, the original bytes and extension are kept.
                        return data;
                    }
                    using (result)
                    using (Bitmap rgb = new Bitmap(result.Width, result.Height, PixelFormat.Format24bppRgb))
                    using (MemoryStream target = new MemoryStream())
                    {
                        // Drawing onto a white 24-bit canvas flattens any transparency to white
                        // before the JPEG is saved.
                        using (Graphics g = Graphics.FromImage(rgb))
                        {
                            g.Clear(Color.White);
                            g.DrawImage(result, 0, 0, result.Width, result.Height);
                        }
                        rgb.Save(target, ImageFormat.Jpeg);
                        return target.ToArray();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("处理描述图片出错", ex);
                // Bytes that are not a readable image end here and are returned unchanged.
                return data;
            }
        }

        /// <summary>
        /// 由描述生成手机详情(不含外层wapDesc)：按描述中的顺序，每张图片缩到宽620以内存入webSiteDirectory\商品ID，
        /// 写成 &lt;img&gt;文件路径&lt;/img&gt;；createType为true时文字也写成 &lt;txt&gt;文字&lt;/txt&gt;(isFilterChar时去掉filterChar中以逗号分开的词)。
        /// 读不到的图片用imgTag中的原地址，没有原地址的网络图片用其地址。
        /// </summary>
        /// <param name="itemId">商品ID</param>
        /// <param name="content">商品描述(图片已下载到本地)</param>
        /// <param name="webSiteDirectory">手机图片目录</param>
        /// <param name="imgTag">本地地址→原图片地址(DownloadItemContentPic填入)</param>
        /// <param name="createType">是否加入文字</param>
        /// <param name="isFilterChar">是否过滤文字中的词</param>
        /// <param name="filterChar">要过滤的词，逗号分开</param>
        public static string GetMobileDesc(int itemId, string content, string webSiteDirectory, Dictionary<string, string> imgTag, bool createType, bool isFilterChar, string filterChar)
        {
            if (string.IsNullOrEmpty(content))
            {
                // Empty content gives an empty mobile description, not null.
                return string.Empty;
            }
            // Each item gets its own subfolder, webSiteDirectory/itemId.
            string folder = Path.Combine(webSiteDirectory.Replace('\\', Path.DirectorySeparatorChar), itemId.ToString());
            StringBuilder mobileDesc = new StringBuilder();
            // position marks the end of the previous tag, so the text between tags is emitted in
            // document order.
            int position = 0;
            foreach (Match m in Regex.Matches(content, ImgSrcPattern, RegexOptions.IgnoreCase))
            {
                if (createType)
                {
                    // Example: "Hi<img src=a.jpg>Bye" gives
                    // <txt>Hi</txt><img>…</img><txt>Bye</txt>.
                    AppendText(mobileDesc, content.Substring(position, m.Index - position), isFilterChar, filterChar);
                }
                position = m.Index + m.Length;
                string src = HttpUtility.HtmlDecode(m.Groups["src"].Value);
                string mobilePic = MakeMobilePicture(src, folder);
                // The fallbacks run in order: the scaled local copy, then the original address
                // from imgTag, then the src itself if it is a web address; otherwise the image is
                // dropped.
                if (mobilePic == null && imgTag != null && imgTag.ContainsKey(src))
                {
                    mobilePic = imgTag[src];
                }
                // A protocol-relative "//" address without an imgTag entry fails this check and is
                // dropped.
                if (mobilePic == null && (src.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || src.StartsWith("https://", StringComparison.OrdinalIgnoreCase)))
                {
                    mobilePic = src;
                }
                if (mobilePic != null)
                {
                    mobileDesc.Append("<img>" + mobilePic + "</img>");
                }
            }
            if (createType)
            {
                AppendText(mobileDesc, content.Substring(position), isFilterChar, filterChar);
            }
            return mobileDesc.ToString();
        }

        /// <summary>
        /// 本地图片缩到宽620以内存为JPEG，返回文件路径；不是本地图片或读不出时返回null
        /// </summary>
        private static string MakeMobilePicture(string src, string folder)
        {
            if (src.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || src.StartsWith("https://", StringComparison.OrdinalIgnoreCase) || src.StartsWith("//"))
            {
                // Only local images are scaled; web addresses return null and are left to the
                // fallbacks in GetMobileDesc.
                return null;
            }
            try
            {
                string path = GetLocalPath(src);
                if (!File.Exists(path))
                {
                    return null;
                }
                using (Image image = Image.FromFile(path))
                {
                    // Example: a 1240×800 image scales by 0.5 to 620×400, while images 620 wide or
                    // narrower keep their size.
                    double scale = Math.Min(1.0, 620.0 / image.Width);
                    int width = Math.Max(1, (int)(image.Width * scale));
                    int height = Math.Max(1, (int)(image.Height * scale));
                    using (Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb))
                    {
                        using (Graphics g = Graphics.FromImage(bitmap))
                        {
                            g.Clear(Color.White);
                            g.DrawImage(image, 0, 0, width, height);
                        }
                        // The folder is created only when there is an image to save.
                        Directory.CreateDirectory(folder);
                        // The output takes the source's base name with .jpg, so sources that share
                        // a base name overwrite each other in this folder.
                        string mobilePath = Path.Combine(folder, Path.GetFileNameWithoutExtension(path) + ".jpg");
                        bitmap.Save(mobilePath, ImageFormat.Jpeg);
                        return mobilePath;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("生成手机图片" + src + "出错", ex);
                return null;
            }
        }

        /// <summary>
        /// html片段去掉标签后的文字写成txt段(空白不写)
        /// </summary>
        private static void AppendText(StringBuilder mobileDesc, string html, bool isFilterChar, string filterChar)
        {
            // Tags become spaces so words from neighbouring elements stay apart.
            string text = Regex.Replace(html, @"<[^<>]*>", " ");
            // Entities are decoded and non-breaking spaces normalised, e.g. "&nbsp;a&amp;b"
            // becomes " a&b" before trimming.
            text = HttpUtility.HtmlDecode(text).Replace("\u00A0", " ");
            text = Regex.Replace(text, @"\s+", " ").Trim();
            if (isFilterChar && !string.IsNullOrEmpty(filterChar))
            {
                // ASCII and full-width commas both separate the words. Each word is removed
                // wherever it appears, including inside longer words.
                foreach (string word in filterChar.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    text = text.Replace(word.Trim(), string.Empty);
                }
                text = text.Trim();
            }
            if (text.Length > 0)
            {
                // The text is HTML-encoded again so the content of the txt element stays valid
                // markup.
                mobileDesc.Append("<txt>" + HttpUtility.HtmlEncode(text) + "</txt>");
            }
        }
    }
}
