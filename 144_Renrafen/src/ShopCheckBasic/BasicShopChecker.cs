/*
 * Shop check that relies entirely on the base class validation: CheckShop returns whatever
 * ValidateShop reports, and empty means the shop passed.
 */
using Renrafen.ToolBox.Common;
using ShopAccountContracts;
using ShopRecords;
using App.ShopChecking;
using ShopSync;
using ShopConfiguration;

namespace ShopCheckBasic
{
    internal class BasicShopChecker : ShopSyncService, IShopRecord, IAccountCheck, IServiceBase
    {
        public BasicShopChecker(IShopDao dao) : base(dao)
        {
        }

        public string CheckShop(ShopConfig cfg)
        {
            return base.ValidateShop(cfg);
        }
    }
}
