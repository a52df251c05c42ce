/*
 * Validates JinGua shops with only the shared base checks: required account and name, name length,
 * and duplicate account or name. No platform call is made.
 */
using Renrafen.ToolBox.Service;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Business.Service.Shop
{
    class ShopJinGuaService : ShopService, IShopJinGuaService
    {
         public ShopJinGuaService(IShopSetDao shopSetDao)
            : base(shopSetDao)
        {
        }

        /// <summary>
        /// 检查网店信息是否有效
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public string CheckShop(ShopViewEntity shop)
        {
            return CheckDefault(shop);
        }
    }
}
