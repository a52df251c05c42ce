/*
 * Validates a QQ shop entry before it is saved. The shared default checks from the base
 * ShopService run first and return early on failure; only then must the account convert to a long
 * greater than 0. That message is returned and is also written onto the entity, with no field
 * name, when the entity holds no error yet.
 */
using System;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.Service;
using Renrafen.ToolBox.IDao;


namespace Renrafen.ToolBox.Business.Service.Shop
{
   internal class ShopQQService:ShopService, IShopQQService
    {
        public ShopQQService(IShopSetDao shopSetDao) : base(shopSetDao) { }
        public string CheckShop(ShopViewEntity shop)
        {
            string errInfo = this.CheckDefault(shop);
            if (!string.IsNullOrEmpty(errInfo))
            {
                return errInfo;
            }
            errInfo = CheckQQShop(shop);
            object o=null;
            if (!String.IsNullOrEmpty(errInfo) && String.IsNullOrEmpty(shop.GetError(out o)))
            {
                shop.SetErrInfo(errInfo, null);
            }
            return errInfo;
        }
        private string CheckQQShop(ShopViewEntity shop)
        {
            string checkFlag = string.Empty;
            if (DataConvert.ToLong( shop.Acount) <= 0)
            {
                return "网店QQ号必须是大于0的整数（请不要写成全角的数字）";
            }
            return checkFlag;
        }
    }
}
