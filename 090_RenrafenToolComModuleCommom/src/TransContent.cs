/*
 * Rewrites item-description HTML before it goes to another platform, stripping link targets with
 * regular expressions and, for packages, decoding local image paths.
 */
using System.Text.RegularExpressions;

namespace Renrafen.Tool.ComModule.Commom
{
    /// <summary>
    /// 商品描述转换(转入其它平台前)：去掉站内链接
    /// </summary>
    public static class TransContent
    {
        /// <summary>
        /// 转义站内内容：不换行空格写成&amp;nbsp;，a、area、link标签去掉href等属性只留标签；null或空原样返回
        /// </summary>
        /// <param name="content">商品描述</param>
        public static string TransContentFunction(string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                return content;
            }
            // Non-breaking space characters become the entity so they survive as text; this runs
            // before the tag rewrites, which do not touch them.
            string newcontent = content.Replace("\u00A0", "&nbsp;");
            // The whole opening tag is replaced and every attribute dropped, but only when href is
            // double-quoted. Tags with single-quoted or unquoted href, and all closing tags, stay
            // as they are, and matching ignores case.
            newcontent = Regex.Replace(newcontent, "<a\\b[^>]*?href=\"([^\"]*?)\"[^>]*?>", "<a>", RegexOptions.IgnoreCase);
            newcontent = Regex.Replace(newcontent, "<area\\b[^>]*?href=\"([^\"]*?)\"[^>]*?>", "<area>", RegexOptions.IgnoreCase);
            newcontent = Regex.Replace(newcontent, "<link\\b[^>]*?href=\"([^\"]*?)\"[^>]*?>", "<link>", RegexOptions.IgnoreCase);
            return newcontent;
        }

        /// <summary>
        /// 打包转换工具的描述转换：同 TransContentFunction，另把本地图片(file:///)地址中URL编码的字符还原；null或空原样返回
        /// </summary>
        /// <param name="content">商品描述</param>
        public static string TransPackageContentFunction(string content)
        {
            // The link rewrite runs first; the local image paths are then decoded in place through
            // the ref argument.
            string newcontent = TransContentFunction(content);
            DownloadContentPic.DecodeLocalImgPath(ref newcontent);
            return newcontent;
        }
    }
}
