/*
 * Accepts a shop configuration on the inherited ValidateShop check alone, with no remote call, and
 * passes its error text back unchanged (empty on success).
 */
using App.ShopChecking;
using ShopAccountContracts;
using ShopConfiguration;
using ShopSync;
using Renrafen.ToolBox.Common;
using ShopCheckPolicies;

namespace PassThroughShopValidation
{
    internal class PassThroughShopChecker : ShopSyncService, IShopCheckPolicy, IAccountCheck, Renrafen.ToolBox.Common.IServiceBase
    {
        private ShopConfig m_Shop = null;

        public PassThroughShopChecker(IShopDao o)
            : base(o)
        {
            m_Shop = null;
        }

        public string CheckShop(ShopConfig o)
        {
            string err = ValidateShop(o);
            return err;
        }
    }
}
