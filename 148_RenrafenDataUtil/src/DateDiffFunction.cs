/*
 * A three-argument SQLite scalar function named DateDiff, registered by Session's static
 * constructor. Session.CreateCommand rewrites DateDiff(dd, ...) as DateDiff('dd', ...), so args[0]
 * is the unit as text; it is not read here, and the result is always in days.
 */
using System;
using System.Globalization;
using Mono.Data.Sqlite;

namespace Renrafen.DataUtil
{
    /// <summary>
    /// SQL Server的DateDiff(dd, 开始, 结束)：会话把日期部分dd当作文本传入；SQLite没有这个函数
    /// </summary>
    [SqliteFunction(Name = "DateDiff", Arguments = 3, FuncType = FunctionType.Scalar)]
    internal class DateDiffFunction : SqliteFunction
    {
        /// <summary>
        /// 两个日期之间跨过的整天数；有一个日期为空时为空
        /// </summary>
        public override object Invoke(object[] args)
        {
            // If either date is null, the result is SQL NULL.
            if (args[1] == null || args[1] is DBNull || args[2] == null || args[2] is DBNull)
            {
                return null;
            }
            // The invariant culture is used, so ISO-style date text stored in the database parses
            // the same way on any machine.
            DateTime start = Convert.ToDateTime(args[1], CultureInfo.InvariantCulture);
            DateTime end = Convert.ToDateTime(args[2], CultureInfo.InvariantCulture);
            // Only the dates count and the times are dropped: from 23:59 one day to 00:01 the next
            // gives 1, and an end date before the start date gives a negative number.
            return (long)(end.Date - start.Date).TotalDays;
        }
    }
}
