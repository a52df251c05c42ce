/*
 * Builds the XML that lists this tool's schema update statements, grouped by version. GetUpdateSql
 * opens the document with an XML declaration and a root element, appends each version's fragment
 * and closes the root. The only fragment is version 1.00.01, which creates the step information
 * table.
 */
namespace Renrafen.Tool.SupplyOfGoods.DbEntity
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

            // A new version's fragment belongs after this call and before the closing tag;
            // anything appended after the root is closed falls outside the document element.
            sql += GetUpdateSqlOf10001();

            sql += "</root>";

            return sql;
        }

        /// <summary>
        /// 1.00.01：流程信息表（旧版本的进度，每个用户一行）
        /// </summary>
        /// <returns></returns>
        private static string GetUpdateSqlOf10001()
        {
            // The statement has no existence check, so on a database that already has the table
            // the CREATE TABLE itself fails; it is marked allowFail="true" in the XML. Every
            // column except the identity key id is nullable.
            string sql = @"<version value=""1.00.01"">
                            <sql allowFail=""true"">
                            CREATE TABLE [self_StepInfo](
                            [id] [int] IDENTITY(1,1) NOT NULL,
                            [curUserName] [nvarchar](100) NULL,
                            [progressStep] [int] NULL,
                            [sourceSys] [int] NULL,
                            [sourceFileName] [nvarchar](500) NULL,
                            [sourcePhotoPath] [nvarchar](500) NULL,
                            [sourceFileRecordCnt] [int] NULL,
                            [importSuccessCnt] [int] NULL,
                            [importFailureCnt] [int] NULL,
                            [tranSortSuccessCnt] [int] NULL,
                            [tranSortFailureCnt] [int] NULL,
                            [tranDetailSuccessCnt] [int] NULL,
                            [tranDetailFailureCnt] [int] NULL,
                            [exportSys] [int] NULL,
                            [exportFileName] [nvarchar](500) NULL,
                            [exportPhotoPath] [nvarchar](500) NULL,
                            [exportSuccessCnt] [int] NULL,
                            [exportFailureCnt] [int] NULL,
                            [state] [int] NULL,
                            [shopId] [int] NULL,
                            [shopName] [nvarchar](100) NULL,
                            CONSTRAINT [PK_self_StepInfo] PRIMARY KEY ([id])
                            )
                            </sql>
                            </version>";

            return sql;
        }
    }
}
