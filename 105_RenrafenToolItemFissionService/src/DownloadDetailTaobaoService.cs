/*
 * Fetches one Taobao item through the item.get API and turns it into a local item bundle: the item
 * record, its description, the matching system category and its main picture. DownloadSingleItem
 * checks the numeric item id, calls the API, and reports every failure as a logged null result.
 * ConvertItem maps the API fields onto Sp_item and its related records. DownloadPicture can save
 * the main image under the program's pic folder, returning a relative path that the exporter later
 * resolves against the program directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ItemFission.Common;
using Renrafen.Tool.ItemFission.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.Tool.ItemFission.Service
{
    /// <summary>
    /// 下载一个淘宝宝贝（淘宝API taobao.item.get）：宝贝、描述、类目、主图
    /// </summary>
    public class DownloadDetailTaobaoService
    {
        /// <summary>
        /// 宝贝的字段
        /// </summary>
        private const string ItemFields = "num_iid,title,price,num,cid,pic_url,outer_id,valid_thru,has_showcase,has_discount,desc,stuff_status,location";

        /// <summary>
        /// 下载宝贝，取不到时返回null；downloadPicture为true时把主图存到程序的图片目录
        /// </summary>
        public ItemDetailTaobaoViewEntity DownloadSingleItem(string itemCode, bool downloadPicture)
        {
            // An id that does not convert to a positive number is rejected before any API call, so
            // callers get null just as for any other failure.
            long numIid = DataConvert.ToLong(itemCode);
            if (numIid <= 0)
            {
                return null;
            }
            DownloadSingleItemTaobaoInfo info = new DownloadSingleItemTaobaoInfo();
            info.OnlineKey = itemCode;
            info.ItemGetRequest = new ItemGetRequest();
            info.ItemGetRequest.Fields = ItemFields;
            info.ItemGetRequest.NumIid = numIid;

            ItemGetResponse response = null;
            try
            {
                // An exception leaves response null, so the check below logs it and returns null
                // exactly as for an API error or a missing item.
                response = ToolServer.Taobao.Item.Get(info.ItemGetRequest, 0);
            }
            catch (Exception ex)
            {
                Log.WriteLog("下载宝贝" + itemCode + "出错", ex);
            }
            if (response == null || response.IsError || response.Item == null)
            {
                Log.WriteLog("调用淘宝API（ItemGetRequest）获取宝贝" + itemCode + "失败：" + (response == null ? "null" : response.ErrMsg + response.SubErrMsg));
                return null;
            }
            return ConvertItem(response.Item, info.OnlineKey, downloadPicture);
        }

        /// <summary>
        /// 淘宝宝贝转换为本地商品
        /// </summary>
        private ItemDetailTaobaoViewEntity ConvertItem(Top.Api.Domain.Item item, string onlineKey, bool downloadPicture)
        {
            ItemDetailTaobaoViewEntity viewEntity = new ItemDetailTaobaoViewEntity();

            Sp_item spItem = new Sp_item();
            spItem.Name = item.Title;
            spItem.Sysid = 1;
            spItem.Onlinekey = onlineKey;
            spItem.Code = item.OuterId;
            spItem.Price = DataConvert.ToDecimal(item.Price);
            spItem.Nums = DataConvert.ToInt(item.Num);
            // A non-positive valid_thru falls back to 7, the same default the exporter writes for
            // an empty valid date.
            spItem.Validdate = item.ValidThru > 0 ? item.ValidThru.ToString() : "7";
            // Flags are stored as the strings true and false; the exporter's IsTrue accepts these
            // as well as 1.
            spItem.Isrmd = item.HasShowcase ? "true" : "false";
            spItem.Discount = item.HasDiscount ? "true" : "false";
            // 新旧程度与所在地照淘宝商品（新旧程度 5 全新、6 二手、8 闲置，上传时的对应）
            spItem.Neworold = item.StuffStatus == "new" ? "5" : item.StuffStatus == "second" ? "6" : item.StuffStatus == "unused" ? "8" : string.Empty;
            if (item.Location != null)
            {
                // Province and city store the location text in both the code and the name fields;
                // without a location both stay unset.
                spItem.Province = spItem.Provincename = item.Location.State;
                spItem.City = spItem.Cityname = item.Location.City;
            }
            // Downloaded items are always fixed-price and Onsell 0, which is not the warehouse
            // value 2, so the exporter writes 出售方式 1 and decides the listing mode from the stored
            // date.
            spItem.Selltype = "b";
            spItem.Selltypename = "一口价";
            spItem.Onsell = "0";
            spItem.Detailurl = "http://item.taobao.com/item.htm?id=" + onlineKey;
            spItem.Showurl = spItem.Detailurl;
            spItem.Sszgusername = ToolBox.Common.CurrentLoginUser.UserName;
            spItem.Crtdate = DateTime.Now;
            spItem.Modifydate = DateTime.Now;
            spItem.Del = 0;
            viewEntity.SpItem = spItem;

            Sp_itemContent content = new Sp_itemContent();
            content.Content = item.Desc ?? string.Empty;
            content.Modifydate = DateTime.Now;
            viewEntity.SpItemContent = content;

            // The category is matched by the Taobao cid against the system category keys; with no
            // match SpSysSort stays null and the exported 宝贝类目 cell is empty.
            Sys_sysSort sysSort = ToolServer.ProductData.GetSortBySysIdAndKeys(1, item.Cid.ToString());
            if (sysSort != null)
            {
                Sp_sysSort spSysSort = new Sp_sysSort();
                spSysSort.Sysid = 1;
                spSysSort.Syssortid = sysSort.Id;
                spSysSort.Syssortname = sysSort.Name;
                spSysSort.Syssortpath = sysSort.Path;
                spSysSort.Modifytime = DateTime.Now;
                viewEntity.SpSysSort = spSysSort;
            }

            viewEntity.SpPicturesList = new List<Sp_pictures>();
            if (!string.IsNullOrEmpty(item.PicUrl))
            {
                Sp_pictures picture = new Sp_pictures();
                picture.Picindex = 0;
                // Protocol-relative URLs such as //img/x.jpg get an http: prefix so WebClient can
                // download them.
                picture.Url = item.PicUrl.StartsWith("//") ? "http:" + item.PicUrl : item.PicUrl;
                if (downloadPicture)
                {
                    picture.Localpath = DownloadPicture(picture.Url);
                }
                // The item photo prefers the saved local file and falls back to the remote URL
                // when the download was skipped or failed and left an empty path.
                spItem.Photo = string.IsNullOrEmpty(picture.Localpath) ? picture.Url : picture.Localpath;
                viewEntity.SpPicturesList.Add(picture);
            }
            return viewEntity;
        }

        /// <summary>
        /// 下载图片到 pic/ITEMFISSION 目录，返回相对程序目录的路径；失败时为空
        /// </summary>
        private static string DownloadPicture(string url)
        {
            try
            {
                // A fresh GUID name on each call keeps repeated downloads of the same URL from
                // overwriting each other; the result is pic, then the upper-cased tool code, then
                // the GUID with .jpg.
                string relativePath = Path.Combine("pic", CommonData.ToolCode.ToUpper(), Guid.NewGuid().ToString() + ".jpg");
                string fileName = Path.Combine(AppConfig.CurrentDomainDirectory, relativePath);
                // CreateDirectory does nothing when the folder already exists, so it can run on
                // every download.
                Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(url, fileName);
                }
                return relativePath;
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported as an empty path, which ConvertItem treats as
                // having no local copy.
                Log.WriteLog("下载图片" + url + "出错", ex);
                return string.Empty;
            }
        }
    }
}
