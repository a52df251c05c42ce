/*
 * Fetches one shop's item groups through the QuaveZa service and turns each tag in the JSON body
 * into a one-level category record. The records go to the shop DAO's SaveShopSort under the shop
 * id. The DAO comes from ObjectGetter once, in the private constructor of the single instance that
 * GetInstance returns. A null, error or empty response is logged and returns before any save.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using ObdeBex.Request.Category;
using ObdeBex.Response.Category;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using App.ShopDao;

namespace ShopCaching.ShopData
{
    /// <summary>
    /// 有赞店铺（Sysid 22）的店铺分类同步：取店铺的商品分组（kdt.itemcategories.tags.get），
    /// 替换本地保存的店铺分类。One shared instance, created when the type loads.
    /// </summary>
    class ShopDataAccess
    {
        static ShopDataAccess instance = new ShopDataAccess();
        IShopBaseDataDao shopDao = null;

        ShopDataAccess()
        {
            shopDao = ObjectGetter.GetDao<IShopBaseDataDao>();
        }

        public static ShopDataAccess GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// 同步店铺分类。A failed call is logged and leaves the stored categories as they are.
        /// </summary>
        public void SaveShop(Sys_shop o)
        {
            Services.QuaveZa.IQuaveZaService service = ObjectGetter.GetService<Services.QuaveZa.IQuaveZaService>();
            ItemCategoriesTagsResponse response = service.GetItemCategoriesTags(new ItemCategoriesTagsRequest(), o.Id);
            if (response == null || response.IsError || string.IsNullOrEmpty(response.Body))
            {
                Log.WriteLog("有赞店铺" + o.Name + "获取商品分组失败");
                return;
            }

            List<Sys_shopSort> shopSorts = new List<Sys_shopSort>();
            // If the body has no response.tags, tags is null and an empty list is still saved.
            // Body text that is not JSON makes JObject.Parse throw, and nothing here catches it.
            JToken tags = JObject.Parse(response.Body).SelectToken("response.tags");
            if (tags != null)
            {
                foreach (JToken tag in tags)
                {
                    Sys_shopSort shopSort = new Sys_shopSort();
                    // The tag id is both the API key and the in-shop key; a tag without an id
                    // gives null for both.
                    shopSort.Apikey = (string)tag["id"];
                    shopSort.Keyinshop = (string)tag["id"];
                    shopSort.Isdelete = 0;
                    shopSort.Isupload = 1;
                    shopSort.Modifydate = DateTime.Now;
                    // 有赞的商品分组只有一级
                    shopSort.Parentid = 0;
                    shopSort.Sortlevels = 1;
                    shopSort.Shopid = o.Id;
                    shopSort.Sortname = (string)tag["name"];
                    shopSort.Synchstate = 1;
                    shopSorts.Add(shopSort);
                }
            }
            // Runs for every successful response, including one with no tags, so the list handed
            // over may be empty.
            shopDao.SaveShopSort(shopSorts, o.Id);
        }
    }
}
