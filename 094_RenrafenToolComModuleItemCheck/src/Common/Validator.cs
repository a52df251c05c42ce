/*
 * Static checks that test a string and return a bool, most of them by running one fixed pattern
 * through Regex.IsMatch, plus a converter that turns HTML into plain text and a character counter.
 * The methods share no state and need no order of calls. The only internal call is CountContent
 * asking ValidateName whether a single character is a Chinese ideograph. Apart from RequerdField,
 * every method reads the string's contents through IsMatch, StartsWith, ToCharArray, Replace or
 * Length, and so throws when given null.
 */
using System;
using System.Text.RegularExpressions;

namespace Renrafen.Tool.ComModule.ItemCheck.Common
{
    /// <summary>
    /// 验证规则类
    /// </summary>
    public class Validator
    {
        /// <summary>
        /// 判断是否为空
        /// </summary>
        /// <param name="value">值</param>
        /// <returns></returns>
        public static bool RequerdField(string value)
        {
            // Whitespace-only input counts as filled: only null and the zero-length string return
            // false.
            return !string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// 验证是否Email
        /// </summary>
        /// <param name="value">值</param>
        /// <returns></returns>
        public static bool Email(string value)
        {
            String pattern = @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*";
            return Regex.IsMatch(value, pattern);
        }

        /// <summary>
        /// 验证是否为数字
        /// </summary>
        /// <param name="value">值</param>
        /// <returns></returns>
        public static bool Numeric(string value)
        {
            // Requires one or more digits with at most one fractional part. "12" and "12.5" pass,
            // while "12.", ".5" and "-1" fail, because the pattern is anchored at both ends and
            // has no sign.
            String pattern = @"^\d+(?:\.\d+){0,1}$";
            return Regex.IsMatch(value, pattern);
        }

        /// <summary>
        /// 验证浮点数
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool Float(string value)
        {
            // Two shapes are accepted. The first is a decimal with one or two fractional digits
            // whose integer part is 0 or has no leading zero ("0.5", "10.25"). The second is a
            // whole number starting with 1-9 ("7", "120"). "0", "10.255" and "01.5" all fail.
            string pattern = @"^(((0|[1-9]\d{0,})\.\d{1,2})|([1-9]*[1-9][0-9]*))$";
            return Regex.IsMatch(value, pattern);
        }
        /// <summary>
        /// 验证正或负的数
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool Num(string value)
        {
            // Every part is optional: a leading minus, digits, at most one dot, then more digits.
            // So "-3.14", ".5" and "7." all pass, and a letter anywhere fails.
            string pattern = @"^\-?[0-9]*\.?[0-9]*$";
            return Regex.IsMatch(value, pattern);
        }

        /// <summary>
        /// 验证正整数
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool PositiveInteger(string value)
        {
            // The leading-minus test runs before the pattern. The pattern then demands that the
            // first digit be 1-9, so "0" and "012" are rejected while "10" passes.
            if (value.StartsWith("-"))
                return false;
            string pattern = @"^[1-9]*[1-9][0-9]*$";
            return Regex.IsMatch(value, pattern);
        }

        /// <summary>
        /// 验证正整数包括0
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool PositiveNum(string value)
        {
            // Unlike PositiveInteger, any run of one or more digits passes here, zeros included:
            // "0" and "007" both return true.
            if (value.StartsWith("-"))
                return false;
            string pattern = @"^[0-9]*[0-9][0-9]*$";
            return Regex.IsMatch(value, pattern);
        }
        /// <summary>
        /// 验证是否包含整数（不包括负数）
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool Integer(string value)
        {
            if (value.StartsWith("-"))
                return false;
            // The pattern has no anchors, so a single digit anywhere is enough: "ab1" passes. Only
            // a leading minus is rejected up front.
            string pattern = @"\d+";
            return Regex.IsMatch(value, pattern);
        }
        /// <summary>
        /// 验证电话号码是否有效
        /// </summary>
        /// <param name="value">待验证的值</param>
        /// <returns></returns>
        public static bool Phone(string value)
        {
            string pattern = @"(\(\d{3,4}\)|\d{3,4}-|\s)?\d{7,14}";
            return Regex.IsMatch(value, pattern);
        }
        /// <summary>
        /// 验证邮编
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool ZipCode(string value)
        {
            string pattern = @"[1-9]{1}\d{5}";
            return Regex.IsMatch(value, pattern);
        }
        /// <summary>
        /// 验证身份证
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IdentityCard(string value)
        {
            string pattern = @"\d{18}|\d{15}";
            return Regex.IsMatch(value, pattern);
        }

        /// <summary>
        /// 验证图片地址是否有效
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool ImageFile(string value)
        {
            // Anchored at the end and case-insensitive. "photo.JPG" passes, while "photo.jpg?x=1"
            // fails because the extension must be the last text.
            string pattern = @"\.(?:jpg|gif|png|bmp|jpeg)$";
            return Regex.IsMatch(value, pattern, RegexOptions.IgnoreCase);
        }
        /// <summary>
        /// 自定义规则函数
        /// </summary>
        /// <param name="value"></param>
        /// <param name="pattern"></param>
        /// <returns></returns>
        public static bool ValidateCustom(string value, string pattern)
        {
            return Regex.IsMatch(value, pattern, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// 判定字符串中是否不含全角字符
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool IsDBC(string str)
        {
            bool flag = true;
            char[] ca = str.ToCharArray();
            for (int i = 0; i < ca.Length; i++)
            {
                // Both bounds are exclusive, so only U+FF01 through U+FF5E, the full-width forms
                // of printable ASCII, trip the check. For example, full-width 'Ａ' (U+FF21) makes
                // the method return false. An empty string returns true.
                if (ca[i] > (char)Convert.ToInt32("FF00", 16) && ca[i] < (char)Convert.ToInt32("FF5F", 16))
                {
                    flag = false;
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// 把html源码转换为文本，标签按换行处理
        /// </summary>
        /// <param name="source">html源码</param>
        /// <returns>返回有排版的文本</returns>
        public static string ConvertToText(string source)
        {
            // Line breaks and tabs become spaces first, so the later .*-based removals, which do
            // not cross a newline, can span a whole head, script or style block. After this step,
            // the only line breaks in the output are the ones this method inserts for tags.
            string result = source.Replace("\r", " ");
            result = result.Replace("\n", " ");
            result = result.Replace("\t", " ");
            //去掉head
            result = System.Text.RegularExpressions.Regex.Replace(result, @"(<head>).*(</head>)", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            //统一脚本标签
            result = System.Text.RegularExpressions.Regex.Replace(result, @"<( )*script([^>])*>", "<script>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            //去掉脚本
            result = System.Text.RegularExpressions.Regex.Replace(result, @"(<script>).*(</script>)", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            //统一样式标签
            result = System.Text.RegularExpressions.Regex.Replace(result, @"<( )*style([^>])*>", "<style>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            //去掉样式
            result = System.Text.RegularExpressions.Regex.Replace(result, @"(<style>).*(</style>)", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            //新增处理表格换行，如Microsoft Word文档中的表格，过滤后会出现一连串一个字占一行的情况
            //准备在<td>后加个空格
            result = System.Text.RegularExpressions.Regex.Replace(result, @"<( )*td([^>])*>", @" ", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            //换行
            result = System.Text.RegularExpressions.Regex.Replace(result, @"<( )*br( )*>", "\r", System.Text.RegularExpressions.RegexOptions.IgnoreCase); //br标签
            //换行
            result = System.Text.RegularExpressions.Regex.Replace(result, @"<( )*li( )*>", "\r", System.Text.RegularExpressions.RegexOptions.IgnoreCase); //li标签
            //新增处理表格换行，每行中间换一个行
            result = System.Text.RegularExpressions.Regex.Replace(result, @"<( )*tr([^>])*>", "\r\r", System.Text.RegularExpressions.RegexOptions.IgnoreCase); //tr标签，行首空格
            // Each tr and p opening tag becomes two carriage returns. Closing tags such as </p> do
            // not match these patterns and fall to the generic tag strip below. So
            // "<p>a</p><p>b</p>" is "\r\ra\r\rb" at this point.
            result = System.Text.RegularExpressions.Regex.Replace(result, @"<( )*p([^>])*>", "\r\r", System.Text.RegularExpressions.RegexOptions.IgnoreCase); //p标签，行首空格

            #region
            //其他标签彻底过滤掉
            result = System.Text.RegularExpressions.Regex.Replace(result, @"<[^>]*>", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            //&amp;
            result = System.Text.RegularExpressions.Regex.Replace(result, @"&amp;", "&", RegexOptions.IgnoreCase);
            //空格
            result = System.Text.RegularExpressions.Regex.Replace(result, @"&nbsp;", " ", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            //<
            result = System.Text.RegularExpressions.Regex.Replace(result, @"&lt;", "<", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            //>
            result = System.Text.RegularExpressions.Regex.Replace(result, @"&gt;", ">", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            //其他实体字符过滤掉
            result = System.Text.RegularExpressions.Regex.Replace(result, @"&(.{2,6});", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            #endregion

            //替换多个空格为一个空格
            result = System.Text.RegularExpressions.Regex.Replace(result, @" ( )+", " ");
            //去掉空行中的空格
            result = System.Text.RegularExpressions.Regex.Replace(result, @"(\r)( )+(\r)", "\r\r");
            //合并连续空行
            result = System.Text.RegularExpressions.Regex.Replace(result, @"(\r\r)+", "\r\n");
            // The last three steps tidy whitespace: space runs shrink to one space, a line holding
            // only spaces loses them, and each run of paired carriage returns becomes one \r\n.
            // Continuing the example above, "\r\ra\r\rb" ends as "\r\na\r\nb".
            return result;
        }

        /// <summary>
        /// 获取content字符串中英文字符数量
        /// </summary>
        /// <param name="s"></param>
        /// <returns>字符长度</returns>
        public static int CountContent(string s)
        {
            string en, num;
            en = "abcdefghijklmnopqrstuvwxyz";
            num = "0123456789";
            int iEng = 0;
            int iNum = 0;
            int iChi = 0;
            int iBla = 0;
            int iOth = 0;
            int count = 0;
            string c = "";
            for (int i = 0; i < s.Length; i++)
            {
                c = s.Substring(i, 1);
                // Characters are tested in this order: ASCII letters, ASCII digits, the plain
                // space, then the range U+4E00 to U+9FA5 via ValidateName. Anything else,
                // including tabs and full-width letters, is counted as other.
                if (en.IndexOf(c) != -1)
                {
                    //英文小写
                    iEng++;
                }
                else if (en.ToUpper().IndexOf(c) != -1)
                {
                    //英文大写
                    iEng++;
                }
                else if (num.IndexOf(c) != -1)
                {
                    //数字
                    iNum++;
                }
                else if (c == " ")
                {
                    //空字符
                    iBla++;
                }
                else if (ValidateName(c) == true)
                {
                    //是中文
                    iChi++;
                }
                else
                {
                    //其他
                    iOth++;
                }
            }
            // Every character lands in exactly one of the five counters, so the sum always equals
            // s.Length. Each UTF-16 unit counts once, so a character outside the Basic
            // Multilingual Plane adds 2.
            count = iEng + iNum + iBla + iChi + iOth;
            return count;
        }

        /// <summary>
        /// 是否一个中文字符
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private static bool ValidateName(string str)
        {
            // CountContent applies this to one character at a time. The pattern is anchored, so a
            // longer string passes only if every character lies in U+4E00 to U+9FA5.
            return Regex.IsMatch(str, @"^[\u4e00-\u9fa5]{0,}$");
        }
    }
}
