/*
 * Validates a Pinju shop entry with only the shared default checks of the base ShopService,
 * returning their error text, or an empty string when they pass.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Service
{
   internal class ShopPinjuService:ShopService,IShopPinjuService
    {

       public ShopPinjuService(IShopSetDao shopSetDao) : base(shopSetDao) 
       {
       }

        public string CheckShop(ShopViewEntity shop)
        {
            string err = this.CheckDefault(shop);
            if (!string.IsNullOrEmpty(err))
            {
                return err;
            }
            return string.Empty;
        }
    }
}
