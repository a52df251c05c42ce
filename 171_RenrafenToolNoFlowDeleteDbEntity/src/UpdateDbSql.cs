/*
 * Builds the database update script as one XML string: an XML declaration and a root element
 * wrapping one version block per schema version, each block holding SQL statements marked
 * allowFail. GetUpdateSql is the entry point and splices in the 1.00.01 block. That block creates
 * sp_itemList and sp_downloadShop. It also holds two ALTERs for the code and status columns.
 * Because each statement carries allowFail="true", the block is built so that one of the two paths
 * is expected to fail. The CREATE fails when the table already exists, and the ALTERs fail when
 * the columns already exist.
 */
namespace Renrafen.Tool.NoFlowDelete.DbEntity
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
            // The declaration and the opening root tag must come before any version block. A later
            // version's method would be appended after GetUpdateSqlOf10001 and before the closing
            // tag.
            string sql = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>";

            sql += GetUpdateSqlOf10001();

            // Without this closing tag the string would not be well-formed XML.
            sql += "</root>";

            return sql;
        }

        /// <summary>
        /// 1.00.01：店铺商品表（其他工具已建时只加 code、status 两列）和店铺表
        /// </summary>
        /// <returns></returns>
        private static string GetUpdateSqlOf10001()
        {
            // The SQL is embedded as XML element text, so a statement containing < or & would have
            // to be escaped to keep the document parseable. The CREATE comes before the two
            // ALTERs: on a fresh database the ALTERs then hit columns that already exist, and on
            // an existing table they add the missing columns.
            string sql = @"<version value=""1.00.01"">
                            <sql allowFail=""true"">
                            CREATE TABLE [sp_itemList](
                            [id] [int] IDENTITY(1,1) NOT NULL,
                            [detailurl] [nvarchar](500) NULL,
                            [sysid] [int] NULL,
                            [onlinekey] [nvarchar](100) NULL,
                            [name] [nvarchar](255) NULL,
                            [code] [nvarchar](100) NULL,
                            [status] [int] NULL,
                            [modifytime] [datetime] NULL,
                            [sszgusername] [nvarchar](100) NULL,
                            CONSTRAINT [PK_sp_itemList] PRIMARY KEY ([id])
                            )
                            </sql>
                            <sql allowFail=""true"">
                            alter table sp_itemList add code nvarchar(100) null
                            </sql>
                            <sql allowFail=""true"">
                            alter table sp_itemList add status int null
                            </sql>
                            <sql allowFail=""true"">
                            CREATE TABLE [sp_downloadShop](
                            [id] [int] IDENTITY(1,1) NOT NULL,
                            [sysid] [int] NULL,
                            [shopId] [int] NULL,
                            [nick] [nvarchar](100) NULL,
                            [shopurl] [nvarchar](500) NULL,
                            [sszgusername] [nvarchar](100) NULL,
                            [modifytime] [datetime] NULL,
                            CONSTRAINT [PK_sp_downloadShop] PRIMARY KEY ([id])
                            )
                            </sql>
                            </version>";

            return sql;
        }
    }
}
