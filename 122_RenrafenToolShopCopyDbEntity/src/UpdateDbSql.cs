/*
 * Builds the schema upgrade script as one XML string. A root element holds a version element for
 * each release, and each version element holds sql statements that are all marked
 * allowFail="true". GetUpdateSql concatenates the sixteen version fragments in ascending version
 * order, regardless of the order the private methods are declared in. The output order matters for
 * later steps that depend on earlier ones: 1.00.37 adds sp_item.weight before 1.00.38 changes its
 * type, and 1.00.17 creates sp_foodSecurity before 1.00.54 adds a column to it.
 */
namespace Renrafen.Tool.ShopCopy.DbEntity
{
    public static class UpdateDbSql
    {
        public static string GetUpdateSql()
        {
            // The string is rebuilt on every call and is never cached. The XML declaration and the
            // opening root tag must come first, and the closing tag must come last, or the result
            // is not well-formed XML.
            string result = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>";
            // The call order here sets the version order in the output, from 1.00.11 up to
            // 1.00.93. A new version must be appended here as well as written as a method, or it
            // never reaches the script.
            result += GetUpdateSqlOf10011();
            result += GetUpdateSqlOf10013();
            result += GetUpdateSqlOf10014();
            result += GetUpdateSqlOf10017();
            result += GetUpdateSqlOf10034();
            result += GetUpdateSqlOf10037();
            result += GetUpdateSqlOf10038();
            result += GetUpdateSqlOf10041();
            result += GetUpdateSqlOf10042();
            result += GetUpdateSqlOf10046();
            result += GetUpdateSqlOf10050();
            result += GetUpdateSqlOf10054();
            result += GetUpdateSqlOf10059();
            result += GetUpdateSqlOf10063();
            result += GetUpdateSqlOf10092();
            result += GetUpdateSqlOf10093();
            result += "</root>";
            return result;
        }

        //升级到1.00.93版本：来源店铺商品表（sp_itemList，其他工具已建时只加 state 列）；清空数据时按 sszgusername 删除 OperationData，加上此列
        static string GetUpdateSqlOf10093()
        {
            // In a verbatim string a doubled quote yields one quote, so value=""1.00.93"" becomes
            // value="1.00.93"; the indentation and line breaks stay inside the SQL text. Both
            // cases are covered here: where sp_itemList already exists, the CREATE fails and the
            // ALTER adds state, and where the CREATE succeeds, state already exists and the ALTER
            // fails instead. The OperationData column is a separate statement, so it carries its
            // own allowFail flag.
            string result = @"<version value=""1.00.93"">
                            <sql allowFail=""true"">
                            CREATE TABLE [sp_itemList](
                            [id] [int] IDENTITY(1,1) NOT NULL,
                            [detailurl] [nvarchar](500) NULL,
                            [sysid] [int] NULL,
                            [onlinekey] [nvarchar](100) NULL,
                            [name] [nvarchar](255) NULL,
                            [state] [int] NULL,
                            [modifytime] [datetime] NULL,
                            [sszgusername] [nvarchar](100) NULL,
                            CONSTRAINT [PK_sp_itemList] PRIMARY KEY ([id])
                            )
                            </sql>
                            <sql allowFail=""true"">
                            alter table sp_itemList add state int
                            </sql>
                            <sql allowFail=""true"">
                            alter table OperationData add sszgusername nvarchar(100)
                            </sql>
                        </version>";
            return result;
        }

        //升级到1.00.92版本
        static string GetUpdateSqlOf10092()
        {
            // Sets sp_itemContent.faultreason to ntext.
            string result = @"<version value=""1.00.92"">
                            <sql allowFail=""true"">
                            alter table sp_itemContent alter column faultreason ntext
                            </sql>
                        </version>";
            return result;
        }
        //升级到1.00.63版本
        static string GetUpdateSqlOf10063()
        {
            // Adds TaskId with a default of 0. In SQL Server, adding a nullable column with a
            // default and no WITH VALUES leaves existing rows NULL, and only new inserts get 0.
            string result = @"<version value=""1.00.63"">
                            <sql allowFail=""true"">
                             alter table Sp_waitDownloadItem add TaskId int default(0)
                            </sql>
                        </version>";
            return result;
        }
        //升级到1.00.59版本
        static string GetUpdateSqlOf10059()
        {
            // Adds a nullable picUrl to sp_property, the same width that 1.00.42 gives its name
            // column.
            string result = @"<version value=""1.00.59"">
                            <sql allowFail=""true"">
                             alter table sp_property add picUrl nvarchar(250)	null
                            </sql>
                        </version>";
            return result;
        }
        //升级到1.00.54版本
        static string GetUpdateSqlOf10054()
        {
            // The two columns go to different tables and sit in separate sql elements, each with
            // its own allowFail flag. sp_foodSecurity is the table created in 1.00.17, which comes
            // earlier in the output.
            string result = @"<version value=""1.00.54"">
                            <sql allowFail=""true"">
                             alter table sp_item add sellPoint  nvarchar(150)
                            </sql>
                            <sql allowFail=""true"">
                             alter table sp_foodSecurity add healthProductNo nvarchar(100)
                            </sql>
                        </version>";
            return result;
        }
        //升级到1.00.50版本
        static string GetUpdateSqlOf10050()
        {
            // Adds barcode at the same nvarchar(50) width to both the item and its sell
            // properties.
            string result = @"<version value=""1.00.50"">
                            <sql allowFail=""true"">
                             alter table sp_item add barcode nvarchar(50)
                            </sql>
                            <sql allowFail=""true"">
                             alter table sp_sellProperty add barcode nvarchar(50)
                            </sql>
                        </version>";
            return result;
        }
        //升级到1.00.46版本
        static string GetUpdateSqlOf10046()
        {
            // Adds wirelessdesc to sp_itemContent as ntext.
            string result = @"<version value=""1.00.46"">
                            <sql allowFail=""true"">
                            alter table sp_itemContent add wirelessdesc ntext
                            </sql>
                        </version>";
            return result;
        }
        //升级到1.00.42版本
        static string GetUpdateSqlOf10042()
        {
            // Sets sp_property.name to nvarchar(250).
            string result = @"<version value=""1.00.42"">
                            <sql allowFail=""true"">
                            alter table sp_property alter column name nvarchar(250)
                            </sql>
                        </version>";
            return result;
        }
        //升级到1.00.41版本
        static string GetUpdateSqlOf10041()
        {
            // Seven single-column additions across four tables, each in its own sql element.
            string result = @"<version value=""1.00.41"">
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
            return result;
        }
        //升级到1.00.38版本
        static string GetUpdateSqlOf10038()
        {
            // Changes sp_item.weight, added as nvarchar(100) in 1.00.37, to money. Existing text
            // values that cannot convert to money make this ALTER fail, and the statement is
            // marked allowFail.
            string result = @"<version value=""1.00.38"">
                            <sql allowFail=""true"">
                            alter table sp_item alter column weight money
                            </sql>
                        </version>";
            return result;
        }
        //升级到1.00.37版本
        static string GetUpdateSqlOf10037()
        {
            // Four new sp_item columns. The weight column added here changes type in 1.00.38,
            // which therefore has to follow this version in the output.
            string result = @"<version value=""1.00.37"">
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
            return result;
        }

        //升级到1.00.34版本
        static string GetUpdateSqlOf10034()
        {
            // Creates historydata with an identity key id and a primary key constraint declared
            // inline.
            string result = @"<version value=""1.00.34"">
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
            return result;
        }
        //升级到1.00.17版本
        static string GetUpdateSqlOf10017()
        {
            // The table is created without a key, and the next statement adds the primary key on
            // id separately. If the table already exists, the CREATE fails, and the key statement
            // fails too when that constraint is already there.
            string result = @"<version value=""1.00.17"">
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
            return result;
        }


        //升级到1.00.14版本
        static string GetUpdateSqlOf10014()
        {
            // Adds picFile to custom property values and allowPic to custom properties, both
            // nullable.
            string result = @"<version value=""1.00.14"">
                            <sql allowFail=""true"">
                            alter table sp_customPropertyValue add picFile nvarchar(500) null
                            </sql>
                            <sql allowFail=""true"">
                            alter table sp_customProperty add allowPic int null
                            </sql>
                        </version>";
            return result;
        }

        //升级到1.00.11版本
        static string GetUpdateSqlOf10011()
        {
            // Sets the lengths of two text columns in sp_transferRecord.
            string result = @"<version value=""1.00.11"">
                            <sql allowFail=""true"">
                            alter table sp_transferRecord alter column sourceItemName nvarchar(255)
                            </sql>
                            <sql allowFail=""true"">
                            alter table sp_transferRecord alter column targetShopSortName  nvarchar(50)
                            </sql>
                        </version>";
            return result;
        }


        //升级到1.00.13版本
        static string GetUpdateSqlOf10013()
        {
            // In the output this runs before 1.00.93, which creates sp_itemList. On a database
            // without that table, this statement cannot succeed, and the state column is then
            // supplied by 1.00.93.
            string result = @"<version value=""1.00.13"">
                            <sql allowFail=""true"">
                                alter table sp_itemList add state int
                            </sql>
                        </version>";
            return result;
        }
    }
}
