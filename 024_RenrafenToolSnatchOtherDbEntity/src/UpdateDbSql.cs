/*
 * Builds one XML document of database schema changes, grouped into version elements that each hold
 * one or more sql elements with T-SQL text. GetUpdateSql is the only public entry. It writes a
 * root element with an XML declaration, appends the string returned by each private builder in a
 * fixed order, and then closes the root. The builders share no state, so only the order of calls
 * in GetUpdateSql decides where each version appears in the output. Every sql element in this
 * class carries allowFail="true".
 */
namespace Renrafen.Tool.SnatchOther.DbEntity
{
    public static class UpdateDbSql
    {
        /// <summary>
        /// Joins the fragments with +=, so each step makes a new string. The result is well-formed
        /// only because each builder returns a complete, balanced version element and the closing
        /// root tag is added last.
        /// </summary>
        public static string GetUpdateSql() {
            // The XML declaration must be the very first characters of the document, so nothing
            // may be added in front of this string.
            string strXml = @"<?xml version=""1.0"" encoding=""utf-8""?><root>";

            strXml += GetUpdateSqlOf10014();
            strXml += GetUpdateSqlOf10021();//1.00.21
            
            strXml += GetUpdateSqlOf10033();//1.00.33

            strXml += GetUpdateSqlOf10070();//1.00.70
            // Version 1.00.78 adds sp_item.weight as nvarchar(100), and version 1.00.82 then
            // changes that column to money. That alter needs the column to exist already, so these
            // two calls must stay in this order.
            strXml += GetUpdateSqlOf10078();//1.00.78
            strXml += GetUpdateSqlOf10082();//1.00.82
            strXml += GetUpdateSqlOf10093();//1.00.93
            strXml += GetUpdateSqlOf10094();//1.00.94
            strXml += GetUpdateSqlOf10095();//1.00.95
            strXml += GetUpdateSqlOf10097();//1.00.97
            strXml += GetUpdateSqlOf10105();//1.01.05
            // Versions appear in the output in the order of these calls, not sorted by their
            // value. Because of this, the 1.00.13 element comes after 1.01.05 at the end of the
            // document.
            strXml += GetUpdateSqlOf10013();
            // Without this closing tag the text would not parse as XML, because the root opened in
            // the first line would be left unclosed.
            strXml += "</root>";

            return strXml;
        }
        
        private static string GetUpdateSqlOf10013()
        {
            // The new TaskId column is nullable and the statement has no WITH VALUES clause, so
            // SQL Server leaves existing rows NULL. The default of 0 applies only to rows inserted
            // later that omit the column.
            string strXml = @"<version value=""1.00.13"">
                            <sql allowFail=""true"">
                             alter table Sp_waitDownloadItem add TaskId int default(0)
                            </sql>
                        </version>";
            return strXml;
            
        }

        private static string GetUpdateSqlOf10105()
        {
            // The literal has a tab between nvarchar(250) and null. A verbatim string keeps the
            // tab as is, and SQL treats it as ordinary whitespace.
            string strXml = @"<version value=""1.01.05"">
                            <sql allowFail=""true"">
                             alter table sp_property add picUrl nvarchar(250)	null
                            </sql>
                        </version>";
            return strXml;
        }



        private static string GetUpdateSqlOf10097()
        {
            // Adds the same barcode column, nvarchar(50), to two tables, with one sql element per
            // table so each statement stands alone.
            string strXml = @"<version value=""1.00.97"">
                            <sql allowFail=""true"">
                             alter table sp_item add barcode nvarchar(50)
                            </sql>
                            <sql allowFail=""true"">
                             alter table sp_sellProperty add barcode nvarchar(50)
                            </sql>
                        </version>";
            return strXml;
        }

        private static string GetUpdateSqlOf10095()
        {
            string strXml = @"<version value=""1.00.95"">
                            <sql allowFail=""true"">
                            alter table sp_itemContent add wirelessdesc ntext
                            </sql>
                        </version>";
            return strXml;
        }

        private static string GetUpdateSqlOf10094()
        {
            string strXml = @"<version value=""1.00.94"">
                            <sql allowFail=""true"">
                            alter table sp_property alter column name nvarchar(250)
                            </sql>
                        </version>";
            return strXml;
        }

        private static string GetUpdateSqlOf10093()
        {
            // Each of the seven columns gets its own sql element. Splitting them this way keeps
            // each statement separate from the others.
            string strXml = @"<version value=""1.00.93"">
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
            return strXml;
        }
        
        private static string GetUpdateSqlOf10082()
        {
            // This statement turns the text column from 1.00.78 into money, so any values already
            // stored in it must convert to money for the alter to succeed.
            string strXml = @"<version value=""1.00.82"">
                            <sql allowFail=""true"">
                            alter table sp_item alter column weight money
                            </sql>
                        </version>";
            return strXml;
        }


        private static string GetUpdateSqlOf10078()
        {
            // Adds four sp_item columns in separate statements, including weight, which 1.00.82
            // later retypes.
            string strXml = @"<version value=""1.00.78"">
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
            return strXml;
        }

        private static string GetUpdateSqlOf10070() {
            // The primary key is declared inside CREATE TABLE, so one statement creates both the
            // table and its key. Version 1.00.33 instead adds its key in a later statement.
            string strXml = @"<version value=""1.00.70"">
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
            return strXml;
        }

        private static string GetUpdateSqlOf10033()
        {
            // The primary key is added in the next sql element, which needs this table to exist
            // first, so these two elements must stay in this order. The id column is NOT NULL, as
            // a primary key column must be.
            string strXml = @"<version value=""1.00.33"">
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
            return strXml;
        }

        private static string GetUpdateSqlOf10021()
        {
            // Two columns go to the custom property tables and five go to operationData, each in
            // its own sql element. The picFile and allowPic columns state null explicitly, while
            // the operationData columns leave nullability to the server default.
            string strXml =  @"<version value=""1.00.21"">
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
            return strXml;
        }

        private static string GetUpdateSqlOf10014()
        {
            // Returns the literal directly instead of through a local. It widens two text columns
            // of sp_transferRecord with alter column statements.
            return @"<version value=""1.00.14"">
                            <sql allowFail=""true"">
                            alter table sp_transferRecord alter column sourceItemName nvarchar(255)
                            </sql>
                            <sql allowFail=""true"">
                            alter table sp_transferRecord alter column targetShopSortName  nvarchar(50)
                            </sql>
                        </version>";
        }
    }
}
