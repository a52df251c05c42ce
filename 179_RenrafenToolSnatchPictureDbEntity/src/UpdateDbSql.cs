/*
 * Assembles the schema upgrade script as an XML document whose root holds one version element per
 * step, each containing SQL. GetUpdateSql wraps the steps in a root element. Its only step,
 * 1.00.01, creates the sp_newpictures table behind Sp_newpictures.
 */
namespace Renrafen.Tool.SnatchPicture.DbEntity
{
    /// <summary>
    /// 数据库更新SQL
    /// </summary>
    public static class UpdateDbSql
    {
        /// <summary>
        /// 初始化数据库：工具打开时由 ToolServer.UpgradeToolDb 按版本执行
        /// </summary>
        /// <returns></returns>
        public static string GetUpdateSql()
        {
            string sql = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>";

            // Each step's XML is appended between the opening and closing root tags.
            sql += GetUpdateSqlOf10001();

            sql += "</root>";

            return sql;
        }

        /// <summary>
        /// 1.00.01：商品图片表（商品的主图、描述图、手机描述图、颜色图，下载后记下本地路径）
        /// </summary>
        /// <returns></returns>
        private static string GetUpdateSqlOf10001()
        {
            // The statement carries allowFail="true". id is an identity primary key, and the
            // remaining columns, which mirror the Sp_newpictures properties, are all nullable.
            string sql = @"<version value=""1.00.01"">
                            <sql allowFail=""true"">
                            CREATE TABLE [sp_newpictures](
                            [id] [int] IDENTITY(1,1) NOT NULL,
                            [itemId] [int] NULL,
                            [url] [nvarchar](1000) NULL,
                            [localpath] [nvarchar](500) NULL,
                            [picIndex] [int] NULL,
                            [picType] [int] NULL,
                            [isFilter] [int] NULL,
                            CONSTRAINT [PK_sp_newpictures] PRIMARY KEY ([id])
                            )
                            </sql>
                            </version>";

            return sql;
        }
    }
}
