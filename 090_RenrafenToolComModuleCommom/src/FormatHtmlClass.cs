/*
 * Normalizes an HTML fragment with a chain of regex replacements, so that two spellings of the
 * same markup compare equal as strings. Whitespace is collapsed first, and then each tag is
 * rewritten on its own.
 */
using System.Text.RegularExpressions;

namespace Renrafen.Tool.ComModule.Commom
{
    /// <summary>
    /// HTML格式化：把同一段HTML写成统一的形式，以便在商品描述中查找用户输入的片段
    /// </summary>
    public static class FormatHtmlClass
    {
        /// <summary>
        /// 将当前html格式化：空白(含换行)合并为一个空格，标签之间及标签括号内侧的空白去掉，
        /// 标签名与属性名改为小写，属性值的单引号改为双引号。null返回空字符串。
        /// </summary>
        public static string GetFormatHtml(string html)
        {
            if (string.IsNullOrEmpty(html))
            {
                return string.Empty;
            }
            // This runs first so every later pattern sees at most one space. The attribute pattern
            // relies on that single space in front of each name.
            string result = Regex.Replace(html, @"\s+", " ");
            result = Regex.Replace(result, @">\s+<", "><");
            // The [^<>]+ class stops a stray '<' in text from starting a match. Example: <DIV
            // class = 'a' > becomes <div class="a">.
            result = Regex.Replace(result, @"<[^<>]+>", delegate(Match tag)
            {
                string text = tag.Value;
                text = Regex.Replace(text, @"^<\s*(/?)\s*([A-Za-z][A-Za-z0-9]*)", delegate(Match name)
                {
                    return "<" + name.Groups[1].Value + name.Groups[2].Value.ToLower();
                });
                text = Regex.Replace(text, @"\s+([A-Za-z_:][-A-Za-z0-9_:.]*)\s*=\s*", delegate(Match attr)
                {
                    return " " + attr.Groups[1].Value.ToLower() + "=";
                });
                text = Regex.Replace(text, @"='([^']*)'", "=\"$1\"");
                // This also turns "<br />" into "<br/>".
                text = Regex.Replace(text, @"\s*(/?)\s*>$", "$1>");
                return text;
            });
            // A space between text and a tag is kept as one space, and only the two ends of the
            // string are trimmed.
            return result.Trim();
        }
    }
}
