namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 数据库类型
    /// (every spelling the callers use; the data layer serves all of them with one engine)
    /// </summary>
    public enum DbTypeEnum
    {
        SqlServer,
        Sqlserver,
        SqlServer2000,
        SqlServer2008,
        MSSQLServer,
        MsSqlServer,
        MSSql,
        MsSql,
        Mssql,
        msSql,
        MSSQL,
        SqlServerCe,
        Sqlite,
        SQLITE_JB2323,
        MySql,
        Access,
        ACCESS,
        ACC
    }
}
