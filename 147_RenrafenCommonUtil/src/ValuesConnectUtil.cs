/*
 * Joins values into one delimited string, such as the body of an SQL 'in (...)' list. Both public
 * methods collect their values into a List<object>: the items of a generic list, or one named
 * field from each EntityCustom. They then hand that list to Connect, which skips null and DBNull,
 * converts the rest with DataConvert.ToString, trims them if asked, and wraps each one through
 * Wrap. Skipped values add no separator, so an empty input or one holding only nulls gives an
 * empty string and never a lone separator.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 把多个值连接成一个字符串（如SQL的in列表）
    /// </summary>
    public static class ValuesConnectUtil
    {
        /// <summary>
        /// 用逗号连接列表中的值
        /// </summary>
        /// <param name="list">值列表</param>
        /// <param name="wrapCharType">字符封装</param>
        /// <param name="trim">是否去掉两端的空格</param>
        /// <returns>连接后的字符串；列表为空时返回空串</returns>
        public static string ConnectValuesWithComma<T>(IList<T> list, WrapCharType wrapCharType = WrapCharType.None, bool trim = false)
        {
            List<object> values = new List<object>();
            // A null list is treated as empty and gives an empty string.
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    values.Add(list[i]);
                }
            }
            return Connect(values, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 用指定字符连接自定义实体列表中指定字段的值
        /// </summary>
        /// <param name="list">自定义实体列表</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="connectChar">连接字符</param>
        /// <param name="wrapCharType">字符封装</param>
        /// <param name="trim">是否去掉两端的空格</param>
        /// <returns>连接后的字符串；列表为空时返回空串</returns>
        public static string ConnectValuesWithChar(IList<EntityCustom> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            List<object> values = new List<object>();
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    // A null entity adds null, which Connect skips later, so it produces no
                    // separator either.
                    values.Add(list[i] == null ? null : list[i][fieldName]);
                }
            }
            return Connect(values, connectChar, wrapCharType, trim);
        }

        /// <summary>
        /// 连接值；null和DBNull的值不参加连接
        /// </summary>
        private static string Connect(IList<object> values, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < values.Count; i++)
            {
                // Skipped values add neither text nor separator: [1, null, 3] joins as '1,3'.
                if (values[i] == null || values[i] is DBNull)
                {
                    continue;
                }
                string value = DataConvert.ToString(values[i]);
                if (trim)
                {
                    value = value.Trim();
                }
                // The separator goes only between kept values, so the result never starts or ends
                // with one.
                if (sb.Length > 0)
                {
                    sb.Append(connectChar);
                }
                // Trimming happens before wrapping, so with trim and Single the value ' a ' gives
                // 'a' between single quotes.
                sb.Append(Wrap(value, wrapCharType));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 按封装类型封装一个值
        /// </summary>
        private static string Wrap(string value, WrapCharType wrapCharType)
        {
            switch (wrapCharType)
            {
                case WrapCharType.Single:
                case WrapCharType.SingleQuotation:
                case WrapCharType.Quotation:
                    // All three of these types give plain single quotes; unlike
                    // AionSpecialApostrophe below, they leave an apostrophe inside the value as it
                    // is.
                    return "'" + value + "'";
                case WrapCharType.AionSpecialApostrophe:
                    // Apostrophes are doubled the way SQL string literals need: it's becomes
                    // 'it''s'.
                    return "'" + value.Replace("'", "''") + "'";
                case WrapCharType.BRACKET:
                    // The callers put the result into an SQL "in (...)" list, where only a
                    // parenthesised value is still a value.
                    return "(" + value + ")";
                // None, and any other value, is joined as it is.
                default:
                    return value;
            }
        }
    }
}
