/*
 * Adds the shop base-data sync entry point, which passes the shop straight to SyncShopDefault.
 */
using Renrafen.ToolBox.DbEntity;

namespace TaobaoShopSync
{
    internal partial class ShopSyncService
    {
        /// <summary>
        /// 同步店铺的基础数据（图片空间分类、运费模板、店铺分类），都用默认客户端。
        /// </summary>
        public void SyncShopBaseData(Sys_shop shop)
        {
            SyncShopDefault(shop);
        }
    }
}
