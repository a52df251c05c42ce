/*
 * Validates and advances waybill numbers along two regex paths chosen by IsEms. On the EMS path
 * the number is split into prefix letters, an eight-digit serial, a check digit and suffix
 * letters. Validation recomputes the check digit from the serial; advancing increments the serial
 * and appends a fresh check digit. Other numbers only need to end in digits: the trailing digit
 * run is incremented and everything before it is kept. Increase wraps within the digit width, so a
 * number never changes length.
 */
using System;
using System.Text.RegularExpressions;

namespace Renrafen.Tool.Print.Common
{
    /// <summary>
    /// 运单号工具：检查运单号是否符合快递公司的规则，按递增值算出下一个运单号。
    /// EMS运单号是国际邮件编码（两位字母、八位序号、一位校验码、两位字母，如EA123456785CN），
    /// 递增序号后重算校验码；其它快递公司的运单号以数字结尾，递增末尾的数字，位数不变。
    /// </summary>
    public static class LogisticNoTool
    {
        /// <summary>
        /// Groups: 1 prefix letters, 2 the eight-digit serial, 3 the single check digit, 4 suffix
        /// letters; letters may be either case.
        /// </summary>
        private static readonly Regex EmsRegex = new Regex(@"^([A-Za-z]{2})(\d{8})(\d)([A-Za-z]{2})$");

        /// <summary>
        /// The lazy prefix lets the trailing \d+ take every final digit. For example, SF0099 gives
        /// prefix SF and digits 0099, and an all-digit number has an empty prefix.
        /// </summary>
        private static readonly Regex CommonRegex = new Regex(@"^([0-9A-Za-z]*?)(\d+)$");

        /// <summary>
        /// EMS校验码的权数
        /// </summary>
        private static readonly int[] EmsWeights = new int[] { 8, 6, 4, 2, 3, 5, 9, 7 };

        /// <summary>
        /// 检查运单号是否符合快递公司的规则
        /// </summary>
        /// <param name="company">模板名称或快递公司编码</param>
        /// <param name="logisticsNo">运单号</param>
        /// <param name="isTemplateName">company是否为模板名称（模板名称中含有快递公司名称）</param>
        public static bool CheckLogisticsNo(string company, string logisticsNo, bool isTemplateName)
        {
            // Empty or null numbers are always invalid, whatever the company.
            if (string.IsNullOrEmpty(logisticsNo))
            {
                return false;
            }
            if (IsEms(company, isTemplateName))
            {
                Match match = EmsRegex.Match(logisticsNo);
                // Group 3 is one digit, so subtracting '0' gives its numeric value for comparison
                // with the computed check digit.
                return match.Success && GetEmsCheckDigit(match.Groups[2].Value) == match.Groups[3].Value[0] - '0';
            }
            // Non-EMS numbers pass if they are letters and digits ending in at least one digit.
            return CommonRegex.IsMatch(logisticsNo);
        }

        /// <summary>
        /// 按递增值算出下一个运单号
        /// </summary>
        /// <param name="company">模板名称或快递公司编码</param>
        /// <param name="startNo">当前运单号</param>
        /// <param name="step">递增值</param>
        /// <param name="nextNo">下一个运单号；当前运单号不符合规则时不变</param>
        /// <param name="isTemplateName">company是否为模板名称（模板名称中含有快递公司名称）</param>
        public static void GetLogistNums(string company, string startNo, string step, ref string nextNo, bool isTemplateName)
        {
            int stepValue;
            // A non-numeric step or an empty start number returns early and leaves nextNo as the
            // caller set it.
            if (string.IsNullOrEmpty(startNo) || !int.TryParse(step, out stepValue))
            {
                return;
            }
            if (IsEms(company, isTemplateName))
            {
                Match match = EmsRegex.Match(startNo);
                if (match.Success)
                {
                    string serial = Increase(match.Groups[2].Value, stepValue);
                    // Example: serial 12345678 with step 1 becomes 12345679, whose check digit is
                    // 9. EA123456785CN thus becomes EA123456799CN, with the prefix and suffix kept
                    // exactly as written.
                    nextNo = match.Groups[1].Value + serial + GetEmsCheckDigit(serial) + match.Groups[4].Value;
                }
                // When the EMS pattern does not match, the common rule is not tried, and nextNo is
                // left unchanged.
                return;
            }
            Match commonMatch = CommonRegex.Match(startNo);
            if (commonMatch.Success)
            {
                nextNo = commonMatch.Groups[1].Value + Increase(commonMatch.Groups[2].Value, stepValue);
            }
        }

        private static bool IsEms(string company, bool isTemplateName)
        {
            // Upper-casing lets ems match as well; a null company becomes empty and is never EMS.
            company = (company ?? string.Empty).ToUpper();
            if (isTemplateName)
            {
                // Template names match by substring, so any name containing EMS or 邮政 follows the
                // EMS rules. A company code must equal EMS exactly.
                return company.Contains("EMS") || company.Contains("邮政");
            }
            return company == "EMS";
        }

        /// <summary>
        /// 数字串加上递增值，位数不变（进位超出时去掉最高位）
        /// </summary>
        private static string Increase(string digits, int step)
        {
            // decimal holds digit runs longer than int or long can; the step is added before
            // wrapping.
            decimal value = decimal.Parse(digits) + step;
            decimal limit = (decimal)Math.Pow(10, digits.Length);
            // The double modulo keeps the result between 0 and limit - 1, even for a negative
            // step. Example: 0002 with step -5 gives -3, then (-3 % 10000 + 10000) % 10000 = 9997.
            // Likewise 9999 + 1 wraps to 0000.
            value = ((value % limit) + limit) % limit;
            // A format of zeros pads back to the original width, so 7 with width 4 becomes 0007.
            return value.ToString(new string('0', digits.Length));
        }

        /// <summary>
        /// EMS八位序号的校验码
        /// </summary>
        private static int GetEmsCheckDigit(string serial)
        {
            int sum = 0;
            for (int i = 0; i < EmsWeights.Length; i++)
            {
                // Only the first eight characters are read, and the EMS regex guarantees they are
                // digits. Each digit is multiplied by its weight.
                sum += (serial[i] - '0') * EmsWeights[i];
            }
            // Example: serial 12345678 sums to 204, and 204 % 11 = 6, so 11 - 6 = 5, the check
            // digit in EA123456785CN.
            int check = 11 - sum % 11;
            // The raw values 10 and 11 cannot be one digit, so they map to 0 and 5. The value 11
            // arises when the sum is a multiple of 11.
            if (check == 10)
            {
                return 0;
            }
            if (check == 11)
            {
                return 5;
            }
            return check;
        }
    }
}
