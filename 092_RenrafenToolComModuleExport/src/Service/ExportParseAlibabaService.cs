/*
 * Builds one export row per product for the Alibaba package. ConvertProductToDic loads the
 * product's Alibaba record through the package DAO and copies its fields onto the ProductItem,
 * formatting them as it goes. AlibabaPrepareCSVData then reads those fields back as 23 cells, in
 * the same order as the single tab-joined header line from GetTitleLines. Along the way,
 * HandlePhoto builds the image-list cell and writes a compressed ".ali" copy of each local photo
 * into photoPath. Two helpers wrap text cells in double quotes; they differ in how they treat
 * quotes already inside the text.
 */
using System;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.CommonUtil;
using System.IO;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.Export.IDao;
using Renrafen.Tool.ComModule.Export.IService;
using Renrafen.ToolBox.Tool;
using Autofac;

namespace Renrafen.Tool.ComModule.Export.Service
{
    /// <summary>
    /// 从阿里巴巴的商品表中 读出待导入的 包
    /// </summary>
    internal class ExportParseAlibabaService:CommonBaseService,IExportParseService
    {
        #region - 构造函数 -
        private IExportPackageDao _exportPackageDao;
        /// <summary>
        /// The DAO is kept for the record and photo lookups and is also passed to the
        /// CommonBaseService base through RegisterDao.
        /// </summary>
        public ExportParseAlibabaService(IExportPackageDao exportPackageDao)
        {
            _exportPackageDao = exportPackageDao;
            RegisterDao(_exportPackageDao);
        }
        #endregion

        #region - 接口方法 -
        /// <summary>
        /// 阿里巴巴包的列名行，与ConvertProductToDic生成的单元格一一对应
        /// </summary>
        public string[] GetTitleLines()
        {
            // The array holds one line whose 23 names are joined by tabs. Any column added here
            // needs a cell at the same position in AlibabaPrepareCSVData.
            return new string[]
            {
                string.Join("\t", new string[]
                {
                    "产品ID", "标题", "类目", "产品图片", "发货地", "运费模板", "有效期", "产品详情", "详情补充",
                    "产品属性", "SKU属性", "单位重量", "供货总量", "可售数量", "价格区间", "单价", "是否支持网上交易",
                    "是否支持混批", "是否SKU信息", "是否规格报价", "是否加工定制", "是否图片授权", "是否价格授权"
                })
            };
        }

        /// <summary>
        /// The passed ProductItem is changed in place, and the returned cells are read from the
        /// fields set here. The item must have an Alibaba record, because its fields are read
        /// without a null check.
        /// </summary>
        public string[] ConvertProductToDic(ProductItem productItem, string photoPath)
        {
            var itemId = DataConvert.ToString(productItem.Id);
            var sortId = DataConvert.ToString(productItem.SysSortId);
            // The description is read before the item's fields are overwritten and is quoted
            // through ConvertToSaveCell further down.
            string content = productItem.Content;

            Sp_alibabaItem spAlibabaItem = _exportPackageDao.GetSpAlibabaItemByItemId(itemId);

            productItem.Offerid = DataConvert.ToString(spAlibabaItem.Offerid);
            // The subject goes through the variant that deletes embedded quotes instead of
            // doubling them.
            productItem.Subject = ConvertToSaveCellCommon(spAlibabaItem.Subject);
            productItem.Postcategryid = DataConvert.ToString(spAlibabaItem.Postcategryid);
            productItem.ImageList = HandlePhoto(itemId, photoPath);
            productItem.Sendgoodsid = DataConvert.ToString(spAlibabaItem.Sendgoodsid);
            productItem.Freighttemplateid = DataConvert.ToString(spAlibabaItem.Freighttemplateid);
            productItem.Termofferprocess = DataConvert.ToString(spAlibabaItem.Termofferprocess);
            productItem.Details = ConvertToSaveCell(content);
            // The detail-supplement field is cleared here, and AlibabaPrepareCSVData also writes
            // that column as a literal empty string.
            productItem.DetailsSub = string.Empty;
            productItem.ProductFeatureList = spAlibabaItem.Productfeaturelist;
            productItem.Skuarray = spAlibabaItem.Skuarray;
            productItem.Productunitweight = DataConvert.ToString(spAlibabaItem.Productunitweight);
            productItem.Amount = DataConvert.ToString(spAlibabaItem.Amount);
            productItem.Amountonsale = DataConvert.ToString(spAlibabaItem.Amountonsale);
            productItem.Priceranges = spAlibabaItem.Priceranges;
            productItem.Unitprice = DataConvert.ToString(spAlibabaItem.Unitprice);
            // Each of the seven boolean flags becomes "1" or "0" as text.
            productItem.Isoffersupportonlinetrade = spAlibabaItem.Isoffersupportonlinetrade ? "1" : "0";
            productItem.Issupportmix = spAlibabaItem.Issupportmix ? "1" : "0";
            productItem.Isskuoffer = spAlibabaItem.Isskuoffer ? "1" : "0";
            productItem.Isskutradesupported = spAlibabaItem.Isskutradesupported ? "1" : "0";
            productItem.IsProcessingOffer = spAlibabaItem.Isprocessingoffer ? "1" : "0";
            productItem.IsPicAuthOffer = spAlibabaItem.Ispicauthoffer ? "1" : "0";
            productItem.isPriceAuthOffer = spAlibabaItem.Ispriceauthoffer ? "1" : "0";

            return AlibabaPrepareCSVData(productItem);
        }
        #endregion

        #region - 主要函数 -
        /// <summary>
        /// 处理图片
        /// </summary>
        private string HandlePhoto(string itemId,string photoPath)
        {
            string photoStr = "";
            int count = 0;
            // GetPhotos takes an int, so the string id is converted back.
            var photos = _exportPackageDao.GetPhotos(DataConvert.ToInt(itemId));
            foreach (var photo in photos)
            {
                var path = photo.Localpath;
                var index = path.LastIndexOf(Path.DirectorySeparatorChar);
                // A local path without the platform separator is skipped completely: it is neither
                // listed nor copied, and it does not advance count.
                if (index != -1)
                {
                    var filename = path.Substring(index + 1);
                    if (filename.LastIndexOf(".") != -1)
                    {
                        filename = filename.Substring(0,filename.LastIndexOf("."));
                    }

                    // Each entry is "name:1:index:|url;" where the name drops its extension and
                    // any remaining dots, and the index counts only photos whose local path holds
                    // a folder separator. Example: "a.b.jpg" as the third such photo gives
                    // "ab:1:2:|url;".
                    photoStr += filename.Replace(".", "") + ":1:" + (count++) + ":|" + photo.Url + ";";

                    // The copy always gets the ".ali" extension, whatever the source type was, and
                    // it reuses the same dot-free base name as the list entry.
                    string newpath = Path.Combine(photoPath, filename.Replace(".", "") + ".ali");
                    // The stored path is resolved against the application directory. When that
                    // file is missing, the photo stays in the list but no copy is written.
                    if (File.Exists(Path.Combine(AppConfig.CurrentDomainDirectory, path)))
                    {
                        ImageCompress.ChangeImage(Path.Combine(AppConfig.CurrentDomainDirectory, path), 1048576, newpath);
                    }
                }
            }
            // With no photos, or none that pass the separator check, the cell is an empty,
            // unquoted string.
            return photoStr;
        }


        /// <summary>
        /// 对CSV的数据进行处理--主表
        /// </summary>
        /// <param name="productItem"></param>
        private string[] AlibabaPrepareCSVData(ProductItem productItem)
        {
            // The positions match GetTitleLines one for one. The feature list and SKU array get
            // quoted only here, and the price ranges cell is left unquoted.
            return new string[] 
            { 
                productItem.Offerid,
                productItem.Subject, 
                productItem.Postcategryid,
                productItem.ImageList, 
                productItem.Sendgoodsid, 
                productItem.Freighttemplateid, 
                productItem.Termofferprocess, 
                productItem.Details, 
                string.Empty, 
                ConvertToSaveCell(productItem.ProductFeatureList), 
                ConvertToSaveCell(productItem.Skuarray),
                productItem.Productunitweight, 
                productItem.Amount, 
                productItem.Amountonsale, 
                productItem.Priceranges, 
                productItem.Unitprice, 
                productItem.Isoffersupportonlinetrade,
                productItem.Issupportmix,
                productItem.Isskuoffer, 
                productItem.Isskutradesupported,
                productItem.IsProcessingOffer,
                productItem.IsPicAuthOffer,
                productItem.isPriceAuthOffer 
            };
        }
        #endregion

        #region - 辅助函数 -
        /// <summary>
        /// 将文本转换为阿里巴巴要求的格式
        /// </summary>
        /// <param name="cell"></param>
        private string ConvertToSaveCellCommon(string cell)
        {
            // Null or empty input gives a pair of quotes with nothing between them.
            if (String.IsNullOrEmpty(cell))
            {
                return "\"" + string.Empty + "\"";
            }
            else
            {
                // Example: He said "hi" becomes "He said hi", quotes removed and then wrapped in
                // new quotes.
                cell = cell.Replace("\"", "");
                return "\"" + cell + "\"";
            }
        }

        /// <summary>
        /// Example: a "b" becomes "a ""b""", so embedded quotes survive as doubled quotes inside
        /// the quoted cell.
        /// </summary>
        protected string ConvertToSaveCell(string cell)
        {
            if (String.IsNullOrEmpty(cell))
            {
                return "\"" + string.Empty + "\"";
            }
            else
            {
                // Quotes are doubled for CSV, non-breaking spaces become "&nbsp;", and CRLF pairs
                // are removed. A lone CR or LF is kept.
                cell = cell.Replace("\"", "\"\"");
                cell = cell.Replace("\u00A0", "&nbsp;");
                cell = cell.Replace("\r\n", "");
                return "\"" + cell + "\"";
            }
        }
        #endregion
    }
}
