/*
 * Lists, describes and deletes configured shops through the injected IShopDao. DelShop removes the
 * shop from the remote user service first and deletes the local row only after that succeeds.
 * GetSysListBySys filters the system list by the requested ids, with 99 standing in for id 1. It
 * then keeps only a fixed set of ids, pairing each with its image. getShops converts stored shop
 * rows into ShopConfig objects, decrypting the stored secrets and filling title and logo from the
 * system id.
 */
using System;
using System.Collections.Generic;

using Renrafen.CommonUtil;
using Renrafen.ApiClient.Service;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using dbEntity = Renrafen.ToolBox.DbEntity;
using ShopAccountContracts;
using Services.ShopList;
using ShopConfiguration;

namespace ShopListing
{
    internal class ShopService : IShopListService, IServiceBase
    {
        /// <summary>
        /// Data access for shop rows, supplied by the caller and used for every read and delete.
        /// </summary>
        private IShopDao _dbAccess = null;

        public ShopService(IShopDao dbAccess)
        {
            _dbAccess = dbAccess;
        }

        #region 操作方法
        
        /// <summary>
        /// 删除店铺
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public void DelShop(int shopId)
        {

            // A non-positive id or an unknown shop returns silently with nothing deleted.
            if (shopId <= 0)
            {
                return;
            }

            dbEntity.Sys_shop shop = this._dbAccess.GetShopById(shopId);
            if (shop == null)
            {
                return;
            }

            // The remote delete uses the current login sequence, the shop's system id and
            // username. An error response throws its message and leaves the local row in place.
            DeleteUserShopResponse deleteUserShopResponse = UserService.DeleteUserShop(CurrentLoginUser.Sequence, shop.Sysid, shop.Username);

            if (deleteUserShopResponse.IsError)
            {
                throw new Exception(deleteUserShopResponse.ErrorMessage);
            }

            this._dbAccess.DeleteShop(shopId);
        }
        #endregion

        #region 查询店铺
        /// <summary>
        /// 查询系统列表，传入系统id时只保留这些系统
        /// </summary>
        /// <returns></returns>
        public IList<BeanWithImg> GetSysListBySys(int[] ints)
        {
            //获取系统列表
            IList<dbEntity.Sys_sysInfo> sysInfos = Renrafen.ToolBox.Tool.ToolServer.SysData.GetSysInfos();
            IList<BeanWithImg> ImgSysInfos = new List<BeanWithImg>();
            // A null or empty system list yields an empty result rather than null.
            if (sysInfos == null || sysInfos.Count <= 0)
            {
                return ImgSysInfos;
            }

            // Entries matching none of the requested ids are removed in place from the list
            // GetSysInfos returned. The i-- keeps the element that shifts into slot i from being
            // skipped.
            if (ints != null && ints.Length > 0)
            {
                int i = 0;
                for (; i < sysInfos.Count; i++)
                {
                    bool result = false;
                    int k = 0;
                    for (; k < ints.Length; k++)
                    {
                        // The exact match is tested first for each requested id. With ints {99,
                        // 1}, system 1 is renamed to 99; with {1, 99} it stays 1.
                        if (sysInfos[i].Id == ints[k])
                        {
                            result = true;
                            break;
                        }else if(sysInfos[i].Id == 1 && ints[k]==99){
                            // The entry's Id is changed in place, so the result below reports 99
                            // and loads the image for 99.
                            sysInfos[i].Id = 99;
                            result = true;
                            break;
                        }
                    }
                    if (!result)
                    {
                        sysInfos.Remove(sysInfos[i]);
                        i--;
                    }

                }
            }            

            BeanWithImg bwi = null;
            for (int i = 0; i < sysInfos.Count; i++)
            {
                
                // Only ids 1, 7, 9, 18, 20, 22, 26, 31, 43, 44 and 99 produce entries, in the
                // order of the system list.
                if (sysInfos[i].Id == 1 || sysInfos[i].Id == 7 || sysInfos[i].Id == 9 || sysInfos[i].Id == 18
                     || sysInfos[i].Id == 22 || sysInfos[i].Id == 20|| sysInfos[i].Id == 43 || sysInfos[i].Id == 99
                     || sysInfos[i].Id == 44|| sysInfos[i].Id == 31 || sysInfos[i].Id == 26)
                {
                    if ((ints==null || ints.Length==0) && sysInfos[i].Id == 8) continue;
                    bwi = new BeanWithImg();
                    bwi.Name = sysInfos[i].Name;
                    bwi.Value = sysInfos[i].Id.ToString();
                    bwi.Img = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(sysInfos[i].Id);
                    ImgSysInfos.Add(bwi);
                }                
            }

            return ImgSysInfos;
        }
        public IList<BeanWithImg> GetSysList()
        {
            // With no filter, every whitelisted system is returned and system 1 keeps its own id.
            return GetSysListBySys(null);
        }
        /// <summary>
        /// 查询所有店铺信息
        /// </summary>
        /// <returns></returns>
        public IList<ShopConfig> GetShops()
        {
            return getShops();
        }

        private IList<ShopConfig> getShops()
        {
            IList<ShopConfig> shops = new List<ShopConfig>();
            ShopConfig shop = null;

            IList<dbEntity.Sys_shop> shopList = this._dbAccess.GetShops();

            for (int i = 0; i < shopList.Count; i++)
            {
                shop = new ShopConfig();
                shop.Acount = shopList[i].Username;
                shop.AppKey = shopList[i].Appkey;
                shop.AppSecret = shopList[i].Appsecret;
                // Only system 5 stores AppSecret and AwsSecret encrypted and has them decrypted.
                // Other systems keep AppSecret as stored and leave AwsSecret unset.
                if (shopList[i].Sysid == 5)
                {
                    if (!string.IsNullOrEmpty(shop.AppSecret))
                    {
                        shop.AppSecret = RijndaelCrypt.DecryptTo(shop.AppSecret);
                    }
                    shop.AwsSecret = shopList[i].Awssecret;
                    if (!string.IsNullOrEmpty(shop.AwsSecret))
                    {
                        shop.AwsSecret = RijndaelCrypt.DecryptTo(shop.AwsSecret);
                    }
                }

                shop.AuthCode = shopList[i].Authcode;
                // AuthCode is decrypted for every system; null or empty values skip decryption and
                // are kept as they are.
                if (!string.IsNullOrEmpty(shop.AuthCode))
                {
                    shop.AuthCode = RijndaelCrypt.DecryptTo(shop.AuthCode);
                }
                shop.SetShopType(shopList[i].Remark);
                shop.SystemId = shopList[i].Sysid;
                shop.SetTimeout(shopList[i].Id);
                shop.ShopName = shopList[i].Name;
                // Logo and title are derived from the system id, and the description is always
                // blank.
                shop.SetLogo(ToolServer.GetSysImg(shopList[i].Sysid));
                shop.SetTitle(getSysNameById(shopList[i].Sysid));
                shop.SetDescription("");
                shops.Add(shop);
            }
            return shops;
        }

        /// <summary>
        /// 通过系统id得到系统名称
        /// </summary>
        /// <param name="sysid"></param>
        /// <returns></returns>
        private string getSysNameById(int sysid)
        {
            dbEntity.Sys_sysInfo sysInfo = Renrafen.ToolBox.Tool.ToolServer.SysData.GetSysInfoById(sysid);
            // An unknown system id falls back to the fixed title "淘宝" instead of failing.
            if (sysInfo == null)
            {
                return "淘宝";
            }
            return sysInfo.Name;
        }
        #endregion
    }
}
