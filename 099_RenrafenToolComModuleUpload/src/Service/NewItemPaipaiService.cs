/*
 * Publishes one stored item to a remote marketplace. Upload first runs an item check, then loads
 * the item and its related rows through the injected DAOs and fills an AddItemInfoDTO through the
 * Set* helpers. It sends the DTO with the new-item DAO and, once an item code comes back, uploads
 * up to five main pictures and the custom-property pictures as separate requests. Most Set*
 * helpers read one part of the Sp_item and write the matching DTO fields, and several replace a
 * null string on the entity with an empty one first. Both picture uploads share a read-and-shrink
 * file helper and resend a request up to twice when the error text mentions a socket timeout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Open.Paipai.Request.DTO;
using Open.Paipai.Request;
using Open.Paipai.Response;
using System.Drawing.Imaging;
using System.Drawing;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    /// <summary>
    /// Implements IUploadBaseService on top of PaipaiService. ToolCode, GetContent,
    /// GetUploadMessage, RegisterDao and the _uploadPictureDao field are used here but not declared
    /// in this class.
    /// </summary>
    class NewItemPaipaiService : PaipaiService, IUploadBaseService
    {
        /// <summary>
        /// Optional browser element used by FormatHtml. When set, the description HTML is written
        /// into its InnerHtml and read back, so the element's parser re-serializes it. When null,
        /// the description passes through unchanged.
        /// </summary>
        public HtmlElement HE { get; set; }

        /// <summary>
        /// DAOs supplied by the constructor. _spItemDao also saves the new online key and show URL
        /// after a successful add.
        /// </summary>
        private ISpItemDao _spItemDao = null;
        private ISpItemContentDao _spItemContentDao = null;
        private ISpSysSortDao _spSysSortDao = null;
        private ISpPropertyDao _spPropertyDao = null;
        private ISpPicturesDao _spPicturesDao = null;
        /// <summary>
        /// Sends every remote request made here: the item add, the main pictures, the property
        /// pictures and the category edit.
        /// </summary>
        private INewItemPaipaiDao _newItemPaiPaiDao = null;
        private ISpSellPropertyDao _spSellPropertyDao = null;
        private ISpCustomPropertyValueDao _spCustomPropertyValueDao = null;

       
        /// <summary>
        /// Stores each DAO. uploadPictureDao goes into a field of the base type rather than one
        /// declared here.
        /// </summary>
        public NewItemPaipaiService(ISpItemDao spItemDao, ISpItemContentDao spItemContentDao, IUploadPictureDao uploadPictureDao
            , ISpSysSortDao spSysSortDao, ISpPropertyDao spPropertyDao, ISpPicturesDao spPictureDao, INewItemPaipaiDao newItemPaiPaiDao
            ,ISpSellPropertyDao spSellPropertyDao,ISpCustomPropertyValueDao spCustomPropertyValueDao):base()
        {
            _spItemDao = spItemDao;
            _spItemContentDao = spItemContentDao;
            _uploadPictureDao = uploadPictureDao;
            _spSysSortDao = spSysSortDao;
            _spPropertyDao = spPropertyDao;
            _spPicturesDao = spPictureDao;
            _newItemPaiPaiDao = newItemPaiPaiDao;
            _spSellPropertyDao = spSellPropertyDao;
            _spCustomPropertyValueDao = spCustomPropertyValueDao;
            // Seven of the stored DAOs are passed to RegisterDao; _newItemPaiPaiDao and the upload
            // picture DAO are not.
            RegisterDao(_spItemDao);
            RegisterDao(_spSellPropertyDao);
            RegisterDao(_spItemContentDao);
            RegisterDao(_spSysSortDao);
            RegisterDao(_spPropertyDao);
            RegisterDao(_spPicturesDao);
            RegisterDao(_spCustomPropertyValueDao);
        }

        public bool IfNeedAlertMovePhoto()
        {
            return true;
        }

        /// <summary>
        /// Returns a failure message when the item check fails, when the add request fails, or when
        /// an exception is thrown. After a successful add, picture failures do not stop the upload;
        /// their texts are joined into the ErrorMessage of a fresh UploadMessage. onlineKey stays
        /// empty until the add succeeds, so any message built before that carries an empty
        /// OnlineKey.
        /// </summary>
        public UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail)
        {
            string onlineKey = string.Empty;
            UploadMessage uploadMessage = new UploadMessage();
            try
            {
                // An item-check service is resolved by name and tagged with this service's
                // ToolCode. A non-empty result is treated as a validation error and returned
                // before any remote call is made.
                Renrafen.Tool.ComModule.ItemCheck.IService.IItemCheckService itemCheckService = ObjectGetter.GetServiceByName<Renrafen.Tool.ComModule.ItemCheck.IService.IItemCheckService>("2");
                itemCheckService.ToolCode = ToolCode;
                string checkMsg = itemCheckService.CheckItem(uploadTaskDetail.Uploadentityid);
                if (!string.IsNullOrEmpty(checkMsg))
                {
                    uploadMessage.ErrorMessage = checkMsg;
                    uploadMessage.IsOk = false;
                    return uploadMessage;
                }

                UploadAddItemRequest request = null;
                UploadAddItemResponse uploadAddItemResponse = null;

                // The item id comes from the task detail's Uploadentityid, the same id the check
                // above was run on.
                Sp_item spItem = _spItemDao.Get(uploadTaskDetail.Uploadentityid);

                AddItemInfoDTO addItem = new AddItemInfoDTO();
                // SetAttr2 builds the attribute strings and fills both Attr and Attr2. The older
                // SetAttr and SetAttrbute are not called from Upload.
                SetAttr2(spItem, addItem);
                
                SetClassId(spItem, addItem);

                // The shop's Username is parsed as a long seller id. The same value is handed to
                // SetStockInfo for each stock row; a non-numeric name yields whatever
                // DataConvert.ToLong returns for it.
                Sys_shop shop = ToolServer.ShopData.GetShopById(spItem.Shopid);
                long SellerUin = DataConvert.ToLong(shop.Username);
                addItem.SellerUin = SellerUin;

                // The setting is read with "false" as its default. SetStockInfo reads the same
                // setting again for every stock row.
                bool Jdpop2paipai = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "Paipai", "Jdpop2paipai", "false"));

                if (Jdpop2paipai)
                {
                    addItem.Jdpop2paipai = 1;
                    // This ItemLocalCode is overwritten further down whenever spItem.Code is
                    // non-empty, so it survives only for items without a code.
                    addItem.ItemLocalCode = "1.0:5|成色:"+spItem.Size+"|pid:" + spItem.Onlinekey;
                }

                addItem.ItemName = spItem.Name;

                // A null Selltype is replaced with an empty string on the entity itself, so Trim
                // cannot throw. Only "1" maps to a fixed price; anything else, including empty,
                // maps to auction.
                if (spItem.Selltype == null)
                    spItem.Selltype = "";
                string sellType = spItem.Selltype;
                if (sellType.Trim() == "1")
                {
                    addItem.SellType = "ST_FIXED";//一口价商品       
                }
                else
                {
                    addItem.SellType = "ST_AUCTION";//拍卖商品  
                }


                addItem.CityId = DataConvert.ToLong(spItem.City);
                addItem.ProvinceId = DataConvert.ToLong(spItem.Province);

                // CountryId and Theme are always sent as null.
                addItem.CountryId = null;

       

                addItem.Theme = null;


                // SetValidDuration trims Validdate without a null check. A null value throws
                // there, and the catch below turns it into an error message.
                SetValidDuration(spItem, addItem);
                SetAutoReload(spItem, addItem);
                SetItemState(spItem, addItem);

                
                if (!string.IsNullOrEmpty(spItem.Code))
                {
                    addItem.ItemLocalCode = spItem.Code;
                }
                //是否有保修
                if (!string.IsNullOrEmpty(spItem.Isrepair))
                {
                    // Warranty and invoice compare against "1", while the two flags below compare
                    // against "true". For example, "True" sets WindowItem to 1, but "true" in
                    // Isrepair gives 0. A null or empty flag leaves the DTO field at its default.
                    if (spItem.Isrepair.ToLower().Trim() == "1")
                        addItem.WarrantyItem = 1;
                    else
                        addItem.WarrantyItem = 0;
                }

                //是否有发票
                if (!string.IsNullOrEmpty(spItem.Isticket))
                {
                    if (spItem.Isticket.ToLower().Trim() == "1")
                        addItem.InvoiceItem = 1;
                    else
                        addItem.InvoiceItem = 0;
                }

                //是否权威质检证书
                if (!string.IsNullOrEmpty(spItem.Isrmd))
                {
                    if (spItem.Isrmd.ToLower().Trim() == "true")
                        addItem.WindowItem = 1;
                    else
                        addItem.WindowItem = 0;
                }

                //7天无理由退换货
                if (!string.IsNullOrEmpty(spItem.Isreturn))
                {
                    if (spItem.Isreturn.ToLower().Trim() == "true")
                        addItem.Guarantee7Days = 1;
                    else
                        addItem.Guarantee7Days = 0;
                }
                // The purchase limit is copied as is, with no range check here.
                addItem.BuyLimit = spItem.Limitnums;

                // The description must be set before the add request, because only AddItemInfoDTO
                // carries it; no later edit call resends it.
                SetDetailInfo(spItem, addItem);

                SetVirtualItem(spItem, addItem);

                SetSellerPayFreight(spItem, addItem);

                SetShopCost(spItem, addItem);

                // SetStockInfo fills either StockJsonList (when sell-property rows exist) or
                // StockInfo (price and count only).
                SetStockInfo(spItem, addItem, SellerUin);



                // GetCategoryId splits Shopsortids without a null check, so this guard keeps a
                // null or empty value from reaching it. In that case CategoryId keeps its default.
                if (!string.IsNullOrEmpty(spItem.Shopsortids))
                {
                    addItem.CategoryId = GetCategoryId(spItem);
                }
                
                request = new UploadAddItemRequest(addItem);
                uploadAddItemResponse = _newItemPaiPaiDao.AddItem(request, spItem.Shopid);

                
              
                
                // On success the returned item code replaces Onlinekey, and the show URL is built
                // from it. Both are saved before the response is turned into a message, so they
                // persist even if later steps fail.
                if (uploadAddItemResponse != null && !uploadAddItemResponse.IsError )
                {
                    spItem.Onlinekey = uploadAddItemResponse.itemCode;
                    spItem.Showurl = "http://auction1.paipai.com/" + spItem.Onlinekey;
                   
                    _spItemDao.UpdateSpItem(spItem);
                    onlineKey = uploadAddItemResponse.itemCode;
                }

                // The message is built from the raw response even when it is null or an error. Its
                // IsOk decides whether picture uploads run.
                uploadMessage = GetUploadMessage(uploadAddItemResponse, shop);

                // The early return copies onlineKey into the message. It is still empty here
                // unless the add response was a success.
                if (!uploadMessage.IsOk)
                {
                    uploadMessage.OnlineKey = onlineKey;
                    return uploadMessage;
                }

                #region 发布成功，执照上传主图

                // Main picture failures are collected as text rather than returned, so the
                // custom-property pictures are still attempted afterwards.
                uploadMessage = AddItemImages(spItem, onlineKey, shop);

                string errorALLMsg = "";

                if (!uploadMessage.IsOk)
                {
                    errorALLMsg += "部分主图上传失败," + uploadMessage.ErrorMessage;
                }

                #endregion

                #region 发布成功，执照上传 销售属性 图片

                // Only a generic text is added for property picture failures. The details go to
                // the log inside AddItemStockImage.
                uploadMessage = AddItemStockImage(spItem, onlineKey, shop);

                if (!uploadMessage.IsOk)
                {
                    if (!string.IsNullOrEmpty(errorALLMsg))
                        errorALLMsg += ";";
                    errorALLMsg += "部分自定义颜色图片上传失败";
                }
                #endregion
                // The final message is new, so the picture-step results above contribute only
                // their collected text.
                uploadMessage = new UploadMessage();

                if (!string.IsNullOrEmpty(errorALLMsg))
                {
                    uploadMessage.ErrorMessage = errorALLMsg;
                }

                

                return uploadMessage;
            }
            catch (Exception ex)
            {
                // Any exception thrown by the steps above, including those from the DAOs and Set*
                // helpers, ends here. The message keeps whatever item code was obtained before the
                // throw.
                uploadMessage = GetUploadMessage(ex);
                uploadMessage.OnlineKey = onlineKey;
                    return uploadMessage;
            }
        }

        /// <summary>
        /// Maps the shipping choice onto freight fields. Shipway "1" sends FreightId 1. Shipway "2"
        /// with Useshiptpl "1" sends the shop ship template's Keys as the id, or 0 when no template
        /// is found. Shipway "2" with Useshiptpl "2" sends FreightId 0 plus three explicit prices.
        /// Any other Shipway leaves all freight fields untouched.
        /// </summary>
        private void SetShopCost(Sp_item spItem, AddItemInfoDTO addItem)
        {
            if (spItem.Shipway == null)
                spItem.Shipway = "";
            // The value is trimmed here, unlike in SetSellerPayFreight, so " 1" matches case "1"
            // here but falls to the default there.
            switch (spItem.Shipway.Trim())
            {
                case "1":
                    addItem.FreightId=1;
                    break;
                case "2":
                    if (spItem.Useshiptpl == null)
                        spItem.Useshiptpl = "";
                    switch (spItem.Useshiptpl.Trim())
                    {
                        case "1":
                            addItem.FreightId = 0;
                            Sys_shopShip shopShip = ToolServer.ShopData.GetShopShipById(spItem.Shiptplid);
                            if (shopShip != null)
                            {
                                addItem.FreightId = DataConvert.ToLong(shopShip.Keys);
                            }
                            break;
                        case "2":
                            addItem.FreightId = 0;
                            // Prices are scaled by 100 and converted to long; for example,
                            // Shipslow 8.5 is sent as 850.
                            addItem.MailPrice = DataConvert.ToLong(spItem.Shipslow * 100);
                            addItem.ExpressPrice = DataConvert.ToLong(spItem.Shipfast * 100);
                            addItem.EmsPrice = DataConvert.ToLong(spItem.Shipems * 100);
                            break;
                    }
                    break;

            }
        }

        /// <summary>
        /// 为商品上传图片
        /// </summary>
        private UploadMessage AddItemStockImage(Sp_item sp_item, string itemCode, Sys_shop shop)
        {
            try
            {
                UploadItemStockImageRequest request = null;
                UploadItemStockImageResponse uploadItemStockImageResponse = null;

                UploadItemStockImageDTO uploadDto = null;

                // Each custom property value that names a picture file produces its own request.
                // The item code returned by the add step identifies the item.
                IList<Sp_customPropertyValue> customValues = _spCustomPropertyValueDao.GetEntityListByItemId(sp_item.Id);
                // With no custom values, the step reports success, so items without colour
                // pictures add no error text in Upload.
                if (customValues == null || customValues.Count <= 0)
                    return new UploadMessage(true, string.Empty);

                string msg = string.Empty;
                foreach (Sp_customPropertyValue customValue in customValues)
                {
                    // Entries missing either a name or a value are skipped silently.
                    if (customValue != null && !string.IsNullOrEmpty(customValue.Custompropertyname) && !string.IsNullOrEmpty(customValue.Custompropertyvalue))
                    {
                        // The stock string is the trimmed name, a colon and the untrimmed value;
                        // for example, name " Color " and value "Red" give "Color:Red".
                        string stockSt = customValue.Custompropertyname.Trim() + ":" + customValue.Custompropertyvalue;
                        
                        uploadDto = new UploadItemStockImageDTO();

                        uploadDto.ItemCode = itemCode;
                        // A null result, from an empty file name or a failed read, skips this
                        // entry without sending a request.
                        uploadDto.Pic = GetImageToByteArray(customValue.PicFile);
                        if (uploadDto.Pic != null)
                        {
                            uploadDto.StockStr = stockSt;
                            request = new UploadItemStockImageRequest(uploadDto);

                            uploadItemStockImageResponse = _newItemPaiPaiDao.AddItemStockImage(request, sp_item.Shopid);

                            // A timeout-style error is resent up to two more times, so three
                            // attempts in total. Any other error, or a third failure, is logged
                            // with the response body and clears the response variable.
                            if (uploadItemStockImageResponse != null && uploadItemStockImageResponse.IsError)
                            {
                                if (!string.IsNullOrEmpty(uploadItemStockImageResponse.ErrMsg)
                                    && uploadItemStockImageResponse.ErrMsg.IndexOf("SocketTimeout", StringComparison.OrdinalIgnoreCase) >= 0)
                                {
                                    request = new UploadItemStockImageRequest(uploadDto);

                                    uploadItemStockImageResponse = _newItemPaiPaiDao.AddItemStockImage(request, sp_item.Shopid);

                                    if(uploadItemStockImageResponse != null && uploadItemStockImageResponse.IsError)
                                    {
                                        if (!string.IsNullOrEmpty(uploadItemStockImageResponse.ErrMsg)
                                            && uploadItemStockImageResponse.ErrMsg.IndexOf("SocketTimeout", StringComparison.OrdinalIgnoreCase) >= 0)
                                        {
                                            request = new UploadItemStockImageRequest(uploadDto);

                                            uploadItemStockImageResponse = _newItemPaiPaiDao.AddItemStockImage(request, sp_item.Shopid);
                                            
                                            if (uploadItemStockImageResponse != null && uploadItemStockImageResponse.IsError)
                                            {
                                                Log.WriteLog("上传商品" + itemCode + "的销售属性图片" + customValue.PicFile + "失败," + uploadItemStockImageResponse.Body);
                                                uploadItemStockImageResponse = null;
                                            }
                                        }
                                        else
                                        {
                                            Log.WriteLog("上传商品" + itemCode + "的销售属性图片" + customValue.PicFile + "失败," + uploadItemStockImageResponse.Body);
                                            uploadItemStockImageResponse = null;
                                        }

                                    }
                                }
                                else
                                {
                                    Log.WriteLog("上传商品" + itemCode + "的销售属性图片" + customValue.PicFile + "失败," + uploadItemStockImageResponse.Body);
                                    uploadItemStockImageResponse = null;
                                }
                            }
                           
                        }
                      
                    }
                }
                // The outcome is taken only from the response variable as left by the last entry
                // that sent a request. A null value, meaning no request was sent or the last one
                // was logged as a failure, is reported as success.
                if (uploadItemStockImageResponse == null)
                    return new UploadMessage(true, string.Empty);

                return GetUploadMessage(uploadItemStockImageResponse, shop);
            }
            catch (Exception ex)
            {
                return GetUploadMessage(ex);
            }
        }

        /// <summary>
        /// 为商品上传图片
        /// </summary>
        private UploadMessage AddItemImages(Sp_item spItem, string itemCode, Sys_shop shop)
        {
            try
            {
                UploadEditItemPicRequest request = null;
                UploadEditItemPicResponse uploadEditItemPicResponse = null;

                // The picture rows come in the order returned by GetList, and that order decides
                // each picture's Index. pictureList is used without a null check, so a null list
                // throws and is caught below.
                IList<Sp_pictures> pictureList = _spPicturesDao.GetList(spItem.Id);
                EditItemPicDTO uploadDto = new EditItemPicDTO();
                int picCount = pictureList.Count;
                // At most five pictures are sent. For example, eight rows give indexes 0 to 4, and
                // rows 5 to 7 are ignored.
                if(picCount>5)
                {
                    picCount = 5;
                }
                string msg = string.Empty;
                for (int i = 0; i < picCount; i++)
                {
                    
                    // UploadPhoto throws when both itemCode and the item's Onlinekey are empty.
                    // That ends the loop and is reported through the catch.
                    uploadDto = UploadPhoto(spItem, pictureList[i], itemCode, shop);
                    // Index is the zero-based position within the capped list, while the failure
                    // text below uses the one-based number i + 1.
                    uploadDto.Index = i;
                    request = new UploadEditItemPicRequest(uploadDto);

                    uploadEditItemPicResponse = _newItemPaiPaiDao.AddPicture(request, spItem.Shopid);

                    // Same retry rule as the property pictures: up to three attempts on
                    // socket-timeout errors, otherwise one. Each final failure adds to msg and is
                    // logged with the response body.
                    if (uploadEditItemPicResponse != null && uploadEditItemPicResponse.IsError)
                    {
                        if (!string.IsNullOrEmpty(uploadEditItemPicResponse.ErrMsg)
                            && uploadEditItemPicResponse.ErrMsg.IndexOf("SocketTimeout", StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            request = new UploadEditItemPicRequest(uploadDto);

                            uploadEditItemPicResponse = _newItemPaiPaiDao.AddPicture(request, spItem.Shopid);

                            if (uploadEditItemPicResponse != null && uploadEditItemPicResponse.IsError)
                            {
                                if (!string.IsNullOrEmpty(uploadEditItemPicResponse.ErrMsg)
                            && uploadEditItemPicResponse.ErrMsg.IndexOf("SocketTimeout", StringComparison.OrdinalIgnoreCase) >= 0)
                                {
                                    request = new UploadEditItemPicRequest(uploadDto);

                                    uploadEditItemPicResponse = _newItemPaiPaiDao.AddPicture(request, spItem.Shopid);

                                    if (uploadEditItemPicResponse != null && uploadEditItemPicResponse.IsError)
                                    {
                                        // Each failed picture adds a segment ending in ";". For
                                        // example, failures of the first and third pictures give
                                        // two segments, numbered 1 and 3.
                                        msg += "第" + (i + 1) + "张主图失败(" + uploadEditItemPicResponse.ErrMsg + ");";
                                        Log.WriteLog("上传商品" + itemCode + "第" + (i + 1) + "张主图失败," + uploadEditItemPicResponse.Body);
                                        uploadEditItemPicResponse = null;
                                    }
                                }
                                else
                                {
                                    msg += "第" + (i + 1) + "张主图失败(" + uploadEditItemPicResponse.ErrMsg + ");";
                                    Log.WriteLog("上传商品" + itemCode + "第" + (i + 1) + "张主图失败," + uploadEditItemPicResponse.Body);
                                    uploadEditItemPicResponse = null;
                                }
                            }
                        }
                        else
                        {
                            msg += "第" + (i + 1) + "张主图失败(" + uploadEditItemPicResponse.ErrMsg + ");";
                            Log.WriteLog("上传商品" + itemCode + "第" + (i + 1) + "张主图失败," + uploadEditItemPicResponse.Body);
                            uploadEditItemPicResponse = null;
                        }
                    }
                }

                // When the last picture failed, its response is null. Success is returned only
                // when msg holds no failures; otherwise msg is reported below.
                if (uploadEditItemPicResponse == null && string.IsNullOrEmpty(msg))
                {
                    return new UploadMessage(true, string.Empty); ;
                }

                // Any collected failure text makes the result false, even when later pictures
                // succeeded.
                if (!string.IsNullOrEmpty(msg))
                    return new UploadMessage(false, msg);
                
                // Reached only with no failure text and a non-null last response, which is then
                // converted by the base helper.
                return GetUploadMessage(uploadEditItemPicResponse, shop); ;
            }
            catch (Exception ex)
            {
                return GetUploadMessage(ex);
            }
        }

      

        /// <summary>
        /// Turns the comma-separated shop sort ids into a comma-separated list of their Apikey
        /// values. For example, ids "3,7" whose sorts have keys "a" and "b" give "a,b". Ids with no
        /// shop sort found are dropped.
        /// </summary>
        private string GetCategoryId(Sp_item spItem)
        {
            string _ShopSortIds = spItem.Shopsortids;
            string[] strShopSortIds = _ShopSortIds.Split(new char[]{','});
            string apikeys = null;
            foreach (string sid in strShopSortIds)
            {
                if (!string.IsNullOrEmpty(sid) || sid!="0")
                {
                    // DataConvert.ToInt turns each id piece into a lookup key; an empty piece such
                    // as the one after a trailing comma is converted the same way.
                    Sys_shopSort shopSort = ToolServer.ShopData.GetShopSortById(DataConvert.ToInt(sid));
                    if(shopSort!=null)
                    {
                        if (string.IsNullOrEmpty(apikeys))
                        {
                            apikeys = shopSort.Apikey;
                        }
                        else
                        {
                            apikeys = apikeys + "," + shopSort.Apikey;
                        }
                    }
                }
            }
            if (string.IsNullOrEmpty(apikeys))
            {
                // When no sort was found, the method returns a single comma rather than null or an
                // empty string.
                apikeys = ",";
            }
            return apikeys;
        }

        /// <summary>
        /// 为商品设置店铺分类
        /// </summary>
        private UploadMessage AddItemCategory(Sp_item spItem,string itemCode,Sys_shop shop)
        {
            // Sends a separate edit request that sets only the shop category on an existing item
            // code. It builds the category list with the same loop and comma fallback as
            // GetCategoryId, and reports exceptions as an error message.
            try
            {
                UploadEditItemRequest request = null;
                UploadEditItemResponse uploadEditItemResponse = null;

                EditItemInfoDTO uploadDto = new EditItemInfoDTO();

                uploadDto.ItemCode = itemCode;
                // The seller id comes from the shop Username, as in Upload.
                uploadDto.SellerUin = DataConvert.ToLong(shop.Username);
                string _ShopSortIds = spItem.Shopsortids;
                string[] strShopSortIds = _ShopSortIds.Split(new char[] { ',' });
                string apikeys = null;
                foreach (string sid in strShopSortIds)
                {
                    if (!string.IsNullOrEmpty(sid) || sid != "0")
                    {
                        Sys_shopSort shopSort = ToolServer.ShopData.GetShopSortById(DataConvert.ToInt(sid));
                        if (shopSort != null)
                        {
                            if (string.IsNullOrEmpty(apikeys))
                            {
                                apikeys = shopSort.Apikey;
                            }
                            else
                            {
                                apikeys = apikeys + "," + shopSort.Apikey;
                            }
                        }
                    }
                }
                if (string.IsNullOrEmpty(apikeys))
                {
                    apikeys = ",";
                }
                uploadDto.CategoryId = apikeys;

                request = new UploadEditItemRequest(uploadDto);
                uploadEditItemResponse = _newItemPaiPaiDao.AddItemCategory(request, spItem.Shopid);
                
                return GetUploadMessage(uploadEditItemResponse, shop); ;
            }
            catch (Exception ex)
            {
                return GetUploadMessage(ex);
            }
        }
      
        /// <summary>
        /// 为特定的商品上传图片
        /// </summary>
        private EditItemPicDTO UploadPhoto(Sp_item spItem, Sp_pictures sp_picture,string itemCode, Sys_shop shop)
        {
            // Builds the request body for one main picture. The path is the application directory
            // joined with the row's Localpath, with no separator added here.
            string filepath = AppConfig.CurrentDomainDirectory + sp_picture.Localpath;

            EditItemPicDTO uploadDto = new EditItemPicDTO();
             long itemId = spItem.Id;
             uploadDto.SellerUin = DataConvert.ToLong(shop.Username);
             // The caller's item code wins. Otherwise the saved Onlinekey is used, and an
             // exception is thrown if both are empty.
             if (string.IsNullOrEmpty(itemCode))
             {
                 string fullItemId = spItem.Onlinekey;
                 if (!string.IsNullOrEmpty(fullItemId))
                 {
                     uploadDto.ItemCode = fullItemId;
                 }
                 else
                 {
                     throw new Exception("商品关键字为空，不能识别商品");
                 }
             }
             else
             {
                 uploadDto.ItemCode = itemCode;
             }
            // A failed read leaves Pic null, and the DTO is still returned and sent.
            byte[] faceImageData = GetImageToByteArray(filepath);
            
            uploadDto.Pic =faceImageData;

            // The picture name is the text after the last backslash; for example, "img\\2\\a.jpg"
            // gives "a.jpg".
            string[] parts = filepath.Split('\\');
            if (parts.Length > 0)
            {
                uploadDto.PicName = parts[parts.Length - 1];
            }
            else
            {
                uploadDto.PicName = "new.jpg";
            }

            return uploadDto;
        }

       /// <summary>
       /// Clears a read-only flag before the file is opened. The FileStream below uses
       /// FileMode.Open without an access argument, which requests read and write access and would
       /// fail on a read-only file. Setting Normal also clears any other attributes on the file.
       /// </summary>
       private static void SetFileAttribute(string fullFileName)
       {

           if (System.IO.File.Exists(fullFileName))
           {
               System.IO.FileInfo fInfo = new System.IO.FileInfo(fullFileName);
               if (fInfo.Attributes.ToString().IndexOf("ReadOnly") > -1)
               {
                   fInfo.Attributes = System.IO.FileAttributes.Normal;
               }
           }
       }

       /// <summary>
       /// Returns null for an empty name. Otherwise it returns the file's bytes, shrunk when they
       /// reach 512 KB. Read errors are logged, not thrown, and whatever byData held at that point
       /// is returned.
       /// </summary>
       private byte[] GetImageToByteArray(string fileName)
       {
           if (string.IsNullOrEmpty(fileName))
           {
               return null;
           }
           else
           {
               // A name that does not exist as given is treated as relative to the application
               // directory. UploadPhoto already passes a full path, so it takes the first branch.
               fileName = System.IO.File.Exists(fileName) ? fileName : AppConfig.CurrentDomainDirectory + fileName;

               System.IO.FileStream fileStream = null;
               byte[] byData = null;
               try
               {
                   SetFileAttribute(fileName);


                   fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Open);
                   // The length is cast to int, and the whole file is read with a single Read call
                   // into a buffer of that size.
                   int length = (int)fileStream.Length;
                   byData = new byte[length];
                   fileStream.Read(byData, 0, length);
                  
                   // The limit is 512 × 1024 = 524288 bytes. A 600 KB file is passed to
                   // ImageCompress with that size as its target, while a 500 KB file is sent
                   // unchanged.
                   double maxSize = 512 * 1024;
                   if(byData.Length>=maxSize)
                   {
                       byData = ImageCompress.CompressImageByData(byData,DataConvert.ToLong(maxSize),fileName);
                   }
               }
               catch (Exception e)
               {
                   // The exception is only logged. Callers see either null or the last buffer
                   // assigned.
                   Log.WriteLog(e);
               }
               finally
               {
                   if (fileStream != null)
                   {
                       fileStream.Close();
                       fileStream.Dispose();
                   }
               }
               return byData;
           }
       }

        /// <summary>
        /// Only "true", ignoring case and surrounding spaces, marks the item as virtual; null,
        /// empty or any other text gives 0.
        /// </summary>
        private void SetVirtualItem(Sp_item spItem, AddItemInfoDTO addItem)
        {
            if (spItem.Isvirtual == null)
                spItem.Isvirtual = "";
            if (spItem.Isvirtual.ToLower().Trim() == "true")
            {
                //虚拟商品
                addItem.VirtualItem = 1;
            }
            else
            {
                //非虚拟商品
                addItem.VirtualItem = 0;
            }
        }

        /// <summary>
        /// Only an exact "1" sets SellerPayFreight to 1. Case "2" and the default both give 0.
        /// </summary>
        private void SetSellerPayFreight(Sp_item sp_Item, AddItemInfoDTO addItem)
        {
            if (sp_Item.Shipway == null)
                sp_Item.Shipway = "";
            // No Trim is applied here, so a padded value goes to the default branch.
            switch (sp_Item.Shipway)
            {
                    //卖家自己包邮
                case "1":
                        addItem.SellerPayFreight = 1;
                        break;
                        //卖家可包邮
                case "2":
                        addItem.SellerPayFreight = 0;
                        break;
                default:
                        addItem.SellerPayFreight = 0;
                        break;
            }
        }


        /// <summary>
        /// Leaves DetailInfo unset when the item has no content row. Otherwise the stored content
        /// is passed through the base GetContent with the shop id, then through FormatHtml.
        /// </summary>
        private void SetDetailInfo(Sp_item sp_Item, AddItemInfoDTO addItem)
        {
            Sp_itemContent sp_Content = _spItemContentDao.GetEntityByItemId(sp_Item.Id);
            if (sp_Content != null)
            {
                addItem.DetailInfo = FormatHtml(GetContent(sp_Content.Content, sp_Item.Shopid));
            }
        }

        /// <summary>
        /// Round-trips the HTML through HE so the element re-serializes the markup. Null or empty
        /// html, or a missing HE, returns the input unchanged.
        /// </summary>
        private string FormatHtml(string html)
        {
            if (HE != null)
            {
                if (!string.IsNullOrEmpty(html))
                {
                    HE.InnerHtml = html;
                    return HE.InnerHtml;
                }
            }
            return html;
        }

        /// <summary>
        /// "1" publishes now and "2" stores the item. "3" schedules a sale time, and any other
        /// value, including empty, also stores the item.
        /// </summary>
        private void SetItemState(Sp_item sp_Item, AddItemInfoDTO addItem) 
        {

            if (sp_Item.Onsell == null)
                sp_Item.Onsell = "";

            switch (sp_Item.Onsell.Trim())
            {
                    //立刻发布商品
                case "1":
                        addItem.ItemState = "IS_FOR_SALE";
                        break;
                        //放入仓库
                case "2":
                        addItem.ItemState = "IS_IN_STORE";
                        break;
                        //指定起售时间
                case "3":
                        addItem.ItemState = "IS_SALE_ON_TIME";
                        string saleTime = string.Empty;

                        // The scheduled time is the date part of Onselldate plus Onsellhour hours
                        // and Onsellmin minutes. For example, hour 9 and minute 30 give 09:30:00
                        // on that day. Values beyond 23 or 59 roll forward through AddHours and
                        // AddMinutes.
                        DateTime onSellDate = sp_Item.Onselldate;
                        onSellDate = onSellDate.Date;
                        int hour = DataConvert.ToInt(sp_Item.Onsellhour);
                        int minute = DataConvert.ToInt(sp_Item.Onsellmin);
                        onSellDate=onSellDate.AddHours(hour).AddMinutes(minute);

                        addItem.SaleTime = onSellDate.ToString("yyyy-MM-dd HH:mm:ss");
                        break;
                default:
                        addItem.ItemState = "IS_IN_STORE";
                        break;
            }
        }

        /// <summary>
        /// Only "true", ignoring case and spaces, turns automatic relisting on; every other value,
        /// including null, turns it off.
        /// </summary>
        private void SetAutoReload(Sp_item sp_Item, AddItemInfoDTO addItem)
        {
            if (sp_Item.Isautopub == null)
                sp_Item.Isautopub = "";
            if (sp_Item.Isautopub.ToLower().Trim() == "true")
            {
                addItem.AutoReload = 1;
            }
            else
            {
                addItem.AutoReload = 0;
            }
        }

        /// <summary>
        /// Durations are in seconds. "7" gives 7 × 86400 = 604800, and "14" or any other value
        /// gives 14 × 86400 = 1209600.
        /// </summary>
        private void SetValidDuration(Sp_item sp_Item, AddItemInfoDTO addItem) 
        {
            switch (sp_Item.Validdate.Trim())
            {
                    //7天有效期
                case "7":
                        addItem.ValidDuration = 604800;
                        break;
                        //14天有效期
                case "14":
                        addItem.ValidDuration = 1209600;
                        break;
                default:
                        addItem.ValidDuration = 1209600;
                        break;
            }
        }

        /// <summary>
        /// ClassId is reset to null first. It gets a value only when the item has a system sort row
        /// whose sort exists and has a non-empty Keys, which is then parsed as a long.
        /// </summary>
        private void SetClassId(Sp_item sp_Item, AddItemInfoDTO addItem)
        {
            addItem.ClassId = null;
            Sp_sysSort sp_sysSort = _spSysSortDao.GetEntityByItemId(sp_Item.Id);
            if (sp_sysSort != null)
            {
                Sys_sysSort sys_sysSort = ToolServer.ProductData.GetSortById(sp_sysSort.Syssortid);
                if (sys_sysSort != null && !string.IsNullOrEmpty(sys_sysSort.Keys))
                {
                    addItem.ClassId = DataConvert.ToLong(sys_sysSort.Keys);
                }
            }
        }

        /// <summary>
        /// Builds Attr in the form "properties^sales" from the item's property rows. Within each
        /// half, the entries are "hexId:hexValue" joined by "|".
        /// </summary>
        private void SetAttrbute(Sp_item spItem, AddItemInfoDTO addItem)
        {
            List<string> SpollItem = new List<string>();            
            List<string> PropertyItem = new List<string>();

            IList<Sp_property> sp_properties = _spPropertyDao.GetList(spItem.Id);
            Dictionary<int, Sp_property> spPropertyDic = new Dictionary<int, Sp_property>();
            // Rows are grouped by SysProperty.Id. The first row seen for an id becomes the group's
            // entry, and every row of that id, including the first, is appended to that entry's
            // ChildSpPorpertyList. Rows without a SysProperty are ignored.
            foreach (Sp_property sp in sp_properties)
            {
                if (sp.SysProperty != null)
                {
                    if (!spPropertyDic.ContainsKey(sp.SysProperty.Id))
                    {
                        spPropertyDic.Add(sp.SysProperty.Id, sp);
                    }
                    spPropertyDic[sp.SysProperty.Id].ChildSpPorpertyList.Add(sp);
                }
            }

            foreach (KeyValuePair<int, Sp_property> item in spPropertyDic)
            {
                // Each group adds one entry, chosen by the system property's Valuetype. Types
                // other than 0, 1 and 2 add nothing.
                switch (item.Value.SysProperty.Valuetype)
                {
                    //输入型
                    case 0:
                        long propertyIdIn = DataConvert.ToLong(item.Value.SysProperty.Keys);
                        long propertyValueIn = DataConvert.ToLong(item.Value.Value);
                        // Both the property key and the value are parsed as longs and written in
                        // lower-case hex; for example, key "20" and value "255" give "14:ff".
                        PropertyItem.Add(string.Format("{0}:{1}", propertyIdIn.ToString("x"), propertyValueIn.ToString("x")));
                        break;
                    //选择型
                    case 1:
                        long propertyIdRadio = DataConvert.ToLong(item.Value.SysProperty.Keys);
                        //business规定的value是个bitmap,所以此处从取设置的值
                        long properyValueRadio = GetCheckboxAttrValue(item.Value);
                        PropertyItem.Add(string.Format("{0}:{1}", propertyIdRadio.ToString("x"), properyValueRadio.ToString("x")));

                        break;
                    //手动输入型
                    case 2:
                        //multiple
                        long propertyIdEdit = DataConvert.ToLong(item.Value.SysProperty.Keys);
                        // Type 2 puts a fixed value of 1 in the property half and the raw text
                        // value, keyed by the same hex id, in the sales half.
                        long properyValueEdit = 1;
                        PropertyItem.Add(string.Format("{0}:{1}", propertyIdEdit.ToString("x"), properyValueEdit.ToString("x")));
                        SpollItem.Add(string.Format("{0}:{1}", propertyIdEdit.ToString("x"), item.Value.Value));

                        break;
                }
            }

            string attr = string.Empty;
            // The two halves are joined by "^" even when one of them is empty; for example, one
            // type 0 entry alone gives "14:ff^".
            string spollAttr = string.Format("{0}^{1}", string.Join("|", PropertyItem.ToArray()), string.Join("|", SpollItem.ToArray()));
            attr = spollAttr;
            addItem.Attr = attr;
        }

        /// <summary>
        ///  bitmap的功能是：用一个二进制序列表示一组（如N个）可能的取值，每一位对应其中一个值
        ///  比如：商品供应商的可选的物流公司有4家（假设按建立时间排序为a,b,c,d,每个公司有唯一的bit位为1,
        ///  如a为	0x00000001,b为0x00000010，c为0x00000100，d为0x00001000，
        ///  那么value为0x00000001表示a，而xFFFFFFFF表示a,b,c,d都可以
        /// </summary>
        private long GetCheckboxAttrValue(Sp_property spProperty)
        {
            // The result is built in a double because Math.Pow returns one, and it is converted to
            // long at the end.
            long value;
            double returnValue = 0;

            if (spProperty != null && spProperty.ChildSpPorpertyList != null)
            {
                foreach (Sp_property property in spProperty.ChildSpPorpertyList)
                {
                    value = DataConvert.ToLong(property.Value);
                    // Each child value v gives 2^(v−1); for example, v = 3 gives 4. returnValue is
                    // overwritten on each pass, so the result is the figure for the last child, or
                    // 0 when the list is empty or missing.
                    returnValue = Math.Pow(2, value - 1);

                }
            }

            return DataConvert.ToLong(returnValue);
        }

        /// <summary>
        /// Builds the attribute string used by Upload. The property half holds "hexId:value"
        /// entries, and the sales half holds the free-text and multi-select entries plus a fixed
        /// "9999:9999" entry. The result is "version=1," + properties + "^" + sales, and the same
        /// string goes into Attr and Attr2. A null property list returns early and leaves both
        /// fields unset.
        /// </summary>
        private void SetAttr2(Sp_item spItem, AddItemInfoDTO addItem)
        {
            string attr = "";  //属性
            string spollAttr = ""; //销售属性

            IList<Sp_property> sp_properties = _spPropertyDao.GetList(spItem.Id);
            // Property ids already emitted as a radio group are recorded here, so that the
            // remaining rows of the same group are skipped in later passes.
            IList<int> selectPropertyIdList = new List<int>();
            StringBuilder attrValueSb = null;
            if (sp_properties == null)
                return;

            foreach (Sp_property sp_property in sp_properties)
            {
                bool hasAdd = false;
                foreach (int pid in selectPropertyIdList)
                {
                    if (selectPropertyIdList.Contains(sp_property.Propertyid))
                    {
                        hasAdd = true;
                        break;
                    }
                }
                if (hasAdd)
                    continue;

                //商品属性的名称
                string propertyName = DataConvert.ToString(sp_property.SysProperty.Name).Trim();

                // The option value is kept as text; the branches below either keep it as is or
                // reduce it to a hex number.
                string optionValue = sp_property.Value.ToString(); //选项值

                if (sp_property.SysProperty != null)
                {
                    string propertyId = sp_property.SysProperty.Keys;//属性
                    string valueType = sp_property.SysProperty.Valuetype.ToString();//属性值类型

                    bool isOtherProperty = false;
                    //其他(子级的)
                    isOtherProperty = !string.IsNullOrEmpty(sp_property.SysProperty.Parentname);

                    string attrProperty = "";
                    if (!string.IsNullOrEmpty(propertyId))
                    {
                        // Property keys are written in lower-case hex; for example, key "255"
                        // becomes "ff".
                        attrProperty = System.Convert.ToString(DataConvert.ToLong(propertyId), 16);
                    }

                    string attrValue = "";
                    //选项名称为其他(文本框)
                    if (isOtherProperty && (DataConvert.ToString(sp_property.Name).Trim() == ""
                        || propertyName == "其他"
                        || propertyName == "其它")
                        || propertyName.IndexOf("其他") > -1)
                    {
                        //输入型
                        if (valueType == 0.ToString())
                        {
                            //去掉文本框中输入的文字，只保留数字
                            Match math = Regex.Match(optionValue, @"\d+");
                            // The first run of digits is used only when the value also contains a
                            // character outside U+FF00–U+FFFF. For example, "128GB" gives "128",
                            // which becomes "80" in hex. A digit run too long for a long fails
                            // TryParse, and the raw text is kept.
                            if (math.Length > 0 && Regex.IsMatch(optionValue, "[^\uFF00-\uFFFF]"))
                            {
                                attrValue = math.Groups[0].ToString();
                                long headValid = 0;
                                bool isValid = long.TryParse(attrValue, out headValid);
                                if (isValid)
                                {
                                    attrValue = System.Convert.ToString(System.Convert.ToInt64(attrValue), 16);

                                }
                                else
                                {
                                    attrValue = optionValue;
                                }
                            }
                            else
                            {
                                attrValue = optionValue;
                            }
                            // Free-text entries go into the sales half only; nothing is added to
                            // the property half for them.
                            spollAttr = spollAttr + attrProperty + ":" + attrValue + "|";
                        }
                        else//多选的或以后扩展的
                        {
                            spollAttr = spollAttr + attrProperty + ":" + optionValue + "|";
                        }
                    }
                    //多选
                    else if (valueType == 2.ToString())
                    {
                        // A multi-select property adds "id:1" to the property half and "id:value"
                        // to the sales half; for example, id "ff" with value "Red" gives "ff:1"
                        // and "ff:Red".
                        attr = attr + attrProperty + ":1|";

                        attrValueSb = new StringBuilder();
                        attrValueSb.Append(attrProperty);
                        attrValueSb.Append(":");
                        attrValueSb.Append(optionValue);
                        attrValueSb.Append("|");
                        spollAttr = spollAttr + attrValueSb;
                    }
                    else
                    {
                        if (valueType == 1.ToString())
                        {

                            // All rows of this radio property are fetched again by property id,
                            // and each value is written in hex and joined by commas. For example,
                            // values 1 and 10 give "1,a". The id is recorded so that its other
                            // rows are not emitted again.
                            selectPropertyIdList.Add(sp_property.Propertyid);
                            IList<Sp_property> radioPropertyList = _spPropertyDao.GetList(spItem.Id, sp_property.Propertyid);

                            foreach (Sp_property sd in radioPropertyList)
                            {
                                attrValue = attrValue + System.Convert.ToString(DataConvert.ToInt(sd.Value), 16) + ",";
                            }
                            attrValue = attrValue.TrimEnd(',');
                            
                        }
                        else
                        {
                            // Other value types reuse the digit-extraction rule above, but the
                            // result goes into the property half rather than the sales half.
                            Match math = Regex.Match(optionValue, @"\d+");
                            if (math.Length > 0 && Regex.IsMatch(optionValue, "[^\uFF00-\uFFFF]"))
                            {
                                attrValue = math.Groups[0].ToString();
                                long headValid = 0;
                                bool isValid = long.TryParse(attrValue, out headValid);
                                if (isValid)
                                {
                                    attrValue = System.Convert.ToInt64(attrValue).ToString("x");
                                }
                                else
                                {
                                    attrValue = optionValue;
                                }
                            }
                            else
                            {
                                attrValue = optionValue;
                            }
                            
                        }
                        attrValueSb = new StringBuilder();
                        attrValueSb.Append(attrProperty);
                        attrValueSb.Append(":");
                        attrValueSb.Append(attrValue);
                        attrValueSb.Append("|");
                        attr = attr + attrValueSb;
                    }

                }
            }

            // Trailing and leading "|" separators are stripped only after every row has been
            // appended.
            attr = attr.Trim('|');

            attrValueSb = new StringBuilder();
            // The fixed "9999:9999" entry is always appended, so the sales half is never empty and
            // the "^" section is always present.
            attrValueSb.Append("9999:9999");
            attrValueSb.Append("|");
            spollAttr = spollAttr + attrValueSb;

            spollAttr = spollAttr.Trim('|');

            if (spollAttr.Length > 0)
            {
                attrValueSb = new StringBuilder();
                attrValueSb.Append("^");
                attrValueSb.Append(spollAttr);
                attr = attr + attrValueSb;
            }

            // "version=1," is prefixed, and each right single quotation mark is replaced with an
            // ASCII apostrophe before the string is stored.
            attr = "version=1,"+attr.Replace("’", "'");
            addItem.Attr = attr;
            addItem.Attr2 = attr;
        }

        /// <summary>
        /// Builds the same attribute layout as SetAttr2, with three differences. Radio values are
        /// combined into one hex bitmask instead of a comma list, there is no "version=1," prefix,
        /// and only Attr is set. The property list is iterated without a null check.
        /// </summary>
        private void SetAttr(Sp_item spItem, AddItemInfoDTO addItem)
        {
            string attr = "";  //属性
            string spollAttr = ""; //销售属性

            IList<Sp_property> sp_properties = _spPropertyDao.GetList(spItem.Id);
            IList<int> selectPropertyIdList = new List<int>();
            StringBuilder attrValueSb = null;

            foreach (Sp_property sp_property in sp_properties)
            {
                bool hasAdd = false;
                foreach (int pid in selectPropertyIdList)
                {
                    if (selectPropertyIdList.Contains(sp_property.Propertyid))
                    {
                        hasAdd = true;
                        break;
                    }
                }
                if (hasAdd)
                    continue;

                //商品属性的名称
                string propertyName = DataConvert.ToString(sp_property.SysProperty.Name).Trim();

                string optionValue = sp_property.Value.ToString(); //选项值

                if (sp_property.SysProperty != null)
                {
                    string propertyId = sp_property.SysProperty.Keys;//属性
                    string valueType = sp_property.SysProperty.Valuetype.ToString();//属性值类型

                    bool isOtherProperty = false;
                    //其他(子级的)
                    isOtherProperty = !string.IsNullOrEmpty(sp_property.SysProperty.Parentname);

                    string attrProperty = "";
                    if (!string.IsNullOrEmpty(propertyId))
                    {
                        attrProperty = System.Convert.ToString(DataConvert.ToLong(propertyId), 16);
                    }

                    string attrValue = "";
                    //选项名称为其他(文本框)
                    if (isOtherProperty && (DataConvert.ToString(sp_property.Name).Trim() == ""
                        || propertyName == "其他"
                        || propertyName == "其它")
                        || propertyName.IndexOf("其他") > -1)
                    {
                        //输入型
                        if (valueType == 0.ToString())
                        {
                            //去掉文本框中输入的文字，只保留数字
                            Match math = Regex.Match(optionValue, @"\d+");
                            if (math.Length > 0 && Regex.IsMatch(optionValue, "[^\uFF00-\uFFFF]"))
                            {
                                attrValue = math.Groups[0].ToString();
                                long headValid = 0;
                                bool isValid = long.TryParse(attrValue,out headValid);
                                if (isValid)
                                {
                                    attrValue = System.Convert.ToString(System.Convert.ToInt64(attrValue), 16);

                                }
                                else
                                {
                                    attrValue = optionValue;
                                }
                            }
                            else
                            {
                                attrValue = optionValue;
                            }
                            spollAttr = spollAttr + attrProperty + ":" + attrValue + "|";
                        }
                        else//多选的或以后扩展的
                        {
                            spollAttr = spollAttr + attrProperty + ":" + optionValue + "|";
                        }
                    }
                    //多选
                    else if (valueType == 2.ToString())
                    {
                        attr = attr + attrProperty + ":1|";

                        attrValueSb = new StringBuilder();
                        attrValueSb.Append(attrProperty);
                        attrValueSb.Append(":");
                        attrValueSb.Append(optionValue);
                        attrValueSb.Append("|");
                        spollAttr = spollAttr + attrValueSb;
                    }
                    else
                    {
                        if (valueType == 1.ToString())
                        {
                            long attrValueLong = 0;
                            selectPropertyIdList.Add(sp_property.Propertyid);
                            IList<Sp_property> radioPropertyList = _spPropertyDao.GetList(spItem.Id, sp_property.Propertyid);

                            foreach (Sp_property sd in radioPropertyList)
                            {
                                int valueRadio = DataConvert.ToInt(sd.Value);
                                // Each selected value v adds 2^(v−1) to the mask; for example,
                                // values 1 and 3 give 1 + 4 = 5, which is written as "5". Value 5
                                // alone gives 16, written as "10".
                                long exponent = DataConvert.ToLong(System.Math.Pow(2, (valueRadio - 1)));
                                attrValueLong += exponent;
                            }
                            attrValue = System.Convert.ToString(attrValueLong, 16);

                        } 
                        else
                        {
                            Match math = Regex.Match(optionValue, @"\d+");
                            if (math.Length > 0 && Regex.IsMatch(optionValue, "[^\uFF00-\uFFFF]"))
                            {
                                attrValue = math.Groups[0].ToString();
                                long headValid = 0;
                                bool isValid = long.TryParse(attrValue, out headValid);
                                if (isValid)
                                {
                                    attrValue = System.Convert.ToInt64(attrValue).ToString("x");
                                }
                                else
                                {
                                    attrValue = optionValue;
                                }
                            }
                            else
                            {
                                attrValue = optionValue;
                            }
                        
                        }

                        attrValueSb = new StringBuilder();
                        attrValueSb.Append(attrProperty);
                        attrValueSb.Append(":");
                        attrValueSb.Append(attrValue);
                        attrValueSb.Append("|");
                        attr = attr + attrValueSb;
                    }

                }
            }

            attr = attr.Trim('|');

            attrValueSb = new StringBuilder();
            attrValueSb.Append("9999:9999");
            attrValueSb.Append("|");
            spollAttr = spollAttr + attrValueSb;

            spollAttr = spollAttr.Trim('|');

            if (spollAttr.Length > 0)
            {
                attrValueSb = new StringBuilder();
                attrValueSb.Append("^");
                attrValueSb.Append(spollAttr);
                attr = attr + attrValueSb;
            }

            // Only the quotation-mark replacement is applied; no version prefix is added here.
            attr=attr.Replace("’","'");
            addItem.Attr = attr;
        }

        /// <summary>
        /// With sell-property rows, each row becomes a StockInfoDTO in StockJsonList, carrying its
        /// price scaled by 100, count, code, remark, sale attributes and seller id. Without rows, a
        /// single "price,count" string goes into StockInfo; for example, price 19.9 and count 5
        /// give "1990,5". Only one of the two fields is set per call.
        /// </summary>
        private void SetStockInfo(Sp_item spItem, AddItemInfoDTO addItem,long sellerUin)
        {
            IList<Sp_sellProperty> spSellPropertys = _spSellPropertyDao.GetListByItemId(spItem.Id);
            IList<string> stockInfoList = new List<string>();
            IList<StockInfoDTO> stockInfoDtoList = new List<StockInfoDTO>();
            string stockInfo = string.Empty;
            if (spSellPropertys != null && spSellPropertys.Count > 0)
            {
                for (int i = 0; i < spSellPropertys.Count; i++)
                {
                    Sp_sellProperty spSellProperty = spSellPropertys[i];
                    StockInfoDTO stockInfoDTO = new StockInfoDTO();
                    // The stock attribute keeps the third and fourth colon-separated parts of each
                    // "|" segment; see GetStockAttr.
                    stockInfoDTO.Attr = GetStockAttr(spSellProperty.Sellproinfos);
                    stockInfoDTO.Desc = spSellProperty.Remark;
                    stockInfoDTO.ItemId = spItem.Id;
                    stockInfoDTO.Num = spSellProperty.Nums;
                    // The price is scaled by 100 and converted to long; for example, 12.5 becomes
                    // 1250.
                    stockInfoDTO.Price = DataConvert.ToLong(spSellProperty.Price * 100);

                    //恢复拍拍的销售属性表示
                    stockInfoDTO.SaleAttr = spSellProperty.Saleattr;

                    stockInfoDTO.StockId = spSellProperty.Code;
                    stockInfoDTO.SellerUin = sellerUin;

                    // The setting is read again for every row. When it is on, the row's own State
                    // is sent; otherwise every row gets status 2.
                    bool Jdpop2paipai = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "Paipai", "Jdpop2paipai", "false"));

                    if (Jdpop2paipai)
                    {
                        stockInfoDTO.Status = spSellProperty.State;
                    }
                    else
                    {
                        stockInfoDTO.Status = 2;
                    }
                    
                    stockInfoDtoList.Add(stockInfoDTO);

                    // This comma-separated line repeats the DTO data as
                    // "price×100,count,attr,code,remark". It is added to stockInfoList, which this
                    // branch does not assign to the DTO.
                    string sellProInfos = spSellPropertys[i].Sellproinfos;
                    int nums = spSellPropertys[i].Nums;
                    string stockId = spSellPropertys[i].Code;
                    string desc = spSellPropertys[i].Remark;
                    string attr = string.Empty;
                    if (!string.IsNullOrEmpty(sellProInfos))
                    {
                        string[] spollItems = sellProInfos.Split('|');
                        foreach (string spollitem in spollItems)
                        {
                            string[] item = spollitem.Split(':');
                            if (item.Length == 4)
                            {
                                attr = attr + item[2] + ":" + item[3] + "|";
                            }
                        }
                        attr = attr.Trim('|');
                    }
                  

                    stockInfo = DataConvert.ToInt(spSellPropertys[i].Price * 100) + "," + nums + "," + attr + "," + stockId + "," + desc;
                    stockInfoList.Add(stockInfo);
                }
                addItem.StockJsonList = stockInfoDtoList;
            }
            else
            {
                stockInfo = DataConvert.ToInt(spItem.Price * 100) + "," + spItem.Nums;
                stockInfoList.Add(stockInfo);

                addItem.StockInfo = stockInfoList;
            }
        }

        /// <summary>
        /// Keeps only the "|" segments that split into exactly four colon-separated parts, and
        /// emits their third and fourth parts. For example, "a:b:c:d|x:y|e:f:g:h" gives "c:d|g:h".
        /// Null or empty input returns an empty string.
        /// </summary>
        private string GetStockAttr(string sellProInfos)
        {
            string attr = string.Empty;
            if (!string.IsNullOrEmpty(sellProInfos))
            {
                string[] spollItems = sellProInfos.Split('|');
                foreach (string spollitem in spollItems)
                {
                    string[] item = spollitem.Split(new char[]{':'});
                    if (item.Length == 4)
                    {
                        attr = attr + item[2] + ":" + item[3] + "|";
                    }
                }
                attr = attr.Trim('|');
            }
            return attr;
        }
    }
}
