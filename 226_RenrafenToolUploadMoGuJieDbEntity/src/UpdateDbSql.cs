/*
 * Builds the database upgrade script as an XML string: a root element holding one version block
 * per schema version, each listing the SQL statements to run.
 */
namespace Renrafen.Tool.UploadMoGuJie.DbEntity
{
    /// <summary>
    /// 数据库更新SQL
    /// </summary>
    public static class UpdateDbSql
    {
        /// <summary>
        /// 初始化数据库
        /// </summary>
        /// <returns></returns>
        public static string GetUpdateSql()
        {
            string sql = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>";

            // Version blocks sit between the root tags in the order they are appended here.
            sql += GetUpdateSqlOf10001();

            sql += "</root>";

            return sql;
        }

        /// <summary>
        /// 1.00.01：上传任务明细的搬家状态、搬家信息、创建时间和重复铺货处理方式
        /// </summary>
        /// <returns></returns>
        private static string GetUpdateSqlOf10001()
        {
            // Adds four nullable columns to sp_uploadTaskDetail. Every statement is marked
            // allowFail, which matters because SQL Server rejects an ALTER that adds a column the
            // table already has.
            string sql = @"<version value=""1.00.01"">
                            <sql allowFail=""true"">alter table sp_uploadTaskDetail add [createtime] [datetime] NULL</sql>
                            <sql allowFail=""true"">alter table sp_uploadTaskDetail add [moveState] [int] NULL</sql>
                            <sql allowFail=""true"">alter table sp_uploadTaskDetail add [moveFailMsg] [nvarchar](500) NULL</sql>
                            <sql allowFail=""true"">alter table sp_uploadTaskDetail add [remark] [nvarchar](500) NULL</sql>
                            </version>";

            return sql;
        }
    }
}
