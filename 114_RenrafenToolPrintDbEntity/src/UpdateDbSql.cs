/*
 * Builds XML text for database update scripts. GetUpdateSql returns a document whose root element
 * holds no version entries, and a private helper returns one version element carrying a single SQL
 * statement.
 */
using System.Data.SqlClient;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.Print.DbEntity
{
    /// <summary>
    /// 数据更新脚本
    /// </summary>
    public static class UpdateDbSql
    {
        /// <summary>
        /// 获取数据库更新文件的内容
        /// </summary>
        /// <returns></returns>
        public static string GetUpdateSql()
        {
            // Opens with the XML declaration and the root tag; closing the root right after leaves
            // it empty.
            string result = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>";

            result += "</root>";

            return result;
        }

        /// <summary>
        /// 获取1.01.08之前的版本的更新内容
        /// </summary>
        /// <returns></returns>
        private static string GetUpdateSqlOf10108()
        {
            string sql = @"<version value=""1.01.08"">
                            <sql allowFail=""true"">
                             alter table Sp_waitDownloadItem add TaskId int default(0)
                            </sql>
                        </version>";

            return sql;
        }
    }
}
