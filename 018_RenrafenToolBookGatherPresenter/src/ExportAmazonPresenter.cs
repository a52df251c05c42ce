/*
 * Builds an Amazon upload spreadsheet from the gathered books. Start clears the shared completion
 * flag and loads all stored items. It converts each item, together with its pictures, content,
 * sort and property rows, into an AmazonItem. It then builds a timestamped .xls path in the
 * configured folder, saves that path in user config and hands the list to the export service. The
 * constructor subscribes to the service's initialization, progress and completion events. Progress
 * is sent to the view that Start captured, and completion sets CommonData.isExprotAmazonSuccess.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.BookGather.Common;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.Tool.BookGather.IService;
using Renrafen.Tool.BookGather.IView;
using System.Data;

namespace Renrafen.Tool.BookGather.Presenter
{
    public class ExportAmazonPresenter : IExportAmazonPresenter
    {
        /// <summary>
        /// Null until Start assigns it, so both progress handlers check for null before using it.
        /// </summary>
        private IDownloadDetailsView _downloadDetailsView;                                                
        public IExportAmazonService _exportAmazonService;                       
        public ExportAmazonPresenter(IExportAmazonService exportAmazonService)                                  
        {                                                                                                                                                                                   
            this._exportAmazonService = exportAmazonService;                                                                                                               
            // Subscribed once here, so every later Start uses the same handlers.
            _exportAmazonService.IExportCompleted += new ImportCompletedEventHandler(_exportAmazonService_ImportCompleted); 
            _exportAmazonService.ProgressChanged += new ProgressChangedEventHandler(_exportAmazonService_ProgressChanged); 
            _exportAmazonService.progressChangedInitialization += new ProgressChangedInitialization(_exportAmazonService_progressChangedInitialization); 
        }

        private void _exportAmazonService_progressChangedInitialization(ProgressBarViewEntity viewEntity)
        {
            if (this._downloadDetailsView != null)
            {
                this._downloadDetailsView.InitialProgressBar(viewEntity);
            }
        }

 
        private void _exportAmazonService_ProgressChanged(ProgressBarViewEntity viewEntity)
        {
            if (this._downloadDetailsView != null)
            {
                this._downloadDetailsView.ShowCurrentProgress(viewEntity);
            }
        }

       
        #region IExportAmazonPresenter 成员

        public void Start( UserControl downloadDetailsView)
        {
            // Cleared before the export so that code reading the flag sees false until this
            // export's completion event.
            CommonData.isExprotAmazonSuccess = false;
            this._downloadDetailsView = downloadDetailsView as IDownloadDetailsView;
            IList<Sp_item> Spitemlist = new List<Sp_item>();
            Spitemlist = this.GetitemList();
            IList<AmazonItem> AmazonItemlist = new List<AmazonItem>();
            AmazonItemlist = this.TranstoAmazon(Spitemlist);
            string exportfilename = string.Empty;
            string filepath = ToolServer.ConfigData.GetUserConfig("AppConfig",
                "DownloadSet", "filePath", "");
            string NowTime = DateTime.Now.ToString("yyyyMMddHHmm");
            // Without a trailing backslash, Path.Combine inserts the separator; with one, plain
            // concatenation avoids doubling it. Either way the name ends in a 12-digit
            // yyyyMMddHHmm stamp plus ".xls".
            if (!filepath.EndsWith("\\"))
            {
                exportfilename = System.IO.Path.Combine(filepath, "亚马逊助理" +
                    NowTime + ".xls");
            }
            else
            {
                exportfilename = filepath + "亚马逊助理" +
                    NowTime + ".xls";
            }
            // The chosen path is saved under AmazonfileName in DownloadSet.
            ToolServer.ConfigData.SetUserConfig("AppConfig",
               "DownloadSet", "AmazonfileName", exportfilename);        
            _exportAmazonService.StartExport( AmazonItemlist);      
        }
        #endregion
        #region 获取详细数据
        /// <summary>
        /// Makes four service lookups per item. The running count, starting at 0, is passed on as
        /// the SKU suffix.
        /// </summary>
        private IList<AmazonItem> TranstoAmazon(IList<Sp_item> itemList)
        {
            IList<AmazonItem> returnitemlist = new List<AmazonItem>();
            int count = 0;
            foreach (Sp_item Spitem in itemList)
            {
                IList<Sp_pictures> picturesList = this.GetpicturesList(Spitem.Id);
                IList<Sp_itemContent> itemContentList = this.GetitemContentList(Spitem.Id);
                IList<Sp_sysSort> sysSortList = this.GetsysSortList(Spitem.Id);
                IList<Sp_property> propertyList = GetpropertyList(Spitem.Id);
                AmazonItem returnitem = this.CopySpitemInfo(Spitem, picturesList, itemContentList, sysSortList, propertyList,count);
                returnitemlist.Add(returnitem);
                count ++;
            }
            return returnitemlist;
        }
        #endregion

        #region 转换
        public AmazonItem CopySpitemInfo(Sp_item Spitem, IList<Sp_pictures> picturesList, IList<Sp_itemContent> itemContentList,
            IList<Sp_sysSort> sysSortList, IList<Sp_property> propertyList,int Count)
        {
            AmazonItem amazonItem = new AmazonItem();
            // The SKU is a 14-digit timestamp to the second followed by the item's index; index
            // 12, for example, yields a 16-character SKU. Within one run the index keeps SKUs
            // apart even when the timestamp repeats.
            amazonItem.item_sku = DateTime.Now.ToString("yyyyMMddHHmmss") + Count.ToString();
            amazonItem.external_product_id = Spitem.ISBN;
            amazonItem.external_product_id_type = "ISBN";
            amazonItem.item_name = Spitem.Name;
            // Every property whose name contains 出版社 overwrites both fields, so the last matching
            // property wins.
            foreach (Sp_property property in propertyList)
            {
                if (property.Name.IndexOf("出版社") >= 0)
                {
                    amazonItem.brand_name = property.Value;
                    amazonItem.manufacturer = property.Value;
                }
            }
            if (string.IsNullOrEmpty(amazonItem.brand_name))
            {
                amazonItem.brand_name = "其他";
            }
            if (string.IsNullOrEmpty(amazonItem.manufacturer))
            {
                amazonItem.manufacturer = "其他";
            }
            // Uses only the first content row, so the item must have at least one; with none,
            // indexing throws.
            string content = this.GetHTMLContent(itemContentList[0].Content);
            // Capped first at 3900 bytes in the system default encoding and then at 1000
            // characters. For example, 2500 Chinese characters in a two-byte code page make 5000
            // bytes, cut to 3900 bytes (about 1950 characters) and then to 1000 characters.
            byte[] bytess = System.Text.Encoding.Default.GetBytes(content);
            if (bytess.Length > 3900)
            {
                content = System.Text.Encoding.Default.GetString(bytess, 0, 3900);
            }
            amazonItem.product_description = content;
            
            if (amazonItem.product_description.Length > 1000)
            {
                amazonItem.product_description = amazonItem.product_description.Substring(0, 1000);
            }
            // Text that is empty after stripping falls back to 其他.
            if (string.IsNullOrEmpty(amazonItem.product_description))
            {
                amazonItem.product_description = "其他";
            }
            amazonItem.part_number = "";
            amazonItem.edition = "";
            // Binding, currency, condition, action and origin are fixed values, not read from the
            // item.
            amazonItem.binding = "平装";
            // The date defaults to today until a matching property is met; with no properties at
            // all it stays unset. A value that cannot be read as a date falls back to today.
            foreach (Sp_property property2 in propertyList)
            {
                if (property2.Name.IndexOf("出版时间") >= 0 || property2.Name.IndexOf("出版日期") >= 0)
                {
                    DateTime parsedDate;
                    amazonItem.publication_date = DateTime.TryParse(property2.Value, out parsedDate) ? parsedDate : DateTime.Now.Date;
                    break;
                }
                else
                    amazonItem.publication_date = DateTime.Now.Date;
            }
            // The item's Author is the default; the first property whose name contains 作者 replaces
            // it.
            amazonItem.author = Spitem.Author;
            foreach (Sp_property property2 in propertyList)
            {
                if (property2.Name.IndexOf("作者") >= 0)
                {
                    amazonItem.author = property2.Value;
                    break;
                }
            }

            if (string.IsNullOrEmpty(amazonItem.author))
            {
                amazonItem.author = "其他";
            }
            amazonItem.update_delete = "更新";
            amazonItem.standard_price = Spitem.Price;
            amazonItem.currency = "人民币";
            amazonItem.quantity = Spitem.Nums;
            amazonItem.condition_type = "全新";
            amazonItem.condition_note = "";
            // The first sort row (the Amazon export default's node) is the browse node; without
            // one it stays empty.
            amazonItem.recommended_browse_nodes1 = sysSortList.Count > 0 ? sysSortList[0].Syssortid.ToString() : "";
            amazonItem.recommended_browse_nodes2 = "";
            // Pictures map by Picindex 1 to 5 onto the main and four other image fields; other
            // indexes are ignored, and a repeated index keeps the later URL.
            foreach (Sp_pictures pictures in picturesList)
            {
                switch (pictures.Picindex)
                {
                    case 1:
                        amazonItem.main_image_url = pictures.Url;
                        break;
                    case 2:
                        amazonItem.other_image_url1 = pictures.Url;
                        break;
                    case 3:
                        amazonItem.other_image_url2 = pictures.Url;
                        break;
                    case 4:
                        amazonItem.other_image_url3 = pictures.Url;
                        break;
                    case 5:
                        amazonItem.other_image_url4 = pictures.Url;
                        break;

                }
               
            }
            // With no Picindex 1 picture, a fixed placeholder URL is used.
            if (string.IsNullOrEmpty(amazonItem.main_image_url))
            {
                amazonItem.main_image_url = "http://123.jpg";
            }
            amazonItem.country_of_origin = "中国";



            return amazonItem;
        }
        #endregion
        #region IService回调函数

        /// <summary>
        /// 导入完成回调事件
        /// </summary>
        /// <param name="successCount"></param>
        /// <param name="failureCount"></param>
        public void _exportAmazonService_ImportCompleted(int successCount, int failureCount)
        {
            // Both counts are ignored; any completion sets the flag.
            CommonData.isExprotAmazonSuccess = true;
        }
        #endregion


        #region 获取商品详细数据
        /// <summary>
        /// Thin pass-throughs to the export service, called per item by TranstoAmazon.
        /// </summary>
        public IList<Sp_item> GetitemList()
        {
            return this._exportAmazonService.GetitemList();
        }
        public IList<Sp_pictures> GetpicturesList(int itemid)
        {
            return this._exportAmazonService.GetpicturesList(itemid);
        }
        public IList<Sp_itemContent> GetitemContentList(int itemid)
        {
            return this._exportAmazonService.GetitemContentList(itemid);
        }
        public IList<Sp_sysSort> GetsysSortList(int itemid)
        {
            return this._exportAmazonService.GetsysSortList(itemid);
        }
        public IList<Sp_property> GetpropertyList(int itemid)
        {
            return this._exportAmazonService.GetpropertyList(itemid);
        }
       
        #endregion

        /// <summary>
        /// First pass removes script blocks, tags, comments, all whitespace and the listed
        /// entities. Second pass keeps only runs of CJK characters, Latin letters, digits and the
        /// listed punctuation, joined together. Example: "&lt;p&gt;Hello world, 世界!&lt;/p&gt;"
        /// becomes "Helloworld,世界!".
        /// </summary>
        private string GetHTMLContent(string strHtml)
        {
            string re = string.Empty;
            string pattern = @"(?is)<script[^>]*?>.*?</script>|(?is)<\s*(\/?)[a-zA-Z][^>]*?>|<!--[^>]*?>|\r|\n|\t|\s+|&(quot|#34);?|&(amp|#38);?|&nbsp;?|&(quot|#34);?|&(amp|#38);?|&(lt|#60);?|&(gt|#62);?|&(iexcl|#161);?|&(cent|#162);?|&(pound|#163);?|&(copy|#169);?|&#(\d+);?";
            System.Text.RegularExpressions.Regex re_html = new System.Text.RegularExpressions.Regex(pattern);
            re = re_html.Replace(strHtml, string.Empty);
            pattern = @"[\u4E00-\u9FFF]+|,|，|\?|？|。|\.|!|！|；|;|[a-zA-Z]+|\d+";
            string stri = "";
            // Text that becomes empty after the first pass returns an empty string.
            if (!string.IsNullOrEmpty(re))
            {
                re_html = new System.Text.RegularExpressions.Regex(pattern);
                System.Text.RegularExpressions.MatchCollection mc2 = re_html.Matches(re);
                if (mc2 != null && mc2.Count > 0)
                {
                    foreach (System.Text.RegularExpressions.Match m in mc2)
                    {
                        stri += m.Value;
                    }
                }
            }
            return stri;
        }
    }
}
