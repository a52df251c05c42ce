/*
 * A single helper that doubles each apostrophe so that text pasted between single quotes in SQL or
 * in a DataTable filter stays inside the literal; null becomes empty.
 */
namespace Renrafen.DataUtil
{
    /// <summary>
    /// 数据库辅助方法
    /// </summary>
    public static class DbUtil
    {
        /// <summary>
        /// 处理拼接到SQL字符串（或DataTable筛选表达式）单引号中的值的特殊字符：单引号写成两个单引号
        /// </summary>
        /// <param name="value">值</param>
        /// <returns>可以放在单引号中的值；null返回空字符串</returns>
        public static string OerateSpecialChar(string value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            // it's becomes it''s; all other characters, including LIKE's '%' and '_', are left
            // unchanged.
            return value.Replace("'", "''");
        }
    }
}
