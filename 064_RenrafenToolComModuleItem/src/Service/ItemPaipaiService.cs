/*
 * Converts a stored item between its database rows and the view entities used to edit it, in both
 * directions. GetItemDetail reads the shop, item row, pictures, description and properties through
 * the DAO and assembles one ItemPaipaiViewEntity. CreateTestItem and UpdateItem pass an edited
 * view entity through GetItemPaipaiTablesInfo, which builds the ItemPaipaiTablesInfo that the DAO
 * then writes. On the way back, local picture files are moved with ImageOperator.TransPicture
 * under a key taken from the first picture path that lies under a ToolCode folder. The main photo
 * is also recompressed to a size limit chosen by the shop's system id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.Item.IService;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Item.IDao;
using System.IO;
using Renrafen.ToolBox.DbEntity;
using System.Web;

namespace Renrafen.Tool.ComModule.Item.Service
{
    /// <summary>
    /// Read and write paths share one DAO. The read path fills the view entity that
    /// GetItemPaipaiTablesInfo later reads back, so both sides must agree on which fields hold
    /// which data.
    /// </summary>
    internal class ItemPaipaiService : CommonBaseService, IItemPaipaiService
    {
        /// <summary>
        /// Injected DAO used for every database read and write in this service.
        /// </summary>
        private IItemPaipaiDao _dao;
        /// <summary>
        /// Shared operator used only by GetRealValue. GetSpItem and GetSpPicturesList each create
        /// their own ImageOperator instead.
        /// </summary>
        private ImageOperator _imageOperator;
        /// <summary>
        /// The DAO is kept locally and also handed to the base class through RegisterDao before any
        /// method can use it.
        /// </summary>
        public ItemPaipaiService(IItemPaipaiDao dao)
        {
            _dao = dao;
            RegisterDao(_dao);
            _imageOperator = new ImageOperator();
        }
        #region 获取商品明细
        /// <summary>
        /// Always returns a new entity, even if the item has no rows. The property and
        /// sell-property sub-entities are created here and filled from the same system sort id.
        /// </summary>
        public ItemPaipaiViewEntity GetItemDetail(int itemId)
        {
            ItemPaipaiViewEntity itemPaipaiViewEntity = new ItemPaipaiViewEntity();
            //加载店铺信息
            itemPaipaiViewEntity.SysShop = _dao.GetSysShop(itemId);
            //加载基本信息界面信息
            itemPaipaiViewEntity.BaseInfoPaipaiViewEntity = GetBaseInfoPaipaiViewEntity(itemId);
            //加载商品详情
            itemPaipaiViewEntity.Content = _dao.GetContent(itemId);
            //加载属性界面信息
            PropertyPaipaiViewEntity propertyPaipaiViewEntity = new PropertyPaipaiViewEntity();
            //加载销售属性界面信息
            SellPropertyPaipaiViewEntity sellPropertyPaipaiViewEntity = new SellPropertyPaipaiViewEntity();
            // A single sort id read once is copied into both the property and the sell-property
            // sub-entities, so the two screens see the same category.
            int sysSortId = _dao.GetSysSortId(itemId);
            List<PropertyItem> proList = null;
            List<PropertyItem> sellProList = null;
            // One pass over the item's Sp_property rows fills both lists, split by the Issellpro
            // flag. This avoids a second DAO query.
            GetPropertyAndSellPropertyList(itemId, out proList, out sellProList);
            propertyPaipaiViewEntity.SysSortId = sysSortId;
            propertyPaipaiViewEntity.PropertyList = proList;

            sellPropertyPaipaiViewEntity.SysSortId = sysSortId;
            sellPropertyPaipaiViewEntity.SellPropertyList = sellProList;
            // This list and SellPropertyValueList can come back null when the item has no such
            // rows. In contrast, PropertyList and SellPropertyList are always non-null lists.
            sellPropertyPaipaiViewEntity.CustomPropertyValueList = GetCustomPropertyValueList(itemId);
            // An empty string, not null, means no custom property is marked as allowing pictures.
            sellPropertyPaipaiViewEntity.AllowPicProName = GetAllowPicProName(itemId);
            sellPropertyPaipaiViewEntity.SellPropertyValueList = GetSellPropertyValueList(itemId);
            itemPaipaiViewEntity.PropertyPaipaiViewEntity = propertyPaipaiViewEntity;
            itemPaipaiViewEntity.SellPropertyPaipaiViewEntity = sellPropertyPaipaiViewEntity;

            return itemPaipaiViewEntity;
        }

        

        #region 获取BaseInfoPaipaiViewEntity
        /// <summary>
        /// Builds the basic-info entity from the item row and its picture rows. PictureInfoList
        /// stays unset, not empty, when there are no pictures.
        /// </summary>
        private BaseInfoPaipaiViewEntity GetBaseInfoPaipaiViewEntity(int itemId)
        {
            BaseInfoPaipaiViewEntity baseInfoPaipaiViewEntity = new BaseInfoPaipaiViewEntity();
            baseInfoPaipaiViewEntity.Sp_item = _dao.GetItem(itemId);
            IList<Sp_pictures> spPicturesList = _dao.GetSpPicturesList(itemId);
            if (spPicturesList != null && spPicturesList.Count > 0)
            {
                List<PictureInfo> pictureInfoList = new List<PictureInfo>();
                PictureInfo pictureInfo = null;
                foreach (Sp_pictures pictures in spPicturesList)
                {
                    pictureInfo = new PictureInfo();
                    pictureInfo.Id = pictures.Id;
                    // Stored Localpath values are relative. The full path is rebuilt under the
                    // application start folder, for example "img\a.jpg" becomes StartupPath +
                    // "\img\a.jpg". GetOnlineKey later parses this path.
                    pictureInfo.FullPath = Application.StartupPath + "\\" + pictures.Localpath;
                    // Keys is stored as text and converted to a long through DataConvert.
                    pictureInfo.PicKey = DataConvert.ToLong(pictures.Keys);
                    pictureInfo.PicIndex = pictures.Picindex;
                    pictureInfoList.Add(pictureInfo);
                }
                baseInfoPaipaiViewEntity.PictureInfoList = pictureInfoList;
            }
            return baseInfoPaipaiViewEntity;
        }
        #endregion

        #region 获取属性和销售属性列表
        /// <summary>
        /// Both out lists are created before the empty check, so callers get empty lists, not null,
        /// when the item has no property rows.
        /// </summary>
        private void GetPropertyAndSellPropertyList(int itemId, out List<PropertyItem> propertyList, out List<PropertyItem> sellPropertyList)
        {
            propertyList = new List<PropertyItem>();
            PropertyItem item = null;
            sellPropertyList = new List<PropertyItem>();
            PropertyItem sellItem = null;
            IList<Sp_property> spPropertyList = _dao.GetSpPropertyList(itemId);
            if (spPropertyList == null || spPropertyList.Count <= 0)
            {
                return;
            }
            foreach (Sp_property property in spPropertyList)
            {
                // Issellpro equal to 1 marks a sell property. Any other value, including 0, lands
                // in the ordinary property list.
                if (property.Issellpro == 1)
                {
                    sellItem = new PropertyItem();
                    sellItem.Name = property.Name;
                    // Aliasname goes into NewName. GetSpPropertyList reads NewName back into
                    // Aliasname only for sell properties.
                    sellItem.NewName = property.Aliasname;
                    sellItem.PropertyId = property.Propertyid;
                    sellItem.Value = property.Value;
                    sellPropertyList.Add(sellItem);
                }
                else
                {
                    item = new PropertyItem();
                    item.Name = property.Name;
                    item.NewName = property.Aliasname;
                    item.PropertyId = property.Propertyid;
                    item.Value = property.Value;
                    propertyList.Add(item);
                }
            }
        }
        #endregion

        #region 获取自定义属性值列表
        /// <summary>
        /// Maps custom property values, including their picture file, into PropertyItem. Returns
        /// null when there are none.
        /// </summary>
        private List<PropertyItem> GetCustomPropertyValueList(int itemId)
        {
            IList<Sp_customPropertyValue> spCustomPropertyValueList = _dao.GetSpCustomPropertyValueList(itemId);
            if (spCustomPropertyValueList == null || spCustomPropertyValueList.Count <= 0)
            {
                return null;
            }
            List<PropertyItem> customPropertyValueList = new List<PropertyItem>();
            PropertyItem item = null;
            foreach (Sp_customPropertyValue spCustomPropertyValue in spCustomPropertyValueList)
            {
                item = new PropertyItem();
                item.Name = spCustomPropertyValue.Custompropertyname;
                item.Value = spCustomPropertyValue.Custompropertyvalue;
                item.PicFile = spCustomPropertyValue.PicFile;
                customPropertyValueList.Add(item);
            }
            return customPropertyValueList;
        }
        #endregion

        #region 获取允许上传图片的自定义属性名称
        /// <summary>
        /// Asks the DAO for the custom property that allows picture upload and returns only its
        /// name.
        /// </summary>
        private string GetAllowPicProName(int itemId)
        {
            Sp_customProperty customProperty = _dao.GetCustomPropertyForAllowPic(itemId);
            if (customProperty == null)
            {
                return "";
            }
            return customProperty.Custompropertyname;
        }
        #endregion

        #region 获取销售属性值列表
        /// <summary>
        /// Copies each sell-property row (code, stock count, price, property combination, remark,
        /// sale attribute) into a SellPropertyItem. Returns null when the item has none.
        /// </summary>
        private List<SellPropertyItem> GetSellPropertyValueList(int itemId)
        {
            IList<Sp_sellProperty> spSellPropertyList = _dao.GetSpSellPropertyList(itemId);
            if (spSellPropertyList == null || spSellPropertyList.Count <= 0)
            {
                return null;
            }
            List<SellPropertyItem> sellProList = new List<SellPropertyItem>();
            SellPropertyItem sellProItem = null;
            foreach (Sp_sellProperty sp_sellProperty in spSellPropertyList)
            {
                sellProItem = new SellPropertyItem();
                sellProItem.Code = sp_sellProperty.Code;
                sellProItem.Nums = sp_sellProperty.Nums;
                sellProItem.Price = sp_sellProperty.Price;
                sellProItem.SellProInfos = sp_sellProperty.Sellproinfos;
                sellProItem.Remark = sp_sellProperty.Remark;
                sellProItem.SaleAttr = sp_sellProperty.Saleattr;
                sellProList.Add(sellProItem);
            }
            return sellProList;
        }
        #endregion

        #endregion

        #region 创建测试商品
        /// <summary>
        /// Turns the edited view into table entities, then lets the DAO insert them as a test item.
        /// The DAO's return value is passed back unchanged.
        /// </summary>
        public int CreateTestItem(ItemPaipaiViewEntity viewEntity)
        {
            ItemPaipaiTablesInfo itemPaipaiTablesInfo = GetItemPaipaiTablesInfo(viewEntity);
            return _dao.CreateTestItem(itemPaipaiTablesInfo);
        }
        #endregion

        #region 删除测试商品
        /// <summary>
        /// Deletion is delegated entirely to the DAO.
        /// </summary>
        public void DeleteTestItem(int testItemId)
        {
            _dao.DeleteTestItem(testItemId);
        }
        #endregion

        #region 获取线上路径(key)
        /// <summary>
        /// Extracts the folder part between the ToolCode folder and the file name. Example:
        /// "C:\run\T\abc\def\x.jpg" with ToolCode "T" gives start just after "\T\", end at the last
        /// backslash, and key "abc\def". Backslash paths are tried first. Forward-slash paths are
        /// tried only when the backslash form is not found. A file sitting directly in the ToolCode
        /// folder gives an empty key, because the end index is not past the start.
        /// </summary>
        private string GetOnlineKey(PictureInfo pictureInfo)
        {
            string onlineKey = string.Empty;
            if (pictureInfo != null && pictureInfo.FullPath != null)
            {
                // The match must lie past index 0. A path that begins with the ToolCode segment
                // yields no key.
                string subStr = "\\" + ToolCode + "\\";
                //判断字符串中是否包含该子字符串
                if (pictureInfo.FullPath.IndexOf(subStr, StringComparison.OrdinalIgnoreCase) > 0)
                {
                    //获取该子字符串第一次出现的位置索引
                    int startIndex = pictureInfo.FullPath.IndexOf(subStr, StringComparison.OrdinalIgnoreCase) + subStr.Length;
                    //获取最后一个"\\"的位置
                    int endIndex = pictureInfo.FullPath.LastIndexOf("\\");
                    // Guards against a file directly in the ToolCode folder, where the last
                    // separator is the one ending the match itself.
                    if (endIndex > startIndex)
                    {
                        onlineKey = pictureInfo.FullPath.Substring(startIndex, endIndex - startIndex);
                    }
                }
                else
                {
                    // Same extraction for paths that use forward slashes.
                    subStr = "/" + ToolCode + "/";
                    //判断字符串中是否包含该子字符串
                    if (pictureInfo.FullPath.IndexOf(subStr, StringComparison.OrdinalIgnoreCase) > 0)
                    {
                        //获取该子字符串第一次出现的位置索引
                        int startIndex = pictureInfo.FullPath.IndexOf(subStr, StringComparison.OrdinalIgnoreCase) + subStr.Length;
                        //获取最后一个"/"的位置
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
        /// Walks the pictures in order and returns the key of the first one that yields a non-empty
        /// key. Returns empty when none does, or when the entity or its list is missing.
        /// </summary>
        private string GetOnlineKey(BaseInfoPaipaiViewEntity baseInfoPaipaiViewEntity)
        {
            if (baseInfoPaipaiViewEntity == null)
            {
                return string.Empty;
            }
            string onlineKey = string.Empty;
            if (baseInfoPaipaiViewEntity.PictureInfoList != null && baseInfoPaipaiViewEntity.PictureInfoList.Count > 0)
            {
                PictureInfo pictureInfo = null;
                for (int i = 0; i < baseInfoPaipaiViewEntity.PictureInfoList.Count; i++)
                {
                    pictureInfo = baseInfoPaipaiViewEntity.PictureInfoList[i];
                    onlineKey = GetOnlineKey(pictureInfo);
                    if (!string.IsNullOrEmpty(onlineKey))
                    {
                        break;
                    }
                }
            }
            return onlineKey;
        }
        #endregion

        #region 获取拍拍商品信息表
        /// <summary>
        /// Central conversion used by both CreateTestItem and UpdateItem. A null view throws. A
        /// missing shop makes shopId and sysId 0, which also selects the default 2 MB photo limit
        /// in GetSpItem.
        /// </summary>
        private ItemPaipaiTablesInfo GetItemPaipaiTablesInfo(ItemPaipaiViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                throw new Exception("未获取到商品信息");
            }
            int shopId = 0;
            int sysId = 0;
            if (viewEntity.SysShop != null)
            {
                shopId = viewEntity.SysShop.Id;
                sysId = viewEntity.SysShop.Sysid;
            }
            ItemPaipaiTablesInfo itemPaipaiTablesInfo = new ItemPaipaiTablesInfo();
            List<PropertyItem> propertyList = null;
            List<PropertyItem> sellPropertyList = null;
            // The online key is computed once here and shared by the item photo, the picture list
            // and the file-valued properties, so all moved files land under the same key.
            string onlineKey = GetOnlineKey(viewEntity.BaseInfoPaipaiViewEntity);
            //拍拍基本信息界面信息对应的数据库实体
            if (viewEntity.BaseInfoPaipaiViewEntity != null)
            {
                itemPaipaiTablesInfo.SpItem = GetSpItem(viewEntity.BaseInfoPaipaiViewEntity, shopId, sysId, onlineKey);
                itemPaipaiTablesInfo.SpPicturesList = GetSpPicturesList(viewEntity.BaseInfoPaipaiViewEntity.PictureInfoList, onlineKey);
                // Shop sort rows are built from the newly selected sorts and stamped with the shop
                // id.
                itemPaipaiTablesInfo.SpShopSortList = GetSpShopSortList(viewEntity.BaseInfoPaipaiViewEntity.NewShopSortList, shopId);
            }
            //拍拍属性界面信息对应的数据库实体
            if (viewEntity.PropertyPaipaiViewEntity != null)
            {
                // A sort id of 0 or less, or an unknown sort, leaves SpSysSort null.
                itemPaipaiTablesInfo.SpSysSort = GetSpSysSort(viewEntity.PropertyPaipaiViewEntity.SysSortId, shopId, sysId);
                propertyList = viewEntity.PropertyPaipaiViewEntity.PropertyList;
            }
            //拍拍销售属性界面信息对应的数据库实体
            if (viewEntity.SellPropertyPaipaiViewEntity != null)
            {
                // The custom-property and sell-value data are passed through as is, without
                // conversion.
                itemPaipaiTablesInfo.CustomPropertyArray = viewEntity.SellPropertyPaipaiViewEntity.CustomPropertyArray;
                itemPaipaiTablesInfo.CustomPropertyValueList = viewEntity.SellPropertyPaipaiViewEntity.CustomPropertyValueList;
                itemPaipaiTablesInfo.SellPropertyValueList = viewEntity.SellPropertyPaipaiViewEntity.SellPropertyValueList;
                itemPaipaiTablesInfo.AllowPicProName = viewEntity.SellPropertyPaipaiViewEntity.AllowPicProName;
                sellPropertyList = viewEntity.SellPropertyPaipaiViewEntity.SellPropertyList;
            }
            // The sort id feeds the lookup of custom colour values in GetSpPropertyList. It falls
            // back to 0 when the property section is absent.
            int sortId = viewEntity.PropertyPaipaiViewEntity != null ? viewEntity.PropertyPaipaiViewEntity.SysSortId : 0;
            // Runs even when both sections are missing. Two null lists give an empty property
            // list.
            itemPaipaiTablesInfo.SpPropertyList = GetSpPropertyList(propertyList, sellPropertyList, shopId, sysId, onlineKey, sortId);

            //商品描述对应的数据库实体
            itemPaipaiTablesInfo.SpItemContent = new Sp_itemContent { Content = viewEntity.Content };
            itemPaipaiTablesInfo.SysShop = viewEntity.SysShop;
            return itemPaipaiTablesInfo;
        }
        #endregion

        #region 将实体放入对应的字段
        #region 实体Sp_item
        /// <summary>
        /// 获取Sp_item实体
        /// </summary>
        /// <returns></returns>
        private Sp_item GetSpItem(BaseInfoPaipaiViewEntity BaseInfoPaipaiViewEntity, int shopId, int sysId, string onlineKey)
        {
            // Photo size limit by system id: 0 or any unlisted id gives 2,097,152. 1 gives
            // 524,288. 2 gives 1024*1024*1.7 = 1,782,579.2, truncated to 1,782,579.
            long size = 1024 * 1024 * 2;
            Sp_item spItem = null;
            ImageOperator imageOperator = new ImageOperator();
            // Returns null when there is no item row. When there is one, shop, system and current
            // login user are stamped onto the Sp_item taken from the view entity.
            if (BaseInfoPaipaiViewEntity != null && BaseInfoPaipaiViewEntity.Sp_item != null)
            {
                switch (sysId)
                {
                    case 0: size = 1024 * 1024 * 2; break;
                    case 1: size = 1024 * 512; break;
                    case 2: size = (long)(1024 * 1024 * 1.7); break;
                }
                spItem = BaseInfoPaipaiViewEntity.Sp_item;
                spItem.Shopid = shopId;
                spItem.Sysid = sysId;
                spItem.Sszgusername = CurrentLoginUser.UserName;
                if (BaseInfoPaipaiViewEntity.PictureInfoList != null && BaseInfoPaipaiViewEntity.PictureInfoList.Count > 0)
                {
                    // Only the first picture in the list becomes the item's main photo.
                    PictureInfo mainPict = BaseInfoPaipaiViewEntity.PictureInfoList[0];
                    bool isOnlineKey = false;
                    if (!string.IsNullOrEmpty(onlineKey))
                    {
                        isOnlineKey = true;
                    }
                    // The file is moved under the online key only when one was found. The returned
                    // Photo is a path relative to the current domain directory.
                    spItem.Photo = imageOperator.TransPicture(mainPict.FullPath, ToolCode, onlineKey, TransPictureType.Pictures, isOnlineKey);
                    //主题图片压缩
                    if (File.Exists(AppConfig.CurrentDomainDirectory + spItem.Photo))
                    {
                        // Compression failures are swallowed, so saving the item continues with
                        // the uncompressed photo.
                        try
                        {
                            // Source and destination are the same file, so the compressed image
                            // replaces the copy that TransPicture produced.
                            ImageCompress.ChangeImage(AppConfig.CurrentDomainDirectory + spItem.Photo, size,
                                                      AppConfig.CurrentDomainDirectory + spItem.Photo); //通过压缩来改变图片的大小 
                        }
                        catch (Exception)
                        {

                        }
                    }

                }
            }
            return spItem;
        }
        #endregion
        #region List<Sp_pictures>
        /// <summary>
        /// 获取实体Sp_pictures
        /// </summary>
        /// <returns></returns>
        private IList<Sp_pictures> GetSpPicturesList(List<PictureInfo> pictureInfoList, string onlineKey)
        {
            if (pictureInfoList == null || pictureInfoList.Count <= 0)
            {
                return null;
            }
            bool isOnlineKey = false;
            if (!string.IsNullOrEmpty(onlineKey))
            {
                isOnlineKey = true;
            }
            IList<Sp_pictures> spPictureList = new List<Sp_pictures>();
            Sp_pictures spPicture = null;
            ImageOperator imageOperator = new ImageOperator();
            foreach (PictureInfo pictureInfo in pictureInfoList)
            {
                if (!string.IsNullOrEmpty(pictureInfo.FullPath))
                {
                    spPicture = new Sp_pictures();
                    // Localpath stores whatever path TransPicture returns for the moved file.
                    // GetBaseInfoPaipaiViewEntity later prefixes this path with the start folder.
                    spPicture.Localpath = imageOperator.TransPicture(pictureInfo.FullPath, ToolCode, onlineKey,
                        TransPictureType.Pictures, isOnlineKey);
                    spPicture.Picindex = pictureInfo.PicIndex;
                    spPictureList.Add(spPicture);
                }
            }
            return spPictureList;
        }
        #endregion
        #region List<Sp_shopSort>
        /// <summary>
        /// 获取实体Sp_shopSort
        /// </summary>
        /// <param name="newShopSortList"></param>
        /// <returns></returns>
        private IList<Sp_shopSort> GetSpShopSortList(IList<Sys_shopSort> newShopSortList, int shopId)
        {
            if (newShopSortList == null || newShopSortList.Count <= 0)
            {
                return null;
            }
            IList<Sp_shopSort> spShopSortList = new List<Sp_shopSort>();
            Sp_shopSort spShopSort = null;
            foreach (Sys_shopSort sys_ShopSort in newShopSortList)
            {
                spShopSort = new Sp_shopSort();
                spShopSort.Shopid = shopId;
                spShopSort.Shopsort = sys_ShopSort.Sortname;
                spShopSort.Shopsortid = sys_ShopSort.Id;
                spShopSortList.Add(spShopSort);
            }
            return spShopSortList;
        }
        #endregion
        #region Sp_sysSort
        /// <summary>
        /// 获取Sp_SysSort实体
        /// </summary>
        /// <returns></returns>
        private Sp_sysSort GetSpSysSort(int sysSortId, int shopId, int sysId)
        {
            // Non-positive ids are treated as "no sort" without consulting the product data.
            if (sysSortId <= 0)
            {
                return null;
            }
            // Sort name and path come from ToolServer.ProductData, not from the view, so the
            // stored values follow that data source.
            Sys_sysSort sys_SysSort = ToolServer.ProductData.GetSortById(sysSortId);
            if (sys_SysSort == null)
            {
                return null;
            }
            Sp_sysSort spSysSort = new Sp_sysSort
            {
                Shopid = shopId,
                Sysid = sysId,
                Syssortid = sys_SysSort.Id,
                Syssortname = sys_SysSort.Name,
                Syssortpath = sys_SysSort.Path
            };
            return spSysSort;
        }
        #endregion
        #region List<Sp_property>
        /// <summary>
        /// Builds Sp_property rows from both lists, with ordinary properties first and sell
        /// properties after. Every row is stamped with the current time. Ordinary properties also
        /// get Propertykeys from the product data. Sell properties instead carry Aliasname from
        /// NewName.
        /// </summary>
        private IList<Sp_property> GetSpPropertyList(List<PropertyItem> propertyList, List<PropertyItem> sellPropertyList, int shopId, int sysId, string onlineKey, int sortId)
        {
            Sp_property spProperty = null;
            Sys_sysProperty sysSysProperty = null;
            IList<Sp_property> spPropertyList = new List<Sp_property>();
            bool isFile = false;
           

            if (propertyList != null)
            {
                foreach (PropertyItem item in propertyList)
                {
                    // Entries named "*价格*" or "*目录*" with PropertyId 0 are not real properties and
                    // are not stored.
                    if (item.Name == "*价格*" && item.PropertyId == 0) { continue; }
                    if (item.Name == "*目录*" && item.PropertyId == 0) { continue; }

                    spProperty = new Sp_property();
                    spProperty.Issellpro = 0;
                    spProperty.Name = HttpUtility.UrlDecode(item.Name);
                    spProperty.Propertyid = item.PropertyId.Value;
                    spProperty.Shopid = shopId;
                    spProperty.Sysid = sysId;
                    // The decoded value may name a local image. If so, it is replaced by the moved
                    // picture path. isFile is filled but not used afterwards.
                    spProperty.Value = GetRealValue(item.Value, onlineKey, out isFile);
                    spProperty.Modifytime = DateTime.Now;
                    sysSysProperty = ToolServer.ProductData.GetPropertyById(item.PropertyId.Value);
                    if (sysSysProperty != null)
                    {
                        spProperty.Propertykeys = sysSysProperty.Keys;
                    }
                    spPropertyList.Add(spProperty);
                }
            }
            if (sellPropertyList != null)
            {
                foreach (PropertyItem item in sellPropertyList)
                {
                    if (item.Name == "*价格*" && item.PropertyId == 0) { continue; }
                    if (item.Name == "*目录*" && item.PropertyId == 0) { continue; }
                    #region
                    spProperty = new Sp_property();
                    spProperty.Sysid = sysId;
                    spProperty.Issellpro = 1;
                    spProperty.Propertyid = item.PropertyId.Value;
                    spProperty.Name = HttpUtility.UrlDecode(item.Name);
                    spProperty.Aliasname = HttpUtility.UrlDecode(item.NewName);
                    spProperty.Shopid = shopId;
                    spProperty.Modifytime = DateTime.Now;
                    // A decoded value starting with "c" is a custom colour reference. Example:
                    // "c12" gives picName "12" and a lookup name of "自定义颜色12", searched by system
                    // id and sort id.
                    if (HttpUtility.UrlDecode(item.Value).StartsWith("c"))
                    {
                        string picName = HttpUtility.UrlDecode(item.Value).Substring(HttpUtility.UrlDecode(item.Value).IndexOf('c') + 1);
                        string searchName = "自定义颜色" + picName;
                        Sys_sysPropertyValue sysPropertyValue = _dao.GetPropertyValueEntity(sysId, sortId, searchName);
                        // When the lookup finds nothing, Name keeps the decoded item name and
                        // Value stays unset for this row.
                        if (sysPropertyValue != null)
                        {

                            spProperty.Name = sysPropertyValue.Name;
                            spProperty.Value = sysPropertyValue.Value;
                        }
                    }
                    else
                    {
                        spProperty.Value = GetRealValue(item.Value, onlineKey, out isFile);
                    }
                    #endregion
                    spPropertyList.Add(spProperty);
                }
            }
            return spPropertyList;
        }
        /// <summary>
        /// 将属性信息加入表Sp_property对应的实体列表中
        /// </summary>
        /// <param name="list"></param>
        /// <param name="shopId"></param>
        /// <param name="sysId"></param>
        /// <param name="isSellpro"></param>
        /// <param name="spPropertyList"></param>
        /// <param name="onlineKey"></param>
        private void AddToSpPropertyList(List<PropertyItem> list, int shopId, int sysId, int isSellpro, ref IList<Sp_property> spPropertyList, string onlineKey)
        {
            if (list != null && list.Count > 0)
            {
                Sp_property spProperty = null;
                Sys_sysProperty sysSysProperty = null;
                string value = string.Empty;
                bool isFile = false;
                foreach (PropertyItem item in list)
                {
                    if (item.Name == "*价格*" && item.PropertyId == 0) { continue; }
                    if (item.Name == "*目录*" && item.PropertyId == 0) { continue; }
                    value = GetRealValue(item.Value, onlineKey, out isFile);
                    spProperty = new Sp_property();
                    spProperty.Issellpro = isSellpro;
                    spProperty.Name = HttpUtility.UrlDecode(item.Name);
                    spProperty.Propertyid = item.PropertyId.Value;
                    spProperty.Shopid = shopId;
                    spProperty.Sysid = sysId;
                    spProperty.Value = value;
                    sysSysProperty = ToolServer.ProductData.GetPropertyById(item.PropertyId.Value);
                    if (sysSysProperty != null)
                    {
                        spProperty.Propertykeys = sysSysProperty.Keys;
                    }
                    spPropertyList.Add(spProperty);
                }
            }
        }
        /// <summary>
        /// URL-decodes the value, then treats it as a file when it contains a drive letter, colon
        /// and backslash anywhere. Example: "D:\img\a.jpg" matches. If that file is also an image,
        /// it is moved under the online key and the new path is returned. Otherwise the decoded
        /// text is returned.
        /// </summary>
        private string GetRealValue(string value, string onlineKey, out bool isFile)
        {
            value = HttpUtility.UrlDecode(value);
            isFile = System.Text.RegularExpressions.Regex.IsMatch(value, @"[a-zA-Z]\:\\.*");
            if (isFile && FileUtil.IsImage(value))
            {
                // This overload receives no isOnlineKey flag, unlike the calls in GetSpItem and
                // GetSpPicturesList.
                return _imageOperator.TransPicture(value, ToolCode, onlineKey, TransPictureType.Pictures);
            }
            else
            {
                return value;
            }
        }
        #endregion
        #endregion

        #region 更新测试商品
        /// <summary>
        /// Updating a test item by id is delegated to the DAO.
        /// </summary>
        public void UpdateTestItem(int testItemId)
        {
            _dao.UpdateTestItem(testItemId);
        }
        #endregion

        #region 修改商品
        /// <summary>
        /// Uses the same conversion as CreateTestItem, so photo moving and compression also happen
        /// on every update before the DAO writes to itemId.
        /// </summary>
        public void UpdateItem(ItemPaipaiViewEntity viewEntity, int itemId)
        {
            ItemPaipaiTablesInfo itemPaipaiTablesInfo = GetItemPaipaiTablesInfo(viewEntity);
            _dao.UpdateItem(itemPaipaiTablesInfo, itemId);
        }
        #endregion
    }
}
