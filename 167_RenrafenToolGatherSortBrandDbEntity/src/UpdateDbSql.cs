namespace Renrafen.Tool.GatherSortBrand.DbEntity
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
            // 挖掘到的品牌词存在基础表 sp_itemContent（随主程序的基础表结构建立），
            // 没有要升级的版本。
            string sql = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>";

            sql += "</root>";

            return sql;
        }
    }
}
