/*
 * Builds add and update requests for a marketplace shop from a locally stored item with its
 * category, properties, pictures and sale rows, sends them through ToolServer.MGJItem, and turns
 * the reply into a success flag, a user message and the marketplace item id. AddItem and
 * UpdateItem share the same private builders: GetSpSyssortBySortId maps the category,
 * GetShopClassIds the shop classes, GetMainImgs the cover images, GetItemPropertyBySpProList the
 * plain properties, GetMGJItemSkus the SKUs and GetMGJDesc the image description module. After a
 * successful add, CreatRelation links the new listing to its source item through ToolServer.SSFX,
 * and GetSkurelation, GetSkuShowName and ConvertTargetSku pair the source SKUs with the SKUs read
 * back from the marketplace. The remaining public methods hand their arguments to the injected DAO
 * and return its result. The static lock object only serialises the shop-key retry inside
 * CreatRelation.
 */
using System.Collections.Generic;
using MGJSDK.Domain.Item;
using MGJSDK.Request.Item;
using MGJSDK.Response.Item;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using SSFXSDK.Request.SSFXItem;
using Renrafen.ToolBox.DbEntity;
using MGJSDK.Request.Order;
using SSFXSDK.Response.SSFXItem;
using System.Text.RegularExpressions;
using System.Linq;
using System;

namespace Renrafen.Tool.UploadMoGuJie.Service
{
    /// <summary>
    /// Both instance fields are set once in the constructor and never reassigned, so calls share no
    /// per-call state; the only shared state is the static lock object.
    /// </summary>
    public class MGJUploadResultService : IMGJUploadResultService, IServiceBase
    {
        /// <summary>
        /// 上传结果dao
        /// </summary>
        private IMGJUploadResultDao _mgjUploadResultDao;

        /// <summary>
        /// 店铺数据
        /// </summary>
        private IShopData _shopData;

        /// <summary>
        /// Static, so it is shared by every instance; CreatRelation takes it around its shop-key
        /// retry, so only one thread at a time runs that retry, across all shops.
        /// </summary>
        private static object obj = new object();

        /// <summary>
        /// Stores both dependencies as given; _shopData is used only by CreatRelation, to mark a
        /// shop that must be re-authorised.
        /// </summary>
        public MGJUploadResultService(IMGJUploadResultDao mgjUploadResultDao, IShopData shopData)
        {
            _shopData = shopData;
            _mgjUploadResultDao = mgjUploadResultDao;
        }

        /// <summary>
        /// 获取sp商品
        /// </summary>
        /// <returns></returns>
        public IList<Sp_item> GetSpItemList()
        {
            // Pass-through to the DAO; nothing is filtered or cached at this level.
            return _mgjUploadResultDao.GetSpItemList();
        }

        /// <summary>
        /// 插入上传结果临时表
        /// </summary>
        /// <param name="UploadTaskDetailList"></param>
        public void InsertUploadTaskDetail(IList<UploadTaskDetail> uploadTaskDetailList)
        {
            _mgjUploadResultDao.InsertUploadTaskDetail(uploadTaskDetailList);
        }

        /// <summary>
        /// 获取上传结果
        /// </summary>
        /// <returns></returns>
        public IList<UploadTaskDetail> GetUploadTaskDetailList()
        {
            return _mgjUploadResultDao.GetUploadTaskDetailList();
        }
        /// <summary>
        /// 获取上传结果
        /// </summary>
        /// <returns></returns>
        public IList<UploadTaskDetail> GetUploadTaskDetailList(List<int> itemIdList)
        {
            // Overload of the call above; the id list is handed to the DAO unchanged.
            return _mgjUploadResultDao.GetUploadTaskDetailList(itemIdList);
        }

        /// <summary>
        /// 获取本地item
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_item GetSpItemById(int itemId)
        {
            return _mgjUploadResultDao.GetSpItemById(itemId);
        }
        /// <summary>
        /// 根据itemid获取商品的最小类目
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_sysSort GetSpSysSortById(int itemId)
        {
            // Returns the category row the DAO finds for the item; AddItem and UpdateItem read its
            // Syssortid, path and name through UploadDetaiInfo.spSysSort.
            return _mgjUploadResultDao.GetSpSysSortById(itemId);
        }

        /// <summary>
        /// 根据itemid获取商品属性
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_property> GetSpPropertyLstById(int itemId)
        {
            return _mgjUploadResultDao.GetSpPropertyList(itemId);
        }
        /// <summary>
        /// 根据itemid获取图片
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_pictures> GetSpPictruesList(int itemId)
        {
            return _mgjUploadResultDao.GetSpPictruesList(itemId);
        }

        /// <summary>
        /// 根据itemid获取sku
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_sellProperty> GetSpSellProList(int itemId)
        {
            // These rows are what GetMGJItemSkus turns into SKUs and GetSkurelation matches
            // against the marketplace SKUs.
            return _mgjUploadResultDao.GetSpSellProList(itemId);
        }

        /// <summary>
        /// 新增商品到蘑菇街小店
        /// </summary>
        /// <param name="uploadDetailInfo">本地商品映射实体</param>
        /// <returns></returns>
        public bool AddItem(UploadDetaiInfo uploadDetailInfo, out string msg, out string newItemId, out bool isFxgj)
        {
            // All out values are set before the try, so every early return and the catch leave the
            // caller with defined values: false, an empty message, an empty id and isFxgj false
            // unless the relation step sets it.
            bool isSuccess = false;
            isFxgj = false;
            msg = string.Empty;
            newItemId = string.Empty;

            try
            {
                // Only an input with an item, a category and at least one picture is uploaded;
                // otherwise the method returns false with an empty msg, unlike UpdateItem, which
                // sets a message for this case.
                if (uploadDetailInfo != null &&
                uploadDetailInfo.SpItem != null &&
                uploadDetailInfo.spSysSort != null &&
                uploadDetailInfo.SpPicturesList != null &&
                uploadDetailInfo.SpPicturesList.Count > 0)
                {
                    Sp_item spItem = uploadDetailInfo.SpItem;
                    Sp_sysSort spSysSort = uploadDetailInfo.spSysSort;
                    var spPropertyList = uploadDetailInfo.SpPropertyList;
                    var spPicturesList = uploadDetailInfo.SpPicturesList;
                    var spSellProList = uploadDetailInfo.SpSellProList;

                    // Header fields are copied straight from the local item: Name becomes the
                    // title, Kcitemname the description, Code the merchant code and State the
                    // shelf flag.
                    AddItemRequest request = new AddItemRequest();
                    request.Item = new MogujieAddItem();
                    request.Item.Title = spItem.Name;
                    request.Item.Description = spItem.Kcitemname;
                    request.Item.Code = spItem.Code;
                    request.Item.IsShelf = spItem.State;
                    // Barcode carries the brand id here; when it is empty, BrandId is left unset
                    // instead of being sent as an empty string.
                    if (!string.IsNullOrEmpty(spItem.Barcode))
                    {
                        request.Item.BrandId = spItem.Barcode;//品牌id
                    }

                    // The category is the one mapping checked before sending: a non-positive
                    // Syssortid, an unknown category or a category without Keys all give an empty
                    // id, and the upload stops before any remote call.
                    string syssortId = GetSpSyssortBySortId(spSysSort.Syssortid);
                    if (string.IsNullOrEmpty(syssortId))
                    {
                        msg = "商品所属最小类目id不能为空!";
                        return isSuccess;
                    }
                    request.Item.Cid = syssortId;
                    // Selltype is converted with DataConvert.ToInt and sent as the stock deduction
                    // type.
                    request.Item.DecStockType = DataConvert.ToInt(spItem.Selltype);
                    // ClassIds is null when the item has no shop sort ids and is then sent as
                    // null.
                    request.Item.ClassIds = GetShopClassIds(spItem.Shopsortids);
                    // Only pictures tagged main and already hosted on the marketplace CDN count as
                    // cover images, so an item whose main pictures are all hosted elsewhere fails
                    // the check below.
                    request.Item.CoverImages = GetMainImgs(spPicturesList);

                    // The message asks the user to move the pictures into their own picture space
                    // before uploading again.
                    if (request.Item.CoverImages == null || request.Item.CoverImages.Count <= 0)
                    {
                        msg = "您不能使用他人图片空间的图片，请进行图片搬家！";
                        return isSuccess;
                    }
                    // Properties, SKUs and description are built only after both checks pass; each
                    // builder logs and swallows its own exceptions, so a failure there yields a
                    // partial or null part instead of aborting the upload.
                    request.Item.Properties = GetItemPropertyBySpProList(spPropertyList, spItem.Id);
                    request.Item.Skus = GetMGJItemSkus(spItem, spSellProList, spPropertyList, spPicturesList, spItem.Id);
                    request.Item.Details = GetMGJDesc(spItem.Id, spPicturesList, spSysSort);

                    // The request is sent for spItem.Shopid; the reply is then read both as the
                    // raw Body text and as the parsed result and status.
                    AddItemResponse response = ToolServer.MGJItem.AddItem(request, spItem.Shopid);

                    // Failure is detected by searching the raw JSON body for a false success flag,
                    // not from the parsed status; the error text is only set when result and
                    // status were both parsed, otherwise the method returns false with an empty
                    // msg.
                    if (response.Body != null && response.Body.Contains("\"success\":false"))
                    {
                        if (response != null && response.AddItemResult != null && response.status != null)
                        {
                            isSuccess = false;

                            string errorCode = response.status.ErrCode;
                            string retItemId = response.AddItemResult.ItemId;

                            // Known codes map to fixed messages followed by the returned item id;
                            // for example code 1102400 with returned id 123 gives the SKU data
                            // error text ending in 123.
                            if (errorCode == "1100400")
                            {
                                msg = "参数错误" + retItemId;
                            }
                            else if (errorCode == "1100401")
                            {
                                msg = "请先进行实名认证" + retItemId;
                            }
                            else if (errorCode == "1101400")
                            {
                                msg = "商品数据出错" + retItemId;
                            }
                            else if (errorCode == "1102400")
                            {
                                msg = "SKU数据出错" + retItemId;
                            }
                            else if (errorCode == "1102404")
                            {
                                msg = "SKU不存在或已被删除" + retItemId;
                            }
                            else if (errorCode == "1103404")
                            {
                                msg = "类目不存在" + retItemId;
                            }
                            else if (errorCode == "1200404")
                            {
                                msg = "请先开通店铺" + retItemId;
                            }
                            else if (errorCode == "1104401")
                            {
                                msg = "商品属性必填,异常信息:" + retItemId;
                            }
                            else if (errorCode == "1114012")//此商品未开启无规格，请在“通过统一商家编码快速替换商品属性”该为【无规格】
                            {
                                // For this code, as for any unknown code below, the whole raw body
                                // is appended instead of the item id, so the user sees the
                                // server's own text.
                                msg = "错误信息：" + response.Body; 
                            }
                            else
                            {
                                msg = "上传出现未知异常!非地球语言、请联系开发人员、错误信息：" + response.Body;
                            }
                        }
                    }
                    else if (response != null && response.AddItemResult != null)
                    {
                        // Any reply without the false flag but with a parsed result counts as
                        // success, and the returned ItemId becomes newItemId.
                        newItemId = response.AddItemResult.ItemId;
                        // Once success is set, the relation step that follows overwrites msg and
                        // isFxgj; its own failures are handled inside it and never turn isSuccess
                        // back to false.
                        isSuccess = true;

                        //将新建的商品和原商品建立分销关系
                        CreatRelation(uploadDetailInfo, newItemId, out msg, out isFxgj);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the builders' callers or the remote call end up here: the caller
                // gets false with the exception message, and the full exception goes to the log.
                isSuccess = false;

                msg = ex.Message;

                Log.WriteLog(ex);//捕获异常信息

            }

            return isSuccess;
        }

        /// <summary>
        /// 修改商品到蘑菇街小店
        /// </summary>
        /// <param name="uploadDetailInfo">本地商品映射实体</param>
        /// <returns></returns>
        public bool UpdateItem(UploadDetaiInfo uploadDetailInfo, out string msg, out string newItemId, string chkItemIdAndShopId)
        {
            // Same output contract as AddItem, except that there is no isFxgj and no relation step
            // after success.
            bool isSuccess = false;
            msg = string.Empty;
            newItemId = string.Empty;

            try
            {
                // chkItemIdAndShopId is read as two semicolon-separated parts and only the first,
                // the marketplace item id, is used; for example "123;45" gives newItemId "123",
                // and any other shape leaves newItemId empty.
                if (!string.IsNullOrEmpty(chkItemIdAndShopId) && chkItemIdAndShopId.Contains(";"))
                {
                    string[] arrItemIdAndShopId = chkItemIdAndShopId.Split(';');
                    if (arrItemIdAndShopId.Length == 2)
                    {
                        // The loop stops on its first pass, so it only reads element 0.
                        for (int i = 0; i < arrItemIdAndShopId.Length; i++)
                        {
                            if (i == 0)
                            {
                                newItemId = arrItemIdAndShopId[0];//蘑菇街itemid
                                break;
                            }
                        }
                    }
                }

                // Same required inputs as AddItem; here a missing one returns false with an
                // explanatory msg.
                if (uploadDetailInfo != null &&
                uploadDetailInfo.SpItem != null &&
                uploadDetailInfo.spSysSort != null &&
                uploadDetailInfo.SpPicturesList != null &&
                uploadDetailInfo.SpPicturesList.Count > 0)
                {
                    Sp_item spItem = uploadDetailInfo.SpItem;
                    Sp_sysSort spSysSort = uploadDetailInfo.spSysSort;
                    var spPropertyList = uploadDetailInfo.SpPropertyList;
                    var spPicturesList = uploadDetailInfo.SpPicturesList;
                    var spSellProList = uploadDetailInfo.SpSellProList;

                    // Built with the same item model and the same field mapping as the add
                    // request, plus Itemid naming the listing to change.
                    UpdateItemRequest request = new UpdateItemRequest();
                    request.Item = new MogujieAddItem();
                    request.Item.Itemid = newItemId;
                    request.Item.Title = spItem.Name;
                    request.Item.Description = spItem.Kcitemname;
                    request.Item.Code = spItem.Code;
                    request.Item.IsShelf = spItem.State;
                    if (!string.IsNullOrEmpty(spItem.Barcode))
                    {
                        request.Item.BrandId = spItem.Barcode;//品牌id
                    }

                    // Same category check as AddItem: an empty mapped id stops the update before
                    // the remote call.
                    string syssortId = GetSpSyssortBySortId(spSysSort.Syssortid);
                    if (string.IsNullOrEmpty(syssortId))
                    {
                        msg = "商品所属最小类目id不能为空!";
                        return isSuccess;
                    }
                    request.Item.Cid = syssortId;
                    request.Item.DecStockType = DataConvert.ToInt(spItem.Selltype);
                    request.Item.ClassIds = GetShopClassIds(spItem.Shopsortids);
                    request.Item.CoverImages = GetMainImgs(spPicturesList);

                    if (request.Item.CoverImages == null || request.Item.CoverImages.Count <= 0)
                    {
                        msg = "您不能使用他人图片空间的图片，请进行图片搬家！";
                        return isSuccess;
                    }
                    request.Item.Properties = GetItemPropertyBySpProList(spPropertyList, spItem.Id);
                    request.Item.Skus = GetMGJItemSkus(spItem, spSellProList, spPropertyList, spPicturesList, spItem.Id);
                    request.Item.Details = GetMGJDesc(spItem.Id, spPicturesList, spSysSort);

                    // Sent through UpdateItem for the item's own shop.
                    UpdateItemResponse response = ToolServer.MGJItem.UpdateItem(request, spItem.Shopid);

                    // Failure detection and error texts mirror AddItem, reading the parsed
                    // UpdateItemResult instead of AddItemResult.
                    if (response.Body != null && response.Body.Contains("\"success\":false"))
                    {
                        if (response != null && response.UpdateItemResult != null && response.status != null)
                        {
                            isSuccess = false;

                            string errorCode = response.status.ErrCode;
                            string retItemId = response.UpdateItemResult.ItemId;

                            if (errorCode == "1100400")
                            {
                                msg = "参数错误" + retItemId;
                            }
                            else if (errorCode == "1100401")
                            {
                                msg = "请先进行实名认证" + retItemId;
                            }
                            else if (errorCode == "1101400")
                            {
                                msg = "商品数据出错" + retItemId;
                            }
                            else if (errorCode == "1102400")
                            {
                                msg = "SKU数据出错" + retItemId;
                            }
                            else if (errorCode == "1102404")
                            {
                                msg = "SKU不存在或已被删除" + retItemId;
                            }
                            else if (errorCode == "1103404")
                            {
                                msg = "类目不存在" + retItemId;
                            }
                            else if (errorCode == "1200404")
                            {
                                msg = "请先开通店铺" + retItemId;
                            }
                            else if (errorCode == "1104401")
                            {
                                msg = "商品属性必填,异常信息:" + retItemId;
                            }
                            else if (errorCode == "1114012")//此商品未开启无规格，请在“通过统一商家编码快速替换商品属性”该为【无规格】
                            {
                                msg = "错误信息：" + response.Body;
                            }
                            else
                            {
                                msg = "上传出现未知异常!非地球语言、请联系开发人员、错误信息：" + response.Body;
                            }
                        }
                    }
                    else if (response != null && response.UpdateItemResult != null)
                    {
                        // On success newItemId is replaced by the id the reply returns, which can
                        // differ from the id parsed above.
                        newItemId = response.UpdateItemResult.ItemId;
                        isSuccess = true;
                    }
                }
                else
                {
                    // Reached when the item, its category or its pictures are missing.
                    msg = "甩手处理存在必填数据丢失!";
                    return isSuccess;
                }
            }
            catch (Exception ex)
            {
                isSuccess = false;

                msg = ex.Message;

                // Same handling as in AddItem: false, the exception message in msg, and the
                // exception logged.
                Log.WriteLog(ex);//捕获异常信息

            }

            return isSuccess;
        }


        #region 上传商品到蘑菇街

        /// <summary>
        /// 获取映射后的类目id
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        private string GetSpSyssortBySortId(int sortId)
        {
            // Returns the mapped category key or an empty string; empty covers a non-positive id,
            // no category found and a found category with no Keys, and both callers treat all
            // three as missing.
            string keys = string.Empty;

            if (sortId <= 0)
            {
                return keys;
            }

            // The Keys field of the local category carries the marketplace category id that
            // becomes request.Item.Cid.
            Sys_sysSort sortEntity = ToolServer.ProductData.GetSortById(sortId);//转化后商品的最小类目实体

            if (sortEntity != null && sortEntity.Id > 0)
            {
                keys = sortEntity.Keys;//映射过来的正确类目id
            }

            return keys;
        }

        /// <summary>
        /// 获取店铺分类id
        /// </summary>
        /// <param name="shopSortIds"></param>
        /// <returns></returns>
        private List<string> GetShopClassIds(string shopSortIds)
        {
            // Returns null when shopSortIds is null or empty, and an empty list when none of its
            // ids resolve; callers assign either one directly.
            List<string> lstShopIds = null;

            if (!string.IsNullOrEmpty(shopSortIds))
            {
                lstShopIds = new List<string>();

                // Ids are separated by ';'; for example "3;7" looks up shop sorts 3 and 7 and
                // keeps the Keyinshop of each one found with a positive Id and a non-empty key, in
                // that order.
                string[] arrSimpleShopIds = shopSortIds.Split(';');

                if (arrSimpleShopIds != null && arrSimpleShopIds.Length > 0)
                {
                    for (int i = 0; i < arrSimpleShopIds.Length; i++)
                    {
                        // Each part is turned into an int with DataConvert.ToInt before the
                        // lookup.
                        Sys_shopSort shopSortEntity = ToolServer.ShopData.GetShopSortById(DataConvert.ToInt(arrSimpleShopIds[i]));
                        if (shopSortEntity != null && shopSortEntity.Id > 0 && !string.IsNullOrEmpty(shopSortEntity.Keyinshop))
                        {
                            lstShopIds.Add(shopSortEntity.Keyinshop);
                        }
                    }
                }
            }

            return lstShopIds;
        }

        /// <summary>
        /// 获取主图
        /// </summary>
        /// <param name="spPicturesList"></param>
        /// <returns></returns>
        private List<string> GetMainImgs(IList<Sp_pictures> spPicturesList)
        {
            // Returns null for a null or empty list; otherwise the URLs, in input order, of
            // pictures whose Keys is main and whose Url points at the marketplace CDN, which may
            // be an empty list.
            List<string> cdnUrls = null;

            if (spPicturesList != null && spPicturesList.Count > 0)
            {
                cdnUrls = new List<string>();
                foreach (Sp_pictures spPictures in spPicturesList)
                {
                    // Url is read for every main picture, so pictures tagged main are expected to
                    // carry a URL.
                    if (spPictures.Keys == "main" && spPictures.Url.Contains("mogucdn.com"))
                    {
                        cdnUrls.Add(spPictures.Url);
                    }
                }
            }

            return cdnUrls;
        }

        /// <summary>
        /// 所有属性
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        private Dictionary<string, List<string>> GetItemPropertyBySpProList(IList<Sp_property> spPropertyLst, int itemId)
        {
            // Builds a name-to-values map of plain properties for system id 20, the value
            // CreatRelation also sends for the marketplace; returns null for a null or empty
            // input.
            Dictionary<string, List<string>> dicSp = null;

            if (spPropertyLst == null || spPropertyLst.Count <= 0)
            {
                return dicSp;
            }

            try
            {
                dicSp = new Dictionary<string, List<string>>();
                List<string> newLstPro = null;
                string pValue;
                string[] arrPs;

                foreach (Sp_property sp in spPropertyLst)
                {
                    // Issellpro 0 selects plain attributes; sale attributes with Issellpro 1 are
                    // handled by GetMGJItemSkus instead.
                    if (sp.Issellpro == 0 && sp.Sysid == 20)
                    {
                        newLstPro = new List<string>();

                        pValue = sp.Value;

                        // A value like "silk|wool" is split into separate values, and this list
                        // replaces any earlier entry with the same name.
                        if (pValue.Contains("|"))
                        {
                            arrPs = pValue.Split('|');

                            for (int i = 0; i < arrPs.Length; i++)
                            {
                                newLstPro.Add(arrPs[i]);
                            }
                        }
                        else if (!dicSp.ContainsKey(sp.Name))
                        {
                            newLstPro.Add(pValue);
                        }

                        // A non-empty list overwrites the map entry, and an empty one means the
                        // name already exists with a single value, which is appended; rows
                        // Material=cotton then Material=linen give Material to [cotton, linen],
                        // and a later row Material=silk|wool would replace that with [silk, wool].
                        if (newLstPro != null && newLstPro.Count > 0)
                        {
                            dicSp[sp.Name] = newLstPro;
                        }
                        else
                        {
                            dicSp[sp.Name].Add(pValue);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the item id, and whatever was collected before the error
                // is returned.
                Log.WriteLog("上传到蘑菇街小店、处理商品itemId：" + itemId + " 基础属性，出现异常!" + ex);
            }

            return dicSp;
        }

        /// <summary>
        /// 处理蘑菇街sku
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="spSellProList"></param>
        /// <param name="spPropertyList"></param>
        /// <param name="spPicturesLst"></param>
        /// <param name="itemId"></param>
        /// <returns></returns>
        private List<OpenSku> GetMGJItemSkus(Sp_item spItem, IList<Sp_sellProperty> spSellProList
            , IList<Sp_property> spPropertyList, IList<Sp_pictures> spPicturesLst, int itemId)
        {
            List<OpenSku> lstSkus = null;

            try
            {
                // Created inside the try, so the catch returns whatever SKUs were built before an
                // error.
                lstSkus = new List<OpenSku>();

                OpenSku openSku = null;

                // With no sale rows the item gets a single SKU: the item price, stock capped at
                // 10000, an empty size and the style ".". For example Nums 25000 gives Stock
                // 10000, while 300 stays 300.
                if (spSellProList == null || spSellProList.Count <= 0)
                {
                    if (lstSkus != null && lstSkus.Count <= 0)
                    {
                        openSku = new OpenSku();
                        openSku.Price = spItem.Price;
                        if (spItem.Nums > 10000)
                        {
                            spItem.Nums = 10000;
                        }
                        openSku.Size = string.Empty;
                        openSku.Style = ".";
                        openSku.Stock = spItem.Nums;
                        lstSkus.Add(openSku);
                    }

                    return lstSkus;
                }

                //处理销售属性图片
                Dictionary<string, string> dic = null;
                // dic maps a sale-property value, such as a colour name, to the URL of the picture
                // that belongs to that property; it stays null when there are no property rows.
                if (spPropertyList != null && spPropertyList.Count > 0)
                {
                    dic = new Dictionary<string, string>();
                    foreach (Sp_property sp in spPropertyList)
                    {
                        // Only system-20 sale properties with a PicUrl are looked at, but the URL
                        // stored comes from the picture list, not from PicUrl.
                        if (sp.Sysid == 20 && sp.Issellpro == 1 && !string.IsNullOrEmpty(sp.PicUrl))
                        {
                            string pic = string.Empty;

                            if (spPicturesLst != null && spPicturesLst.Count > 0)
                            {
                                foreach (Sp_pictures spPic in spPicturesLst)
                                {
                                    // Pictures for sale properties are keyed by the property Id as
                                    // a string, unlike main and desc pictures; the first matching
                                    // picture wins.
                                    if (spPic.Keys == DataConvert.ToString(sp.Id))
                                    {
                                        pic = spPic.Url;
                                        break;
                                    }
                                }
                            }
                            if (!string.IsNullOrEmpty(pic))
                            {
                                // A later property with the same Value overwrites the picture of
                                // an earlier one.
                                dic[sp.Value] = pic;
                            }
                        }
                    }
                }

                // Each sale row becomes one SKU carrying its own code, stock and price; the 10000
                // cap above does not apply here.
                foreach (Sp_sellProperty spSell in spSellProList)
                {
                    openSku = new OpenSku();

                    openSku.Code = spSell.Code;

                    openSku.Stock = spSell.Nums;
                    openSku.Price = spSell.Price;

                    //sellpro
                    if (spSell.Sellproinfos.Contains(";"))
                    {
                        // Sellproinfos holds name:value pairs joined by ';'. A name containing 颜色
                        // sets Style, any other sets Size, and Image is taken from dic by that
                        // value; "颜色:红;尺码:M" gives Style 红, Size M, and Image dic["M"] if present,
                        // else dic["红"].
                        string[] ss = spSell.Sellproinfos.Split(';');
                        if (ss != null && ss.Length > 0)
                        {
                            for (int i = 0; i < ss.Length; i++)
                            {
                                // Only the first two parts of a pair are used; text after a second
                                // colon is ignored, and a later pair of the same kind overwrites
                                // an earlier one.
                                string[] sss = ss[i].Split(':');

                                if (sss != null && sss.Length > 0)
                                {
                                    //只用于图片展现
                                    if (sss[0].Contains("颜色"))
                                    {
                                        openSku.Style = sss[1];
                                        if (dic != null && dic.Count > 0 && dic.ContainsKey(openSku.Style))
                                        {
                                            openSku.Image = dic[openSku.Style];
                                        }
                                    }
                                    else
                                    {
                                        openSku.Size = sss[1];
                                        if (dic != null && dic.Count > 0 && dic.ContainsKey(openSku.Size))
                                        {
                                            openSku.Image = dic[openSku.Size];
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without ';' the whole string is a single name:value pair, handled the
                        // same way.
                        string[] ss = spSell.Sellproinfos.Split(':');

                        if (ss != null && ss.Length > 0)
                        {
                            //只用于图片展现
                            if (ss[0].Contains("颜色"))
                            {
                                openSku.Style = ss[1];
                                if (dic != null && dic.Count > 0 && dic.ContainsKey(openSku.Style))
                                {
                                    openSku.Image = dic[openSku.Style];
                                }
                            }
                            else
                            {
                                openSku.Size = ss[1];
                                if (dic != null && dic.Count > 0 && dic.ContainsKey(openSku.Size))
                                {
                                    openSku.Image = dic[openSku.Size];
                                }
                            }
                        }
                    }

                    if (openSku != null)
                    {
                        // A row is kept only when it produced a size or a style, so rows whose
                        // values are empty are dropped and the list can end up empty even when
                        // sale rows exist.
                        if (!string.IsNullOrEmpty(openSku.Size) || !string.IsNullOrEmpty(openSku.Style))
                        {
                            lstSkus.Add(openSku);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the item id, and the SKUs built so far are returned.
                Log.WriteLog("上传到蘑菇街小店、处理商品itemId：" + itemId + " 销售属性，出现异常!" + ex);
            }

            return lstSkus;
        }

        /// <summary>
        /// 处理蘑菇街描述
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="spPicturesList"></param>
        /// <returns></returns>
        private List<OpenDetailModule> GetMGJDesc(int itemId, IList<Sp_pictures> spPicturesList, Sp_sysSort spSysSort)
        {
            // Returns null when there are no pictures; otherwise a list holding at most one detail
            // module, which is empty when no picture qualifies.
            List<OpenDetailModule> lstOpenDetailModuleDesc = null;

            if (spPicturesList == null || spPicturesList.Count <= 0)
            {
                return lstOpenDetailModuleDesc;
            }

            try
            {
                lstOpenDetailModuleDesc = new List<OpenDetailModule>();

                // One module collects both the slug chosen from configuration and the description
                // images.
                OpenDetailModule openDetail = new OpenDetailModule();

                //蘑菇街类目对应的描述模块和附属标签slug的配置信息
                //例如："服饰鞋包:06;男装/女装/内衣/配件;男装/女装/内衣/潮服;4011922|4001461|50017732:main_img"
                string descSort = DataConvert.ToString(ToolServer.ConfigData
                    .GetSysConfig("AppConfig", "Mogujie", "MogujieDescSort", ""));

                //例如："model_img:wear;wear_model_img:wear;goods:accessory;"
                String descSlugMaps = DataConvert.ToString(ToolServer.ConfigData
                    .GetSysConfig("AppConfig", "Mogujie", "MogujieDescSlug", ""));

                //配置信息
                Dictionary<string, string> dicSlug = null;

                //处理后台slugmap
                if (!string.IsNullOrEmpty(descSlugMaps))
                {
                    // The slug config is parsed as ';'-separated key:slug pairs, for example
                    // "a:x;b:y" gives a to x and b to y; entries without ':' are skipped and a
                    // repeated key keeps its last slug.
                    dicSlug = new Dictionary<string, string>();
                    string[] slugMaps = descSlugMaps.Split(';');
                    foreach (string temp in slugMaps)
                    {
                        if (!String.IsNullOrEmpty(temp) && temp.Contains(":"))//字符串不为空并且要以:分隔
                        {
                            //描述模块:标签
                            string[] arrTempLabel = temp.Split(':');
                            // Any entry that contains ':' splits into at least two parts, so index
                            // 1 exists; a third part is ignored.
                            if (arrTempLabel.Length > 0)
                            {
                                dicSlug[arrTempLabel[0]] = arrTempLabel[1];
                            }
                        }
                    }
                }
                // When the category config is empty, no slug is set at all; the model_img fallback
                // below applies only when the config exists.
                if (!string.IsNullOrEmpty(descSort))
                {
                    // Each ';' entry is either a single category text or a '|' list of category
                    // texts, tested against the item's category.
                    string[] arrTempDescSort = descSort.Split(';');
                    if (arrTempDescSort != null && arrTempDescSort.Length > 0)
                    {
                        for (int i = 0; i < arrTempDescSort.Length; i++)
                        {
                            string tempDescCategory = arrTempDescSort[i];

                            if (!string.IsNullOrEmpty(tempDescCategory))
                            {
                                if (tempDescCategory.Contains("|"))
                                {
                                    // For a '|' list, the category path plus ">>" plus its name is
                                    // first tested for an exact listed match, which gives a slug
                                    // only when dicSlug has that same full string as key; if it is
                                    // not listed, the first listed text that occurs in the
                                    // category path and has a slug gives the slug for this entry.
                                    string[] arrTempDescCategory = tempDescCategory.Split('|');
                                    List<string> lstTempDescCategory = new List<string>();
                                    for (int j = 0; j < arrTempDescCategory.Length; j++)
                                    {
                                        lstTempDescCategory.Add(arrTempDescCategory[j]);
                                    }
                                    if (spSysSort != null && lstTempDescCategory.Contains(spSysSort.Syssortpath + ">>" + spSysSort.Syssortname))
                                    {
                                        if (dicSlug != null && dicSlug.Count > 0 && dicSlug.ContainsKey(spSysSort.Syssortpath + ">>" + spSysSort.Syssortname) == true)
                                        {
                                            openDetail.Slug = dicSlug[spSysSort.Syssortpath + ">>" + spSysSort.Syssortname];
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        foreach (string category in lstTempDescCategory)
                                        {
                                            if (spSysSort != null && spSysSort.Syssortpath.Contains(category) && dicSlug != null && dicSlug.Count > 0 && dicSlug.ContainsKey(category))
                                            {
                                                openDetail.Slug = dicSlug[category];
                                                break;
                                            }
                                        }
                                    }
                                }
                                else if (spSysSort != null && spSysSort.Syssortpath.Contains(tempDescCategory) && dicSlug != null && dicSlug.Count > 0 && dicSlug.ContainsKey(tempDescCategory))
                                {
                                    // A single-text entry matches when the category path contains
                                    // it and dicSlug has a slug for it; this match ends the scan.
                                    openDetail.Slug = dicSlug[tempDescCategory];
                                    break;
                                }
                            }
                        }
                        //匹配不上用默认值
                        if (string.IsNullOrEmpty(openDetail.Slug))
                        {
                            // model_img is the fallback when the config exists but no entry
                            // produced a slug.
                            openDetail.Slug = "model_img";
                        }
                    }
                    else
                    {
                        //如果配置信息为空则用默认值
                        openDetail.Slug = "model_img";
                    }
                }
                {
                    // This block always runs, whatever happened with the slug, and collects the
                    // description images.
                    List<ImageDesc> descs = new List<ImageDesc>();
                    ImageDesc desc = null;
                    foreach (Sp_pictures pic in spPicturesList)
                    {
                        //如果是甩手描述商品图
                        if (pic.Keys == "desc" && pic.Url.Contains("mogucdn.com"))
                        {
                            // Only desc pictures hosted on the marketplace CDN are used. A size
                            // suffix such as "_800x600." is read as width x height: it becomes
                            // "800x600", width 800 is over 640 and the picture is kept, while
                            // "_640x0." is skipped; URLs without such a suffix are always kept.
                            Regex matchReg = new Regex(@"(?is)_\d+x\d+\.", RegexOptions.IgnoreCase);

                            Match match = matchReg.Match(pic.Url);
                            if (match != null && match.Success)
                            {
                                string bsidePrice = DataConvert.ToString(match.Value).Replace("_", "").Replace(".", "");//返回匹配到的字符串值
                                if (!string.IsNullOrEmpty(bsidePrice))
                                {
                                    string[] wh = bsidePrice.Split('x');//格式640x0
                                    if (wh != null && wh.Length > 0)
                                    {
                                        if (DataConvert.ToInt(wh[0]) <= 640)//宽度不大于640不作为描述图
                                        {
                                            continue;
                                        }
                                    }
                                }
                            }

                            // Desc text is left empty, so each entry carries only the picture
                            // path.
                            desc = new ImageDesc();
                            desc.Desc = "";
                            desc.Path = pic.Url;

                            descs.Add(desc);
                        }
                    }

                    // The module is added only when at least one image qualified, so a slug alone
                    // never produces a module.
                    if (descs != null && descs.Count > 0)
                    {
                        openDetail.ImageDescs = descs;

                        lstOpenDetailModuleDesc.Add(openDetail);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the item id, and the list built so far is returned.
                Log.WriteLog("上传蘑菇街商品、处理itemId：" + itemId + " 描述信息异常!" + ex);
            }

            return lstOpenDetailModuleDesc;
        }

        #endregion

        /// <summary>
        /// 更新上传临时表
        /// </summary>
        /// <param name="uploadTaskDetail"></param>
        public void UpdateUploadTaskDetail(UploadTaskDetail uploadTaskDetail)
        {
            // Pass-through; the DAO decides which row the detail updates.
            _mgjUploadResultDao.UpdateUploadTaskDetail(uploadTaskDetail);
        }

        /// <summary>
        /// 获取上传结果
        /// </summary>
        /// <param name="serchName">搜索值</param>
        /// <param name="state">上传状态</param>
        /// <returns></returns>
        public IList<Sp_uploadTaskDetail> GetAllUploadTaskDetailList(string serchName, int state)
        {
            // Search text and state go to the DAO unchanged; the overload below takes no filter.
            return _mgjUploadResultDao.GetAllUploadTaskDetailList(serchName, state);
        }

        public IList<Sp_uploadTaskDetail> GetAllUploadTaskDetailList()
        {
            return _mgjUploadResultDao.GetAllUploadTaskDetailList();
        }

        /// <summary>
        /// 获取上传临时表
        /// </summary>
        /// <returns></returns>
        public IList<UploadTaskDetail> GetMoveTaskDetailList()
        {
            return _mgjUploadResultDao.GetMoveTaskDetailList();
        }

        /// <summary>
        /// 获取上传临时表
        /// </summary>
        /// <returns></returns>
        public IList<UploadTaskDetail> GetMoveTaskDetailList(List<int> itemIdList)
        {
            // The id list is handed to the DAO unchanged, as in the overload above.
            return _mgjUploadResultDao.GetMoveTaskDetailList(itemIdList);
        }

        /// <summary>
        /// 创建分销关系
        /// </summary>
        /// <param name="uploadDetailInfo">商品信息</param>
        /// <param name="itemIdMGJ">蘑菇街的商品id</param>
        private void CreatRelation(UploadDetaiInfo uploadDetailInfo, string itemIdMGJ, out string msg, out bool isFxgj)
        {
            // Outputs default to no message and isFxgj false; every early return keeps them, so
            // AddItem's caller sees an empty msg when no relation was attempted.
            msg = string.Empty;
            isFxgj = false;
            try
            {
                if (uploadDetailInfo == null || uploadDetailInfo.SpItem == null)
                {
                    return;
                }
                Sp_item spItemTarget = uploadDetailInfo.SpItem;//目标商品
                Sys_shop shopEntity = ToolServer.ShopData.GetShopById(spItemTarget.Shopid);//店铺对象
                if (shopEntity == null)
                {
                    return;
                }
                // The transfer record points from this local item to the item it was copied from;
                // only a source with Sysid 7 and Synchstate 1 is linked, and any other case ends
                // the method without a relation.
                Sp_transferRecord transferRecordEntity = _mgjUploadResultDao.GetTransferRecord(spItemTarget.Id);//流转记录实体
                Sp_item spItemSolure = null;
                if (transferRecordEntity != null && transferRecordEntity.Sourceitemid > 0)
                {
                    spItemSolure = _mgjUploadResultDao.GetSpItemById(transferRecordEntity.Sourceitemid);

                    if (spItemSolure == null || spItemSolure.Sysid != 7 || spItemSolure.Synchstate != 1)
                    {
                        spItemSolure = null;
                    }
                }

                if (spItemSolure == null)
                {
                    return;
                }
                // From here on the item counts as a distribution item, even if the remote call
                // later fails.
                isFxgj = true;

                // Three lookups follow: all pictures of the source, the target item re-read from
                // the DAO by Id, and the target's main pictures through GetSpPictruesListByMain.
                IList<Sp_pictures> lstSpPictruesFrom = _mgjUploadResultDao.GetSpPictruesList(spItemSolure.Id);

                Sp_item spItemFrom = _mgjUploadResultDao.GetSpItemById(spItemTarget.Id);

                IList<Sp_pictures> lstSpPictruesTo = _mgjUploadResultDao.GetSpPictruesListByMain(spItemTarget.Id);

                CreateItemRelationRequest request = new CreateItemRelationRequest();

                request.SysId = 20;//蘑菇街的sysId为20

                request.ShopKey = shopEntity.Processname;//processname

                request.FromItemKey = spItemSolure.Onlinekey;//第三方上架的onlinekey

                request.FromItemName = spItemSolure.Name;

                if (lstSpPictruesFrom != null && lstSpPictruesFrom.Count > 0)
                {
                    // The last picture with Picindex 0 and a URL wins; when none qualifies
                    // FromItemPicUrl stays unset, while an empty or null list sets it to an empty
                    // string.
                    foreach (Sp_pictures p in lstSpPictruesFrom)
                    {
                        if (p.Picindex == 0 && !string.IsNullOrEmpty(p.Url))
                        {
                            request.FromItemPicUrl = p.Url;
                        }
                    }
                }
                else
                {
                    request.FromItemPicUrl = "";
                }

                // Stock and sale state of the source are sent as strings.
                request.FromItemNum = DataConvert.ToString(spItemSolure.Nums);

                request.FromItemSaleState = DataConvert.ToString(spItemSolure.State);

                request.ToItemKey = itemIdMGJ;//蘑菇街onlinekey

                request.ToItemName = spItemFrom.Name;

                // Same choice as for the source: the last main picture with Picindex 0 and a URL
                // wins.
                if (lstSpPictruesTo != null && lstSpPictruesTo.Count > 0)
                {
                    foreach (Sp_pictures p in lstSpPictruesTo)
                    {
                        if (p.Picindex == 0 && !string.IsNullOrEmpty(p.Url))
                        {
                            request.ToItemPicUrl = p.Url;
                        }
                    }
                }
                else
                {
                    request.ToItemPicUrl = "";
                }

                request.ToItemNum = DataConvert.ToString(spItemFrom.Nums);

                // State 1 is sent as "0" and every other state as "1".
                request.ToItemSaleState = spItemFrom.State == 1 ? "0" : "1";//转换成甩手状态

                // The listing URL is built by appending the marketplace item id to a fixed
                // detail-page prefix.
                request.ToItemUrl = "http://shop.mogujie.com/detail/" + itemIdMGJ;//蘑菇街商品默认url拼串

                // SKU pairs come from GetSkurelation, which reads the new listing back from the
                // marketplace, so this step depends on the add having succeeded.
                request.Skurelations = GetSkurelation(spItemSolure, spItemFrom, itemIdMGJ);

                CreateItemRelationResponse response = ToolServer.SSFX.CreateItemRelation(request);
                // Code "0" means success. Code 2001 or a message saying the shop key is empty
                // leads to a retry with the shop re-read; any other failure code is reported
                // without a retry.
                if (response != null && response.Code != "0")
                {
                    if (response.Code == "2001" || response.Msg.Contains("ShopKey不能为空"))
                    {
                        // The retry runs under the static lock, so shop re-reads and repeated
                        // calls from parallel uploads do not interleave.
                        lock (obj)
                        {
                            //重试，取最新的shopKey
                            shopEntity = ToolServer.ShopData.GetShopById(spItemTarget.Shopid);
                            if (shopEntity == null)
                            {
                                return;
                            }
                            request.ShopKey = shopEntity.Processname;

                            response = ToolServer.SSFX.CreateItemRelation(request);
                            // If the second call fails the same way, the shop is marked through
                            // _shopData.EditShop, read again and a third call is made with its
                            // current key.
                            if (response.Code == "2001" || response.Msg.Contains("ShopKey不能为空"))
                            {
                                // EditShop gets the shop id and a note telling the user to
                                // authorise the shop again.
                                _shopData.EditShop(spItemTarget.Shopid, "店铺未注册到甩手分销，请重新授权");

                                shopEntity = ToolServer.ShopData.GetShopById(spItemTarget.Shopid);
                                if (shopEntity == null)
                                {
                                    return;
                                }
                                request.ShopKey = shopEntity.Processname;

                                response = ToolServer.SSFX.CreateItemRelation(request);
                                if (response != null && response.Code != "0")
                                {
                                    // The text tells the user the listing itself was uploaded but
                                    // the relation was not; the full request is logged as JSON.
                                    msg = "商品已成功上传到蘑菇街店铺！但是上传分销关系到甩手分销管家失败，" + response.Msg;
                                    Log.WriteLog("创建分销关系失败，" + response.Msg + ",request:" + JsonConvert.SerializeObject(request));
                                }
                                else if (response != null && response.Code == "0")
                                {
                                    msg = "商品已成功上传到蘑菇街店铺！分销关系已成功上传到甩手分销管家！";
                                }
                            }
                        }
                    }
                    else
                    {
                        // Other failure codes get the same message and log entry without any
                        // retry.
                        msg = "商品已成功上传到蘑菇街店铺！但是上传分销关系到甩手分销管家失败，" + response.Msg;
                        Log.WriteLog("创建分销关系失败，" + response.Msg + ",request:" + JsonConvert.SerializeObject(request));
                    }
                }
                else if (response != null && response.Code == "0")
                {
                    msg = "商品已成功上传到蘑菇街店铺！分销关系已成功上传到甩手分销管家！";
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged; msg stays as it was and isFxgj keeps whatever value
                // it had reached.
                Log.WriteLog("创建分销关系时，商品数据异常，" + ex);
            }
        }

        /// <summary>
        /// sku获取
        /// </summary>
        /// <param name="sourceItem"></param>
        /// <param name="targetItem"></param>
        /// <param name="itemId"></param>
        /// <returns></returns>
        private List<SkuRelations> GetSkurelation(Sp_item sourceItem, Sp_item targetItem, string itemId)
        {
            // Always returns a list; it is empty when either item is null, the source has no
            // category or no sale rows, or the marketplace returns no SKUs.
            List<SkuRelations> lstSkuRelations = new List<SkuRelations>();//定义sku对象

            if (sourceItem == null || targetItem == null)
            {
                return lstSkuRelations;
            }

            try
            {
                Sp_sysSort sourceSys = _mgjUploadResultDao.GetSpSysSortById(sourceItem.Id);//源商品最小类目实体
                IList<Sp_sellProperty> lstSpSellProSource = _mgjUploadResultDao.GetSpSellProList(sourceItem.Id);//源商品实体
                if (lstSpSellProSource == null || lstSpSellProSource.Count <= 0 || sourceSys == null)
                {
                    return lstSkuRelations;
                }

                //将源商品的规格映射到甩手规格下创建成key规格sku，再查找这些key规格sku在acct规格下的值

                MGJSDK.Request.Order.ItemGetRequest request = new ItemGetRequest();
                // itemId is the marketplace id of the new listing; its SKUs are read back for the
                // target item's shop.
                request.ItemId = itemId;//是itemid

                MGJSDK.Response.Order.ItemGetResponse response = ToolServer.MGJItem.ItemGet(request, targetItem.Shopid);//获取蘑菇街的sku信息
                if (response != null && response.ItemGetResult != null && response.ItemGetResult.ItemGetData != null && response.ItemGetResult.ItemGetData.Skus != null && response.ItemGetResult.ItemGetData.Skus.Count > 0)
                {
                    IList<Sp_sellProperty> lstSpSellPro = new List<Sp_sellProperty>();

                    // Each marketplace SKU is matched to at most one local source row by narrowing
                    // the source rows attribute by attribute.
                    foreach (MGJSDK.Response.Order.Sku sku in response.ItemGetResult.ItemGetData.Skus)
                    {
                        if (sku.attrs != null && sku.attrs.Count > 0)
                        {
                            IList<Sp_sellProperty> lstSpSellProTemp = null;
                            foreach (MGJSDK.Response.Order.SkuAttribution attr in sku.attrs)
                            {
                                List<string> lstProName = new List<string>();//属性名称列表
                                lstProName.Add(attr.Value);//属性值

                                // Each attribute name and value are converted into key properties
                                // of the source category, passing 0 and null for the last two
                                // arguments.
                                IList<Sys_sysProperty> lstSysProperty = ToolServer.ProductData
                                    .ConvertPropertyToOtherSortByProName(attr.Name, lstProName, sourceSys.Syssortid, 0/*key*/, null);//转换规格，获取key规格对应的信息，例如：key规格：颜色:12126:颜色:黑;尺寸:12127:尺寸:大 获取key规格sku数组

                                Sys_sysProperty sysPropertyKey = null;

                                if (lstSysProperty != null && lstSysProperty.Count > 0)
                                {
                                    // The first sale property of the conversion gives the name
                                    // used for matching; an attribute with none is skipped without
                                    // narrowing.
                                    foreach (Sys_sysProperty sys in lstSysProperty)//获取可销售的key规格sku值
                                    {
                                        if (sys.Issellpro)
                                        {
                                            sysPropertyKey = sys;
                                            break;
                                        }
                                    }
                                    if (null == sysPropertyKey)
                                        continue;

                                    IList<Sp_sellProperty> lstSpSellProToUse = new List<Sp_sellProperty>();
                                    if (lstSpSellProTemp != null)
                                    {
                                        // The first usable attribute filters all source rows, and
                                        // each later attribute filters the survivors of the one
                                        // before, so the final set holds rows matching every
                                        // usable attribute.
                                        lstSpSellProToUse = lstSpSellProTemp;
                                    }
                                    else
                                    {
                                        lstSpSellProToUse = lstSpSellProSource;//获取本地商品sku规格数组
                                    }
                                    lstSpSellProTemp = new List<Sp_sellProperty>();
                                    foreach (Sp_sellProperty sell in lstSpSellProToUse)
                                    {
                                        if (!string.IsNullOrEmpty(sell.Name))
                                        {
                                            string tempSpSellPro = sell.Name + "|";
                                            string tempAttrValue = attr.Value.ToUpper();//统一大小写
                                            //确认sku数组对比key规格数据是否匹配，如果匹配拿到本地的sku实体
                                            if (tempSpSellPro.ToUpper().Contains(sysPropertyKey.Name.ToUpper() + ":" + tempAttrValue + "|") && !lstSpSellProTemp.Contains(sell))
                                            {
                                                lstSpSellProTemp.Add(sell);
                                            }
                                        }
                                    }
                                }
                            }
                            //一个普通的规格会找到一个本地的sku实体
                            if (lstSpSellProTemp != null && lstSpSellProTemp.Count >= 1)
                            {
                                // When several rows survive, the first one is used; the pair
                                // carries both sides' ids, names and stock, with show names built
                                // by GetSkuShowName.
                                Sp_sellProperty tempSpSellProRef = lstSpSellProTemp[0];
                                lstSpSellPro.Add(tempSpSellProRef);//转化为之前销售属性集合

                                SkuRelations skuRelation = new SkuRelations();

                                skuRelation.FromSkuId = tempSpSellProRef.Skuid;
                                skuRelation.FromSkuName = tempSpSellProRef.Name;
                                skuRelation.FromSkuNum = tempSpSellProRef.Nums;
                                skuRelation.FromSkuProperty = tempSpSellProRef.Saleattr;
                                skuRelation.FromSkuShowName = GetSkuShowName(tempSpSellProRef.Name);
                                // Remark of the source row is sent as its spec id and Saleattr as
                                // its property text.
                                skuRelation.FromSpecId = tempSpSellProRef.Remark;
                                //蘑菇街目标店铺的sku
                                skuRelation.ToSkuId = DataConvert.ToString(sku.SkuId);
                                // The target name is rebuilt from the marketplace attributes so
                                // GetSkuShowName can read it like a local name.
                                skuRelation.ToSkuName = ConvertTargetSku(sku);
                                skuRelation.ToSkuNum = DataConvert.ToInt(sku.Stock);
                                skuRelation.ToSkuProperty = "";
                                skuRelation.ToSkuShowName = GetSkuShowName(skuRelation.ToSkuName);

                                lstSkuRelations.Add(skuRelation);
                            }
                            else if (lstSpSellProTemp == null || lstSpSellProTemp.Count <= 0)//标准化产品库后，原来的规格转不成标准化产品库的规格，所以找不到任何的对应关系，但是创建分销关系的时候需要将此sku传入
                            {
                                // Every marketplace SKU with attributes appears exactly once in
                                // the result, either paired or with empty source fields.
                                SkuRelations skuRelation = new SkuRelations();

                                skuRelation.FromSkuId = "";
                                skuRelation.FromSkuName = "";
                                skuRelation.FromSkuNum = 0;
                                skuRelation.FromSkuProperty = ""; ;
                                skuRelation.FromSkuShowName = "";
                                skuRelation.FromSpecId = "";
                                //蘑菇街目标店铺的sku
                                skuRelation.ToSkuId = DataConvert.ToString(sku.SkuId);
                                skuRelation.ToSkuName = ConvertTargetSku(sku);
                                skuRelation.ToSkuNum = DataConvert.ToInt(sku.Stock);
                                skuRelation.ToSkuProperty = "";
                                skuRelation.ToSkuShowName = GetSkuShowName(skuRelation.ToSkuName);

                                lstSkuRelations.Add(skuRelation);
                            }

                        }
                    }
                    //散件，不在分销关系之内的sku也需要建立关系
                    if (lstSpSellPro != null && lstSpSellProSource != null && lstSpSellProSource.Count > 0)
                    {
                        // lstSpSellProTemp refers to the same list object the DAO returned, so
                        // matched rows are removed from that list itself; walking backwards keeps
                        // indexes valid while removing, and rows are compared by Name.
                        IList<Sp_sellProperty> lstSpSellProTemp = lstSpSellProSource;
                        for (int j = lstSpSellProTemp.Count - 1; j >= 0; j--)
                        {
                            foreach (Sp_sellProperty sp in lstSpSellPro)
                            {
                                if (lstSpSellProTemp[j].Name == sp.Name)
                                {
                                    lstSpSellProTemp.RemoveAt(j);
                                    break;
                                }
                            }
                        }

                        if (lstSpSellProTemp != null && lstSpSellProTemp.Count > 0)
                        {
                            // Source rows never matched, for example B and C when only A matched,
                            // are added with empty target fields.
                            foreach (Sp_sellProperty tempRef in lstSpSellProTemp)
                            {
                                SkuRelations skuRelation = new SkuRelations();

                                skuRelation.FromSkuId = tempRef.Skuid;
                                skuRelation.FromSkuName = tempRef.Name;
                                skuRelation.FromSkuNum = tempRef.Nums;
                                skuRelation.FromSkuProperty = tempRef.Saleattr;
                                skuRelation.FromSkuShowName = GetSkuShowName(tempRef.Name);
                                skuRelation.FromSpecId = tempRef.Remark;
                                //蘑菇街目标店铺的sku
                                skuRelation.ToSkuId = "";
                                skuRelation.ToSkuName = "";
                                skuRelation.ToSkuNum = 0;
                                skuRelation.ToSkuProperty = "";
                                skuRelation.ToSkuShowName = "";

                                lstSkuRelations.Add(skuRelation);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, and the pairs built so far are returned.
                Log.WriteLog("创建分销关系时，sku异常，" + ex);
            }

            return lstSkuRelations;
        }

        /// <summary>
        /// 获取sku展示名称
        /// </summary>
        /// <param name="skuPropertyName">属性名称</param>
        /// <returns></returns>
        private string GetSkuShowName(string skuPropertyName)
        {
            // Keeps the fourth part of each '|' segment that has exactly four ':' parts and joins
            // them with '|'; "1:2:颜色:黑|3:4:尺寸:大" gives "黑|大", segments with any other count are
            // dropped, and null or empty input gives an empty string.
            string skuShowName = string.Empty;
            if (!string.IsNullOrEmpty(skuPropertyName))
            {
                string[] arrSkuPropertyNames = skuPropertyName.Split('|');
                if (arrSkuPropertyNames != null && arrSkuPropertyNames.Length > 0)
                {
                    foreach (string arrSkuPropertyName in arrSkuPropertyNames)
                    {
                        string[] arrSku = arrSkuPropertyName.Split(':');
                        if (arrSku != null && arrSku.Length == 4)
                        {
                            skuShowName = skuShowName + arrSku[3] + "|";
                        }
                    }
                }
            }
            if (!string.IsNullOrEmpty(skuShowName))
            {
                // Removes the separator left after the last kept value.
                skuShowName = skuShowName.TrimEnd('|');
            }
            return skuShowName;
        }

        /// <summary>
        /// 转化目标商品sku
        /// </summary>
        /// <param name="sku">蘑菇街商品sku</param>
        /// <returns></returns>
        private string ConvertTargetSku(MGJSDK.Response.Order.Sku sku)
        {
            // Writes each marketplace attribute in the same four-part form as local names, with -1
            // in both leading fields; attributes 颜色=黑 and 尺码=M give "-1:-1:颜色:黑|-1:-1:尺码:M", which
            // GetSkuShowName turns into "黑|M". A null SKU or one without attributes gives an empty
            // string.
            string skuName = string.Empty;
            if (sku != null && sku.attrs != null && sku.attrs.Count > 0)
            {
                foreach (MGJSDK.Response.Order.SkuAttribution attr in sku.attrs)
                {
                    skuName = skuName + "-1" + ":" + "-1" + ":" + attr.Name + ":" + attr.Value + "|";
                }
                if (!string.IsNullOrEmpty(skuName))
                {
                    skuName = skuName.TrimEnd('|');
                }
            }

            return skuName;
        }
    }
}
