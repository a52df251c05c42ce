/*
 * Builds item add and update requests from a local item record (title, description, category id,
 * prices in cents, image ids, SKU stock JSON), sends them to the shop's item API and turns each
 * response into a success flag plus a user-facing message. After a successful add, CreatRelation
 * checks the local item's transfer record. When that record points at a qualifying source item, it
 * reads the new item back from the API, pairs its SKUs with the source item's SKUs by property
 * name and value, and submits the pairing through the SSFX service. The static lock object
 * serializes the shop-key retry path across all instances. The remaining public members forward
 * straight to the injected DAO.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QuaveZa.DbEntity;
using Renrafen.Tool.QuaveZa.IDao;
using Renrafen.Tool.QuaveZa.IService;
using Renrafen.Tool.QuaveZa.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using SSFXSDK.Request.SSFXItem;
using SSFXSDK.Response.SSFXItem;
using ObdeBex;
using ObdeBex.Domain.Item;
using ObdeBex.Request.Item;
using ObdeBex.Request.Product;
using ObdeBex.Response.Item;
using ObdeBex.Response.Product;
using System.Web;

namespace Renrafen.Tool.QuaveZa.Service
{
    /// <summary>
    /// Publishes local items to the shop through the QuaveZa item API and, for items copied from a
    /// source item, records the source-to-target link and SKU pairing through the SSFX service.
    /// Most members pass straight through to the DAO.
    /// </summary>
    public class QuaveZaUploadResultService : IQuaveZaUploadResultService, IServiceBase
    {

        /// <summary>
        /// Supplies items, pictures, sell properties, categories, transfer records and task
        /// details; CreatRelation and GetSkurelation also read from it directly, not only the
        /// pass-through members.
        /// </summary>
        private IQuaveZaUploadResultDao _quaveZaUploadResultDao;
        /// <summary>
        /// Used only to write a status text onto the shop when relation creation keeps failing on
        /// the shop key; every other shop lookup goes through ToolServer.ShopData.
        /// </summary>
        private IShopData _shopData = null;
        public QuaveZaUploadResultService(IQuaveZaUploadResultDao quaveZaUploadResultDao,IShopData shopData)
        {
            _shopData = shopData;
            _quaveZaUploadResultDao = quaveZaUploadResultDao;
        }

        /// <summary>
        /// Pass-through members: no filtering, caching or validation happens here, so results are
        /// exactly what the DAO returns.
        /// </summary>
        public IList<Sp_item> GetSpItemList()
        {
            return _quaveZaUploadResultDao.GetSpItemList();
        }
        public void InsertUploadTaskDetail(IList<UploadTaskDetail> uploadTaskDetailList)
        {
            _quaveZaUploadResultDao.InsertUploadTaskDetail(uploadTaskDetailList);
        }

        public IList<UploadTaskDetail> GetUploadTaskDetailList()
        {
            return _quaveZaUploadResultDao.GetUploadTaskDetailList();
        }

        public Sp_item GetSpItemById(int itemId)
        {
            return _quaveZaUploadResultDao.GetSpItemById(itemId);
        }
        public IList<Sp_pictures> GetSpPictruesList(int itemId)
        {
            return _quaveZaUploadResultDao.GetSpPictruesList(itemId);
        }


        public IList<Sp_sellProperty> GetSpSellProList(int itemId)
        {
            return _quaveZaUploadResultDao.GetSpSellProList(itemId);
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="uploadDetailInfo"></param>
        public bool AddItem(UploadDetaiInfo uploadDetailInfo,out string msg,out string newItemId, out bool isFxgj)
        {
            // The out parameters are set before the try block so every path, including the early
            // exit on missing input and the catch block, leaves them defined.
            bool isSuccess = false;
            isFxgj = false;
            msg = string.Empty;
            newItemId=string.Empty;
            try
            {
                // With no info or no SpItem nothing is sent and the method returns false with an
                // empty message.
                if (null != uploadDetailInfo && null != uploadDetailInfo.SpItem)
                {
                    Sp_item localItem = uploadDetailInfo.SpItem;

                    int shopId = localItem.Shopid;
                    Sp_itemContent spContent = uploadDetailInfo.ItemContent;

                    IList<Sp_pictures> spPicturesList = uploadDetailInfo.SpPicturesList;
                    IList<Sp_sellProperty> spSellProList = uploadDetailInfo.SpSellProList;
                    Sp_sysSort spSysSort = uploadDetailInfo.SysSort;
                    ItemAddRequest itemAddRequest = new ItemAddRequest();
                    itemAddRequest.Title = localItem.Name;
                    if (null != spContent)
                    {
                        // The description is rewritten only when at least one picture has Ismodify
                        // == 1; otherwise the stored content is sent unchanged.
                        string content = spContent.Content;
                        if(Find<Sp_pictures>(spPicturesList, p => p.Ismodify == 1) != null)
                        {
                            foreach (Sp_pictures pic in spPicturesList)
                            {
                                // Each picture's local path in the HTML is swapped for its
                                // HTML-encoded URL; a null content or Localpath throws here and
                                // ends in the outer catch.
                                content = content.Replace(pic.Localpath, HttpUtility.HtmlEncode(pic.Url));
                            }
                            // The image URLs are collected after the swap, so the filter below
                            // sees the new URLs and not the local paths.
                            List<string> imgPaths = DownloadContentPic.GetAllPicUrlByItemContent(content);
                          
                            foreach (var imgPath in imgPaths)
                            {
                                    // Any image path lacking the "yzcdn" substring is removed from
                                    // the text itself; only the URL string is replaced, so the
                                    // surrounding markup stays.
                                    if (!imgPath.Contains("yzcdn"))
                                {
                                    content = content.Replace(imgPath, string.Empty);
                                }
                            }
                        }


                        itemAddRequest.Desc = content;
                    }

                    #region 商品分类
                    if (null != spSysSort)
                    {
                        // The category id is the system sort's Keys converted to int; with no
                        // sort, no match or empty Keys, Cid is left at its default.
                        Sys_sysSort sysSort = ToolServer.ProductData.GetSortById(spSysSort.Syssortid);
                        if (null != sysSort && null != sysSort.Keys && !string.IsNullOrEmpty(sysSort.Keys))
                        {
                            int cid = DataConvert.ToInt(sysSort.Keys);
                            itemAddRequest.Cid = cid;
                        }
                    }
                    #endregion

                    #region 一般属性
                    // Price is sent in cents and the cast truncates, e.g. "12.34" gives 1234 and
                    // "12.345" gives 1234 as well.
                    itemAddRequest.Price = (int)(DataConvert.ToDecimal(localItem.Price) * 100);
                    // OriginPrice is filled from the Paytype field converted to a string.
                    itemAddRequest.OriginPrice = DataConvert.ToString(localItem.Paytype);
                    // Postage uses the same cents rule, e.g. Shipfast 8.5 gives 850.
                    itemAddRequest.PostFee = (int)(localItem.Shipfast * 100);
                    itemAddRequest.AutoListingTime = 0;//自动上架时间
                    itemAddRequest.BuyQuota = localItem.Substock;
                    // Onsell, Isvirtual and Discount are trimmed before conversion, so a null in
                    // any of them throws and the upload fails through the outer catch.
                    itemAddRequest.IsDisplay = DataConvert.ToInt(localItem.Onsell.Trim());
                    // A converted Isvirtual of 0 gives item type 0; any other converted value
                    // gives 60.
                    itemAddRequest.ItemType = DataConvert.ToInt(localItem.Isvirtual.Trim()) == 0 ? 0 : 60;
                    itemAddRequest.JoinLevelDiscount = DataConvert.ToInt(localItem.Discount.Trim());
                    itemAddRequest.Quantity = localItem.Nums;
                    itemAddRequest.ItemNo = localItem.Code;
                    // Only already uploaded pictures (Keys set, Ismodify == 0) become image ids;
                    // see GetImageIds.
                    itemAddRequest.ImageIds = GetImageIds(spPicturesList);
                    #endregion
                    #region 规格属性
                    // A null sell property list throws inside SkuProcess; an empty list sends
                    // "[]".
                    itemAddRequest.SkuStocks = SkuProcess(spSellProList);
                    #endregion
                   

                   
                    // The condition i < 1 means the body runs at most once; the continue after a
                    // null response just ends the loop.
                    for (int i = 0; i < 1 && !isSuccess; i++)
                    {
                        ItemAddResponse itemAddResponse = null;
                        try
                        {
                          // If the first call throws, the upload is sent a second time; if that
                          // also throws, the outer catch turns the exception into the message.
                          itemAddResponse = ToolServer.QuaveZaItem.UploadAddItem(itemAddRequest, shopId);
                        }
                        catch
                        {
                            Log.WriteLog("上传接口重试");
                            itemAddResponse = ToolServer.QuaveZaItem.UploadAddItem(itemAddRequest, shopId);
                        }

                        if (null == itemAddResponse)
                        {
                            msg = "上传失败，返回对象为空！";
                            isSuccess = false;
                            continue;
                        }

                        // On an API error, two known message patterns are replaced by the timeout
                        // message. A missing-image error then overrides that with a prompt to move
                        // the pictures first. The raw API message is always logged.
                        if (itemAddResponse.IsError)
                        {
                            isSuccess = false;
                            if (null != itemAddResponse.status)
                            {
                                msg = itemAddResponse.status.Msg;
                                // A null status message would throw on ToUpper and be reported
                                // through the outer catch instead.
                                if (msg.ToUpper().Contains("SKU应该给"))
                                {
                                    msg = "上传商品超时，请重新上传";
                                }
                                else if (msg.Contains("服务请求失败"))
                                {
                                    msg = "上传商品超时，请重新上传";
                                }
                                if (msg.Contains("image_ids cannot be empty"))
                                {
                                    isSuccess = false;
                                    msg = "没有主图，请先进行图片搬家";
                                }
                                Log.WriteLog(itemAddResponse.status.Msg);
                            }

                        }
                        else if (null != itemAddResponse.Response && null != itemAddResponse.Response.Item && !string.IsNullOrEmpty(itemAddResponse.Response.Item.Alias))
                        {
                            // Success requires a non-empty alias. The alias is returned to the
                            // caller as newItemId, while the numeric ItemId and DetailUrl go to
                            // CreatRelation.
                            newItemId = itemAddResponse.Response.Item.Alias;
                            string itemId = itemAddResponse.Response.Item.ItemId;
                            string itemUrl = itemAddResponse.Response.Item.DetailUrl;
                            msg = string.Empty;
                            isSuccess = true;
                            // CreatRelation overwrites msg with the relation outcome, and
                            // isSuccess stays true whatever that outcome is.
                            CreatRelation(uploadDetailInfo, itemId, itemUrl,out msg, out isFxgj);
                        }
                        else
                        {
                            // A body containing "InvokeStartTime" is reported as a timeout; a
                            // non-empty body without it leaves msg empty while still returning
                            // false.
                            if (!string.IsNullOrEmpty(itemAddResponse.Body))
                            {
                                if (itemAddResponse.Body.Contains("InvokeStartTime"))
                                {
                                    isSuccess = false;
                                    msg = "上传商品超时，请重新上传";
                                }
                            }
                            else
                            {
                                isSuccess = false;
                                msg = "上传失败，没有返回ItemId";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A JSON parse failure whose text starts with the token error at index 0 is
                // reported as the timeout message; any other exception text is passed through
                // unchanged.
                isSuccess = false;
                msg = ex.Message;
                if (msg.Contains("Could not find token at index 0"))
                {
                    msg = "上传商品超时，请重新上传";
                }
                Log.WriteLog(ex);
            }
            return isSuccess;
        }


        /// <summary>
        /// Builds comma-joined lists of names, quantities, prices and codes, plus a JSON array in
        /// which Sellproinfos is inserted verbatim inside the sku_property braces. For example, two
        /// entries with Nums 5 and 3 give skuQuantities "5,3". All outputs are reset first, so a
        /// null or empty list leaves all five empty.
        /// </summary>
        private void ResolverSku(IList<Sp_sellProperty> sellProList, ref string skuProperties, ref string skuQuantities, ref string skuPrices, ref string skuOuterIds,ref string skuWithJson)
        {
            skuProperties = string.Empty;
            skuQuantities = string.Empty;
            skuPrices = string.Empty;
            skuOuterIds = string.Empty;
            skuWithJson = string.Empty;
            if (null != sellProList && sellProList.Count > 0)
            {
                skuWithJson = "[";
                foreach (Sp_sellProperty sellPro in sellProList)
                {
                    skuProperties += sellPro.Name + ",";
                    skuQuantities += sellPro.Nums + ",";
                    skuPrices += sellPro.Price + ",";
                    skuOuterIds += sellPro.Code + ",";
                    skuWithJson += "{\"sku_price\":\"" + sellPro.Price + "\",\"sku_property\":{" + sellPro.Sellproinfos + "},\"sku_quantity\":\"" + sellPro.Nums + "\",\"sku_outer_id\":\"" + sellPro.Code + "\"},";
                }
                skuProperties = skuProperties.TrimEnd(',');
                skuQuantities = skuQuantities.TrimEnd(',');
                skuPrices = skuPrices.TrimEnd(',');
                skuOuterIds = skuOuterIds.TrimEnd(',');
                skuWithJson = skuWithJson.TrimEnd(',');
                skuWithJson = skuWithJson + "]";

            }
        }

        /// <summary>
        /// Produces the SkuStocks JSON for both add and update: one record per sell property with
        /// price in cents (truncated), quantity, item number and key/value pairs.
        /// </summary>
        private string SkuProcess(IList<Sp_sellProperty> sellProList)
        {
            List<SkuRecord> skuRecordList = new List<SkuRecord>();
            foreach (Sp_sellProperty sp_Sell in sellProList)
            {
                SkuRecord skuRecord = new SkuRecord() { Price = (int)(sp_Sell.Price * 100), Quantity = sp_Sell.Nums, ItemNo = sp_Sell.Code, Skus = new List<Sku>() };
                string sellproinfos = sp_Sell.Sellproinfos;

                // Sellproinfos is split on commas, then each piece on colons.
                // "\"Color\":\"Red\",\"Size\":\"M\"" yields Color=Red and Size=M with the quotes
                // trimmed. A piece that does not split into exactly two parts, such as a value
                // containing a colon, is dropped.
                foreach (string str in sellproinfos.Split(','))
                {
                    string[] strArr1 = str.Split(':');
                    if (strArr1.Length == 2)
                    {
                        skuRecord.Skus.Add(new Sku() { Key = strArr1[0].Trim('"'), Value = strArr1[1].Trim('"') }); ;
                    }
                }
                skuRecordList.Add(skuRecord);
            }

           return JsonConvert.SerializeObject(skuRecordList);
        }


        /// <summary>
        /// Returns null for a null or empty list. Otherwise it resolves each picture's file first
        /// as given, then under the application base directory, and falls back to an empty path.
        /// </summary>
        private IList<FileItem> GetImagesToBytesList(IList<Sp_pictures> spPicturesList)
        {
            IList<FileItem> fileList = null;
            bool isUploadimg = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "YouZataHandSet", "chkIsUploadimg", ""));

            if (null != spPicturesList && spPicturesList.Count>0)
            {
                fileList = new List<FileItem>();
                FileItem fileItem = null;
                foreach (Sp_pictures spPicture in spPicturesList)
                {
                    string path = string.Empty;
                    if (File.Exists(spPicture.Localpath))
                    {
                        path = spPicture.Localpath;
                    }
                    else if (File.Exists(CurrentPath +spPicture.Localpath))
                    {
                        path = CurrentPath + spPicture.Localpath;
                    }
                 
                   // When the user config flag is true every picture is added; when false only the
                   // first picture is added and the loop stops.
                   if(isUploadimg)
                   {
                       fileItem = new FileItem(path);
                       fileList.Add(fileItem);
                   }
                   else
                   {
                       fileItem = new FileItem(path);
                       fileList.Add(fileItem);
                       break;
                   }
                }
            }
            return fileList;
        }



        /// <summary>
        /// Keeps only pictures that have a platform key and Ismodify == 0, in list order, and joins
        /// their keys with commas, e.g. keys "11" and "22" give "11,22". A null list throws.
        /// </summary>
        private string GetImageIds(IList<Sp_pictures> spPicturesList)
        {
            string imageIds = string.Empty;
            string picIndexStr = string.Empty;
            foreach(Sp_pictures temp in spPicturesList)
            {
                if(!string.IsNullOrEmpty(temp.Keys) && temp.Ismodify==0)
                {
                    imageIds += temp.Keys + ",";

                    picIndexStr+=temp.Picindex + ", ";
                }
            }

            // Logs the picture indexes of the chosen images so the main-image order can be
            // checked.
            Log.WriteLog("mian pic index: " + picIndexStr);
            imageIds = imageIds.TrimEnd(',');
            return imageIds;
        }



        /// <summary>
        /// Uses List&lt;T&gt;.Find when the IList really is a List&lt;T&gt;, otherwise scans in
        /// order. It returns the first match or default(T), which is null for the picture type used
        /// here; a null list throws.
        /// </summary>
        private T Find<T>(IList<T> iList, Predicate<T> match)
        {
            List<T> list = iList as List<T>;
            if (list != null)
            {
                return list.Find(match);
            }
            foreach (T t in iList)
            {
                if (match(t))
                {
                    return t;
                }
            }
            return default(T);
        }

        public void UpdateUploadTaskDetail(UploadTaskDetail uploadTaskDetail)
        {
            _quaveZaUploadResultDao.UpdateUploadTaskDetail(uploadTaskDetail);
        }

        public IList<UploadTaskDetail> GetAllUploadTaskDetailList(string serchName, int state)
        {
            return _quaveZaUploadResultDao.GetAllUploadTaskDetailList(serchName, state);
        }

        public IList<UploadTaskDetail> GetAllUploadTaskDetailList()
        {
            return _quaveZaUploadResultDao.GetAllUploadTaskDetailList();
        }
        public IList<UploadTaskDetail> GetMoveTaskDetailList()
        {
            return _quaveZaUploadResultDao.GetMoveTaskDetailList();
        }

        public IList<UploadTaskDetail> GetMoveTaskDetailList(List<int> itemIdList)
        {
            return _quaveZaUploadResultDao.GetMoveTaskDetailList(itemIdList);
        }

        /// <summary>
        /// Concatenated directly with Localpath with no separator added, so the stored relative
        /// path must fit that join.
        /// </summary>
        public string CurrentPath
        {
            get
            {
                return System.AppDomain.CurrentDomain.BaseDirectory;
            }
        }

        public Sp_itemContent GetSpItemContent(int itemId)
        {
            return _quaveZaUploadResultDao.GetSpItemContent(itemId);
        }

        public Sp_sysSort GetSpSysSort(int itemId)
        {
            return _quaveZaUploadResultDao.GetSpSysSort(itemId);
        }

       
        /// <summary>
        /// 覆盖
        /// </summary>
        /// <param name="uploadDetailInfo"></param>
        public bool UpdateItem(UploadDetaiInfo uploadDetailInfo, out string msg, out string newItemId,string chkItemIdAndShopId)
        {
            // Same shape as AddItem except that the target item id and alias come from the caller,
            // old images are queued for removal and no relation is created.
            bool isSuccess = false;
            msg = string.Empty;
            newItemId = string.Empty;
            string itemAlias = string.Empty;
            try
            {

                // The key is used only when it splits on ';' into exactly three parts: part 0 is
                // the item id and part 2 the alias, while the middle part is ignored. For example,
                // "123;45;abc" gives id "123" and alias "abc"; any other shape leaves both empty.
                if (!string.IsNullOrEmpty(chkItemIdAndShopId) && chkItemIdAndShopId.Contains(";"))
                {
                    string[] arr = chkItemIdAndShopId.Split(';');
                    if (null != arr && arr.Length == 3)
                    {
                        newItemId = arr[0];
                        itemAlias = arr[2];
                    }
                }
              

                if (null != uploadDetailInfo && null != uploadDetailInfo.SpItem)
                {
                    Sp_item localItem = uploadDetailInfo.SpItem;

                    int shopId = localItem.Shopid;
                    Sp_itemContent spContent = uploadDetailInfo.ItemContent;

                    IList<Sp_pictures> spPicturesList = uploadDetailInfo.SpPicturesList;
                    IList<Sp_sellProperty> spSellProList = uploadDetailInfo.SpSellProList;
                    Sp_sysSort spSysSort = uploadDetailInfo.SysSort;
                    ItemUpdateRequest itemUpdateRequest = new ItemUpdateRequest();
                    // An empty or non-numeric id goes through DataConvert.ToInt unchanged by any
                    // check here, so the API decides what happens to it.
                    itemUpdateRequest.ItemId = DataConvert.ToInt(newItemId);
                    itemUpdateRequest.Title = localItem.Name;
                    if (null != spContent)
                    {
                        string content = spContent.Content;
                        if (Find<Sp_pictures>(spPicturesList,p=>p.Ismodify==1) != null)
                        {
                            foreach (Sp_pictures pic in spPicturesList)
                            {
                                content = content.Replace(pic.Localpath, HttpUtility.HtmlEncode(pic.Url));
                            }
                            List<string> imgPaths = DownloadContentPic.GetAllPicUrlByItemContent(content);

                            foreach (var imgPath in imgPaths)
                            {
                                if (!imgPath.Contains("yzcdn"))
                                {
                                    content = content.Replace(imgPath, string.Empty);
                                }
                            }
                        }
                        itemUpdateRequest.Desc = content;
                    }
                    #region 商品分类

                    if (null != spSysSort)
                    {
                        Sys_sysSort sysSort = ToolServer.ProductData.GetSortById(spSysSort.Syssortid);
                        if (null != sysSort && null != sysSort.Keys && !string.IsNullOrEmpty(sysSort.Keys))
                        {
                            int cid = DataConvert.ToInt(sysSort.Keys);
                            itemUpdateRequest.Cid = cid;
                        }
                    }
                    #endregion

                    #region 一般属性
                    // Unlike AddItem, display state and item type are not set on the update.
                    itemUpdateRequest.Price = (int)(DataConvert.ToDecimal(localItem.Price) * 100);
                    itemUpdateRequest.OriginPrice = DataConvert.ToString(localItem.Paytype);
                    itemUpdateRequest.PostFee = (int)(localItem.Shipfast * 100);
                    itemUpdateRequest.AutoListingTime = 0;//自动上架时间
                    itemUpdateRequest.BuyQuota = localItem.Substock;
                    itemUpdateRequest.JoinLevelDiscount = DataConvert.ToInt(localItem.Discount.Trim());
                    itemUpdateRequest.Quantity = localItem.Nums;
                    itemUpdateRequest.ItemNo = localItem.Code;
                    itemUpdateRequest.ImageIds = GetImageIds(spPicturesList);
                    #endregion
                    #region 规格属性

                    #region 删除原图片
                    // Only when new image ids exist does it fetch the live item and list every
                    // current image id in RemoveImageIds, alongside the new ImageIds. A failed
                    // fetch leaves RemoveImageIds unset, and a missing Item or image list in an
                    // otherwise successful response throws into the outer catch.
                    if (!string.IsNullOrEmpty(itemUpdateRequest.ImageIds))
                    {
                        ItemGetRequest itemGetRequest = new ItemGetRequest();
                        itemGetRequest.ItemId = newItemId;
                        itemGetRequest.Alias = itemAlias;
                        var itemGetResponse = ToolServer.QuaveZaItem.GetItem(itemGetRequest, shopId);
                        if (null != itemGetResponse && !itemGetResponse.IsError)
                        {
                            string removeImgIds = string.Empty;
                            foreach (ItemImageOpenModel imgOpenModel in itemGetResponse.Response.Item.ItemImgs)
                            {
                                if (!string.IsNullOrEmpty(imgOpenModel.Id))
                                {
                                    removeImgIds += imgOpenModel.Id + ",";
                                }
                            }
                            removeImgIds = removeImgIds.TrimEnd(',');
                            itemUpdateRequest.RemoveImageIds = removeImgIds;
                        }
                    }
                    #endregion
                    itemUpdateRequest.SkuStocks = SkuProcess(spSellProList);
                    #endregion
                    // Runs once; unlike AddItem there is no second attempt on an exception, which
                    // goes straight to the outer catch.
                    for (int i = 0; i < 1 && !isSuccess; i++)
                    {
                        ItemUpdateResponse itemUpdateResponse = ToolServer.QuaveZaItem.UpdateItem(itemUpdateRequest, shopId);
                      
                        if (null == itemUpdateResponse)
                        {
                            msg = "覆盖上传失败，返回对象为空！";
                            isSuccess = false;
                        }
                        else if (itemUpdateResponse.IsError)
                        {
                            isSuccess = false;
                            if (null != itemUpdateResponse.status)
                            {
                                msg = itemUpdateResponse.status.Msg;
                                if (msg.ToUpper().Contains("SKU应该给"))
                                {
                                    msg = "覆盖上传商品超时，请重新上传";
                                }
                                else if (msg.Contains("服务请求失败"))
                                {
                                    msg = "覆盖上传商品超时，请重新上传";
                                }
                                Log.WriteLog(itemUpdateResponse.status.Msg);
                            }

                        }
                        else if (null != itemUpdateResponse.Response && itemUpdateResponse.Response.IsSuccess)
                        {
                            // On success the caller gets back the alias parsed from its own key,
                            // not anything read from the response.
                            newItemId = itemAlias;
                            msg = string.Empty;
                            isSuccess = true;
                        }
                        else
                        {
                            // As in AddItem, a non-empty body without "InvokeStartTime" returns
                            // false with an empty message.
                            if (!string.IsNullOrEmpty(itemUpdateResponse.Body))
                            {
                                if (itemUpdateResponse.Body.Contains("InvokeStartTime"))
                                {
                                    isSuccess = false;
                                    msg = "覆盖上传商品超时，请重新上传";
                                }
                            }
                            else
                            {
                                isSuccess = false;
                                msg = "覆盖上传失败，没有返回ItemId";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                isSuccess = false;
                msg = ex.Message;
                if (msg.Contains("Could not find token at index 0"))
                {
                    msg = "上传商品超时，请重新上传";
                }
                Log.WriteLog(ex);
            }
            return isSuccess;
        }

        /// <summary>
        /// Called only after a successful add. Each early return leaves msg empty and isFxgj false,
        /// and any exception is logged without changing the add result.
        /// </summary>
        private void CreatRelation(UploadDetaiInfo uploadDetailInfo, string itemId,string itemUrl ,out string msg, out bool isFxgj)
        {
            msg = string.Empty;
            isFxgj = false;
            try
            {
                if (null == uploadDetailInfo || null == uploadDetailInfo.SpItem)
                    return;

                Sp_item localItem = uploadDetailInfo.SpItem;
                Sys_shop syshop = ToolServer.ShopData.GetShopById(localItem.Shopid);
                if (null == syshop)
                    return;

                // The source item qualifies only when the transfer record has Sourceitemid > 0,
                // the item exists, and it has Sysid == 7 and Synchstate == 1; otherwise nothing is
                // sent.
                Sp_transferRecord sp_transfer = _quaveZaUploadResultDao.GetTransferRecord(localItem.Id);
                Sp_item sourceItem = null;
                if (null != sp_transfer && sp_transfer.Sourceitemid > 0)
                {
                    sourceItem = _quaveZaUploadResultDao.GetSpItemById(sp_transfer.Sourceitemid);
                    if (null != sourceItem)
                    {
                        if (sourceItem.Sysid != 7 || sourceItem.Synchstate != 1)
                        {
                            sourceItem = null;
                        }
                    }
                }
                if (null == sourceItem)
                    return;

                // isFxgj is true as soon as a qualifying source exists, even if the relation
                // request later fails or throws.
                isFxgj = true;
                IList<Sp_pictures> sourcePics = _quaveZaUploadResultDao.GetSpPictruesList(sourceItem.Id);

                // The target item and its pictures are reloaded from the DAO rather than taken
                // from uploadDetailInfo.
                Sp_item targeItem = _quaveZaUploadResultDao.GetSpItemById(localItem.Id);
                IList<Sp_pictures> targetPics = _quaveZaUploadResultDao.GetSpPictruesList(localItem.Id);
                CreateItemRelationRequest request = new CreateItemRelationRequest();
                request.SysId = 22;
                request.ShopKey = syshop.Processname;
                request.FromItemKey = sourceItem.Onlinekey;
                request.FromItemName = sourceItem.Name;
                // Picks the last picture with Picindex 0 and a non-empty Url. If the list is
                // non-empty but has no such picture, the URL stays unset; only a null or empty
                // list sets "".
                if (sourcePics != null && sourcePics.Count > 0)
                {
                    foreach (Sp_pictures pics in sourcePics)
                    {
                        if (pics.Picindex == 0 && !string.IsNullOrEmpty(pics.Url))
                            request.FromItemPicUrl = pics.Url;
                    }
                }
                else
                {
                    request.FromItemPicUrl = "";
                }
                request.FromItemNum = DataConvert.ToString(sourceItem.Nums);
                request.FromItemSaleState = DataConvert.ToString(sourceItem.State);
                request.ToItemKey = itemId;
                request.ToItemName = targeItem.Name;
                if (targetPics != null && targetPics.Count > 0)
                {
                    foreach (Sp_pictures pics in targetPics)
                    {
                        if (pics.Picindex == 0 && !string.IsNullOrEmpty(pics.Url))
                            request.ToItemPicUrl = pics.Url;
                    }
                }
                else
                {
                    request.ToItemPicUrl = "";
                }
                request.ToItemNum = DataConvert.ToString(targeItem.Nums);
                // Only an Onsell of exactly "1" after trimming counts as on sale; everything else
                // is sent as "0".
                request.ToItemSaleState = targeItem.Onsell.Trim() == "1" ? "1" : "0";
                request.ToItemUrl = itemUrl;
                // The SKU pairing reads the new item back from the API by its numeric id, so it
                // reflects the SKUs the platform actually created.
                request.Skurelations = GetSkurelation(sourceItem, targeItem, itemId);
                CreateItemRelationResponse response = ToolServer.SSFX.CreateItemRelation(request);
                // Code "0" means success; a null response skips every branch and leaves msg empty.
                if (null != response && response.Code != "0")
                {
                    // A 2001 code or the empty-shop-key message triggers up to two resends under
                    // the lock. The first resend uses a freshly loaded shop key; if it fails the
                    // same way, a status text is written onto the shop, the shop is reloaded and
                    // the request is sent a third time.
                    if (response.Code == "2001" || response.Msg.Contains("ShopKey不能为空"))
                    {
                        // The lock is static, so shop-key retries from all instances run one at a
                        // time.
                        lock (obj)
                        {
                            syshop = ToolServer.ShopData.GetShopById(localItem.Shopid);
                            if (null == syshop)
                                return ;
                            request.ShopKey = syshop.Processname;
                            response = ToolServer.SSFX.CreateItemRelation(request);
                            // If this resend fails with a different code or succeeds, no message
                            // is set. A null response here throws and lands in the catch below.
                            if (response.Code == "2001" || response.Msg.Contains("ShopKey不能为空"))
                            {
                                _shopData.EditShop(localItem.Shopid, "店铺未注册到星桥分销，请重新授权");
                                syshop = ToolServer.ShopData.GetShopById(localItem.Shopid);
                                if (null == syshop)
                                    return ;
                                request.ShopKey = syshop.Processname;
                                response = ToolServer.SSFX.CreateItemRelation(request);
                                if (null != response && response.Code != "0")
                                {
                                    msg = "商品已成功上传到有赞店铺！但是上传分销关系到星桥分销管家失败，" + response.Msg;
                                    Log.WriteLog("创建分销关系失败，" + response.Msg + ",request:" + JsonConvert.SerializeObject(request));
                                }
                                else if(null != response && response.Code == "0")
                                {
                                    msg = "商品已成功上传到有赞店铺！分销关系已成功上传到星桥分销管家！";
                                }
                            }
                        }
                    }
                    else
                    {
                        // Any other failure code yields the partial-success message and logs the
                        // serialized request for diagnosis.
                        msg = "商品已成功上传到有赞店铺！但是上传分销关系到星桥分销管家失败，" + response.Msg;
                        Log.WriteLog("创建分销关系失败，" + response.Msg + ",request:" + JsonConvert.SerializeObject(request));
                    }
                }
                else if (null != response && response.Code == "0")
                {
                    msg ="商品已成功上传到有赞店铺！分销关系已成功上传到星桥分销管家！";
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged; msg keeps whatever was set before the failure.
                Log.WriteLog("创建分销关系时，商品数据异常，" + ex);
            }
        }

        /// <summary>
        /// Returns an empty list when either item is null or the source item has no sell properties
        /// or no category. Otherwise it gives one relation per target SKU, matched or not, plus one
        /// per source SKU that no target SKU claimed. Exceptions are logged, and the relations
        /// built so far are returned.
        /// </summary>
        private List<SkuRelations> GetSkurelation(Sp_item sourceItem, Sp_item targetItem, string itemId)
        {
            List<SkuRelations> skuList = new List<SkuRelations>();
            if (null == sourceItem || null == targetItem)
                return skuList;
            try
            {
                Sp_sysSort sp_sysSort = _quaveZaUploadResultDao.GetSpSysSort(sourceItem.Id);
                IList<Sp_sellProperty> localSkus = _quaveZaUploadResultDao.GetSpSellProList(sourceItem.Id);
                if (null == localSkus || localSkus.Count <= 0 || null == sp_sysSort)
                    return skuList;

                ItemGetRequest itemGetRequest = new ItemGetRequest();
                itemGetRequest.ItemId = itemId;
                // The lookup uses only the numeric item id, with no alias, and reads from the
                // target item's shop.
                ItemGetResponse response = ToolServer.QuaveZaItem.GetItem(itemGetRequest, targetItem.Shopid);
                if (null != response && null != response.Response && null != response.Response.Item && null != response.Response.Item.Skus && response.Response.Item.Skus.Count > 0)
                {
                    List<Sp_sellProperty> localMarchSkus = new List<Sp_sellProperty>();

                    foreach (QuaveZaSku tempSku in response.Response.Item.Skus)
                    {
                        IList<Sp_sellProperty> matchSkus = null;
                        if (!string.IsNullOrEmpty(tempSku.PropertiesNameJson))
                        {
                            // Each target SKU's PropertiesNameJson holds k/v pairs (with kid/vid
                            // ids); an empty JSON string makes the SKU produce no relation at all.
                            IList<NewItemSku> newItemSkus = JsonConvert.DeserializeObject<IList<NewItemSku>>(tempSku.PropertiesNameJson);
                            if (null != newItemSkus && newItemSkus.Count > 0)
                            {
                                #region 找规格
                                foreach (NewItemSku newSku in newItemSkus)
                                {
                                    List<string> tempList = new List<string>();
                                    tempList.Add(newSku.v);
                                    // Each platform property name k and its value are mapped into
                                    // the source item's category, and the first result marked as a
                                    // sell property is used for matching.
                                    IList<Sys_sysProperty> sysPropertyList = ToolServer.ProductData.ConvertPropertyToOtherSortByProName(newSku.k, tempList, sp_sysSort.Syssortid, 0, null);
                                    Sys_sysProperty sysSellPro = null;
                                    if (null != sysPropertyList && sysPropertyList.Count > 0)
                                    {
                                        foreach (Sys_sysProperty syspro in sysPropertyList)
                                        {
                                            if (syspro.Issellpro)
                                            {
                                                sysSellPro = syspro;
                                                break;
                                            }
                                        }
                                        // When the mapping yields no sell property, this pair is
                                        // skipped and the candidates from earlier pairs are kept
                                        // unchanged.
                                        if (null == sysSellPro)
                                            continue;

                                        // Candidates narrow pair by pair: the first pair filters
                                        // all source SKUs, and each later pair filters only the
                                        // previous matches, so a SKU must match every mapped pair.
                                        IList<Sp_sellProperty> toMatchLocalSkus = new List<Sp_sellProperty>();
                                        if (null != matchSkus)
                                        {
                                            toMatchLocalSkus = matchSkus;
                                        }
                                        else
                                        {
                                            toMatchLocalSkus = localSkus;
                                        }
                                        matchSkus = new List<Sp_sellProperty>();
                                        foreach (Sp_sellProperty localSku in toMatchLocalSkus)
                                        {
                                            if (!string.IsNullOrEmpty(localSku.Name))
                                            {
                                                string tempStr = localSku.Name + "|";
                                                string valueStr = newSku.v.ToUpper();
                                                // The match is case-insensitive on "Name:value|"
                                                // inside the SKU name plus a trailing "|". For
                                                // example, "1:2:Color:Red|3:4:Size:M" becomes
                                                // "...:SIZE:M|", which contains "SIZE:M|" for sell
                                                // property Size with value "m".
                                                if (tempStr.ToUpper().Contains(sysSellPro.Name.ToUpper() + ":" + valueStr + "|") && !matchSkus.Contains(localSku))
                                                {
                                                    matchSkus.Add(localSku);
                                                }
                                            }
                                        }
                                    }
                                }

                                #endregion
                                //一样的规格
                                if (null != matchSkus && matchSkus.Count >= 1)
                                {

                                    // Only the first surviving candidate is paired; any further
                                    // matches for the same target SKU are ignored.
                                    Sp_sellProperty sourceItemSku = matchSkus[0];
                                    localMarchSkus.Add(sourceItemSku);
                                    SkuRelations skuRelation = new SkuRelations();
                                    skuRelation.FromSkuId = sourceItemSku.Skuid;
                                    skuRelation.FromSkuName = sourceItemSku.Name;
                                    skuRelation.FromSkuNum = sourceItemSku.Nums;
                                    skuRelation.FromSkuProperty = sourceItemSku.Saleattr;
                                    skuRelation.FromSkuShowName = GetSkuShowName(sourceItemSku.Name);
                                    skuRelation.FromSpecId = sourceItemSku.Remark;
                                    skuRelation.ToSkuId = DataConvert.ToString(tempSku.SkuId);
                                    skuRelation.ToSkuName = ConvertTargetSku(tempSku);
                                    skuRelation.ToSkuNum = DataConvert.ToInt(tempSku.Quantity);
                                    skuRelation.ToSkuProperty = GetSkuProperty(skuRelation.ToSkuName);
                                    skuRelation.ToSkuShowName = GetSkuShowName(skuRelation.ToSkuName);
                                    skuList.Add(skuRelation);
                                }
                                else if (null == matchSkus || matchSkus.Count <= 0)
                                {
                                    // A target SKU with no matching source SKU is still reported,
                                    // with every source-side field empty.
                                    SkuRelations skuRelation = new SkuRelations();
                                    skuRelation.FromSkuId = "";
                                    skuRelation.FromSkuName = "";
                                    skuRelation.FromSkuNum = 0;
                                    skuRelation.FromSkuProperty = "";
                                    skuRelation.FromSkuShowName = "";
                                    skuRelation.FromSpecId = "";
                                    skuRelation.ToSkuId = DataConvert.ToString(tempSku.SkuId);
                                    skuRelation.ToSkuName = ConvertTargetSku(tempSku);
                                    skuRelation.ToSkuNum = DataConvert.ToInt(tempSku.Quantity);
                                    skuRelation.ToSkuProperty = GetSkuProperty(skuRelation.ToSkuName);
                                    skuRelation.ToSkuShowName = GetSkuShowName(skuRelation.ToSkuName);
                                    skuList.Add(skuRelation);
                                }
                            }

                        }
                       
                       
                    }

                    // temp refers to the same list as localSkus, so the matched source SKUs,
                    // compared by Name, are removed from that list itself. It iterates backwards
                    // so RemoveAt does not shift unvisited entries.
                    if (null != localMarchSkus && null != localSkus && localSkus.Count > 0)
                    {
                        IList<Sp_sellProperty> temp = localSkus;
                        for (int i = temp.Count - 1; i >= 0; i--)
                        {
                            foreach (Sp_sellProperty sp_sell in localMarchSkus)
                            {
                                if (temp[i].Name == sp_sell.Name)
                                {
                                    temp.RemoveAt(i);
                                    break;
                                }
                            }
                        }
                        if(null!=temp && temp.Count>0)
                        {
                            // Each source SKU left unpaired is reported with every target-side
                            // field empty.
                            foreach (Sp_sellProperty sp_sell in temp)
                            {
                                SkuRelations skuRelation = new SkuRelations();
                                skuRelation.FromSkuId = sp_sell.Skuid;
                                skuRelation.FromSkuName = sp_sell.Name;
                                skuRelation.FromSkuNum = sp_sell.Nums;
                                skuRelation.FromSkuProperty = sp_sell.Saleattr;
                                skuRelation.FromSkuShowName = GetSkuShowName(sp_sell.Name);
                                skuRelation.FromSpecId = sp_sell.Remark;
                                skuRelation.ToSkuId = "";
                                skuRelation.ToSkuName = "";
                                skuRelation.ToSkuNum = 0;
                                skuRelation.ToSkuProperty = "";
                                skuRelation.ToSkuShowName = "";
                                skuList.Add(skuRelation);
                            }
                        }
                    }
                }

               
              
            }
            catch(Exception ex)
            {
                Log.WriteLog("创建分销关系时，sku异常，" + ex);
            }
           

            return skuList;
        }

        /// <summary>
        /// Takes '|'-separated parts of the form "a:b:c:d" and returns the fourth fields joined by
        /// '|'. For example, "1:2:Color:Red|3:4:Size:M" gives "Red|M", and parts without exactly
        /// four fields are skipped.
        /// </summary>
        private string GetSkuShowName(string skuPropertyName)
        {
            string skuShowName = string.Empty;
            if (!string.IsNullOrEmpty(skuPropertyName))
            {
                string[] skuNames = skuPropertyName.Split('|');
                if (null != skuNames && skuNames.Length > 0)
                {
                    foreach (string skuName in skuNames)
                    {
                        string[] skuNameArr = skuName.Split(':');
                        if (null != skuNameArr && skuNameArr.Length == 4)
                        {
                            skuShowName += skuNameArr[3] + "|";
                        }
                    }
                }
            }
            if(!string.IsNullOrEmpty(skuShowName))
            {
                skuShowName = skuShowName.TrimEnd('|');
            }
            return skuShowName;
        }

        /// <summary>
        /// Uses the same four-field parts but keeps the first two fields joined by ':' and the
        /// parts joined by ';'. For example, "1:2:Color:Red|3:4:Size:M" gives "1:2;3:4".
        /// </summary>
        private string GetSkuProperty(string skuPropertyName)
        {
            string skuShowName = string.Empty;
            if (!string.IsNullOrEmpty(skuPropertyName))
            {
                string[] skuNames = skuPropertyName.Split('|');
                if (null != skuNames && skuNames.Length > 0)
                {
                    foreach (string skuName in skuNames)
                    {
                        string[] skuNameArr = skuName.Split(':');
                        if (null != skuNameArr && skuNameArr.Length == 4)
                        {
                            skuShowName +=skuNameArr[0] + ":" + skuNameArr[1] + ";";
                        }
                    }
                }
            }
            if (!string.IsNullOrEmpty(skuShowName))
            {
                skuShowName = skuShowName.TrimEnd(';');
            }
            return skuShowName;
        }

        /// <summary>
        /// Builds the "kid:vid:k:v" parts joined by '|' that GetSkuShowName and GetSkuProperty
        /// parse. It returns an empty string for a null SKU or empty JSON.
        /// </summary>
        private string ConvertTargetSku(QuaveZaSku quaveZaSku)
        {
            string resultStr = string.Empty;
            if(null!=quaveZaSku)
            {
                if (!string.IsNullOrEmpty(quaveZaSku.PropertiesNameJson))
                {
                    IList<NewItemSku> newItemSkus = JsonConvert.DeserializeObject<IList<NewItemSku>>(quaveZaSku.PropertiesNameJson);
                    if (null != newItemSkus && newItemSkus.Count > 0)
                    {
                        foreach (NewItemSku newItemSku in newItemSkus)
                        {
                            resultStr += newItemSku.kid + ":" + newItemSku.vid + ":" + newItemSku.k + ":" + newItemSku.v + "|";
                        }
                        if(!string.IsNullOrEmpty(resultStr))
                        {
                            resultStr = resultStr.TrimEnd('|');
                        }
                    }
                }
            }
            return resultStr;
        }

        /// <summary>
        /// Static, so one lock object is shared by every instance; it guards only the shop-key
        /// retry sequence in CreatRelation.
        /// </summary>
        private static object obj = new object();
        
    }
}
