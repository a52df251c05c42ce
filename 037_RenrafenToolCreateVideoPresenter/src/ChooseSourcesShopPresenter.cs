/*
 * Handles the entry step of a multi-step flow. The user picks a platform (1 Taobao, 2 Paipai, 7
 * Alibaba) and types a shop nick or URL; the presenter turns that input into a shop name,
 * validates it, opens ShowCategoryView and hands the user's choice to ChooseItemPresenter. The
 * platform services and ChooseItemPresenter are fetched lazily through ObjectGetter, and each
 * service gets CommonData.ToolCode when it is first created. Start clears the item store, the
 * service data and the photo folder before showing the view, so a restart begins empty.
 * _homePageUrl is shared state: only the Alibaba lookup writes it, and it is read when the dialog
 * and the next presenter are built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.Tool.CreateVideo.IService;
using Renrafen.Tool.CreateVideo.IView;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.CreateVideo.Common;
using Renrafen.Tool.CreateVideo.View;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.CreateVideo.Presenter
{
    public class ChooseSourcesShopPresenter : IChooseSourcesShopPresenter
    {
        private IChooseSourcesShopService _chooseSourcesShopService;
        private IChooseSourcesShopView _chooseSourcesShopView;
        private ISpItemService _spItemService;
        private IAlibabaService _alibabaService;
        private IPaipaiShopService _paipaiShopService;
        private IChooseItemPresenter _chooseItemPresenter;
        private ITaobaoService _taobaoService;

        /// <summary>
        /// The instance is created on first read and given CommonData.ToolCode at that moment. A
        /// value assigned through the setter is used as is, with no ToolCode stamped on it. The
        /// Paipai, Taobao and ChooseItem properties below follow the same pattern, except that
        /// ChooseItemPresenter gets no ToolCode.
        /// </summary>
        private IAlibabaService AlibabaService
        {
            get
            {
                if (_alibabaService == null)
                {
                    _alibabaService = ObjectGetter.GetService<IAlibabaService>();
                    _alibabaService.ToolCode = CommonData.ToolCode;
                }
                return _alibabaService;
            }
            set
            {
                _alibabaService = value;
            }
        }

        private IPaipaiShopService PaipaiShopService
        {
            get
            {
                if (_paipaiShopService == null)
                {
                    _paipaiShopService = ObjectGetter.GetService<IPaipaiShopService>();
                    _paipaiShopService.ToolCode = CommonData.ToolCode;
                }
                return _paipaiShopService;
            }
            set
            {
                _paipaiShopService = value;
            }
        }
        private IChooseItemPresenter ChooseItemPresenter
        {
            get
            {
                if (_chooseItemPresenter == null)
                {
                    _chooseItemPresenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();
                }
                return _chooseItemPresenter;
            }
            set
            {
                _chooseItemPresenter = value;
            }
        }
        private ITaobaoService TaobaoService
        {
            get
            {
                if (_taobaoService == null)
                {
                    _taobaoService = ObjectGetter.GetService<ITaobaoService>();
                    _taobaoService.ToolCode = CommonData.ToolCode;
                }
                return _taobaoService;
            }
            set
            {
                _taobaoService = value;
            }
        }
        /// <summary>
        /// The view receives this presenter so it can call back into it. The SpItem service is
        /// stamped with the tool code here because it is injected, unlike the platform services,
        /// which are created lazily.
        /// </summary>
        public ChooseSourcesShopPresenter(IChooseSourcesShopService chooseSourcesShopService
            ,IChooseSourcesShopView chooseSourcesShopView,ISpItemService spItemService)
        {
            _spItemService = spItemService;
            _spItemService.ToolCode = CommonData.ToolCode;
            _chooseSourcesShopService = chooseSourcesShopService;
            _chooseSourcesShopView = chooseSourcesShopView;
            _chooseSourcesShopView.ChooseSourcesShopPresenter = this;
        }
        /// <summary>
        /// Filled only by GetAlibabaNick through its out parameter; it is reset to empty at the
        /// start of each single-shop next step, and it is passed on to the category dialog and
        /// ChooseItemPresenter.
        /// </summary>
        private string _homePageUrl = string.Empty;
        #region IChooseSourcesShopPresenter 成员
        /// <summary>
        /// 定义水印图片文件夹存放地址
        /// </summary>
        public string WaterPicPath
        {
            get
            {
                // The tool code is appended with no trailing separator, so the path names the
                // folder itself rather than a location inside it.
                return AppConfig.CurrentDomainDirectory + @"WaterPic\" + CommonData.ToolCode;
            }
        }

        /// <summary>
        /// 执行操作,页面入口
        /// </summary>
        public void Start()
        {
            // Resets the per-tool ThisIsWaterPic user setting to "false" on every entry, before
            // any data is cleared.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "ThisIsWaterPic", CommonData.ToolCode, "false"); 

            // All three clears run before ShowView, so the view never opens over items, data or
            // photos left from an earlier run.
            _spItemService.ClearAll(); 
            _chooseSourcesShopService.ClearAllData();
            _chooseSourcesShopService.ClearPhotoFolder(CommonData.ToolCode);
             
            _chooseSourcesShopView.ShowView();
        }
        /// <summary>
        /// 清空一些程序存放图片的临时文件夹
        /// </summary>
        /// <param name="tempFolder"></param>
        private void ClearTempFolder(string tempFolder)
        {
            // 先清空本地图片存放文件
            try
            {
                if (System.IO.Directory.Exists(tempFolder))
                {
                    // 清空上次的操作留下来的图片
                    DeleteFolder(tempFolder);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            // 删除掉操作留下来的临时图片后再创建一次
            try
            {
                // This runs even if the delete above threw, because each step has its own try
                // block. If the folder survived the delete, nothing is created and its leftover
                // contents remain.
                if (!System.IO.Directory.Exists(tempFolder))
                {
                    // 重新创建此文件夹
                    System.IO.Directory.CreateDirectory(tempFolder);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }
        /// <summary>
        /// Deletes a directory tree depth-first. Files are removed, any other entry is treated as a
        /// subdirectory and recursed into, and the directory itself is removed last, once it is
        /// empty. Exceptions are not caught here; ClearTempFolder logs them.
        /// </summary>
        private void DeleteFolder(string directoryPath)
        { 
            foreach (string d in System.IO.Directory.GetFileSystemEntries(directoryPath))
            {
                if (System.IO.File.Exists(d))
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(d);
                    // Flag names appear in Attributes.ToString(), e.g. "ReadOnly, Archive", so
                    // this finds the read-only flag. The flag is cleared first because File.Delete
                    // refuses read-only files.
                    if (fi.Attributes.ToString().IndexOf("ReadOnly") != -1)
                        fi.Attributes = System.IO.FileAttributes.Normal;
                    System.IO.File.Delete(d);
                }
                else
                    DeleteFolder(d);
            }
            System.IO.Directory.Delete(directoryPath);
        }
        /// <summary>
        /// 重新开始
        /// </summary>
        public void ReStart()
        {
            // Performs the same reset as Start. EditPicAndAddAudioPresenter.OnRestart calls this
            // to go back to the beginning.
            Start();
        }
        /// <summary>
        /// 下一步(使用店铺名或url生成图片)
        /// </summary>
        /// <param name="sysId">1：淘宝，2：拍拍，7：阿里巴巴</param>
        /// <param name="shopNameOrUrl">店铺名或url</param>
        public void OnNextStep(int sysId, string shopNameOrUrl)
        {
            bool isTmall = false;
            bool isNick = false;
            // Cleared on every call because only the Alibaba URL path refills it. Without this, a
            // nick entered after an Alibaba URL would carry that earlier home page into the dialog
            // and into ChooseItemPresenter.
            _homePageUrl = string.Empty;
            string shopName = string.Empty;
            string msg;//检查结果消息

            //系统类型判断
            if (sysId == 1)//淘宝
            {
                if (shopNameOrUrl.Contains(@"http://") || shopNameOrUrl.Contains(@"https://"))
                {
                    if (shopNameOrUrl.Contains(".taobao.com"))
                        isTmall = false;
                    else if (shopNameOrUrl.Contains(".tmall.com"))
                        isTmall = true;
                    shopName = TaobaoService.GetShopName(shopNameOrUrl);
                    isNick = false;
                }
                else
                {
                    shopName = shopNameOrUrl;
                    isNick = true;
                }
            }
            else if (sysId == 2)//拍拍
            {
                if (shopNameOrUrl.Contains(@"http://") || shopNameOrUrl.Contains(@"https://"))
                {
                    shopName = PaipaiShopService.GetShopName(shopNameOrUrl);
                    isNick = false;
                }
                else
                {
                    shopName = shopNameOrUrl;
                    isNick = true;
                }
            }
            else if (sysId == 7)//阿里巴巴
            {
                if (shopNameOrUrl.Contains(@"http://") || shopNameOrUrl.Contains(@"https://"))
                {
                    string excuteHintStr = "获取阿里巴巴店铺帐号";
                    ExcuteDelegate deleg = GetAlibabaNick;
                    // GetAlibabaNick runs under a progress bar with the hint text and the URL as
                    // its only argument. Besides returning the shop name, it writes _homePageUrl
                    // through its out parameter. The result is cast with as, so a non-string
                    // result becomes null.
                    shopName = ExcuteUseProgessBar.Excute(excuteHintStr, deleg, shopNameOrUrl) as string;

                    isNick = false;
                }
                else
                {
                    shopName = shopNameOrUrl;
                    isNick = true;
                }
            }

            // The resolved shopName is validated, not the raw input; isNick only picks the wording
            // of the message. An unknown sysId also yields a message, so execution stops here for
            // it.
            msg = CheckShopNameOrUrl(sysId, shopName, isNick);

            if (!string.IsNullOrEmpty(msg))
            {
                _chooseSourcesShopView.ShowMessage(msg);
                return;
            }

            // Reached only when validation returned no message.
            if (!string.IsNullOrEmpty(shopName) && sysId > 0)
            {
                ShowCategoryView frmShowCategory = new ShowCategoryView(shopName, sysId, isTmall, _homePageUrl);

                System.Windows.Forms.DialogResult returnStatus = frmShowCategory.ShowDialog();
                // OK carries the categories picked in the dialog, read from its public fields. Yes
                // moves on with a null category list. Any other result closes the dialog and
                // leaves the user on this view. For Taobao, when the dialog copied the shop via
                // the web, its already-fetched products are used in both branches instead of a
                // shop and category query.
                if (returnStatus == System.Windows.Forms.DialogResult.OK)
                {
                    List<string> selectedCategoryList = frmShowCategory._selectedCategoryList;
                    //如果是淘宝用web提取数据
                    if (sysId == 1 && frmShowCategory._isCopyByWeb)
                    {
                        ChooseItemPresenter.StartWithProductInfo(frmShowCategory._webProducts);
                    }
                    else
                    {
                        ChooseItemPresenter.Start(sysId, shopName, isTmall, selectedCategoryList, _homePageUrl);
                    }
                }
                else if (returnStatus == System.Windows.Forms.DialogResult.Yes)//选择发布下一步平台
                {
                    if (sysId == 1 && frmShowCategory._isCopyByWeb)
                    {
                        ChooseItemPresenter.StartWithProductInfo(frmShowCategory._webProducts);
                    }
                    else
                    {
                        ChooseItemPresenter.Start(sysId, shopName, isTmall, null, _homePageUrl);
                    }
                } 
            }
        }

        /// <summary>
        /// 检查店铺名或者url是否合格
        /// </summary>
        /// <param name="shopNameOrUrl"></param>
        /// <returns></returns>
        private string CheckShopNameOrUrl(int sysId, string shopNameOrUrl, bool isNick)
        {
            // Returns an empty string when the platform's validator accepts the name, otherwise a
            // platform-specific message; e.g. sysId 2 with a rejected nick gives "拍拍店铺账号无效". Any
            // sysId other than 1, 2 or 7 returns the platform-selection message without calling a
            // validator.
            bool isPass = false;
            string msg = string.Empty;
            if (sysId == 1)
            {
                isPass = _chooseSourcesShopService.TaobaoUserValidator(shopNameOrUrl);
                if (!isPass)
                {
                    msg = isNick ? "淘宝店铺账号无效" : "淘宝网址无效";
                }
            }
            else if (sysId == 2)
            {
                isPass = _chooseSourcesShopService.PaipaiUserValidator(shopNameOrUrl);
                if (!isPass)
                {
                    msg = isNick ? "拍拍店铺账号无效" : "拍拍网址无效";
                }
            }
            else if (sysId == 7)
            {
                isPass = _chooseSourcesShopService.AlibabaUserValidator(shopNameOrUrl);
                if (!isPass)
                {
                    msg = isNick ? "阿里巴巴店铺账号无效，请输入店铺网址重试。" : "阿里巴巴网址无效";
                }
            }
            else
            {
                msg = "请选择淘宝或者拍拍平台";
            }
            return msg;
        }

        public bool NeedOrderHighVer()
        {
            // Passes fixed arguments for the Alibaba shop-copy feature to the shared check and
            // returns its answer unchanged.
            return ToolServer.RenrafenData.NeedOrderHighVer(CommonData.ToolCode, "复制阿里巴巴店铺", 2, "专业版", true);  
        }

        /// <summary>
        /// 批量复制阿里巴巴宝贝
        /// </summary>
        /// <param name="listUrl"></param>
        public void OnNextStep(List<string> listUrl)
        {
            List<Renrafen.Tool.ComModule.CommOperate.DbEntity.ProductInfo> listProduct = new List<Renrafen.Tool.ComModule.CommOperate.DbEntity.ProductInfo>();
            // Each URL is turned into a product through ChooseItemPresenter.GetPrdInfo, and null
            // results are dropped.
            foreach (string url in listUrl)
            {
                Renrafen.Tool.ComModule.CommOperate.DbEntity.ProductInfo prd = ChooseItemPresenter.GetPrdInfo(url,false);
                if (prd != null)
                    listProduct.Add(prd);
            }
            // Example: 5 URLs that yield 3 products show the message that 2 were dropped, then
            // item choosing starts with the 3. If none resolve, only the message appears and the
            // flow stays here. An empty list shows nothing and does nothing.
            int droped = listUrl.Count - listProduct.Count;
            if (droped > 0)
            {
                System.Windows.Forms.MessageBox.Show("有" + droped + "条网址被丢弃");
            }
            if (listProduct.Count > 0)
            {
                ChooseItemPresenter.StartWithProductInfo(listProduct);
            }
           
        }
        /// <summary>
        /// 获取阿里巴巴账号
        /// </summary>
        /// <returns></returns>
        private object GetAlibabaNick(params object[] parms)
        {
            // Matches the delegate shape that ExcuteUseProgessBar expects. Only the first argument
            // is read, converted with DataConvert.ToString, and with no arguments an empty URL is
            // passed. The out argument is this instance's _homePageUrl field, so the home page is
            // stored there for OnNextStep to use after Excute returns.
            string alibabaUrl = string.Empty;
            if (parms != null && parms.Length > 0)
            {
                alibabaUrl = DataConvert.ToString(parms[0]);
            }

            return AlibabaService.GetShopName(alibabaUrl, out _homePageUrl);
        }
        #endregion
    }
}
