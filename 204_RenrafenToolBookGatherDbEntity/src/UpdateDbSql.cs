/*
 * Builds the database upgrade script as one XML string. GetUpdateSql writes the XML declaration
 * and a root element, and places each version block inside the root. GetUpdateSqlOf10001 supplies
 * the 1.00.01 block of T-SQL statements. That block creates six sp_ tables for book gathering and
 * adds columns to sp_item and operationData. The class holds no state, so every call rebuilds the
 * same text from the methods' literals.
 */
namespace Renrafen.Tool.BookGather.DbEntity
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
            // The declaration and opening root tag come first and the closing tag comes last, so
            // the version elements are the root's children, e.g. "<?xml ...?><root><version
            // value="1.00.01">…</version></root>".
            string sql = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>";

            // Each version adds one version element. A later version's method would be appended
            // after this call and before the closing root tag, which keeps the blocks in ascending
            // version order.
            sql += GetUpdateSqlOf10001();

            // Without this closing tag the string would not parse as XML.
            sql += "</root>";

            return sql;
        }

        /// <summary>
        /// 1.00.01：图书采集的表（要采集的图书、来源网站设置、下载记录、采集历史、导入默认值、导出默认值），
        /// 商品表的ISBN和作者，操作步骤表的用户名（清空数据时按它删除）
        /// </summary>
        /// <returns></returns>
        private static string GetUpdateSqlOf10001()
        {
            // In this verbatim string each doubled quote becomes a single quote, giving
            // value="1.00.01" and allowFail="true". Each sql element holds one statement, and
            // every one carries allowFail="true". Running CREATE TABLE or ADD column a second time
            // raises a SQL Server error once the table or column exists. Every table gets an
            // IDENTITY(1,1) id as its primary key, numbered 1, 2, 3 and so on, and every other
            // column allows NULL. decimal(18,2) keeps two digits after the point, so 12.345 is
            // stored as 12.35.
            string sql = @"<version value=""1.00.01"">
                            <sql allowFail=""true"">
                            CREATE TABLE [sp_gatherMessage](
                            [id] [int] IDENTITY(1,1) NOT NULL,
                            [isbn] [nvarchar](255) NULL,
                            [bookname] [nvarchar](255) NULL,
                            [author] [nvarchar](255) NULL,
                            [detailurl] [nvarchar](255) NULL,
                            [isISBN] [int] NULL,
                            [modifytime] [datetime] NULL,
                            CONSTRAINT [PK_sp_gatherMessage] PRIMARY KEY ([id])
                            )
                            </sql>
                            <sql allowFail=""true"">
                            CREATE TABLE [sp_gatherSourceSet](
                            [id] [int] IDENTITY(1,1) NOT NULL,
                            [sysid] [int] NULL,
                            [sysName] [nvarchar](255) NULL,
                            [sysIndex] [int] NULL,
                            [priceset] [int] NULL,
                            [isuse] [int] NULL,
                            [modifytime] [datetime] NULL,
                            CONSTRAINT [PK_sp_gatherSourceSet] PRIMARY KEY ([id])
                            )
                            </sql>
                            <sql allowFail=""true"">
                            CREATE TABLE [sp_DownloadRecord](
                            [id] [int] IDENTITY(1,1) NOT NULL,
                            [isbn] [nvarchar](255) NULL,
                            [bookname] [nvarchar](255) NULL,
                            [sysid] [int] NULL,
                            [detailurl] [nvarchar](255) NULL,
                            [state] [int] NULL,
                            [tdescribe] [nvarchar](255) NULL,
                            [modifytime] [datetime] NULL,
                            CONSTRAINT [PK_sp_DownloadRecord] PRIMARY KEY ([id])
                            )
                            </sql>
                            <sql allowFail=""true"">
                            CREATE TABLE [sp_gatherHistorydata](
                            [id] [int] IDENTITY(1,1) NOT NULL,
                            [isbn] [nvarchar](255) NULL,
                            [bookname] [nvarchar](255) NULL,
                            [modifytime] [datetime] NULL,
                            CONSTRAINT [PK_sp_gatherHistorydata] PRIMARY KEY ([id])
                            )
                            </sql>
                            <sql allowFail=""true"">
                            CREATE TABLE [sp_importDefaultValueItem](
                            [id] [int] IDENTITY(1,1) NOT NULL,
                            [isbn] [nvarchar](255) NULL,
                            [bookname] [nvarchar](255) NULL,
                            [author] [nvarchar](255) NULL,
                            [publisher] [nvarchar](255) NULL,
                            [price] [decimal](18,2) NULL,
                            [discount] [nvarchar](255) NULL,
                            [stock] [int] NULL,
                            [createtime] [datetime] NULL,
                            CONSTRAINT [PK_sp_importDefaultValueItem] PRIMARY KEY ([id])
                            )
                            </sql>
                            <sql allowFail=""true"">
                            CREATE TABLE [sp_exportDefaultValueItem](
                            [id] [int] IDENTITY(1,1) NOT NULL,
                            [sysId] [int] NULL,
                            [sysSortId] [int] NULL,
                            [sysSortName] [nvarchar](255) NULL,
                            [province] [nvarchar](255) NULL,
                            [provincename] [nvarchar](255) NULL,
                            [city] [nvarchar](255) NULL,
                            [cityname] [nvarchar](255) NULL,
                            [onsell] [nvarchar](255) NULL,
                            [pricerise] [decimal](18,2) NULL,
                            [discount] [nvarchar](255) NULL,
                            [nums] [int] NULL,
                            [shipway] [nvarchar](255) NULL,
                            [shipslow] [decimal](18,2) NULL,
                            [shipfast] [decimal](18,2) NULL,
                            [shipems] [decimal](18,2) NULL,
                            [shiptplid] [int] NULL,
                            [useshiptpl] [nvarchar](255) NULL,
                            [customcode] [nvarchar](255) NULL,
                            [forbiddenterm] [nvarchar](255) NULL,
                            [modifytime] [datetime] NULL,
                            CONSTRAINT [PK_sp_exportDefaultValueItem] PRIMARY KEY ([id])
                            )
                            </sql>
                            <sql allowFail=""true"">alter table sp_item add [isbn] [nvarchar](255) NULL</sql>
                            <sql allowFail=""true"">alter table sp_item add [author] [nvarchar](255) NULL</sql>
                            <sql allowFail=""true"">alter table operationData add [sszgusername] [nvarchar](255) NULL</sql>
                            </version>";

            // Returns only the version element, not a complete document; it becomes valid XML only
            // after GetUpdateSql wraps it in the root.
            return sql;
        }
    }
}
