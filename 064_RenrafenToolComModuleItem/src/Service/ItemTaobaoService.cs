/*
 * Builds an item's detail view from stored rows and turns an edited view back into table rows for
 * saving. GetItemDetail gathers the shop, base info with pictures, content, plain and sale
 * properties, sale property values and food safety data into one ItemTaobaoViewEntity.
 * CreateTestItem and UpdateItem both pass the view through GetItemTaobaoTablesInfo before handing
 * it to the dao. On the way back, local picture files are sent through ImageOperator.TransPicture,
 * and the returned paths replace the originals. The online key taken from the first picture path
 * that yields one is used for every picture and property value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.IDao;
using Renrafen.Tool.ComModule.Item.IService;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity.QueryEntity;
using System.Web;

namespace Renrafen.Tool.ComModule.Item.Service
{
    /// <summary>
    /// 淘宝商品Service类
    /// </summary>
    class ItemTaobaoService : CommonBaseService, IItemTaobaoService
    {
        /// <summary>
        /// Data access for every read and write in this service; set once in the constructor and
        /// registered with the base service.
        /// </summary>
        private IItemTaobaoDao _dao;
        /// <summary>
        /// Used only by GetRealValue to transfer property images; GetSpItem and GetSpPicturesList
        /// create their own ImageOperator.
        /// </summary>
        private ImageOperator _imageOperator;

        /// <summary>
        /// The dao must be non-null, because every public method calls it directly.
        /// </summary>
        public ItemTaobaoService(IItemTaobaoDao dao)
        {
            _dao = dao;
            RegisterDao(_dao);
            _imageOperator = new ImageOperator();
        }

        /// <summary>
        /// 获取商品详情
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public ItemTaobaoViewEntity GetItemDetail(int itemId)
        {
            // Each part of the view is read from the dao independently by item id, so a missing
            // part leaves only that property null or empty.
            ItemTaobaoViewEntity viewEntity = new ItemTaobaoViewEntity();
            viewEntity.SysShop = _dao.GetSysShop(itemId);

            viewEntity.BaseInfoTaobaoViewEntity = GetBaseInfoTaobaoViewEntity(itemId);
            viewEntity.Content = _dao.GetContent(itemId);

            PropertyTaobaoViewEntity propertyTaobaoViewEntity = new PropertyTaobaoViewEntity();
            SellPropertyTaobaoViewEntity sellPropertyTaobaoViewEntity = new SellPropertyTaobaoViewEntity();

            // The same sort id is stored on both the property and sale property entities so either
            // editor can resolve the category.
            int syssortId = _dao.GetSysSortId(itemId);

            List<PropertyItem> propertyList = null;
            List<PropertyItem> sellPropertyList = null;
            // Splits the stored property rows in one pass; both out lists come back non-null, even
            // when the item has no properties.
            GetPropertyAndSellPropertyList(itemId, out propertyList, out sellPropertyList);

            propertyTaobaoViewEntity.SysSortId = syssortId;
            propertyTaobaoViewEntity.PropertyList = propertyList;

            sellPropertyTaobaoViewEntity.SysSortId = syssortId;
            sellPropertyTaobaoViewEntity.SellPropertyList = sellPropertyList;
            // Null when the item has no sale property value rows, not an empty list.
            sellPropertyTaobaoViewEntity.SellPropertyValueList = GetSellPropertyValueList(itemId);

            viewEntity.PropertyTaobaoViewEntity = propertyTaobaoViewEntity;
            viewEntity.SellPropertyTaobaoViewEntity = sellPropertyTaobaoViewEntity;

            viewEntity.FoodSecurity = _dao.GetFoodSecurity(itemId);
            return viewEntity;
        }

        /// <summary>
        /// 获取基本信息实体
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        private BaseInfoTaobaoViewEntity GetBaseInfoTaobaoViewEntity(int itemId)
        {
            BaseInfoTaobaoViewEntity entity = new BaseInfoTaobaoViewEntity();
            // PictureInfoList stays null when the item has no picture rows, and
            // GetItemTaobaoTablesInfo handles that case.
            entity.Sp_item = _dao.GetItem(itemId);
            IList<Sp_pictures> spPictureList = _dao.GetSpPicturesList(itemId);
            if (spPictureList != null && spPictureList.Count > 0)
            {
                List<PictureInfo> infoList = new List<PictureInfo>();
                PictureInfo info = null;
                foreach (Sp_pictures spPicture in spPictureList)
                {
                    info = new PictureInfo();
                    info.Id = spPicture.Id;
                    // Stored paths are relative, so they are joined to the application folder; for
                    // example, Localpath "img\1.jpg" becomes StartupPath + "\img\1.jpg".
                    info.FullPath = Application.StartupPath + "\\" + spPicture.Localpath;
                    // Keys is stored as text and converted to a long here.
                    info.PicKey = DataConvert.ToLong(spPicture.Keys);
                    info.PicIndex = spPicture.Picindex;
                    infoList.Add(info);
                }
                entity.PictureInfoList = infoList;
            }
            return entity;
        }

        /// <summary>
        /// 获取属性和销售属性列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="propertyList"></param>
        /// <param name="sellPropertyList"></param>
        private void GetPropertyAndSellPropertyList(int itemId, out List<PropertyItem> propertyList, out List<PropertyItem> sellPropertyList)
        {
            // The lists are created before the empty check so callers never receive null.
            propertyList = new List<PropertyItem>();
            PropertyItem property = null;
            sellPropertyList = new List<PropertyItem>();
            PropertyItem sellProperty = null;
            IList<Sp_property> spPropertyList = _dao.GetSpPropertyList(itemId);
            if (spPropertyList == null || spPropertyList.Count <= 0)
            {
                return;
            }

            foreach (Sp_property sp_property in spPropertyList)
            {
                // Only the value 1 marks a sale property; every other value, including 0, falls
                // through to the plain property list.
                if (sp_property.Issellpro == 1)//是销售属性
                {
                    sellProperty = new PropertyItem();
                    sellProperty.Name = sp_property.Name;
                    sellProperty.PropertyId = sp_property.Propertyid;
                    sellProperty.Value = sp_property.Value;
                    sellProperty.Aliasname = sp_property.Aliasname;
                    // Alias and picture are copied only for sale properties; plain properties
                    // carry just name, id and value.
                    sellProperty.PicFile = sp_property.PicUrl;
                    sellPropertyList.Add(sellProperty);
                }
                else//不是销售属性
                {
                    property = new PropertyItem();
                    property.Name = sp_property.Name;
                    property.PropertyId = sp_property.Propertyid;
                    property.Value = sp_property.Value;
                    propertyList.Add(property);
                }
            }
        }

        /// <summary>
        /// 获取销售属性值列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        private List<SellPropertyItem> GetSellPropertyValueList(int itemId)
        {
            // Each row is one sale combination, carrying its code, stock count, price, property
            // info, remark and barcode.
            IList<Sp_sellProperty> spSellPropertyList = _dao.GetSpSellPropertyList(itemId);
            if (spSellPropertyList == null || spSellPropertyList.Count <= 0)
            {
                return null;
            }

            List<SellPropertyItem> sellPropertyItemList = new List<SellPropertyItem>();
            SellPropertyItem sellPropertyItem = null;
            foreach (Sp_sellProperty spSellProperty in spSellPropertyList)
            {
                sellPropertyItem = new SellPropertyItem();
                sellPropertyItem.Code = spSellProperty.Code;
                sellPropertyItem.Nums = spSellProperty.Nums;
                sellPropertyItem.Price = spSellProperty.Price;
                sellPropertyItem.SellProInfos = spSellProperty.Sellproinfos;
                sellPropertyItem.Remark = spSellProperty.Remark;
                sellPropertyItem.BarCode = spSellProperty.Barcode;
                sellPropertyItemList.Add(sellPropertyItem);
            }
            return sellPropertyItemList;
        }

        /// <summary>
        /// 创建测试商品
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <returns></returns>
        public int CreateTestItem(ItemTaobaoViewEntity viewEntity)
        {
            // Converts the edited view into table rows, uploading pictures as needed, and returns
            // the dao's result for the new test item.
            ItemTaobaoTablesInfo info = GetItemTaobaoTablesInfo(viewEntity);
            return _dao.CreateTestItem(info);
        }

        /// <summary>
        /// 删除测试商品数据和图片文件夹
        /// </summary>
        /// <param name="testItemId"></param>
        public void DeleteTestItem(int testItemId)
        {
            // Deleting is left entirely to the dao; no local files are touched here.
            _dao.DeleteTestItem(testItemId);
        }

        /// <summary>
        /// 获取在线key
        /// </summary>
        /// <returns></returns>
        private string GetOnlineKey(PictureInfo pictureInfo)
        {
            // Returns an empty string whenever no key can be cut from the path; callers treat
            // empty as "not online".
            string onlineKey = string.Empty;

            if (pictureInfo != null && pictureInfo.FullPath != null)
            {
                // Looks for the tool code as a whole folder name in a backslash path first, then
                // in a forward slash path. For example, with ToolCode "TC", "C:\app\TC\abc\1.jpg"
                // yields "abc", and "C:\app\TC\a\b\1.jpg" yields "a\b".
                string compareStr = "\\" + ToolCode + "\\";
                // The match must start after position 0, so a path that begins with the separator
                // and tool code yields no key.
                if (pictureInfo.FullPath.IndexOf(compareStr, StringComparison.OrdinalIgnoreCase) > 0)
                {
                    int startIndex = pictureInfo.FullPath.IndexOf(compareStr, StringComparison.OrdinalIgnoreCase) + compareStr.Length;
                    int endIndex = pictureInfo.FullPath.LastIndexOf("\\");
                    // If the file sits directly in the tool code folder, start and end meet and no
                    // key is produced.
                    if (endIndex > startIndex)
                    {
                        onlineKey = pictureInfo.FullPath.Substring(startIndex, endIndex - startIndex);
                    }
                }
                else
                {
                    // The forward slash form is tried only when no backslash match was found after
                    // position 0.
                    compareStr = "/" + ToolCode + "/";
                    if (pictureInfo.FullPath.IndexOf(compareStr, StringComparison.OrdinalIgnoreCase) > 0)
                    {
                        int startIndex = pictureInfo.FullPath.IndexOf(compareStr, StringComparison.OrdinalIgnoreCase) + compareStr.Length;
                        int endIndex = pictureInfo.FullPath.LastIndexOf("/");
                        if (endIndex > startIndex)
                        {
                            onlineKey = pictureInfo.FullPath.Substring(startIndex, endIndex - startIndex);
                        }
                    }
                }
            }
            return onlineKey;
        }
        /// <summary>
        /// Scans the pictures in list order and stops at the first that yields a non-empty key;
        /// returns empty for a null entity or an empty picture list.
        /// </summary>
        private string GetOnlineKey(BaseInfoTaobaoViewEntity baseInfoTaobaoViewEntity)
        {
            if (baseInfoTaobaoViewEntity == null)
            {
                return string.Empty;
            }

            string onlineKey = string.Empty;
            if (baseInfoTaobaoViewEntity.PictureInfoList != null && baseInfoTaobaoViewEntity.PictureInfoList.Count > 0)
            {
                PictureInfo pictureInfo = null;
                for (int i = 0; i < baseInfoTaobaoViewEntity.PictureInfoList.Count; i++)
                {
                    pictureInfo = baseInfoTaobaoViewEntity.PictureInfoList[i];
                    onlineKey = GetOnlineKey(pictureInfo);
                    if (!string.IsNullOrEmpty(onlineKey))
                    {
                        break;
                    }
                }
            }
            return onlineKey;
        }


        /// <summary>
        /// 获取淘宝商品表格信息
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <returns></returns>
        private ItemTaobaoTablesInfo GetItemTaobaoTablesInfo(ItemTaobaoViewEntity viewEntity)
        {
            // A null view cannot be saved, so both CreateTestItem and UpdateItem fail here with an
            // exception.
            if (viewEntity == null)
            {
                throw new Exception("未获取到商品信息");
            }

            #region 店铺编号和系统编号

            // Without a shop record, shop and system ids default to 0, and every row built below
            // is stamped with those zeros.
            int shopId = 0;
            int sysId = 0;
            if (viewEntity.SysShop != null)
            {
                shopId = viewEntity.SysShop.Id;
                sysId = viewEntity.SysShop.Sysid;
            }

            #endregion

            // Each section below is filled only when its part of the view is present; absent parts
            // leave the matching table info property null.
            ItemTaobaoTablesInfo itemTaobaoTablesInfo = new ItemTaobaoTablesInfo();

            #region 固定销售属性列表 自定义属性列表；

            List<PropertyItem> customPropertyList = null;
            List<PropertyItem> sellPropertyList = null;

            #endregion

            //在线商品图片文件夹
            string onlineKey = GetOnlineKey(viewEntity.BaseInfoTaobaoViewEntity);

            #region 基础信息部分

            // The online key must be worked out before these calls, because the main photo and
            // every picture row are transferred with it.
            if (viewEntity.BaseInfoTaobaoViewEntity != null)
            {
                itemTaobaoTablesInfo.SpItem = GetSpItem(viewEntity.BaseInfoTaobaoViewEntity, shopId, sysId, onlineKey);
                itemTaobaoTablesInfo.SpPicturesList = GetSpPicturesList(viewEntity.BaseInfoTaobaoViewEntity.PictureInfoList, onlineKey);
                // Only the newly added shop sorts in NewShopSortList become rows.
                itemTaobaoTablesInfo.SpShopSortList = GetSpShopSortList(viewEntity.BaseInfoTaobaoViewEntity.NewShopSortList, shopId);
            }

            #endregion

            #region 属性信息部分

            if (viewEntity.PropertyTaobaoViewEntity != null)
            {
                // A sort id of 0 or less, or an unknown id, leaves SpSysSort null.
                itemTaobaoTablesInfo.SpSysSort = GetSpSysSort(viewEntity.PropertyTaobaoViewEntity.SysSortId, shopId, sysId);
                customPropertyList = viewEntity.PropertyTaobaoViewEntity.PropertyList;
            }

            #endregion

            #region 销售属性部分

            if (viewEntity.SellPropertyTaobaoViewEntity != null)
            {
                // Sale property values need Nums and Price set, because GetSpSellPropertyList
                // reads their Value.
                itemTaobaoTablesInfo.SpSellPropertyList = GetSpSellPropertyList(viewEntity.SellPropertyTaobaoViewEntity.SellPropertyValueList, shopId, sysId);
                sellPropertyList = viewEntity.SellPropertyTaobaoViewEntity.SellPropertyList;
            }

            #endregion

            #region 食品安全部分

            if (viewEntity.FoodSecurity != null)
            {
                itemTaobaoTablesInfo.SpFoodSecurity = GetSpFoodSecurity(viewEntity.FoodSecurity);
            }

            #endregion

            // Built even when both lists are null, so SpPropertyList is always a list, possibly
            // empty. Plain properties are added first, then sale properties.
            itemTaobaoTablesInfo.SpPropertyList = GetSpPropertyList(customPropertyList, sellPropertyList, shopId, sysId, onlineKey);
            // A content row is always created, even when Content is null.
            itemTaobaoTablesInfo.SpItemContent = new Sp_itemContent() { Content = viewEntity.Content };

            return itemTaobaoTablesInfo;
        }

        /// <summary>
        /// 获取食品安全个性化属性
        /// </summary>
        /// <param name="sp_foodSecurity"></param>
        /// <returns></returns>
        private Sp_foodSecurity GetSpFoodSecurity(Sp_foodSecurity sp_foodSecurity)
        {
            // Returns a new entity with each field copied, so later changes to the returned row do
            // not reach the view's object.
            if (sp_foodSecurity == null)
            {
                return null;
            }
            
            return new Sp_foodSecurity()
            {
                Contact = sp_foodSecurity.Contact,
                Designcode = sp_foodSecurity.Designcode,
                Factory = sp_foodSecurity.Factory,
                Factorysite = sp_foodSecurity.Factorysite,
                Foodadditive = sp_foodSecurity.Foodadditive,
                HealthProductNo = sp_foodSecurity.HealthProductNo,
                Itemid = sp_foodSecurity.Itemid,
                Mix = sp_foodSecurity.Mix,
                Period = sp_foodSecurity.Period,
                Planstorage = sp_foodSecurity.Planstorage,
                Prdlicenseno = sp_foodSecurity.Prdlicenseno,
                Productdateend = sp_foodSecurity.Productdateend,
                Productdatestart = sp_foodSecurity.Productdatestart,
                Stockdateend = sp_foodSecurity.Stockdateend,
                Stockdatestart = sp_foodSecurity.Stockdatestart,
                Supplier = sp_foodSecurity.Supplier
            };
        }

        /// <summary>
        /// 获取sp_item
        /// </summary>
        /// <param name="BaseInfoTaobaoViewEntity"></param>
        /// <param name="shopId"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        private Sp_item GetSpItem(BaseInfoTaobaoViewEntity BaseInfoTaobaoViewEntity, int shopId, int sysId, string onlineKey)
        {
            // Returns null when the base info or its Sp_item is missing.
            Sp_item spItem = null;
            ImageOperator imageOperator = new ImageOperator();
            if (BaseInfoTaobaoViewEntity != null && BaseInfoTaobaoViewEntity.Sp_item != null)
            {
                // Size limit passed to the compressor: 2 * 1024 * 1024 = 2097152 by default, 500 *
                // 1024 = 512000 for sysId 1, and (long)(1.7 * 1024 * 1024) = 1782579 for sysId 2,
                // the fraction being truncated by the cast.
                long imgSize = 2 * 1024 * 1024;
                switch (sysId)
                {
                    case 1://淘宝
                        imgSize = 500 * 1024;
                        break;
                    case 2://当当
                        imgSize = (long)(1.7 * 1024 * 1024);
                        break;
                }

                spItem = BaseInfoTaobaoViewEntity.Sp_item;
                // Shop, system and current user name are stamped onto the item before it is saved.
                spItem.Shopid = shopId;
                spItem.Sysid = sysId;
                spItem.Sszgusername = CurrentLoginUser.UserName;

                if (BaseInfoTaobaoViewEntity.PictureInfoList != null && BaseInfoTaobaoViewEntity.PictureInfoList.Count > 0)
                {
                    // Only the first picture in the list becomes the item's main photo.
                    PictureInfo pictureInfo = BaseInfoTaobaoViewEntity.PictureInfoList[0];
                    bool isOnline = false;
                    // A non-empty online key tells TransPicture to treat the picture as online.
                    if (!string.IsNullOrEmpty(onlineKey))
                    {
                        isOnline = true;
                    }
                    spItem.Photo = imageOperator.TransPicture(pictureInfo.FullPath, ToolCode, onlineKey, TransPictureType.JustExistUpload, isOnline);

                    // The transferred path is relative to the application domain directory, and
                    // compression runs only when that file exists.
                    if (System.IO.File.Exists(AppConfig.CurrentDomainDirectory + spItem.Photo))
                    {
                        try
                        {
                            // Source and destination are the same path, so the photo is compressed
                            // in place. Any failure is swallowed, leaving the transferred file and
                            // Photo path as they are.
                            ImageCompress.ChangeImage(AppConfig.CurrentDomainDirectory + spItem.Photo, imgSize, AppConfig.CurrentDomainDirectory + spItem.Photo);
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
            }
            return spItem;
        }

        /// <summary>
        /// 获取sp_picturesList
        /// </summary>
        /// <param name="pictureInfoList"></param>
        /// <returns></returns>
        private IList<Sp_pictures> GetSpPicturesList(List<PictureInfo> pictureInfoList, string onlineKey)
        {
            // Returns null for a null or empty input, but an empty list when every entry lacks a
            // FullPath.
            if (pictureInfoList == null || pictureInfoList.Count <= 0)
            {
                return null;
            }

            bool isOnline = false;
            if (!string.IsNullOrEmpty(onlineKey))
            {
                isOnline = true;
            }

            IList<Sp_pictures> spPicturesList = new List<Sp_pictures>();
            Sp_pictures spPicture = null;
            ImageOperator imageOperator = new ImageOperator();
            foreach (PictureInfo pictureInfo in pictureInfoList)
            {
                if (!string.IsNullOrEmpty(pictureInfo.FullPath))
                {
                    spPicture = new Sp_pictures();

                    // Only the transferred path and the index are kept; the picture's Id and
                    // PicKey are not carried into the new row.
                    spPicture.Localpath = imageOperator.TransPicture(pictureInfo.FullPath, ToolCode, onlineKey, TransPictureType.JustExistUpload, isOnline);
                    spPicture.Picindex = pictureInfo.PicIndex;
                    spPicturesList.Add(spPicture);
                }
            }

            return spPicturesList;
        }

        /// <summary>
        /// 获取新增的店铺类型列表
        /// </summary>
        /// <param name="newShopSortList"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        private IList<Sp_shopSort> GetSpShopSortList(IList<Sys_shopSort> newShopSortList, int shopId)
        {
            if (newShopSortList == null || newShopSortList.Count <= 0)
            {
                return null;
            }

            IList<Sp_shopSort> spShopSortList = new List<Sp_shopSort>();
            Sp_shopSort spShopSort = null;
            foreach (Sys_shopSort sysShopSort in newShopSortList)
            {
                spShopSort = new Sp_shopSort();
                // Each new sort row is tied to the item's shop and takes the sort's name and id.
                spShopSort.Shopid = shopId;
                spShopSort.Shopsort = sysShopSort.Sortname;
                spShopSort.Shopsortid = sysShopSort.Id;
                spShopSortList.Add(spShopSort);
            }
            return spShopSortList;
        }

        /// <summary>
        /// 获取sp_sysSort
        /// </summary>
        /// <param name="sysSortId"></param>
        /// <param name="shopId"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        private Sp_sysSort GetSpSysSort(int sysSortId, int shopId, int sysId)
        {
            if (sysSortId <= 0)
            {
                return null;
            }

            // The sort's name and path come from the shared product data, not from the view.
            Sys_sysSort sysSort = ToolServer.ProductData.GetSortById(sysSortId);
            if (sysSort == null)
            {
                return null;
            }

            return new Sp_sysSort()
            {
                Shopid = shopId,
                Sysid = sysId,
                Syssortid = sysSort.Id,
                Syssortname = sysSort.Name,
                Syssortpath = sysSort.Path
            };
        }

        /// <summary>
        /// 获取sp_sellPropertyList
        /// </summary>
        /// <param name="sellPropertyValueList"></param>
        /// <param name="shopId"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        private IList<Sp_sellProperty> GetSpSellPropertyList(List<SellPropertyItem> sellPropertyValueList, int shopId, int sysId)
        {
            // Returns null for a null or empty input, so SpSellPropertyList may be null on the
            // tables info.
            if (sellPropertyValueList == null || sellPropertyValueList.Count <= 0)
            {
                return null;
            }

            IList<Sp_sellProperty> spSellPropertyList = new List<Sp_sellProperty>();
            Sp_sellProperty spSellProperty = null;
            foreach (SellPropertyItem sellPropertyItem in sellPropertyValueList)
            {
                spSellProperty = new Sp_sellProperty();
                spSellProperty.Shopid = shopId;
                spSellProperty.Sysid = sysId;
                // Codes arrive URL-encoded from the view and are stored decoded.
                spSellProperty.Code = HttpUtility.UrlDecode(sellPropertyItem.Code);
                // Nums and Price are nullable; a missing value throws InvalidOperationException
                // here and aborts the whole conversion.
                spSellProperty.Nums = sellPropertyItem.Nums.Value;
                spSellProperty.Price = sellPropertyItem.Price.Value;
                spSellProperty.Sellproinfos = sellPropertyItem.SellProInfos;
                spSellProperty.Remark = sellPropertyItem.Remark;
                spSellProperty.Barcode = sellPropertyItem.BarCode;
                spSellPropertyList.Add(spSellProperty);
            }
            return spSellPropertyList;
        }

        /// <summary>
        /// 获取spproperty列表
        /// </summary>
        /// <param name="propertyList"></param>
        /// <param name="sellPropertyList"></param>
        /// <param name="shopId"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        private IList<Sp_property> GetSpPropertyList(List<PropertyItem> propertyList, List<PropertyItem> sellPropertyList, int shopId, int sysId, string onlineKey)
        {
            IList<Sp_property> spPropertyList = new List<Sp_property>();
            // Passing 0 and then 1 as the sale flag undoes the split made by
            // GetPropertyAndSellPropertyList.
            AddToSpPropertyList(propertyList, shopId, sysId, 0, ref spPropertyList, onlineKey);
            AddToSpPropertyList(sellPropertyList, shopId, sysId, 1, ref spPropertyList, onlineKey);
            return spPropertyList;
        }

        /// <summary>
        /// 添加到SpPropertyList中
        /// </summary>
        /// <param name="list"></param>
        /// <param name="shopId"></param>
        /// <param name="sysId"></param>
        /// <param name="isSellpro"></param>
        /// <param name="spPropertyList"></param>
        private void AddToSpPropertyList(List<PropertyItem> list, int shopId, int sysId, int isSellpro, ref IList<Sp_property> spPropertyList, string onlineKey)
        {
            if (list != null && list.Count > 0)
            {
                Sp_property spProperty = null;
                Sys_sysProperty sysProperty = null;
                string value = string.Empty;
                bool isFile = false;
                string newPicUrl;
                // Items named "*价格*" or "*目录*" whose PropertyId is 0 produce no row; the same
                // names with a real id are kept.
                foreach (PropertyItem item in list)
                {
                    //处理价格和目录属性
                    if (item.Name == "*价格*" && item.PropertyId == 0)
                    {
                        continue;
                    }
                    if (item.Name == "*目录*" && item.PropertyId == 0)
                    {
                        continue;
                    }

                    // Decodes the value and, if it is a local image path, uploads it and returns
                    // the new path; isFile reports whether it looked like a drive path.
                    value = GetRealValue(item.Value, onlineKey, out isFile);

                    spProperty = new Sp_property();
                    spProperty.Issellpro = isSellpro;
                    // Plus signs are escaped before decoding so UrlDecode keeps them instead of
                    // turning them into spaces. The change is written back to the caller's item.
                    item.Name = item.Name.Replace("+", "%2b");
                    // The name must be set here, before the PicFile call below overwrites isFile.
                    // When the value is a file path, the name becomes the transferred value.
                    spProperty.Name = isFile ? value : HttpUtility.UrlDecode(item.Name);
                    // PropertyId must have a value here; the price and catalog placeholders with
                    // id 0 were already skipped.
                    spProperty.Propertyid = item.PropertyId.Value;
                    spProperty.Shopid = shopId;
                    spProperty.Sysid = sysId;
                    spProperty.Value = value;
                    if (!string.IsNullOrEmpty(item.PicFile))
                    {
                        newPicUrl = GetRealValue(item.PicFile, onlineKey, out isFile);
                        spProperty.PicUrl = newPicUrl;
                    }
                    spProperty.Aliasname = item.Aliasname;
                    // Property keys come from the shared product data; an unknown id leaves
                    // Propertykeys unset.
                    sysProperty = ToolServer.ProductData.GetPropertyById(item.PropertyId.Value);
                    if (sysProperty != null)
                    {
                        spProperty.Propertykeys = sysProperty.Keys;
                    }

                    spPropertyList.Add(spProperty);
                }
            }
        }

        /// <summary>
        /// 获取实际值，本地图片转存后返回新路径
        /// </summary>
        /// <param name="value"></param>
        /// <param name="onlineKey"></param>
        /// <param name="isFile"></param>
        /// <returns></returns>
        private string GetRealValue(string value, string onlineKey, out bool isFile)
        {
            value = HttpUtility.UrlDecode(value);
            // Any drive-letter path inside the decoded text counts as a file, for example
            // "C:\pics\a.jpg"; only those that FileUtil also accepts as images are transferred.
            isFile = System.Text.RegularExpressions.Regex.IsMatch(value, @"[a-zA-Z]\:\\.*");
            if (isFile && FileUtil.IsImage(value))
            {
                return _imageOperator.TransPicture(value, ToolCode, onlineKey, TransPictureType.JustExistUpload);
            }
            return value;
        }

        /// <summary>
        /// 编辑测试商品
        /// </summary>
        /// <param name="testItemId"></param>
        public void UpdateTestItem(int testItemId)
        {
            // All of the work happens in the dao.
            _dao.UpdateTestItem(testItemId);
        }

        /// <summary>
        /// 编辑商品
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <param name="itemId"></param>
        public void UpdateItem(ItemTaobaoViewEntity viewEntity, int itemId)
        {
            // Goes through the same conversion and picture transfer as CreateTestItem, then
            // overwrites the item with the given id.
            ItemTaobaoTablesInfo info = GetItemTaobaoTablesInfo(viewEntity);
            _dao.UpdateItem(info, itemId);
        }

        /// <summary>
        /// Returns the stored item row as is, without building the full detail view.
        /// </summary>
        public Sp_item GetSpItem(int itemId)
        {
            return _dao.GetItem(itemId);
        }

        /// <summary>
        /// Looks the sort up in the shared product data rather than through the dao.
        /// </summary>
        public Sys_sysSort GetSpSort(int sortId)
        {
            return ToolServer.ProductData.GetSortById(sortId);
        }
    }
}
