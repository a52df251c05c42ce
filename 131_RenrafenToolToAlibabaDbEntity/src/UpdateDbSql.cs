/*
 * Builds one XML document that lists database schema changes grouped by version number, each
 * version holding one or more SQL statements as text. GetUpdateSql writes an XML declaration and
 * opens a root element. It then appends the fragment from each private version method in a fixed
 * sequence and closes the root. The methods share no state and only join string literals, so every
 * call returns the same text. Every statement is tagged allowFail="true"; nothing here reads that
 * flag or runs the SQL.
 */
namespace Renrafen.Tool.ToAlibaba.DbEntity
{
    public static class UpdateDbSql
    {
        /// <summary>
        /// The version elements appear in exactly the order of the appends below. To add a version,
        /// write a new method and append its result here before the closing root tag.
        /// </summary>
        public static string GetUpdateSql()
        {
            string returnStr = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";
            returnStr += "<root>";
            returnStr += GetUpdateSqlOf10010();
            returnStr += GetUpdateSqlOf10011();
            returnStr += GetUpdateSqlOf10014();
            returnStr += GetUpdateSqlOf10017();
            returnStr += GetUpdateSqlOf10105();
            returnStr += GetUpdateSqlOf10023();
            // Closing the root last keeps every version element inside it. A fragment appended
            // after this line would give the XML a second top-level node.
            returnStr += "</root>";
            return returnStr;
        }

        private static string GetUpdateSqlOf10023()
        {
            // This is a verbatim string, so doubled quotes come out as single quotes, and the line
            // breaks and indentation stay inside the SQL text.
            string returnStr = @"<version value=""1.00.23"">
                            <sql allowFail=""true"">
                             alter table Sp_waitDownloadItem add TaskId int default(0)
                            </sql>
                        </version>";
            return returnStr;
        }

        private static string GetUpdateSqlOf10105()
        {
            string returnStr = @"<version value=""1.01.05"">
                            <sql allowFail=""true"">
                             alter table sp_property add picUrl nvarchar(250)	null
                            </sql>
                        </version>";
            return returnStr;
        }

        private static string GetUpdateSqlOf10017()
        {
            // Unlike the other versions, this statement changes the type of an existing column
            // instead of adding one.
            string returnStr = @"<version value=""1.00.17"">
                            <sql allowFail=""true"">
                            alter table sp_alibabaItem alter column subject nvarchar(100)
                            </sql>
                        </version>";
            return returnStr;
        }

        private static string GetUpdateSqlOf10014()
        {
            // One version may carry several sql elements, one per table here, and each has its own
            // allowFail flag.
            string returnStr = @"<version value=""1.00.14"">
                            <sql allowFail=""true"">
                             alter table sp_item add sellPoint  nvarchar(150)
                            </sql>
                            <sql allowFail=""true"">
                             alter table sp_foodSecurity add healthProductNo nvarchar(100)
                            </sql>
                        </version>";
            return returnStr;
        }

        private static string GetUpdateSqlOf10011()
        {
            string returnStr = @"<version value=""1.00.11"">
                            <sql allowFail=""true"">
                             alter table sp_item add barcode nvarchar(50)
                            </sql>
                            <sql allowFail=""true"">
                             alter table sp_sellProperty add barcode nvarchar(50)
                            </sql>
                        </version>";
            return returnStr;
        }

        private static string GetUpdateSqlOf10010()
        {
            string returnStr = @"<version value=""1.00.10"">
                            <sql allowFail=""true"">
                            alter table sp_itemContent add wirelessdesc ntext
                            </sql>
                            <sql allowFail=""true"">
                            alter table sp_property alter column name nvarchar(250)
                            </sql>
                        </version>";
            return returnStr;
        }
    }
}
