/*
 * Supplies the per-item fetch for the shared download loop through the Alibaba API. It turns the
 * waiting row's online key into an offer id and reads the first offer from the response. From that
 * offer it fills the item, category and pictures that DownloadOne then saves. Content stays empty,
 * and no properties or sell properties are produced.
 */
using System;
using System.Collections.Generic;
using Alibaba.Api.Domain;
using Alibaba.Api.Request;
using Alibaba.Api.Response;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Download.Service
{
    /// <summary>
    /// 阿里巴巴（1688）商品：按产品ID调用阿里巴巴API（offer.get）取回产品标题、单价、类目与图片
    /// </summary>
    public class AlibabaDownloadDetailService : DownloadDetailService
    {
        protected override Sp_item GetItem(Sp_waitDownloadItem waitItem, out Sp_itemContent content, out List<Sp_pictures> pictures, out Sp_sysSort sysSort, out List<Sp_property> properties, out List<Sp_sellProperty> sellProperties)
        {
            // Every out value is set first so the method can return null early; DownloadOne turns
            // that null into the address-invalid failure.
            content = new Sp_itemContent { Content = string.Empty };
            pictures = new List<Sp_pictures>();
            sysSort = null;
            properties = new List<Sp_property>();
            sellProperties = new List<Sp_sellProperty>();
            OfferGetRequest request = new OfferGetRequest();
            request.OfferId = DataConvert.ToLong(waitItem.Onlinekey);
            OfferGetResponse response = ToolServer.Alibaba.GetOffer(request);
            Offer offer = null;
            // Each level of the nested response is checked, so a gap anywhere yields null instead
            // of an exception. An exception thrown by GetOffer itself still reaches DownloadOne,
            // which records a request failure.
            if (response != null && !response.IsError && response.Responses != null && response.Responses.Count > 0
                && response.Responses[0].Result != null && response.Responses[0].Result.Result != null
                && response.Responses[0].Result.Result.Offers != null && response.Responses[0].Result.Result.Offers.Count > 0)
            {
                offer = response.Responses[0].Result.Result.Offers[0];
            }
            if (offer == null)
            {
                Log.WriteLog("下载阿里巴巴商品" + waitItem.Onlinekey + "失败：" + (response == null ? "null" : response.Body));
                return null;
            }
            Sp_item item = CreateItem(waitItem, offer.Subject);
            item.Price = offer.UnitPrice;
            // 类目照产品的 postCategryId（阿里巴巴系统 7 的类目）：转成阿里巴巴商品时，同平台的商品沿用自己的类目
            Sys_sysSort sort = offer.PostCategryId > 0 ? ToolServer.ProductData.GetSortBySysIdAndKeys((int)SysIdEnum.Alibaba, offer.PostCategryId.ToString()) : null;
            // Without a matching category, sysSort stays null and DownloadOne inserts no category
            // row.
            if (sort != null)
            {
                sysSort = new Sp_sysSort { Sysid = (int)SysIdEnum.Alibaba, Syssortid = sort.Id, Syssortname = sort.Name, Syssortpath = sort.Path, Modifytime = DateTime.Now };
            }
            // Images keep the API order, so the first one becomes the item's Photo; AddPicture
            // drops empty URIs.
            if (offer.ImageList != null)
            {
                foreach (ProductImage image in offer.ImageList)
                {
                    AddPicture(pictures, image.OriginalImageURI);
                }
            }
            return item;
        }
    }
}
