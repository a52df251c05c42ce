/*
 * A zero-argument SQLite scalar function named getdate, registered by Session's static
 * constructor, that returns DateTime.Now on every call.
 */
using System;
using Mono.Data.Sqlite;

namespace Renrafen.DataUtil
{
    /// <summary>
    /// SQL Server的getdate()：给定的建表语句写 default(getdate())，SQLite没有这个函数
    /// </summary>
    [SqliteFunction(Name = "getdate", Arguments = 0, FuncType = FunctionType.Scalar)]
    internal class GetDateFunction : SqliteFunction
    {
        /// <summary>
        /// 当前时间（和日期参数一样由Mono.Data.Sqlite写成可比较的文本）
        /// </summary>
        public override object Invoke(object[] args)
        {
            // The value is local time, not UTC.
            return DateTime.Now;
        }
    }
}
