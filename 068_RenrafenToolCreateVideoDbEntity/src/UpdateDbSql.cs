namespace Renrafen.Tool.CreateVideo.DbEntity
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
            // The script is an XML document; the root element must stay open until every update
            // statement has been appended, so new entries go between this line and the closing
            // tag.
            string sql = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>";



            // With nothing appended the result is a root element with no children, which callers
            // receive as an update script containing no statements.
            sql += "</root>";


            return sql;
        }
    }
}
