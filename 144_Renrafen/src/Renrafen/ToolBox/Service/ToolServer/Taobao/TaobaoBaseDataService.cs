/*
 * Pulls a shop's picture categories, delivery templates and seller categories from the Taobao API
 * and hands each converted list to IShopDataDao for saving. One eagerly created instance is shared
 * through Singleton, and the DAO is resolved once in its constructor. Each download chooses its
 * client by the type argument, and "BaiTu" switches to the BaiTu client. On an API error a
 * download logs the sub-error message and saves nothing. Any exception is caught and logged, so a
 * failing step never stops the later ones.
 */
using System;
using System.Collections.Generic;

using Renrafen.ToolBox.DbEntity;
using Top.Api.Request;
using Top.Api.Response;
using Top.Api.Domain;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Service.ToolServer.Taobao
{
    /// <summary>
    /// 获取店铺的后台分类，图片空间，运费模板等基础数据服务
    /// </summary>
    class TaobaoBaseDataService
    {
        //static field
        private static TaobaoBaseDataService _taobaoBaseDataService = new TaobaoBaseDataService();

        #region Construct Method
        /// <summary>
        /// Resolved once by the private constructor and shared by all calls through the single
        /// instance.
        /// </summary>
        IShopDataDao _shopDataDao = null;
        private TaobaoBaseDataService()
        {
            this._shopDataDao = Common.ObjectGetter.GetDao<IShopDataDao>();
        }
        #endregion
        #region Static Method
        /// <summary>
        /// Returns the instance built by the static field initializer; the private constructor
        /// prevents any other instance.
        /// </summary>
        public static TaobaoBaseDataService Singleton()
        {
            return _taobaoBaseDataService;
        }
        #endregion
        #region Method

        /// <summary>
        /// 同步淘宝店铺的图片分类，店铺的宝贝分类，店铺的运费模板
        /// </summary>
        /// <param name="shop">店铺</param>
        /// <param name="type">类型 百图为BaiTu</param>
        public void DownloadBaseData(Sys_shop shop, string type)
        {
            // The shop is dereferenced here, outside any try block, so a null shop throws before
            // any download runs; the three downloads then run in a fixed order and do not depend
            // on each other.
            int shopId = shop.Id;
            DowndloadTaobaoPictureCategory(shopId,type);  //淘宝图片分类
            DowndloadTaobaoDeliveryTemplates(shopId,type);//淘宝运费模板
            DowndloadTaobaoShopSort(shop, type);          //淘宝店铺类目
        }

        /// <summary>
        /// 同步淘宝店铺的图片分类，店铺的宝贝分类，店铺的运费模板
        /// </summary>
        /// <param name="shop">店铺</param>
        public void DownloadBaseData(Sys_shop shop)
        {
            // Same sequence as the other overload with an empty type, so every step uses the
            // default client.
            int shopId = shop.Id;
            DowndloadTaobaoPictureCategory(shopId, "");  //淘宝图片分类
            DowndloadTaobaoDeliveryTemplates(shopId, "");//淘宝运费模板
            DowndloadTaobaoShopSort(shop, "");           //淘宝店铺类目
        }


        /// <summary>
        /// 读取下载淘宝店铺类目
        /// </summary>
        /// <param name="shop">店铺实体</param>
        /// <param name="type">类型 百图为BaiTu</param>
        public void DowndloadTaobaoShopSort(Sys_shop shop,string type)
        {
            try
            {
                int shopId = shop.Id;
                DefaultTopClientExtend defaultTopClient = DefaultTopClientExtendFactory.GetTopClient(shopId,false);
                // The default client is always fetched first and is replaced only when type equals
                // "BaiTu" exactly (case-sensitive).
                if (!string.IsNullOrEmpty(type)&&type == "BaiTu")
                {
                    defaultTopClient = DefaultTopClientExtendFactory.GetTopClientByBt(shopId);
                }
                SellercatsListGetRequest req = new SellercatsListGetRequest();
                // Seller categories are requested by the shop's nick, taken from its Username.
                req.Nick = shop.Username;
                SellercatsListGetResponse rsp = defaultTopClient.ExecuteWithRetry<SellercatsListGetResponse>(req);

                if (!rsp.IsError)
                {
                    IList<Sys_shopSort> listShopSort = new List<Sys_shopSort>();
                    Sys_shopSort objShopSort = null;
                    List<SellerCat> objSellerCats = rsp.SellerCats;
                    // A successful response with no categories still reaches SaveShopSort, with an
                    // empty list.
                    if (objSellerCats.Count > 0)
                    {
                        foreach (var item in objSellerCats)
                        {
                            // Each seller category becomes one row. Its Cid string is used both as
                            // Apikey and as Keyinshop, and its parent id goes to Parentid. Every
                            // row is saved as level 1, not deleted, uploaded and synced, with both
                            // dates set to the current time.
                            objShopSort = new Sys_shopSort();
                            objShopSort.Apikey = item.Cid.ToString();
                            objShopSort.Crtdate = DateTime.Now;
                            objShopSort.Isdelete = 0;
                            objShopSort.Isupload = 1;
                            objShopSort.Keyinshop = item.Cid.ToString();
                            objShopSort.Modifydate = DateTime.Now;
                            objShopSort.Parent = null;
                            objShopSort.Parentid = (int)item.ParentCid;
                            objShopSort.Path = null;
                            objShopSort.Shopid = shopId;
                            objShopSort.Sortlevels = 1;
                            objShopSort.Sortname = item.Name;
                            objShopSort.Synchstate = 1;
                            objShopSort.Uploadfailmsg = null;
                            listShopSort.Add(objShopSort);
                        }
                    }

                    this._shopDataDao.SaveShopSort(listShopSort, shopId);
                }
                else
                {
                    Log.WriteLog("获取淘宝店铺分类失败，" + rsp.SubErrMsg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取淘宝店铺分类出现异常", ex);
            }
        }
        

        /// <summary>
        /// 读取下载淘宝运费模板信息，保存到数据库
        /// </summary>
        /// <param name="shopId">店铺编号</param>
        /// <param name="type">类型 百图为BaiTu</param>
        public void DowndloadTaobaoDeliveryTemplates(int shopId,string type)
        {
            try
            {
                DefaultTopClientExtend defaultTopClient = DefaultTopClientExtendFactory.GetTopClient(shopId, false);
                // Same client choice as the shop category download: the default client unless type
                // is exactly "BaiTu".
                if (!string.IsNullOrEmpty(type)&&type == "BaiTu")
                {
                    defaultTopClient = DefaultTopClientExtendFactory.GetTopClientByBt(shopId);
                }
                DeliveryTemplatesGetRequest request = new DeliveryTemplatesGetRequest();
                // Only the template id and name are requested; the id becomes the Keys string and
                // the name becomes the Name of each saved row.
                request.Fields = "template_id,template_name";
                DeliveryTemplatesGetResponse rsp = defaultTopClient.ExecuteWithRetry<DeliveryTemplatesGetResponse>(request);
                
                if (!rsp.IsError)
                {
                    IList<Sys_shopShip> retShipList = new List<Sys_shopShip>();
                    Sys_shopShip retShip = null;

                    List<DeliveryTemplate> deliveryTemplates = rsp.DeliveryTemplates;
                    if (deliveryTemplates.Count > 0)
                    {
                        foreach (var item in deliveryTemplates)
                        {
                            retShip = new Sys_shopShip();
                            retShip.Name = item.Name;
                            retShip.Shopid = shopId;
                            retShip.Keys = item.TemplateId.ToString();
                            retShip.Remark = item.Supports;
                            retShip.Synchstate = 1;
                            retShip.Modifydate = DateTime.Now;
                            retShipList.Add(retShip);
                        }

                    }
                    // Called for any successful response, with an empty list when the shop has no
                    // templates.
                    this._shopDataDao.SaveShopShip(retShipList, shopId);
                }
                else
                {
                    Log.WriteLog("获取淘宝运费模板信息失败，" + rsp.SubErrMsg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取淘宝运费模板信息出现异常", ex);
            }
        }

        /// <summary>
        /// 读取下载淘宝图片分类信息，保存到数据库
        /// </summary>
        /// <param name="shopId">店铺编号</param>
        /// <param name="type">类型 百图为BaiTu</param>
        public void DowndloadTaobaoPictureCategory(int shopId,string type)
        {
            try
            {
                PictureCategoryGetRequest req = new PictureCategoryGetRequest();
                // The default picture call always runs; for "BaiTu" a second call through the
                // BaiTu path also runs, and only its response is used.
                PictureCategoryGetResponse rsp = Tool.ToolServer.Taobao.Picture.GetPictureCategory(req, shopId);

                if (!string.IsNullOrEmpty(type)&&type == "BaiTu")
                {
                    rsp = Tool.ToolServer.Taobao.Picture.GetPictureCategoryByBt(req, shopId);
                }

                if (!rsp.IsError)
                {
                    IList<Sys_pictureCategory> listForSave = new List<Sys_pictureCategory>();
                    Sys_pictureCategory objSave = null;

                    List<PictureCategory> picCategories = rsp.PictureCategories;
                    if (picCategories.Count > 0)
                    {
                        foreach (var item in picCategories)
                        {
                            objSave = new Sys_pictureCategory();
                            // Category and parent ids are stored as strings, and every row gets
                            // Photospacetype 1.
                            objSave.Categoryid = item.PictureCategoryId.ToString();
                            objSave.Categoryname = item.PictureCategoryName;
                            objSave.Categoryparentid = item.ParentId.ToString();
                            objSave.Shopid = shopId;
                            objSave.Photospacetype = 1;
                            listForSave.Add(objSave);
                        }

                    }
                    // Saved for any successful response, an empty list included.
                    this._shopDataDao.SavePictureCategory(listForSave, shopId);
                }
                else
                {
                    Log.WriteLog("获取淘宝图片分类信息" + rsp.SubErrMsg);
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog("获取淘宝图片分类信息时出现异常", ex);
            }
        }
        #endregion
    }
}
