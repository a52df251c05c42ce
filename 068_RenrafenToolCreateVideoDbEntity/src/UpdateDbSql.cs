/*
 * Builds the XML script of schema changes: a root element holding one version element per step,
 * each with sql statements marked allowFail. Version 1.00.01 creates the sp_itemList and
 * videoDetails tables whose columns the entity classes read. Version 1.00.02 adds sszgusername to
 * OperationData.
 */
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
            string sql = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>";

            // 1.00.01：来源店铺商品列表和制作视频记录表（其他工具已建 sp_itemList 时跳过）
            sql += @"<version value=""1.00.01""><sql allowFail=""true"">CREATE TABLE [sp_itemList]([id] [int] NOT NULL PRIMARY KEY, [detailurl] [nvarchar](500) NULL, [sysid] [int] NULL, [onlinekey] [nvarchar](100) NULL, [name] [nvarchar](255) NULL, [modifytime] [datetime] NULL, [sszgusername] [nvarchar](100) NULL)</sql><sql allowFail=""true"">CREATE TABLE [videoDetails]([id] [int] NOT NULL PRIMARY KEY, [itemId] [int] NULL, [name] [nvarchar](255) NULL, [videoPath] [nvarchar](500) NULL, [videoSize] [nvarchar](50) NULL, [videoLength] [nvarchar](50) NULL, [onlinekey] [nvarchar](100) NULL)</sql></version>";

            // 1.00.02：清空数据时按 sszgusername 删除 OperationData（ChooseSourcesShopDao.ClearAllData），加上此列
            sql += @"<version value=""1.00.02""><sql allowFail=""true"">alter table OperationData add sszgusername nvarchar(100)</sql></version>";


            // New version blocks go before this closing tag, after 1.00.02, so the document stays
            // well formed.
            sql += "</root>";


            return sql;
        }
    }
}
