/*
 * Pulls a shop's picture categories, delivery templates and seller categories from the TOP
 * platform and stores each set through the shop data DAO. A single instance is built in the static
 * constructor and shared through GetInstance, and the DAO is fetched once. Each sync method builds
 * its own request and checks IsError. On success it maps the returned list to local entities and
 * saves them; on failure it logs SubErrMsg. When mode equals a configured value, the shop-specific
 * client or lookup is used in place of the default one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Top.Api;
using Top.Api.Util;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using ShopApi;
using ShopClients;

namespace TaobaoShopSync
{
    internal partial class ShopSyncService
    {
        private static ShopSyncService instance;
        private App.ShopDao.IShopBaseDataDao shopDao;

        private ShopSyncService()
        {
            shopDao = null;

            shopDao = ObjectGetter.GetDao<App.ShopDao.IShopBaseDataDao>();
        }

        static ShopSyncService()
        {
            // The static constructor runs once before the type is first used, so GetInstance
            // always returns this same instance.
            instance = new ShopSyncService();
        }

        public static ShopSyncService GetInstance()
        {
            return instance;
        }

        public void SyncShop(Sys_shop shop, string mode)
        {
            // A null shop throws here, outside the try blocks of the steps. The steps run in a
            // fixed order, and each one catches and logs its own exceptions, so a failure in one
            // does not stop the next.
            int shopId = shop.Id;
            SyncPictureCategories(shopId, mode);
            SyncShopShipping(shopId, mode);
            SyncShopSorts(shop, mode);
        }

        public void SyncShopDefault(Sys_shop shop)
        {
            int shopId = shop.Id;
            // An empty mode never matches the configured value, so every step uses its default
            // client or lookup.
            SyncPictureCategories(shopId, "");
            SyncShopShipping(shopId, "");
            SyncShopSorts(shop, "");
        }

        public void SyncShopSorts(Sys_shop shop, string mode)
        {
            try
            {
                int shopId = shop.Id;
                // The default client is always built first and is replaced only when mode matches
                // the configured value.
                ShopClient client = ClientFactory.CreateDefaultClient(shopId, false);

                if (!String.IsNullOrEmpty(mode) && mode == Resources2.StringTable.GetText2(54968))
                {
                    client = ClientFactory.CreateShopClient(shopId);
                }

                SellercatsListGetRequest request = new SellercatsListGetRequest();
                request.Nick = shop.Username;
                SellercatsListGetResponse response = client.ExecuteRequest(request);
                if (!response.IsError)
                {
                    IList<Sys_shopSort> sorts = new List<Sys_shopSort>();
                    Sys_shopSort sort = null;
                    List<SellerCat> sellerCats = response.SellerCats;
                    // A successful response with no categories still reaches SaveShopSort, with an
                    // empty list.
                    if (sellerCats != null && sellerCats.Count > 0)
                    {
                        foreach (SellerCat sellerCat in sellerCats)
                        {
                            sort = new Sys_shopSort();
                            sort.Apikey = sellerCat.Cid.ToString();
                            sort.Crtdate = DateTime.Now;
                            sort.Isdelete = 0;
                            sort.Isupload = 1;
                            // Apikey and Keyinshop both hold the category id as text.
                            sort.Keyinshop = sellerCat.Cid.ToString();
                            sort.Modifydate = DateTime.Now;
                            sort.Parent = null;
                            // Every row is stored at level 1 with no parent object or path; the
                            // hierarchy survives only through Parentid, copied from ParentCid.
                            sort.Parentid = (int)sellerCat.ParentCid;
                            sort.Path = null;
                            sort.Shopid = shopId;
                            sort.Sortlevels = 1;
                            sort.Sortname = sellerCat.Name;
                            sort.Synchstate = 1;
                            sort.Uploadfailmsg = null;
                            sorts.Add(sort);
                        }
                    }
                    shopDao.SaveShopSort(sorts, shopId);
                }
                else
                {
                    // On failure this method does not call the DAO, so nothing is saved for this
                    // shop.
                    Log.WriteLog(Resources2.StringTable.GetText2(47850) + response.SubErrMsg);
                }
            }
            catch (Exception ex)
            {
                // Any exception from building the client, making the call or saving is logged here
                // and not rethrown.
                Log.WriteLog(Resources2.StringTable.GetText2(56078), ex);
            }
        }

        public void SyncShopShipping(int shopId, string mode)
        {
            try
            {
                ShopClient client = ClientFactory.CreateDefaultClient(shopId, false);
                if (!String.IsNullOrEmpty(mode) && mode == Resources2.StringTable.GetText2(54968))
                {
                    client = ClientFactory.CreateShopClient(shopId);
                }

                DeliveryTemplatesGetRequest request = new DeliveryTemplatesGetRequest();
                request.Fields = Resources2.StringTable.GetText2(56106);
                DeliveryTemplatesGetResponse response = client.ExecuteRequest(request);

                if (!response.IsError)
                {
                    IList<Sys_shopShip> ships = new List<Sys_shopShip>();
                    Sys_shopShip ship = null;
                    List<DeliveryTemplate> templates = response.DeliveryTemplates;
                    if (templates != null && templates.Count > 0)
                    {
                        foreach (DeliveryTemplate template in templates)
                        {
                            ship = new Sys_shopShip();
                            ship.Name = template.Name;
                            ship.Shopid = shopId;
                            // The template id becomes the key, and the template's
                            // supported-options text goes into Remark.
                            ship.Keys = template.TemplateId.ToString();
                            ship.Remark = template.Supports;
                            ship.Synchstate = 1;
                            ship.Modifydate = DateTime.Now;
                            ships.Add(ship);
                        }
                    }
                    // As with categories, a successful empty result still calls SaveShopShip with
                    // an empty list.
                    shopDao.SaveShopShip(ships, shopId);
                }
                else
                {
                    Log.WriteLog(Resources2.StringTable.GetText2(56160) + response.SubErrMsg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(Resources2.StringTable.GetText2(56190), ex);
            }
        }

        public void SyncPictureCategories(int shopId, string mode)
        {
            try
            {
                PictureCategoryGetRequest request = new PictureCategoryGetRequest();
                // The default lookup always runs. When mode matches, a second call replaces its
                // response, so that mode makes two platform calls.
                PictureCategoryGetResponse response = ToolServer.Taobao.Picture.GetPictureCategory(request, shopId);

                if (!String.IsNullOrEmpty(mode) && mode == Resources2.StringTable.GetText2(54968))
                {
                    response = ToolServer.Taobao.Picture.GetPictureCategoryByBt(request, shopId);
                }

                if (!response.IsError)
                {
                    IList<Sys_pictureCategory> categories = new List<Sys_pictureCategory>();
                    Sys_pictureCategory category = null;
                    List<PictureCategory> pictureCategories = response.PictureCategories;

                    if (pictureCategories != null && pictureCategories.Count > 0)
                    {
                        foreach (PictureCategory pictureCategory in pictureCategories)
                        {
                            category = new Sys_pictureCategory();
                            category.Categoryid = pictureCategory.PictureCategoryId.ToString();
                            category.Categoryname = pictureCategory.PictureCategoryName;
                            category.Categoryparentid = pictureCategory.ParentId.ToString();
                            category.Shopid = shopId;
                            // Every category gets photo-space type 1, whatever the response holds.
                            category.Photospacetype = 1;

                            categories.Add(category);
                        }
                    }
                    // Reached on any successful response, even when the list is empty.
                    shopDao.SavePictureCategory(categories, shopId);
                }
                else
                {
                    Log.WriteLog(Resources2.StringTable.GetText2(56222) + response.SubErrMsg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(Resources2.StringTable.GetText2(56246), ex);
            }
        }
    }
}
