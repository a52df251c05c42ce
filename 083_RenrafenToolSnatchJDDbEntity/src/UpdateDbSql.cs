/*
 * Builds one XML document of database schema-upgrade SQL, grouped by version number, for whatever
 * runs the upgrade to read. GetUpdateSql opens a root element, appends the fragment returned by
 * each private GetUpdateSqlOf method in a fixed order, and then closes the root. The helpers share
 * no state; each one only returns a string literal. Each version element holds one or more sql
 * elements, each with a single statement and an allowFail attribute, and every statement here sets
 * that attribute to true. The statements sit as raw element text, so SQL containing < or & would
 * have to be escaped to keep the document well-formed.
 */
namespace Renrafen.Tool.SnatchJD.DbEntity
{
    /// <summary>
    /// 数据库版本升级中需要执行的sql语句集合
    /// </summary>
    public static class UpdateDbSql
    {
        /// <summary>
        /// 获取针对版本升级的sql语句集合。其中sql语句必须添加是否允许执行不成功的标输：
        /// &lt;?xml version=&quot;1.0&quot; encoding=&quot;utf-8&quot;?&gt;&lt;root&gt;&lt;version value=&quot;1.00.07&quot;&gt;&lt;sql allowFail=&quot;true&quot;&gt;alter table sp_property add column picUrl nvarchar(250) null&lt;/sql&gt;&lt;/version&gt;&lt;/root&gt;
        /// </summary>
        /// <returns></returns>
        public static string GetUpdateSql()
        {
            // The declaration and the opening root tag come first, and the closing tag is appended
            // only after every fragment, so the result stays a single well-formed document with
            // all version elements as children of root.
            string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>";
            // Fragments appear in the output in exactly this call order. For example, 1.00.78 adds
            // sp_item.weight as nvarchar(100) before 1.00.82 alters it to money, so a reader that
            // runs them in document order adds the column before it changes it.
            xml += GetUpdateSqlOf10014();
            xml += GetUpdateSqlOf10021();
            xml += GetUpdateSqlOf10033();
            xml += GetUpdateSqlOf10070();
            xml += GetUpdateSqlOf10078();
            xml += GetUpdateSqlOf10082();
            xml += GetUpdateSqlOf10093();
            xml += GetUpdateSqlOf10094();
            xml += GetUpdateSqlOf10095();
            xml += GetUpdateSqlOf10097();


            // These two fragments are appended after 1.00.97, so in the finished document version
            // 1.00.08 and then 1.00.11 come after all the others rather than in numeric position.
            xml += GetUpdateSqlOf10008();
            xml += GetUpdateSqlOf10011();

            // Without this closing tag the string would be an unterminated root element and would
            // not parse as XML.
            xml += "</root>";

            return xml;
        }

        /// <summary>
        /// Returns the 1.00.11 fragment, which adds an int TaskId column to Sp_waitDownloadItem
        /// with a default of 0.
        /// </summary>
        private static string GetUpdateSqlOf10011()
        {
            // The verbatim literal keeps its line breaks and indentation, so the statement text
            // handed to the reader includes the surrounding whitespace. Attribute quotes are
            // written as doubled quotes inside the @ string.
            string sql = @"<version value=""1.00.11"">
                            <sql allowFail=""true"">
                             alter table Sp_waitDownloadItem add TaskId int default(0)
                            </sql>
                        </version>";
            return sql;
        }

        /// <summary>
        /// Returns the 1.00.08 fragment, which adds a nullable nvarchar(250) picUrl column to
        /// sp_property.
        /// </summary>
        private static string GetUpdateSqlOf10008()
        {
            // It is marked allowFail, so a duplicate-column error here does not stop later
            // statements.
            string sql = @"<version value=""1.00.08"">
                            <sql allowFail=""true"">
                             alter table sp_property add picUrl nvarchar(250)	null
                            </sql>
                        </version>";
            return sql;
        }

        /// <summary>
        /// Returns the 1.00.97 fragment, which adds a barcode nvarchar(50) column to both sp_item
        /// and sp_sellProperty.
        /// </summary>
        private static string GetUpdateSqlOf10097()
        {
            // Each ALTER is in its own sql element, so each carries its own allowFail flag rather
            // than the pair being treated as one statement.
            string sql = @"<version value=""1.00.97"">
                            <sql allowFail=""true"">
                             alter table sp_item add barcode nvarchar(50)
                            </sql>
                            <sql allowFail=""true"">
                             alter table sp_sellProperty add barcode nvarchar(50)
                            </sql>
                        </version>";
            return sql;
        }

        /// <summary>
        /// Returns the 1.00.95 fragment, which adds an ntext wirelessdesc column to sp_itemContent.
        /// </summary>
        private static string GetUpdateSqlOf10095()
        {
            string sql = @"<version value=""1.00.95"">
                            <sql allowFail=""true"">
                            alter table sp_itemContent add wirelessdesc ntext
                            </sql>
                        </version>";
            return sql;
        }

        /// <summary>
        /// Returns the 1.00.94 fragment, which widens sp_property.name to nvarchar(250) with ALTER
        /// COLUMN rather than adding a column.
        /// </summary>
        private static string GetUpdateSqlOf10094()
        {
            string sql = @"<version value=""1.00.94"">
                            <sql allowFail=""true"">
                            alter table sp_property alter column name nvarchar(250)
                            </sql>
                        </version>";
            return sql;

        }


        /// <summary>
        /// Returns the 1.00.93 fragment, which has seven separate statements adding columns to
        /// sp_item, sp_customPropertyValue, sp_sellProperty and sp_property.
        /// </summary>
        private static string GetUpdateSqlOf10093()
        {
            string sql = @"<version value=""1.00.93"">
                            <sql allowFail=""true"">
                            alter table sp_item add isPaipaiNewStock int
                            </sql>
                            <sql allowFail=""true"">
                            alter table sp_customPropertyValue add customPropertyValueId nvarchar(100)
                            </sql>
                            <sql allowFail=""true"">
                            alter table sp_customPropertyValue add customPropertyAliasName nvarchar(100)
                            </sql>
                            <sql allowFail=""true"">
                            alter table sp_customPropertyValue add Custompropertyvaluename nvarchar(100)
                            </sql>
                            <sql allowFail=""true"">
                            alter table sp_sellProperty add saleAttr nvarchar(100)
                            </sql>
                            <sql allowFail=""true"">
                            alter table sp_sellProperty add skuId nvarchar(50)
                            </sql>
                            <sql allowFail=""true"">
                            alter table sp_property add Aliasname nvarchar(100)
                            </sql>
                        </version>";
            return sql;
        }

        /// <summary>
        /// Returns the 1.00.82 fragment, which changes the type of sp_item.weight. That column is
        /// created by the 1.00.78 fragment, which GetUpdateSql appends earlier.
        /// </summary>
        private static string GetUpdateSqlOf10082()
        {
            string sql = @"<version value=""1.00.82"">
                            <sql allowFail=""true"">
                            alter table sp_item alter column weight money
                            </sql>
                        </version>";
            return sql;
        }

        /// <summary>
        /// Returns the 1.00.78 fragment, which adds four columns to sp_item: weight and size as
        /// nvarchar(100), and subStock and afterSaleId as int.
        /// </summary>
        private static string GetUpdateSqlOf10078()
        {
            string sql = @"<version value=""1.00.78"">
                            <sql allowFail=""true"">
                            alter table sp_item add weight nvarchar(100)
                            </sql>
                            <sql allowFail=""true"">
                            alter table sp_item add size nvarchar(100)
                            </sql>
                            <sql allowFail=""true"">
                            alter table sp_item add subStock int
                            </sql>
                            <sql allowFail=""true"">
                            alter table sp_item add afterSaleId int
                            </sql>
                        </version>";
            return sql;
        }

        /// <summary>
        /// Returns the 1.00.70 fragment, which creates the historydata table with an identity id
        /// and declares its primary key inline in the CREATE TABLE statement.
        /// </summary>
        private static string GetUpdateSqlOf10070()
        {
            string sql = @"<version value=""1.00.70"">
                            <sql allowFail=""true"">
                            CREATE TABLE [historydata](
                            [id] [int] IDENTITY(1,1) NOT NULL,
                            [sysid] [int] NULL,
                            [itemname] [nvarchar](100) NULL,
                            [itemcode] [nvarchar](100) NULL,
                            [onlinekey] [nvarchar](100) NULL,
                            [detailUrl] [nvarchar](100) NULL,
                            [renrafenUserName] [nvarchar](100) NULL,
                            [modifytime] [datetime] NULL,
                            CONSTRAINT [PK_historydata] PRIMARY KEY ([id])
                            )
                            </sql>
                            </version>";
            return sql;
        }

        /// <summary>
        /// Returns the 1.00.33 fragment, which creates sp_foodSecurity and then adds its primary
        /// key on id in a second statement.
        /// </summary>
        private static string GetUpdateSqlOf10033()
        {
            // The ALTER TABLE that adds the primary key depends on the table created by the first
            // statement, so the two sql elements must stay in this order.
            string sql = @"<version value=""1.00.33"">
                            <sql allowFail=""true"">
                            create table sp_foodSecurity (
                               id                   int                   NOT NULL  IDENTITY (1,1),
                               itemId               bigint               null,
                               prdLicenseNo         nvarchar(50)         null,
                               designCode           nvarchar(50)         null,
                               factory              nvarchar(50)         null,
                               factorySite          nvarchar(255)        null,
                               contact              nvarchar(50)         null,
                               mix                  nvarchar(200)        null,
                               planStorage          nvarchar(50)         null,
                               period               nvarchar(50)         null,
                               foodAdditive         nvarchar(50)         null,
                               supplier             nvarchar(100)        null,
                               productDateStart     datetime             null,
                               productDateEnd       datetime             null,
                               stockDateStart       datetime             null,
                               stockDateEnd         datetime             null
                            )     
                            </sql>
                            <sql allowFail=""true"">
                            ALTER TABLE [sp_foodSecurity] ADD CONSTRAINT [PK_sp_foodSecurity] PRIMARY KEY ([id])
                            </sql>
                        </version>";
            return sql;
        }

        /// <summary>
        /// Returns the 1.00.21 fragment, which adds two columns to the custom property tables and
        /// five columns to operationData.
        /// </summary>
        private static string GetUpdateSqlOf10021()
        {
            string sql = @"<version value=""1.00.21"">
                            <sql allowFail=""true"">
                            alter table sp_customPropertyValue add picFile nvarchar(500) null
                            </sql>
                            <sql allowFail=""true"">
                            alter table sp_customProperty add allowPic int null
                            </sql>
                            <sql allowFail=""true"">
                            alter table operationData add action int
                            </sql>
                            <sql allowFail=""true"">
                            alter table operationData add filePath nvarchar(100)
                            </sql>
                            <sql allowFail=""true"">
                            alter table operationData add photoPath nvarchar(100)
                            </sql>
                            <sql allowFail=""true"">
                            alter table operationData add Sourcefilerecordcnt int
                            </sql>
                            <sql allowFail=""true"">
                            alter table operationData add Exportsuccesscnt int
                            </sql>
                        </version>";
            return sql;
        }

        /// <summary>
        /// Returns the 1.00.14 fragment, which resizes two existing nvarchar columns in
        /// sp_transferRecord. It is appended first in GetUpdateSql.
        /// </summary>
        private static string GetUpdateSqlOf10014()
        {
            string sql = @"<version value=""1.00.14"">
                            <sql allowFail=""true"">
                            alter table sp_transferRecord alter column sourceItemName nvarchar(255)
                            </sql>
                            <sql allowFail=""true"">
                            alter table sp_transferRecord alter column targetShopSortName  nvarchar(50)
                            </sql>
                        </version>";
            return sql;
        }
    }
}
