/*
 * Supplies the tool's database update script as an XML string, which here is only the declaration
 * and an empty root element.
 */
namespace Renrafen.Tool.UploadOneKey.DbEntity
{
    /// <summary>
    /// 数据库更新SQL
    /// </summary>
    public static class UpdateDbSql
    {
        /// <summary>
        /// 初始化数据库：一键上传只用公共表（sp_waitDownloadItem、sp_item、operationData、historydata 等，
        /// 新建数据库时已建好），没有要更新的版本
        /// </summary>
        /// <returns></returns>
        public static string GetUpdateSql()
        {
            string sql = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>";

            // Nothing is added between the tags, so the root element has no children.
            sql += "</root>";

            return sql;
        }
    }
}
