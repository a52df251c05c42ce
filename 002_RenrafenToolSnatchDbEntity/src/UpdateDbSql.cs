namespace Renrafen.Tool.Snatch.DbEntity
{
    /// <summary>
    /// Builds the upgrade script as one XML document: a root element holding version elements, each
    /// with one or more sql elements. Every statement is marked allowFail, so a statement whose
    /// change is already in place can fail without that being treated as an error.
    /// </summary>
    public static class UpdateDbSql
    {
        /// <summary>
        /// Returns the whole script every time, from the oldest version to the newest. Filtering by
        /// the database's current version is left to the reader of the XML. Nothing here depends on
        /// database state, so repeated calls give identical text.
        /// </summary>
        public static string GetUpdateSql()
        {
            // The declaration must stay at the very start of the string. An XML parser rejects a
            // declaration that follows any other content, including whitespace.
            string xmlStr = @"<?xml version=""1.0"" encoding=""utf-8""?><root>";
            // Appended in ascending version order, and the order matters. For example, 1.00.82
            // alters sp_item.weight, which 1.00.78 adds. 1.01.00 adds a column to sp_foodSecurity,
            // which 1.00.33 creates. A new version goes at the end, just before the closing root
            // tag.
            xmlStr += GetUpdateSqlOf10014();
            xmlStr += GetUpdateSqlOf10021();
            xmlStr += GetUpdateSqlOf10033();
            xmlStr += GetUpdateSqlOf10070();
            xmlStr += GetUpdateSqlOf10078();
            xmlStr += GetUpdateSqlOf10082();
            xmlStr += GetUpdateSqlOf10093();
            xmlStr += GetUpdateSqlOf10094();
            xmlStr += GetUpdateSqlOf10095();
            xmlStr += GetUpdateSqlOf10097();
            xmlStr += GetUpdateSqlOf10100();
            xmlStr += GetUpdateSqlOf10105();
            xmlStr += GetUpdateSqlOf10108();
            xmlStr += GetUpdateSqlOf10134();
            xmlStr += GetUpdateSqlOf10153();
            // Without this closing tag the document is not well-formed. It must stay the last
            // thing appended.
            xmlStr += "</root>";
            return xmlStr;
        }

        /// <summary>
        /// Each method name encodes its version with the dots dropped. For example, 10153 maps to
        /// value "1.01.53" and 10014 to "1.00.14". Keep the name and the value attribute in step
        /// when adding a version.
        /// </summary>
        private static string GetUpdateSqlOf10153()
        {
            // Changes the column type in place; it adds no column. This relies on
            // sp_itemContent.faultreason already existing.
            string content = @"<version value=""1.01.53"">
                            <sql allowFail=""true"">
                            alter table sp_itemContent alter column faultreason ntext
                            </sql>
                        </version>";
            return content;
        }

        private static string GetUpdateSqlOf10134()
        {
            // Because allowFail is set, a second run fails harmlessly once userSetData exists. The
            // table is never dropped or recreated.
            string content = @"<version value=""1.01.34"">
                            <sql allowFail=""true"">
                            CREATE TABLE [userSetData](
                            [id] [int] IDENTITY(1,1) NOT NULL,
                            [sysId] [int] NULL,
                            [typeId] [int] NULL,
                            [name] [nvarchar](100) NULL,
                            [renrafenUserName] [nvarchar](100) NULL,
                            [modifytime] [datetime] NULL,
                            CONSTRAINT [PK_userSetData] PRIMARY KEY ([id])
                            )
                            </sql>
                            </version>";
            return content;
        }

        private static string GetUpdateSqlOf10108()
        {
            // The default(0) is given for rows that receive TaskId when it is added.
            string content = @"<version value=""1.01.08"">
                            <sql allowFail=""true"">
                             alter table Sp_waitDownloadItem add TaskId int default(0)
                            </sql>
                        </version>";
            return content;
        }
        
        private static string GetUpdateSqlOf10105()
        {
            string content = @"<version value=""1.01.05"">
                            <sql allowFail=""true"">
                             alter table sp_property add picUrl nvarchar(250)	null
                            </sql>
                        </version>";
            return content;
        }

        private static string GetUpdateSqlOf10100()
        {
            // One version may carry several sql elements. Each is marked separately, so one
            // failing statement does not block the others in the same version.
            string content = @"<version value=""1.01.00"">
                            <sql allowFail=""true"">
                             alter table sp_item add sellPoint  nvarchar(150)
                            </sql>
                            <sql allowFail=""true"">
                             alter table sp_foodSecurity add healthProductNo nvarchar(100)
                            </sql>
                        </version>";
            return content;
        }

        private static string GetUpdateSqlOf10097()
        {
            string content = @"<version value=""1.00.97"">
                            <sql allowFail=""true"">
                             alter table sp_item add barcode nvarchar(50)
                            </sql>
                            <sql allowFail=""true"">
                             alter table sp_sellProperty add barcode nvarchar(50)
                            </sql>
                        </version>";
            return content;
        }

        private static string GetUpdateSqlOf10095()
        {
            string content = @"<version value=""1.00.95"">
                            <sql allowFail=""true"">
                            alter table sp_itemContent add wirelessdesc ntext
                            </sql>
                        </version>";
            return content;
        }

        private static string GetUpdateSqlOf10094()
        {
            // Only changes the column's type; it assumes sp_property.name exists from earlier
            // schema.
            string content = @"<version value=""1.00.94"">
                            <sql allowFail=""true"">
                            alter table sp_property alter column name nvarchar(250)
                            </sql>
                        </version>";
            return content;
        }

        private static string GetUpdateSqlOf10093()
        {
            // These seven statements are independent additions across four tables. The order
            // within this version therefore does not matter, but each stays a separate sql element
            // so that each can fail on its own.
            string content = @"<version value=""1.00.93"">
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
            return content;
        }

        private static string GetUpdateSqlOf10082()
        {
            // Converts the weight column that 1.00.78 added as nvarchar(100). Existing values must
            // convert to money for this to succeed, and any failure is absorbed by allowFail.
            string content = @"<version value=""1.00.82"">
                            <sql allowFail=""true"">
                            alter table sp_item alter column weight money
                            </sql>
                        </version>";
            return content;
        }

        private static string GetUpdateSqlOf10078()
        {
            // Adds weight as text here. Its type is changed later in 1.00.82, so this version must
            // come before that one.
            string content = @"<version value=""1.00.78"">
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
            return content;
        }
        

        private static string GetUpdateSqlOf10070()
        {
            // Creates historydata with its primary key inline. Compare 1.00.33, which adds its key
            // in a separate statement.
            string content = @"<version value=""1.00.70"">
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
            return content;
        }

        private static string GetUpdateSqlOf10033()
        {
            // The primary key is added by the second sql element below, after the table exists. If
            // the create fails because the table is already there, the key statement still runs
            // and may fail on its own.
            string content = @"<version value=""1.00.33"">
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
            return content;
        }

        private static string GetUpdateSqlOf10021()
        {
            // The additions span three tables in one version. Each is allowed to fail
            // independently when its column already exists.
            string content = @"<version value=""1.00.21"">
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
            return content;
        }

        private static string GetUpdateSqlOf10014()
        {
            // Both statements only change types of existing sp_transferRecord columns. Values
            // longer than a new length would make that statement fail, which allowFail permits.
            string content = @"<version value=""1.00.14"">
                            <sql allowFail=""true"">
                            alter table sp_transferRecord alter column sourceItemName nvarchar(255)
                            </sql>
                            <sql allowFail=""true"">
                            alter table sp_transferRecord alter column targetShopSortName  nvarchar(50)
                            </sql>
                        </version>";
            return content;
        }
    }
}
