/*
 * Collects PinDD goods pages into an in-memory waiting list, skipping any goods number already in
 * the waiting-download table or already in the list, and shows that list in the view's grid.
 * OnNextStep saves the chosen rows to the table and starts the third-party item download service
 * for the PinDD system. Its DownloadEnd handler updates the rows, reports the success and failure
 * counts, and then opens the common choose-shop page or restarts this one. The presenter also
 * keeps the last ten visited addresses in XMLUrl.xml, recognises goods pages by regex, and exports
 * and imports link lists as delimited text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Download.IService;
using Renrafen.Tool.ComModule.Download.Register;
using Renrafen.Tool.ComModule.Download.ViewEntity;
using Renrafen.Tool.SnatchPDD.Common;
using Renrafen.Tool.SnatchPDD.IPresenter;
using Renrafen.Tool.SnatchPDD.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SnatchPDD.Presenter
{
    /// <summary>
    /// 选择抓取项（拼多多商品）：把商品地址放入待下载列表，下一步时用第三方商品下载服务下载到 sp_item，
    /// 再进入公共模块（CommOperate）的选择店铺（同 Snatch 的 ChooseItemPresenter）
    /// </summary>
    public class ChooseItemPresenter : IChooseItemPresenter
    {
        /// <summary>
        /// 拼多多商品页地址，itemCode组为商品编号（goods_id）；系统设置 AppConfig/PinDD/SnatchUrl 为空时用
        /// </summary>
        private const string PinDDPattern = @"https?://(mobile\.)?yangkeduo\.com/goods\d?\.html\?(.*&)?goods_id=(?<itemCode>\d+)";

        /// <summary>
        /// 平台编码（系统信息 sys_sysInfo 的 code）
        /// </summary>
        private const string SysName = "PinDD";

        /// <summary>
        /// Service for the waiting-download table; AddWaitItem checks it for duplicates, and
        /// OnNextStep writes to it.
        /// </summary>
        private ISpWaitDownloadItemService _downloadItemService;
        private IChooseItemView _chooseItemView;
        private IOperateService _operateService;
        private ISpItemService _spItemService;
        /// <summary>
        /// Rows waiting in the grid but not yet saved. Start and ReStart do not clear this list, so
        /// it survives a restart.
        /// </summary>
        private IList<Sp_waitDownloadItem> _waitDownLoadList = new List<Sp_waitDownloadItem>();

        /// <summary>
        /// Every service gets the tool code, and the view gets this presenter, before any call can
        /// reach the presenter through the view.
        /// </summary>
        public ChooseItemPresenter(ISpWaitDownloadItemService downloadItemService, IChooseItemView chooseItemView,
            IOperateService operateService, ISpItemService spItemService)
        {
            _downloadItemService = downloadItemService;
            _downloadItemService.ToolCode = CommonData.ToolCode;
            _chooseItemView = chooseItemView;
            _chooseItemView.Presenter = this;
            _operateService = operateService;
            _operateService.ToolCode = CommonData.ToolCode;
            _spItemService = spItemService;
            _spItemService.ToolCode = CommonData.ToolCode;
        }

        /// <summary>
        /// 开始进入抓取页面
        /// </summary>
        public void Start()
        {
            // Resets the common module's steps so the flow begins again at this page.
            _operateService.ClearAllStep();
            _chooseItemView.ShowControl(GetUrls(), false);
            // The tips view is shown unless the user config AppConfig/Snatch/NoShowTipView
            // converts to true; a missing value counts as "false".
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "Snatch", "NoShowTipView", "false")))
            {
                _chooseItemView.ShowTipsView();
            }
        }

        /// <summary>
        /// 重新开始：清除已抓取的商品
        /// </summary>
        public void ReStart()
        {
            // Only the grabbed items are deleted; the waiting list and the waiting-download table
            // are left untouched.
            _spItemService.ClearAll();
            Start();
        }

        public void ShowUrls()
        {
            _chooseItemView.ShowControl(GetUrls(), false);
        }

        public void OnPayByLklb()
        {
            // The payment key is the tool code followed by "_PAY".
            _chooseItemView.PayByLklb(CommonData.ToolCode + "_PAY");
        }

        /// <summary>
        /// 当前抓取：不是拼多多商品页时提示
        /// </summary>
        public void OnDownloadCurrentItem(LinkInfo linkInfo)
        {
            // An empty URL never reaches the regex; any address that is not a goods page also
            // gives null.
            ProductInfo productInfo = string.IsNullOrEmpty(linkInfo.LinkUrl) ? null : GetPrdInfo(linkInfo.LinkUrl, false);
            if (productInfo == null)
            {
                XtraMessageBox.Show("进行此次操作，须进入具体的商品页面！", "抓取商品提示", MessageBoxButtons.OK);
                return;
            }
            // The link text is preferred as the name. With no link text, the URL itself becomes
            // the name.
            productInfo.Name = string.IsNullOrEmpty(linkInfo.LinkName) ? linkInfo.LinkUrl : linkInfo.LinkName;
            AddWaitItem(productInfo);
            _chooseItemView.BindGridView(_waitDownLoadList);
        }

        public void OnDownloadCurrentItem(ProductInfo productInfo)
        {
            AddWaitItem(productInfo);
            _chooseItemView.BindGridView(_waitDownLoadList);
        }

        /// <summary>
        /// 本页批量抓取（批量添加的地址也从这里加入）
        /// </summary>
        public void OnDownLoadPageItems(Dictionary<string, ProductInfo> dic)
        {
            // Only the dictionary's values are queued; its keys play no part in matching
            // duplicates.
            QueueItems(dic.Values);
        }

        /// <summary>
        /// 整店抓取：没有读取拼多多店铺商品的服务，不加入商品
        /// </summary>
        public void DownloadWholeShop(string url)
        {
        }

        /// <summary>
        /// 本店抓取：没有读取拼多多店铺商品的服务，不加入商品
        /// </summary>
        public void OnDownLoadShopItems(string nick, int sysId)
        {
        }

        public void OnDownLoadShopItems(string nick, int sysId, List<long> categoryIdList)
        {
        }

        /// <summary>
        /// A null sequence adds nothing, but the grid is still rebound with the current list.
        /// </summary>
        private void QueueItems(IEnumerable<ProductInfo> productInfoList)
        {
            if (productInfoList != null)
            {
                foreach (ProductInfo item in productInfoList)
                {
                    AddWaitItem(item);
                }
            }
            _chooseItemView.BindGridView(_waitDownLoadList);
        }

        /// <summary>
        /// 加入待下载列表：已在待下载表或列表中的商品（按商品编号）不再加入；没有名称的以地址为名
        /// </summary>
        private void AddWaitItem(ProductInfo item)
        {
            // Duplicates are matched by exact string comparison of goods numbers. Two links both
            // carrying goods_id=123 give one row, but "0123" and "123" count as different goods.
            if (item == null || _downloadItemService.GetHasWaitDownLoad(item.ItemCode))
            {
                return;
            }
            foreach (Sp_waitDownloadItem waitItem in _waitDownLoadList)
            {
                if (waitItem.Onlinekey == item.ItemCode)
                {
                    return;
                }
            }
            Sp_waitDownloadItem waitDownItem = new Sp_waitDownloadItem();
            waitDownItem.Sysid = item.SysId;
            waitDownItem.Onlinekey = item.ItemCode;
            waitDownItem.Name = string.IsNullOrEmpty(item.Name) ? item.Url : item.Name;
            waitDownItem.Detailurl = item.Url;
            // Marks the row with the user and time it was queued; OnNextStep sets the user again
            // when it saves the row.
            waitDownItem.Modifytime = DateTime.Now;
            waitDownItem.Sszgusername = CurrentLoginUser.UserName;
            _waitDownLoadList.Add(waitDownItem);
        }

        /// <summary>
        /// Only a key present in the in-memory list is removed from the waiting table and sp_item.
        /// An unknown key changes nothing anywhere.
        /// </summary>
        public void DeleteWaitDownLoad(string keys)
        {
            foreach (Sp_waitDownloadItem item in _waitDownLoadList)
            {
                if (item.Onlinekey == keys)
                {
                    _waitDownLoadList.Remove(item);
                    _downloadItemService.RealDetele(item.Onlinekey);
                    _spItemService.DeleteByOnlineKey(keys);
                    // Leaving the loop at once is needed, because the list was changed during
                    // foreach and a further step would throw.
                    break;
                }
            }
        }

        /// <summary>
        /// 下一步：商品存入待下载表，用第三方商品下载服务下载（后台线程），下载结束后提示结果，进入选择店铺
        /// </summary>
        public bool OnNextStep(IList<Sp_waitDownloadItem> itemList)
        {
            // Saves the rows the view passes in, each with download state 0 and the current user,
            // whether or not they came from _waitDownLoadList.
            foreach (Sp_waitDownloadItem item in itemList)
            {
                item.Sszgusername = CurrentLoginUser.UserName;
                item.Downloadstate = 0;
                _downloadItemService.Add(item);
            }
            IDownloadDetailService service = ObjectGetter.GetServiceByName<IDownloadDetailService>(DownloadDetailEnum.Service_ThirdPartyItem.ToString());
            service.ToolCode = CommonData.ToolCode;
            // The rest of the flow runs in service_DownloadEnd, so this method returns true before
            // any result is known.
            service.DownloadEnd += service_DownloadEnd;
            DownloadItemInfoViewEntity viewEntity = new DownloadItemInfoViewEntity();
            // The source shop carries only the PinDD system id, with shop id 0.
            viewEntity.SourceShop = new Sys_shop() { Sysid = CommonClass.GetSysIdBySysName(SysName), Id = 0 };
            viewEntity.RecordDownload = true;
            service.StartDownload(viewEntity);
            return true;
        }

        private void service_DownloadEnd(DownloadEndViewEntity viewEntity)
        {
            // Rows saved under the current user are updated with the value 1 once the download
            // ends.
            _downloadItemService.UpdateByUserName(CurrentLoginUser.UserName, 1);
            // With 5 successes and 2 failures this reads "成功抓取商品5条，失败2条。"; with no failures the
            // failure clause is left out.
            string msg = "成功抓取商品" + viewEntity.SuccessCount + "条" + (viewEntity.FailCount > 0 ? "，失败" + viewEntity.FailCount + "条" : string.Empty) + "。";
            XtraMessageBox.Show(msg, "抓取商品提示", MessageBoxButtons.OK);
            // The flow moves on to choosing a shop only when at least one item was grabbed;
            // otherwise this page starts again.
            if (viewEntity.SuccessCount > 0)
            {
                IChooseShopPresenter chooseShopPresenter = ObjectGetter.GetPresenter<IChooseShopPresenter>();
                chooseShopPresenter.ToolCode = CommonData.ToolCode;
                chooseShopPresenter.Start();
            }
            else
            {
                Start();
            }
        }

        public void OnNavigateNewUrl(string url)
        {
            string xmlFile = GetFile();
            XmlDocument document = new XmlDocument();
            document.Load(xmlFile);
            // An address already recorded, compared without regard to case, leaves the file
            // unchanged.
            foreach (XmlNode node in document.DocumentElement.ChildNodes)
            {
                if (string.Compare(node.InnerText, url, true) == 0)
                {
                    return;
                }
            }
            // 最多记录10个地址，满了去掉最早的
            if (document.DocumentElement.ChildNodes.Count >= 10)
            {
                // New entries are appended at the end, so the first child is the oldest. With ten
                // entries, adding one drops the first and the count stays at ten.
                document.DocumentElement.RemoveChild(document.DocumentElement.ChildNodes[0]);
            }
            XmlElement option = document.CreateElement("option");
            option.InnerText = url;
            document.DocumentElement.AppendChild(option);
            document.Save(xmlFile);
        }

        private string[] GetUrls()
        {
            try
            {
                // Reads the option entries under the urlAddress root. Any failure is logged and
                // gives null, which is passed to the view as the address list.
                return new XmlConfigUtil(GetFile()).GetXmlConfigs("urlAddress");
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return null;
            }
        }

        /// <summary>
        /// 访问过的地址记录在程序集目录的 XMLUrl.xml 中，没有时建立
        /// </summary>
        private string GetFile()
        {
            string xmlFile = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "XMLUrl.xml");
            // The first time, the file is created with a single option holding the PinDD mobile
            // home page.
            if (!File.Exists(xmlFile))
            {
                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement("urlAddress");
                doc.AppendChild(root);
                XmlElement element = doc.CreateElement("option");
                element.InnerText = "http://mobile.yangkeduo.com";
                root.AppendChild(element);
                doc.Save(xmlFile);
            }
            return xmlFile;
        }

        public ProductInfo GetPrdInfo(string url, bool needCheckSpecificSuffix)
        {
            int sysId = 0;
            // A sysId of 0 means the caller names no system, so any matching address is accepted.
            return GetPrdInfo(url, ref sysId, needCheckSpecificSuffix);
        }

        /// <summary>
        /// 拼多多商品页地址的商品编号；不是拼多多商品页时为 null
        /// </summary>
        public ProductInfo GetPrdInfo(string url, ref int sysId, bool needCheckSpecificSuffix)
        {
            int pinDDSysId = CommonClass.GetSysIdBySysName(SysName);
            // If the caller names a system other than PinDD, null comes back without the regex
            // being tried.
            if (string.IsNullOrEmpty(url) || (sysId != 0 && sysId != pinDDSysId))
            {
                return null;
            }
            // A non-empty system setting AppConfig/PinDD/SnatchUrl replaces the built-in pattern.
            // It should define an itemCode group; otherwise the group's value is an empty string
            // and ItemCode comes out empty.
            string pattern = ToolServer.ConfigData.GetSysConfig("AppConfig", SysName, "SnatchUrl", "");
            Match m = Regex.Match(url, string.IsNullOrEmpty(pattern) ? PinDDPattern : pattern, RegexOptions.IgnoreCase);
            if (!m.Success)
            {
                return null;
            }
            // On a match, the ref argument is set to the PinDD id. For example,
            // ".../goods.html?goods_id=123" gives ItemCode "123".
            sysId = pinDDSysId;
            return new ProductInfo { Url = url, ItemCode = m.Groups["itemCode"].Value, SysId = sysId };
        }

        /// <summary>
        /// 导出商品链接：Unicode 文本，制表符分隔，第一行为列名
        /// </summary>
        public void Export(string filePathAndName, List<LinkInfo> listLinkInfo)
        {
            // Any existing file is overwritten, and the text is written as UTF-16 with a byte
            // order mark.
            using (StreamWriter writer = new StreamWriter(filePathAndName, false, Encoding.Unicode))
            {
                writer.WriteLine("商品名称\t商品链接");
                foreach (LinkInfo linkInfo in listLinkInfo)
                {
                    writer.WriteLine(linkInfo.LinkName + "\t" + linkInfo.LinkUrl);
                }
            }
        }

        /// <summary>
        /// 从导入数据中获取商品链接信息：列名为 商品名称、商品链接 的Csv文件（逗号或制表符分隔）
        /// </summary>
        public List<LinkInfo> Import(string filePathAndName, ref string errorMsg)
        {
            // The error text is set in advance, so a return with bad headers or no rows already
            // carries it; it is cleared only when at least one row is read.
            errorMsg = "请选择正确的商品抓取地址Csv文件。";
            List<LinkInfo> list = new List<LinkInfo>();
            string text;
            try
            {
                // The encoding is detected from the file. Only IOException is caught and reported
                // as the file being open; other exceptions reach the caller.
                text = File.ReadAllText(filePathAndName, new TxtFileEncoding().GetEncoding(filePathAndName));
            }
            catch (IOException ex)
            {
                Log.WriteLog(ex);
                errorMsg = "您已经打开了该文件，请先关闭，再导入。";
                return null;
            }
            // The delimiter is chosen from the first line: a tab anywhere in it selects tab,
            // otherwise comma. The first line is read as the header row.
            using (CsvReader reader = new CsvReader(new StringReader(text), true, text.Split('\n')[0].Contains("\t") ? '\t' : ','))
            {
                string[] headers = reader.GetFieldHeaders();
                // The header must be exactly the two columns 商品名称 and 商品链接 in that order, or null
                // is returned.
                if (headers.Length != 2 || headers[0] != "商品名称" || headers[1] != "商品链接")
                {
                    return null;
                }
                while (reader.ReadNextRecord())
                {
                    // An empty name falls back to the link, in the same way as
                    // OnDownloadCurrentItem.
                    list.Add(new LinkInfo { LinkName = string.IsNullOrEmpty(reader[0]) ? reader[1] : reader[0], LinkUrl = reader[1] });
                }
            }
            if (list.Count > 0)
            {
                errorMsg = string.Empty;
            }
            return list;
        }
    }
}
