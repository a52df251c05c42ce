/*
 * Builds the XML script that creates or upgrades this tool's database. The script is a root
 * element holding one version element per schema step, each with SQL to run. GetUpdateSql wraps
 * the steps in an XML declaration and root element. The only step is 1.00.01, which creates
 * shop_item with the columns that Shop_item reads and writes.
 */
namespace Renrafen.Tool.DeleteShopItem.DbEntity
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
            // The declaration and opening root come first and the closing tag last. Version steps
            // are concatenated between them in call order.
            string sql = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>";

            sql += GetUpdateSqlOf10001();

            sql += "</root>";

            return sql;
        }

        /// <summary>
        /// 1.00.01：店铺商品表
        /// </summary>
        /// <returns></returns>
        private static string GetUpdateSqlOf10001()
        {
            // id is IDENTITY(1,1): it starts at 1 and rises by 1 per insert. Column names must
            // match the keys used in Shop_item. allowFail is true on this statement; CREATE TABLE
            // fails when shop_item already exists, so running the script twice relies on that
            // failure being allowed.
            string sql = @"<version value=""1.00.01"">
                            <sql allowFail=""true"">
                            CREATE TABLE [shop_item](
                            [id] [int] IDENTITY(1,1) NOT NULL,
                            [name] [nvarchar](255) NULL,
                            [code] [nvarchar](255) NULL,
                            [shopId] [int] NULL,
                            [onlineKey] [nvarchar](255) NULL,
                            [sysId] [int] NULL,
                            [listtime] [datetime] NULL,
                            [delisttime] [datetime] NULL,
                            [state] [int] NULL,
                            [onsell] [nvarchar](255) NULL,
                            [onselldate] [datetime] NULL,
                            [onsellhour] [nvarchar](255) NULL,
                            [onsellmin] [nvarchar](255) NULL,
                            [shopsortids] [nvarchar](255) NULL,
                            [shopsortnames] [nvarchar](255) NULL,
                            [syssortkeys] [nvarchar](255) NULL,
                            [syssortid] [int] NULL,
                            [syssortname] [nvarchar](255) NULL,
                            [photo] [nvarchar](500) NULL,
                            [isrmd] [nvarchar](255) NULL,
                            [nums] [int] NULL,
                            [price] [decimal](18,2) NULL,
                            [validdate] [nvarchar](255) NULL,
                            [showurl] [nvarchar](500) NULL,
                            [shipway] [nvarchar](255) NULL,
                            [shipwayname] [nvarchar](255) NULL,
                            [useshiptpl] [nvarchar](255) NULL,
                            [shiptplid] [int] NULL,
                            [shipslow] [decimal](18,2) NULL,
                            [shipfast] [decimal](18,2) NULL,
                            [shipems] [decimal](18,2) NULL,
                            [del] [int] NULL,
                            [modifydate] [datetime] NULL,
                            CONSTRAINT [PK_shop_item] PRIMARY KEY ([id])
                            )
                            </sql>
                            </version>";

            return sql;
        }
    }
}
