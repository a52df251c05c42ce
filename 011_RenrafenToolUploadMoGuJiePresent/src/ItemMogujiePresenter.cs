/*
 * Runs the screen for editing one item of an upload task. It ties an item view to an item service
 * and lazily obtains child presenters for properties, sell properties and the description. Start
 * or ChangeItem stores the item, list and shop ids, looks up the item's system sort, then binds
 * each child presenter and loads its control into the view. OnSaveItem gathers the view and
 * child-presenter data into one TransDetailViewInfo and builds a test item from it for an
 * integrity check. If the check passes, it deletes the test item, updates the real item and
 * inserts pictures for sell properties.
 */
using System.Collections.Generic;

using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using System.Windows.Forms;
using Renrafen.Tool.UploadMoGuJie.Common;

namespace Renrafen.Tool.UploadMoGuJie.Presenter
{
    /// <summary>
    /// Holds the item, list and shop ids from the last Start or ChangeItem; OnChangeSysSort rebinds
    /// with them and OnSaveItem stamps _shopId onto properties.
    /// </summary>
    public class ItemMogujiePresenter : IItemMogujiePresenter
    {
        /// <summary>
        /// Public so callers can reach the view and service directly; both are set once in the
        /// constructor.
        /// </summary>
        public IItemMogujieView _itemMogujieView;
        public IItemMogujieService _itemMogujieService;
        /// <summary>
        /// Starts as an empty list so it is never null before Start or ChangeItem replaces it.
        /// </summary>
        private IList<int> _itemIdList = new List<int>();
        private int _itemId;
        private int _shopId;
        private ICommonCheckService _commonCheckService;

        private ISellPropertyPresrenter _sellPropertyPresrenter;
        private IPropertyPresenter _propertyPresenter;
        private IDescPresenter _descPresenter;
        private IEditDescPresenter _editDescPresenter;

        //事件
        public event ItemEditCompleteEventHandle ItemEditComplete;
        public ItemMogujiePresenter(IItemMogujieView itemVDView,
            IItemMogujieService itemMogujieService,
            ICommonCheckService commonCheckService)
        {
            _itemMogujieView = itemVDView;
            // Gives the view a back-reference to this presenter, so the view's handlers can call
            // back into it.
            _itemMogujieView.ItemMogujiePresenter = this;
            _itemMogujieService = itemMogujieService;
            _commonCheckService = commonCheckService;
        }

        /// <summary>
        /// Created on first read through ObjectGetter and then reused for the life of this
        /// presenter.
        /// </summary>
        public ISellPropertyPresrenter SellPropertyPresrenter
        {
            get
            {
                if (_sellPropertyPresrenter == null)
                {
                    _sellPropertyPresrenter = ObjectGetter.GetPresenter<ISellPropertyPresrenter>();
                }
                return _sellPropertyPresrenter;
            }
        }

        /// <summary>
        /// The ChangeSysSort subscription sits inside the null check, so it is attached only when
        /// this presenter creates the instance, not on later reads.
        /// </summary>
        public IPropertyPresenter PropertyPresenter
        {
            get
            {
                if (_propertyPresenter == null)
                {
                    _propertyPresenter = ObjectGetter.GetPresenter<IPropertyPresenter>();
                    //控件的事件
                    _propertyPresenter.ChangeSysSort += new ChangeSysSortEventHandler(_propertyPresenter_ChangeSysSort);
                }
                return _propertyPresenter;
            }
        }

        public IDescPresenter DescPresenter
        {
            get
            {
                if (_descPresenter == null)
                {
                    _descPresenter = ObjectGetter.GetPresenter<IDescPresenter>();
                }
                return _descPresenter;
            }
        }

        /// <summary>
        /// Lazily created like the others, but the setter can replace it; a replaced instance gets
        /// the EditComplete handler only when OnEditDesc next runs.
        /// </summary>
        public IEditDescPresenter EditDescPresenter
        {
            get
            {
                if (_editDescPresenter == null)
                {
                    _editDescPresenter = ObjectGetter.GetPresenter<IEditDescPresenter>();
                }
                return _editDescPresenter;
            }
            set
            {
                _editDescPresenter = value;
            }
        }

        /// <summary>
        /// Reading or writing this creates the description presenter on first use, through
        /// DescPresenter.
        /// </summary>
        public string BodyHtml
        {
            get { return this.DescPresenter.BodyHtml; }
            set { this.DescPresenter.BodyHtml = value; }
        }

        /// <summary>
        /// Stores the ids first so later sort changes and saves use them. If the item has no sort
        /// record, the view is neither filled nor shown.
        /// </summary>
        public void Start(IList<int> itemIdList, int itemId, int shopId)
        {
            _itemIdList = itemIdList;
            _itemId = itemId;
            _shopId = shopId;
            Sp_sysSort spSysSort = this.GetSysSortByItemId(itemId);
            if (spSysSort != null)
            {
                // GetSortById may return null; InitData and ShowView still run, but BindData then
                // returns early and leaves the child areas empty.
                Sys_sysSort sysSort = ToolServer.ProductData.GetSortById(spSysSort.Syssortid);
                _itemMogujieView.InitData(itemId, itemIdList, shopId, sysSort);
                BindData(itemIdList, itemId, shopId, sysSort);

                _itemMogujieView.ShowView();
            }
        }

        /// <summary>
        /// Binds properties, then sell properties, then description pictures. Each child presenter
        /// is started before its control is handed to the view.
        /// </summary>
        private void BindData(IList<int> itemIdList, int itemId, int shopId, Sys_sysSort sysSort)
        {
            if (sysSort == null)
            {
                return;
            }
            //商品属性信息
            IList<Sp_property> proList = _itemMogujieService.GetSpPropertyList(itemId);
            this.PropertyPresenter.Start(proList, sysSort);
            UserControl proView = this.PropertyPresenter.PropertyView();
            _itemMogujieView.LoadPropertyView(proView);

            //销售属性
            this.SellPropertyPresrenter.Start(itemId, shopId, sysSort);
            UserControl sellProView = this.SellPropertyPresrenter.SellPropertyView();
            _itemMogujieView.LoadSellProView(sellProView);

            // The 1 asks for description pictures, matching the picType meaning documented on
            // GetSppicturesList.
            IList<Sp_pictures> descPicList = _itemMogujieService.GetSppicturesList(itemId, 1);
            this.DescPresenter.Start(descPicList);
            UserControl descView = this.DescPresenter.DescView;
            _itemMogujieView.LoadDescView(descView);
        }

        /// <summary>
        /// Closing goes through CloseView, so listeners of ItemEditComplete are told after the view
        /// closes.
        /// </summary>
        public void OnClose()
        {
            CloseView();
        }

        /// <summary>
        /// 关闭界面
        /// </summary>
        private void CloseView()
        {
            _itemMogujieView.CloseView();
            if (ItemEditComplete != null)
            {
                // Raises the event with a null argument, so handlers cannot tell which item was
                // edited.
                ItemEditComplete(null);
            }
        }

        /// <summary>
        /// 获取上传任务下的所有商品
        /// </summary>
        /// <returns></returns>
        public IList<Sp_item> GetSpItemList()
        {
            return _itemMogujieService.GetSpItemList();
        }

        /// <summary>
        /// 获取指定的商品主体类
        /// </summary>
        /// <param name="itemId">商品ID</param>
        /// <returns></returns>
        public Sp_item GetSpItem(int itemId)
        {
            return _itemMogujieService.GetSpItem(itemId);
        }

        /// <summary>
        /// 获取对应的图片
        /// </summary>
        /// <returns></returns>
        public IList<Sp_pictures> GetPicture(int itemId)
        {
            return _itemMogujieService.GetSppicturesList(itemId);
        }

        /// <summary>
        /// 获取指定商品的分类信息
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_sysSort GetSysSortByItemId(int itemId)
        {
            return _itemMogujieService.GetSysSortByItemId(itemId);
        }

        /// <summary>
        /// 获取对应的图片
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="picType">图片类型：0:商品图片；1：描述图片</param>
        /// <returns></returns>
        public IList<Sp_pictures> GetSppicturesList(int itemId, int picType)
        {
            return _itemMogujieService.GetSppicturesList(itemId, picType);
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public bool OnSaveItem(int itemId)
        {
            // The result stays false unless the test item is created, passes the check and the
            // real update runs.
            bool rs = false;
            // Maps each stored picture's local path to its uploaded URL, so pictures rebuilt below
            // can keep URLs they already have.
            IList<Sp_pictures> spPicList = _itemMogujieService.GetSppicturesList(itemId);
            Dictionary<string, string> dicLocalAndUrl = new Dictionary<string, string>();
            if (spPicList != null && spPicList.Count > 0)
            {
                foreach (Sp_pictures pic in spPicList)
                {
                    // Uses the indexer, so a repeated local path keeps the URL of the last picture
                    // with that path.
                    dicLocalAndUrl[pic.Localpath] = pic.Url;
                }
            }

            TransDetailViewInfo detailViewInfo = new TransDetailViewInfo();
            //商品属性
            TransDetailViewInfo mogujieDetail = _itemMogujieView.GetPropertySaveData();
            detailViewInfo.SpItem = mogujieDetail.SpItem;

            // Only the picture at index 0 is resized, and its path is replaced before the URL
            // lookup. That picture therefore keeps a URL only if the resized path was stored
            // before.
            foreach (Sp_pictures pic in mogujieDetail.SpPicList)
            {
                if (pic.Picindex == 0)
                {
                    pic.Localpath = MogujieCommon.Resize(pic.Localpath);
                }

                if (dicLocalAndUrl != null && dicLocalAndUrl.Count > 0 && dicLocalAndUrl.ContainsKey(pic.Localpath))
                {
                    pic.Url = dicLocalAndUrl[pic.Localpath];
                }
                else
                {
                    // A picture with no known URL gets an empty string rather than null.
                    pic.Url = string.Empty;
                }
            }
            //商品图片信息
            detailViewInfo.SpPicList = mogujieDetail.SpPicList;

            detailViewInfo.SpSysSort = mogujieDetail.SpSysSort;
            //参照类目的属性值
            IList<Sp_property> proList = this.PropertyPresenter.GetProSaveData();
            // Every category property is stamped with the current shop id and the fixed Sysid
            // value before saving.
            foreach (Sp_property pro in proList)
            {
                pro.Shopid = _shopId;
                pro.Sysid = 20;
            }
            detailViewInfo.SpPropertyList = proList;
            //销售属性
            SellProItem sellProItem = this.SellPropertyPresrenter.GetSellProSaveData();
            // Sell properties are merged only when both of their lists are non-empty. Otherwise
            // the item's price and quantity stay as read from the view.
            if (sellProItem != null && sellProItem.SpPropertyList != null && sellProItem.SpSellProList != null && sellProItem.SpPropertyList.Count > 0 && sellProItem.SpSellProList.Count > 0)
            {
                if (detailViewInfo.SpPropertyList == null)
                {
                    detailViewInfo.SpPropertyList = new List<Sp_property>();
                }
                foreach (Sp_property pro in sellProItem.SpPropertyList)
                {
                    detailViewInfo.SpPropertyList.Add(pro);
                }
                //销售属性需要预处理如下：
                //1.价格：取销售属性中的最低值作为商品的价格
                //2.数量：销售属性中的进项求和
                detailViewInfo.SpSellProList = sellProItem.SpSellProList;

                if (detailViewInfo.SpSellProList != null && detailViewInfo.SpSellProList.Count > 0)
                {
                    // Seeds the minimum with the first entry's price; the check below replaces a
                    // non-positive seed with the first positive price.
                    decimal minPrice = detailViewInfo.SpSellProList[0].Price;
                    int nums = 0;
                    foreach (Sp_sellProperty sellpro in detailViewInfo.SpSellProList)
                    {
                        // Prices of zero or below are skipped as candidates, and a seed of zero or
                        // below is replaced by the first positive price.
                        // Example: prices 0, 59, 49 give 49, as do 59, 0, 49.
                        if (sellpro.Price > 0 && (minPrice <= 0 || minPrice > sellpro.Price))
                        {
                            minPrice = sellpro.Price;
                        }
                        // Quantities of all entries are summed, including entries whose price was
                        // skipped. Example: nums 3 and 5 give 8.
                        nums += sellpro.Nums;
                    }
                    // If no entry has a positive price, the item price is the first entry's price
                    // unchanged.
                    detailViewInfo.SpItem.Price = minPrice;
                    detailViewInfo.SpItem.Nums = nums;
                }
            }

            //文本信息
            string descHtml = BodyHtml;

            bool isCheck = false;

            //只抓取描述图片
            Dictionary<string, string> dicOnlineAndLocal = null;
            // Description pictures go into a folder under the application directory named after
            // the item's Onlinekey.
            string downloadPicDir = AppConfig.CurrentDomainDirectory
                + "pic\\UPLOADMOGUJIE\\" + detailViewInfo.SpItem.Onlinekey + "\\";
            // Returns the description HTML after its pictures are downloaded into downloadPicDir;
            // image names are then read from this new HTML, not from descHtml.
            string newDesc = DownloadContentPic.DownloadItemContentPic(itemId, descHtml, downloadPicDir, false, ref dicOnlineAndLocal, ref isCheck);


            //取出描述图片，存放到商品图片中
            IList<string> descList = MogujieCommon.GetContentImgs(newDesc);
            // Each image found in the new description becomes an extra picture keyed "desc",
            // numbered from 0 in document order. It reuses a known URL when its path matches a
            // stored picture.
            if (descList != null && descList.Count > 0)
            {
                if (detailViewInfo.SpPicList == null)
                {
                    detailViewInfo.SpPicList = new List<Sp_pictures>();
                }
                Sp_pictures descPic = null;
                int index = 0;
                foreach (string filename in descList)
                {
                    descPic = new Sp_pictures();
                    descPic.Localpath = filename;
                    descPic.Keys = "desc";
                    descPic.Picindex = index;
                    if (dicLocalAndUrl != null && dicLocalAndUrl.Count > 0 && dicLocalAndUrl.ContainsKey(descPic.Localpath))
                    {
                        descPic.Url = dicLocalAndUrl[descPic.Localpath];
                    }
                    else
                    {
                        descPic.Url = string.Empty;
                    }
                    detailViewInfo.SpPicList.Add(descPic);
                    index++;
                }
            }

            //创建测试商品用于校验
            int newItemId = _itemMogujieService.CreateTestItem(detailViewInfo);
            // A non-positive id means the test item was not created, so nothing is updated and
            // false is returned.
            if (newItemId > 0)
            {
                Sp_item newItem = _itemMogujieService.GetSpItem(newItemId);
                if (newItem != null)
                {
                    IList<Sp_item> list = new List<Sp_item>();
                    list.Add(newItem);
                    // A non-empty message means the integrity check failed: the test item is
                    // removed, the message is shown and the real item stays unchanged.
                    string msg = _commonCheckService.CheckIntegrity(newItemId);
                    if (!string.IsNullOrEmpty(msg))
                    {
                        _itemMogujieService.DeleteTestItem(newItemId);
                        _itemMogujieView.ShowMessage(msg);
                        return rs;
                    }
                }
                // Reached also when the test item cannot be read back, in which case the check is
                // skipped. SellPoint is cleared and the test item removed before the real item is
                // updated.
                detailViewInfo.SpItem.SellPoint = string.Empty;
                _itemMogujieService.DeleteTestItem(newItemId);
                _itemMogujieService.UpdateItem(detailViewInfo, itemId);
                // Runs after UpdateItem because it reads the item's properties back from the
                // service and builds pictures from them.
                UpdatePicture(itemId, dicLocalAndUrl);
                rs = true;
            }
            return rs;
        }

        /// <summary>
        /// 将销售属性的图片信息更新到商品图片
        /// </summary>
        /// <param name="newItemId"></param>
        private void UpdatePicture(int newItemId, Dictionary<string, string> dicLocalAndUrl)
        {
            // Only sell properties (Issellpro 1) with a non-empty PicUrl for which ZoomPicture
            // returns true yield pictures. They are keyed by the property id as a string, so a
            // repeated id keeps the last path.
            IList<Sp_property> proList = _itemMogujieService.GetSpPropertyList(newItemId);
            if (proList != null && proList.Count > 0)
            {
                Dictionary<string, string> dicPicAndPath = new Dictionary<string, string>();
                foreach (Sp_property pro in proList)
                {
                    if (pro != null && !string.IsNullOrEmpty(pro.PicUrl) && pro.Issellpro == 1)
                    {
                        if (MogujieCommon.ZoomPicture(pro.PicUrl))
                        {
                            dicPicAndPath[DataConvert.ToString(pro.Id)] = pro.PicUrl;
                        }
                    }
                }
                IList<Sp_pictures> spPicList = new List<Sp_pictures>();
                //这里的保存传回来的属性值ID
                if (dicPicAndPath != null && dicPicAndPath.Count > 0)
                {
                    Sp_pictures pic = null;
                    int index = 0;
                    foreach (KeyValuePair<string, string> key in dicPicAndPath)
                    {
                        pic = new Sp_pictures();
                        pic.Itemid = newItemId;
                        pic.Localpath = key.Value;
                        pic.Keys = key.Key;
                        pic.Picindex = index;

                        if (dicLocalAndUrl != null && dicLocalAndUrl.Count > 0 && dicLocalAndUrl.ContainsKey(pic.Localpath))
                        {
                            pic.Url = dicLocalAndUrl[pic.Localpath];
                        }
                        else
                        {
                            pic.Url = string.Empty;
                        }
                        spPicList.Add(pic);
                        index++;
                    }
                }
                // Called with an empty list when properties exist but none qualify; skipped
                // entirely when the item has no properties.
                _itemMogujieService.InsertPicture(spPicList);
            }
        }

        /// <summary>
        /// 选择店铺分类
        /// </summary>
        /// <param name="oldShopSortList"></param>
        public void OnSelectShopSort(IList<int> oldShopSortList)
        {
            // A null result leaves the view unchanged. More than 10 ids are refused with a
            // message. Ids whose lookup returns null are dropped, and an empty selection sets an
            // empty list.
            IList<int> rsBuffer = ToolServer.ShopData.SelectShopSorts(_shopId, oldShopSortList);
            if (rsBuffer == null)
            {
                return;
            }
            if (rsBuffer.Count > 10)
            {
                _itemMogujieView.ShowMessage("选择的商品分类不能超过10个");
                return;
            }
            IList<Sys_shopSort> newRsBuffer = new List<Sys_shopSort>();
            if (rsBuffer.Count > 0)
            {
                Sys_shopSort shopSort = null;
                foreach (int id in rsBuffer)
                {
                    shopSort = ToolServer.ShopData.GetShopSortById(id);
                    if (shopSort != null)
                    {
                        newRsBuffer.Add(shopSort);
                    }
                }
            }
            _itemMogujieView.SetShopSort(newRsBuffer);
        }

        /// <summary>
        /// 获取对应的系统分类信息
        /// </summary>
        /// <param name="sysSortId"></param>
        /// <returns></returns>
        public Sp_sysSort GetSpSysSort(int sysSortId)
        {
            return _itemMogujieService.GetSysSort(sysSortId);
        }

        /// <summary>
        /// 改变系统分类
        /// </summary>
        /// <param name="sortId"></param>
        private void _propertyPresenter_ChangeSysSort(int sortId)
        {
            // Forwards the property view's sort change to the rebinding logic.
            this.OnChangeSysSort(sortId);
        }

        /// <summary>
        /// Rebinds all child presenters with the stored ids and the new sort. A null sort updates
        /// the view but leaves the child areas unbound.
        /// </summary>
        private void OnChangeSysSort(int sortId)
        {
            //获取相关信息
            Sys_sysSort sysSort = ToolServer.ProductData.GetSortById(sortId);
            _itemMogujieView.ChangeSort(sysSort);

            BindData(_itemIdList, _itemId, _shopId, sysSort);
        }

        /// <summary>
        /// 切换商品
        /// </summary>
        /// <param name="itemId"></param>
        public void ChangeItem(IList<int> itemIdList, int itemId, int shopId)
        {
            // Same loading as Start without ShowView, for switching items while the view is
            // already open.
            _itemIdList = itemIdList;
            _itemId = itemId;
            _shopId = shopId;
            Sp_sysSort spSysSort = this.GetSysSortByItemId(itemId);
            if (spSysSort != null)
            {
                Sys_sysSort sysSort = ToolServer.ProductData.GetSortById(spSysSort.Syssortid);
                _itemMogujieView.InitData(itemId, itemIdList, shopId, sysSort);
                BindData(itemIdList, itemId, shopId, sysSort);
            }
        }

        /// <summary>
        /// 删除不需要的a标签
        /// </summary>
        public void OnClearATag()
        {
            // Both cleanup actions are delegated entirely to the description presenter.
            this.DescPresenter.OnClearATag();
        }

        /// <summary>
        /// 删除无用的图片
        /// </summary>
        public void OnRemoveUselessPictures()
        {
            this.DescPresenter.OnRemoveUselessPictures();
        }

        /// <summary>
        /// 编辑描述信息
        /// </summary>
        public void OnEditDesc()
        {
            // The handler is attached before the editor opens with the current HTML, so a
            // completed edit is written back into the description.
            this.EditDescPresenter.EditComplete += new EditCompleteEventHandle(_editDescPrensent_EditComplete);
            this.EditDescPresenter.ShowView(this.DescPresenter.BodyHtml);
        }

        private void _editDescPrensent_EditComplete(string newDesc)
        {
            // Replaces the description HTML, which BodyHtml then returns when OnSaveItem reads it.
            this.DescPresenter.BodyHtml = newDesc;
        }

        /// <summary>
        /// 获取上传任务
        /// </summary>
        public Sp_uploadTaskDetail GetUploadDetail(int itemId)
        {
            // Passes straight through to the service for the item's upload task record.
            return _itemMogujieService.GetUploadDetail(itemId);
        }
    }
}
