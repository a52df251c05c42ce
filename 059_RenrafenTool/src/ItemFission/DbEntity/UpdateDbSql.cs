/*
 * Builds the database update script as an XML string: a root element holding one version element,
 * which lists SQL statements to run. GetUpdateSql writes the XML header and root tags and inserts
 * the 1.14.07 block between them.
 */
namespace Renrafen.Tool.ItemFission.DbEntity
{
    public static class UpdateDbSql
    {
        public static string GetUpdateSql()
        {
            string sql = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>";
            // The version block must go between the opening and closing root tags so the result
            // stays a single-root XML document.
            sql += GetUpdateSqlOf11407();
            sql += "</root>";
            return sql;
        }
        private static string GetUpdateSqlOf11407()
        {
            // Each sql element alters one sp_property column and carries allowFail="true".
            string sql = @"<version value=""1.14.07"">
                            <sql allowFail=""true"">
                            alter table sp_property alter column name nvarchar(250)
                            </sql>
                            <sql allowFail=""true"">
                            alter table sp_property alter column value ntext
                            </sql>
                        </version>";
            return sql;
        }
    }
}
