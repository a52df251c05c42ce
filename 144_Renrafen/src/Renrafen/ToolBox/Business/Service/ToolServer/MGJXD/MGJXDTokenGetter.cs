/*
 * Returns a shop's decrypted auth code for MGJXD calls. The shop DAO is fetched lazily on first
 * use and kept in a static field for all later calls.
 */
using ShopAccountContracts;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Business.Service.ToolServer.MGJXD
{
    /// <summary>
    /// 蘑菇街小店店铺（Sysid 44）的授权码：店铺记录里加密保存的授权码，每次取时解密。
    /// </summary>
    public static class MGJXDTokenGetter
    {
        private static IShopDao shopDao;

        /// <summary>
        /// 取店铺的授权码；店铺不存在、不是蘑菇街小店店铺或没有授权码时为空串。
        /// </summary>
        public static string GetAuthcode(int shopId)
        {
            if (shopDao == null)
            {
                shopDao = ObjectGetter.GetDao<IShopDao>();
            }
            Sys_shop shop = shopDao.GetShopById(shopId);
            // Because of the Sysid check, a valid shop id from another platform, MGJ included,
            // gives an empty string.
            if (shop == null || shop.Sysid != 44 || string.IsNullOrEmpty(shop.Authcode))
            {
                return string.Empty;
            }
            return RijndaelCrypt.DecryptTo(shop.Authcode);
        }
    }
}
