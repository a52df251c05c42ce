/*
 * Turns one downloaded book into a new, unsaved item for a target platform. It copies content,
 * pictures and properties into fresh entities and fills the selling fields from the platform
 * defaults. Price and stock are layered: the source price is raised by the platform's percentage,
 * an imported price replaces that, an imported discount scales the result, and imported stock
 * overrides the default count. Convert returns null for anything it will not convert, and the
 * calling services save only non-null results. IsForbidden reads the user's term list again on
 * every call.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.BookGather.Service
{
    /// <summary>
    /// 把下载到的图书（来源网站的商品）转换成一个平台的商品：名称、图片、描述、属性照抄，
    /// 类目、所在地、价格浮动、库存、运费、商家编码前缀取自该平台的导出默认值；
    /// Excel导入时给了价格、折扣、库存的图书用导入的值。违禁词设置（BookGather/ForbiddenTerm）中的词出现在书名中时不转换。
    /// </summary>
    internal static class TransDetailHelper
    {
        /// <summary>
        /// 转换一个商品；不转换时为null
        /// </summary>
        /// <param name="source">下载到的图书</param>
        /// <param name="sysId">目标平台</param>
        /// <param name="defaultValue">平台的导出默认值，可为null</param>
        /// <param name="importValue">Excel导入的默认值，可为null</param>
        public static TransDetailItemEntity Convert(TransDetailItemEntity source, int sysId, Sp_exportDefaultValueItem defaultValue, Sp_importDefaultValueItem importValue)
        {
            Sp_item sourceItem = source.SpItem;
            // 已是转换后的商品（kcitemid=0）不再转换
            if (sourceItem == null || sourceItem.Kcitemid == 0 || IsForbidden(sourceItem.Name))
            {
                return null;
            }
            Sp_item item = new Sp_item();
            item.Name = sourceItem.Name;
            item.ISBN = sourceItem.ISBN;
            item.Author = sourceItem.Author;
            item.Photo = sourceItem.Photo;
            item.Detailurl = sourceItem.Detailurl;
            item.Showurl = sourceItem.Showurl;
            item.Onlinekey = sourceItem.Onlinekey;
            // The barcode is taken from the ISBN, not from any barcode on the source.
            item.Barcode = sourceItem.ISBN;
            item.Sysid = sysId;
            // Giving every converted item Kcitemid 0 is what makes Convert refuse it if it is ever
            // passed in again.
            item.Kcitemid = 0;
            item.Del = 0;
            item.State = 0;
            item.Neworold = "1";
            item.Crtdate = DateTime.Now;
            item.Modifydate = DateTime.Now;
            item.Sszgusername = CurrentLoginUser.UserName;
            item.EntityCustom.SetValue("renrafenUserName", CurrentLoginUser.UserName);
            // 商家编码：前缀 + ISBN；前缀取平台的导出默认值，没有时取用户设置 BookGather/CustomCode
            string customCode = defaultValue != null ? defaultValue.Customcode : string.Empty;
            if (string.IsNullOrEmpty(customCode))
            {
                customCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "BookGather", "CustomCode", "");
            }
            // For example, prefix AB and ISBN 123 give code AB123. With no prefix anywhere, the
            // code is the bare ISBN.
            item.Code = customCode + sourceItem.ISBN;
            // Price and stock start from the source price and a stock of 1. The defaults and
            // import values below may then change them.
            decimal price = sourceItem.Price;
            int nums = 1;
            if (defaultValue != null)
            {
                item.Province = defaultValue.Province;
                item.Provincename = defaultValue.Provincename;
                item.City = defaultValue.City;
                item.Cityname = defaultValue.Cityname;
                item.Onsell = defaultValue.Onsell;
                item.Shipway = defaultValue.Shipway;
                item.Shipslow = defaultValue.Shipslow;
                item.Shipfast = defaultValue.Shipfast;
                item.Shipems = defaultValue.Shipems;
                item.Shiptplid = defaultValue.Shiptplid;
                item.Useshiptpl = defaultValue.Useshiptpl;
                item.Discount = defaultValue.Discount;
                // Pricerise is a percentage of the source price, rounded to cents with
                // Math.Round's default to-even rule. For example, 40.00 with a rise of 10 gives
                // 44.00, and a negative rise lowers the price.
                price = Math.Round(price * (100 + defaultValue.Pricerise) / 100, 2);
                // A zero or negative default stock leaves the stock at 1.
                if (defaultValue.Nums > 0)
                {
                    nums = defaultValue.Nums;
                }
            }
            if (importValue != null)
            {
                // An imported price replaces the raised price entirely, so Pricerise has no effect
                // on such books.
                if (importValue.Price > 0)
                {
                    price = importValue.Price;
                }
                decimal discount = DataConvert.ToDecimal(importValue.Discount);
                if (discount > 0 && discount < 10)
                {
                    // The discount is applied after the price is chosen, so it scales either the
                    // imported price or the raised one. For example, 44.00 with discount 8 gives
                    // 35.20; a discount of 0, 10 or more leaves the price unchanged.
                    price = Math.Round(price * discount / 10, 2);
                }
                if (importValue.Stock > 0)
                {
                    nums = importValue.Stock;
                }
            }
            item.Price = price;
            item.Nums = nums;

            TransDetailItemEntity target = new TransDetailItemEntity();
            target.SpItem = item;
            // Content is copied only when present; otherwise the target's SpItemContent stays
            // unset.
            if (source.SpItemContent != null)
            {
                Sp_itemContent content = new Sp_itemContent();
                content.Content = source.SpItemContent.Content;
                content.Wirelessdesc = source.SpItemContent.Wirelessdesc;
                content.Modifydate = DateTime.Now;
                target.SpItemContent = content;
            }
            // The picture and property lists are always created, possibly empty, so a saver can
            // iterate them without null checks.
            target.SpPicturesList = new List<Sp_pictures>();
            if (source.SpPicturesList != null)
            {
                foreach (Sp_pictures sourcePicture in source.SpPicturesList)
                {
                    Sp_pictures picture = new Sp_pictures();
                    picture.Url = sourcePicture.Url;
                    picture.Localpath = sourcePicture.Localpath;
                    // Localpath is kept, so ExportTaobaoService.GetCells later finds the same
                    // local file for the converted item.
                    picture.Picindex = sourcePicture.Picindex;
                    target.SpPicturesList.Add(picture);
                }
            }
            target.SpPropertyList = new List<Sp_property>();
            if (source.SpPropertyList != null)
            {
                foreach (Sp_property sourceProperty in source.SpPropertyList)
                {
                    Sp_property property = new Sp_property();
                    property.Name = sourceProperty.Name;
                    property.Value = sourceProperty.Value;
                    property.Propertyid = sourceProperty.Propertyid;
                    // Each property is tagged with the target platform id and a new modification
                    // time.
                    property.Sysid = sysId;
                    property.Modifytime = DateTime.Now;
                    target.SpPropertyList.Add(property);
                }
            }
            // A platform category is attached only when the defaults hold a positive Syssortid;
            // otherwise SpSysSort stays null.
            if (defaultValue != null && defaultValue.Syssortid > 0)
            {
                Sp_sysSort sysSort = new Sp_sysSort();
                sysSort.Sysid = sysId;
                sysSort.Syssortid = defaultValue.Syssortid;
                sysSort.Syssortname = defaultValue.Syssortname;
                sysSort.Modifytime = DateTime.Now;
                target.SpSysSort = sysSort;
            }
            return target;
        }

        /// <summary>
        /// 书名中是否有违禁词（用户设置 BookGather/ForbiddenTerm，逗号分隔）
        /// </summary>
        public static bool IsForbidden(string name)
        {
            // A null or empty name is never treated as forbidden.
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }
            string terms = ToolServer.ConfigData.GetUserConfig("AppConfig", "BookGather", "ForbiddenTerm", "");
            // Terms may be separated by ASCII or full-width commas and semicolons, or by line
            // breaks. Empty pieces are dropped.
            foreach (string term in terms.Split(new char[] { ',', '，', ';', '；', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // string.Contains is an ordinal, case-sensitive substring test, so any term found
                // anywhere in the name blocks the book.
                if (name.Contains(term.Trim()))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
