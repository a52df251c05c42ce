namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// 系统数据库的升级脚本（root/version[@value]/sql[@allowFail]）。
    /// </summary>
    /// <remarks>
    /// A new database gets the whole current schema from DB/BaseSchema.sql (150), so there is no
    /// version block to run.
    /// </remarks>
    internal static class UpdateDbSql
    {
        internal const string UPDATE_SQL = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root></root>";
    }
}
