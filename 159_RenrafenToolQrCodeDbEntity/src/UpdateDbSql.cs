/*
 * Builds the XML script that creates this module's tables: a root element wraps one version
 * element per schema step, and each version holds SQL statements marked allowFail.
 */
namespace Renrafen.Tool.QrCode.DbEntity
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

            // Version blocks go between the opening and closing root tags. With only 1.00.01
            // present, the result is the XML declaration, root, that one version element, then the
            // closing root tag.
            sql += GetUpdateSqlOf10001();

            sql += "</root>";

            return sql;
        }

        /// <summary>
        /// 1.00.01：二维码表
        /// </summary>
        /// <returns></returns>
        private static string GetUpdateSqlOf10001()
        {
            // The column list mirrors the keys that Sp_qrcode reads. name is capped at 255
            // characters and sszgusername at 100.
            string sql = @"<version value=""1.00.01"">
                            <sql allowFail=""true"">
                            CREATE TABLE [sp_qrcode](
                            [id] [int] IDENTITY(1,1) NOT NULL,
                            [itemId] [int] NULL,
                            [name] [nvarchar](255) NULL,
                            [pic] [nvarchar](500) NULL,
                            [qrpic] [nvarchar](500) NULL,
                            [showurl] [nvarchar](500) NULL,
                            [sszgusername] [nvarchar](100) NULL,
                            CONSTRAINT [PK_sp_qrcode] PRIMARY KEY ([id])
                            )
                            </sql>
                            </version>";

            return sql;
        }
    }
}
