/*
 * Copies Alibaba-specific item data from the tool database into the Lorraro database after the
 * items themselves have been imported. ImportAlibabaItems walks the map from tool item IDs to new
 * Lorraro item IDs and reads each item's sp_alibabaItem row and pictures through Session. It
 * builds a Lorraro Sp_alibabaItem with the new ID and inserts all the rows at once through
 * ezgSession. ToolCode and LorraroDbPathStr must be set before the call.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.TransLorraroData.IDao;
using Renrafen.ToolBox.Tool;
using Sp_alibabaItem = Renrafen.Tool.ComModule.TransLorraroData.DbEntity.Sp_alibabaItem;
using Sp_pictures = Renrafen.Tool.ComModule.DbEntity.Sp_pictures;

namespace Renrafen.Tool.ComModule.TransLorraroData.Dao
{
    /// <summary>
    /// 工具箱中阿里巴巴商品的信息(sp_alibabaItem)导入易掌柜的数据库
    /// </summary>
    class TransLorraroDataDao : ITransLorraroDataDao
    {
        public string ToolCode { get; set; }

        public string LorraroDbPathStr { get; set; }

        /// <summary>
        /// 工具箱(当前工具)的数据操作Session
        /// </summary>
        private Session Session
        {
            get
            {
                // Every access builds a new session, and an empty ToolCode fails here with an
                // exception, which ImportAlibabaItems turns into its error message.
                if (string.IsNullOrEmpty(ToolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                return new Session(DbTypeEnum.SqlServer, ToolServer.GetDbConnString(ToolCode));
            }
        }

        /// <summary>
        /// 易掌柜的数据操作Session
        /// </summary>
        private Session ezgSession
        {
            get
            {
                // LorraroDbPathStr is passed unchanged as the SQL Server CE connection string.
                return new Session(DbTypeEnum.SqlServerCe, LorraroDbPathStr);
            }
        }

        /// <summary>
        /// 导入阿里巴巴商品：工具箱中有 sp_alibabaItem 的商品，在易掌柜中以其新商品ID写一条 sp_alibabaItem
        /// </summary>
        public string ImportAlibabaItems(IDictionary<int, int> dicTbItemIdAndEzgItemId)
        {
            List<Sp_alibabaItem> ezgAlibabaItems = new List<Sp_alibabaItem>();
            try
            {
                foreach (KeyValuePair<int, int> itemIds in dicTbItemIdAndEzgItemId)
                {
                    // The key is the tool's item ID; the value becomes the ItemId of the new row.
                    ComModule.DbEntity.Sp_alibabaItem tbAlibabaItem = Session.GetFristEntityByWhere<ComModule.DbEntity.Sp_alibabaItem>("itemId={0}", itemIds.Key);
                    if (tbAlibabaItem == null)
                    {
                        // Items with no Alibaba row in the tool database are skipped, so the
                        // insert may hold fewer rows than the map has entries.
                        continue;
                    }
                    Sp_alibabaItem newItem = new Sp_alibabaItem();
                    newItem.ItemId = itemIds.Value;
                    newItem.OfferId = tbAlibabaItem.Offerid;
                    newItem.PriceRanges = tbAlibabaItem.Priceranges;
                    newItem.SendGoodsId = tbAlibabaItem.Sendgoodsid;
                    newItem.ProductUnitWeight = tbAlibabaItem.Productunitweight;
                    newItem.IsOfferSupportOnlineTrade = tbAlibabaItem.Isoffersupportonlinetrade;
                    newItem.IsSupportMix = tbAlibabaItem.Issupportmix;
                    newItem.IsSkuOffer = tbAlibabaItem.Isskuoffer;
                    newItem.IsSkuTradeSupported = tbAlibabaItem.Isskutradesupported;
                    newItem.SkuArray = tbAlibabaItem.Skuarray;
                    newItem.IsProcessingOffer = tbAlibabaItem.Isprocessingoffer;
                    newItem.IsPicAuthOffer = tbAlibabaItem.Ispicauthoffer;
                    newItem.IsPriceAuthOffer = tbAlibabaItem.Ispriceauthoffer;
                    newItem.ProductFeatureList = tbAlibabaItem.Productfeaturelist;
                    //图片：图片地址(没有地址时为本地文件)，以“;”分隔
                    string imageList = string.Empty;
                    IList<Sp_pictures> pictures = Session.GetEntityListByWhere<Sp_pictures>("itemId={0} order by picIndex", itemIds.Key);
                    foreach (Sp_pictures picture in pictures)
                    {
                        // Example: two pictures, the first with URL "a.jpg" and the second with no
                        // URL and local path "p.jpg", give "a.jpg;p.jpg;" with a trailing
                        // separator.
                        imageList += (string.IsNullOrEmpty(picture.Url) ? picture.Localpath : picture.Url) + ";";
                    }
                    newItem.ImageList = imageList;
                    newItem.CreateTime = DateTime.Now;
                    newItem.ModifyTime = DateTime.Now;
                    ezgAlibabaItems.Add(newItem);
                }
                // Rows are collected first and inserted in one call, so an exception while reading
                // leaves the Lorraro database without any of them.
                ezgSession.InsertList<Sp_alibabaItem>(ezgAlibabaItems);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                // The caller gets a non-empty message on failure and an empty string on success;
                // the exception itself goes only to the log.
                return "数据转换出现异常!";
            }
            return string.Empty;
        }
    }
}
