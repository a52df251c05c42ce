/*
 * Drives the picture-move dialog. MoveItemsPics loads the chosen items, offers the available
 * picture spaces and preselects the space and folder saved for the shop; the view then calls back
 * into the On... methods. OnMoveItemsPics starts the service, whose PicMoveChanged,
 * ProgressChanged and PicMoveEnded events are relayed to the view until StopMove detaches them and
 * drops the service. MoveItemsPics sets _shopId and _sysId, which later handlers read.
 * OnSelectedPicSpaceType sets _picSpaceType, which decides at the end of a move whether remaining
 * space is reported. The service and the item form presenter are both created lazily on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using Renrafen.Tool.ComModule.PicMove.IView;
using Renrafen.Tool.ComModule.PicMove.IPresenter;
using Renrafen.Tool.ComModule.PicMove.ViewEntity;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.PicMove.IService;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ApiClient;
using Renrafen.ApiClient.Photo;
using DevExpress.XtraEditors;

namespace Renrafen.Tool.ComModule.PicMove.Presenter
{
   internal class PicMovePresenter :CommonBasePresenter, IPicMovePresenter
    {
       /// <summary>
       /// 当前图片空间类型
       /// </summary>
       private PicMoveViewEntity.PicSpaceTypeEnum _picSpaceType;
        
        private IPicMoveService _picMoveService;
       private IPicMoveView _picMoveView;

       /// <summary>
       /// A value of 0 means no shop is known. MoveItemsPics fills this from the first item, and
       /// the per-shop settings below are only read when it is above zero.
       /// </summary>
       private int _shopId ;
       /// <summary>
       /// Starts at 1 and is replaced by the system id returned for the first item in
       /// MoveItemsPics. Only the value 2 switches on the folder-name category handling.
       /// </summary>
       private int _sysId = 1;
       public PicMovePresenter(IPicMoveView picMoveView)
       {
            _picMoveView = picMoveView;
            // The view keeps this presenter so that its UI events can reach the On... methods.
            _picMoveView.PicMovePresenter = this;
            _sysId = 1;
            _shopId = 0;
       }

       private IItemFormPresenter _itemFormPresenter;
       private IPicMoveService PicMoveService
       {
           get
           {
               // Created on first access. ToolCode is copied only once, here, and the service is
               // never passed to RegisterService, so later ToolCode changes do not reach it.
               // StopMove sets the field back to null, so the next access builds a new service and
               // wires the three handlers again.
               if (_picMoveService == null)
               {
                   _picMoveService = ObjectGetter.GetService<IPicMoveService>();
                   _picMoveService.ToolCode = this.ToolCode;
                   _picMoveService.PicMoveChanged += new PicMoveChanged(_picMoveService_PicMoveChanged);
                   _picMoveService.PicMoveEnded += new PicMoveEnded(_picMoveService_PicMoveEnded);
                   _picMoveService.ProgressChanged += new CheckProgressChanged(MoveService_ProgressChangedEventHandler);//进度改变
               }
               return _picMoveService;
           }
       }
       private IItemFormPresenter ItemFormPresenter
       {
           get
           {
               // Built on first use by OnModifyItem, taking the ToolCode current at that moment.
               if (_itemFormPresenter == null)
               {
                   _itemFormPresenter = ObjectGetter.GetPresenter<IItemFormPresenter>();
                   _itemFormPresenter.ToolCode = this.ToolCode;
               }
               return _itemFormPresenter;
           }
       }
        void _picMoveService_PicMoveChanged(PicMoveItemViewEntity picMoveItem)
        {
            // A null item from the service is ignored instead of being passed to the view.
            if (picMoveItem == null)
            {
                return;
            }
            _picMoveView.RefreshMoveInfo(picMoveItem);
        }


        /// <summary>
        /// Remaining space is queried only for the Renrafen space. For other spaces the
        /// remaining-space text stays empty.
        /// </summary>
        void _picMoveService_PicMoveEnded(int successCount, int failCount, bool urgentErrOccor, string urgentErrInfo)
        {
            string picSpaceRemainInfo = string.Empty;
            if (_picSpaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_RenrafenSpace)
            {
                GetRemainPicSpaceResponse remainResponse = ToolBox.Tool.ToolServer.RenrafenData.GetRemainPicSpace();
                if (remainResponse != null && remainResponse.IsSuc)
                {
                    picSpaceRemainInfo = "您的星图图片空间总容量：" + remainResponse.MaxSize + "，剩余" + remainResponse.RemainSize;
                }
            }
            string movedInfo = "图片搬家完成，搬家成功" + successCount + "件，失败" + failCount + "件";
            // Any failure marks the result unsuccessful. For example, 8 moved and 2 failed gives
            // false, while 8 moved and 0 failed gives true.
            if (failCount <= 0)
            {
                _picMoveView.ShowMovedInfo(true, movedInfo, picSpaceRemainInfo);
            }
            else
            {
                _picMoveView.ShowMovedInfo(false, movedInfo, picSpaceRemainInfo);
            }

            // The message box appears only when an urgent error has text. If that text contains
            // both fixed substrings checked below, a fixed album-management page is also opened in
            // the default browser.
            if (urgentErrOccor && !string.IsNullOrEmpty(urgentErrInfo))
            {
                XtraMessageBox.Show(urgentErrInfo);
                if (urgentErrInfo.IndexOf("拍拍相册") >= 0 && urgentErrInfo.IndexOf("文件夹") >= 0)
                {
                    UrlUtil.OpenUrlUseDefaultBrowser("http://ext.paipai.com/album/photomanage");
                }
            }
        }

        #region iPicMovePresenter成员
        public IPicMoveView PicMoveView
        {
            get;
            set;
        }
        /// <summary>
        /// 获取宝贝描述中的网络图片数
        /// </summary>
        /// <param name="itemIds"></param>
        /// <returns></returns>
        public int GetItemsPics(IList<int> itemIds, PicMoveViewEntity.PicSpaceTypeEnum picSpaceType)
        {
            int needMovePhotosCuount = 0;
            // Null or empty ids return 0 without calling the service.
            if (itemIds == null || itemIds.Count <= 0)
            {
                return 0;
            }
            IList<Sp_item> itemList = PicMoveService.GetItemList(itemIds);
            string limitStr = string.Empty;
            // The shop mark comes from the first item's shop only and is applied to every item. It
            // is Sysid, an underscore and the Base64 of the UTF-8 user name, so Sysid 1 and user
            // name "ab" give "1_YWI=". Uploaded pictures carry this mark, so URLs that contain it
            // are already moved.
            if (itemList != null && itemList.Count > 0)
            {
                Renrafen.ToolBox.DbEntity.Sys_shop shop = ToolServer.ShopData.GetShopById(itemList[0].Shopid);
                if (shop != null && shop.Sysid != 0 && !string.IsNullOrEmpty(shop.Username))
                {
                    limitStr = shop.Sysid + "_" + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(shop.Username));
                }
            }
            string pattenUrl = string.Empty;
            // pattenUrl holds a host fragment of the target space, so pictures already stored
            // there are not counted. Other space types leave it empty, which skips that test.
            if (picSpaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_YupooSpace)
            {
                pattenUrl = "pic.yupoo.com";
            }
            else if (picSpaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_ZcmSpace)
            {
                pattenUrl = "myzcm.com/";
            }
            foreach (Sp_item item in itemList)
            {
                Sp_itemContent itemContent = PicMoveService.GetItemContent(item.Id);
                if (itemContent != null && !string.IsNullOrEmpty(itemContent.Content))
                {
                    string content = itemContent.Content;
                    string pattern = DownloadContentPic._imgPatern;
                    // Each img match can yield several source URLs through GetSourceUrlDic, and
                    // each URL is counted on its own.
                    System.Text.RegularExpressions.MatchCollection ms = System.Text.RegularExpressions.Regex.Matches(content, pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    if (ms != null)
                    {
                        foreach (System.Text.RegularExpressions.Match objsm in ms)
                        {
                            string strUrl = objsm.Groups[0].Value;
                            if (!string.IsNullOrEmpty(strUrl))
                            {
                                Dictionary<string, string> dicSourceUrl = new Dictionary<string, string>();
                                dicSourceUrl = DownloadContentPic.GetSourceUrlDic(strUrl);
                                if (dicSourceUrl.Count > 0)
                                {
                                    foreach (var dic in dicSourceUrl)
                                    {
                                        string sourceUrl = dic.Key;
                                        // Three kinds of URL are skipped: keys equal to
                                        // _baohuSrcUrl, URLs already in the target space, and URLs
                                        // carrying the shop mark. Every other URL adds one, so a
                                        // description with three URLs, one of them marked, adds 2.
                                        if (sourceUrl == DownloadContentPic._baohuSrcUrl)
                                        {
                                            continue;
                                        }
                                        if (!string.IsNullOrEmpty(pattenUrl) && sourceUrl.Contains(pattenUrl))
                                        {
                                            continue;
                                        }
                                        if (!string.IsNullOrEmpty(limitStr) && sourceUrl.Contains(limitStr))
                                        {
                                            continue;
                                        }
                                        needMovePhotosCuount++;

                                    }
                                }
                            }
                        }
                    }
                }
            }
            return needMovePhotosCuount;
        }

        /// <summary>
        /// 搬家宝贝图片到指定的类目里
        /// </summary>
        /// <param name="itemIds"></param>
        
        public void MoveItemsPics(IList<int> itemIds,int picSpace)
        {
            if (itemIds == null || itemIds.Count <= 0)
            {
                return;
            }
            // Only the first item sets _sysId and _shopId, and those values serve the whole
            // dialog.
            _sysId = PicMoveService.GetSysId(itemIds[0], out _shopId);


            IList<Bean> picSpaceTypes = PicMoveService.GetPicSpaceTypes(_sysId, picSpace);
            // The view is initialised even when the list is null or empty. The preselection below
            // only runs when at least one type is offered.
            _picMoveView.InitailView(picSpaceTypes);
            if (picSpaceTypes != null && picSpaceTypes.Count > 0)
            {
                if (_shopId > 0)
                {
                    // The saved space type is stored per shop under "shop_" plus the id, for
                    // example "shop_15". It is used only if it still equals the Value of an
                    // offered type; otherwise the first offered type is selected.
                    string shopSpaceType = ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "SpaceType", "shop_" + _shopId, string.Empty);
                    bool exist = false;
                    foreach (var bean in picSpaceTypes)
                    {
                        if (bean.Value == shopSpaceType)
                        {
                            exist = true;
                            break;
                        }
                    }

                    if (exist)
                    {
                        _picMoveView.SetSelectedSpaceType((PicMoveViewEntity.PicSpaceTypeEnum)DataConvert.ToInt(shopSpaceType),_sysId);
                    }
                    else
                    {
                        _picMoveView.SetSelectedSpaceType((PicMoveViewEntity.PicSpaceTypeEnum)DataConvert.ToInt(picSpaceTypes[0].Value),_sysId);
                    }
                    // Category "0" is used unless _sysId is 2. In that case the folder saved for
                    // this shop by CrtCategory is used, or the root-folder literal when none is
                    // saved.
                    string shopCategory = "0";
                    if (_sysId == 2)
                    {
                        string cetoryName = ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "SpaceCategary", "shop_" + _shopId, "");
                        if (!string.IsNullOrEmpty(cetoryName))
                        {
                            shopCategory = cetoryName;
                        }
                        else
                        {
                            shopCategory = "根目录";
                        }
                    }
                    _picMoveView.SetSelectedSpaceCategary(shopCategory);
                }
                else//控制加载
                {
                    // Without a shop no saved settings can be read, so the first offered type and
                    // the default category are selected.
                    string shopCetegory = "0";
                    if (_sysId == 2)
                    {
                        shopCetegory = "根目录";
                    }
                    _picMoveView.SetSelectedSpaceType((PicMoveViewEntity.PicSpaceTypeEnum)DataConvert.ToInt(picSpaceTypes[0].Value), _sysId);
                    _picMoveView.SetSelectedSpaceCategary(shopCetegory);
                }
            }


            // Items are filled in after the space and category selection, right before the dialog
            // is shown.
            IList<PicMoveItemViewEntity> picMoveItems = PicMoveService.GetPicMoveItems(itemIds);
            _picMoveView.ShowPicMoveItems(picMoveItems);
            _picMoveView.ShowDialogView();
        }
        /// <summary>
        /// 移走不需要搬家的宝贝
        /// </summary>
        /// <param name="itemId"></param>
        public void OnRemoveItem(int itemId)
        {
            // Only the row in the view is removed; no stored data changes.
            _picMoveView.RemovePicMoveItem(itemId);
        }

        /// <summary>
        /// 修改宝贝
        /// </summary>
        /// <param name="itemId"></param>
        public void OnModifyItem(int itemId)
        {
            ItemFormPresenter.ShowTab(TabPageTypeEnum.ModifyItem);
            ItemFormPresenter.ModifyItem(itemId);
        }

        public void OnMoveItemsPics(IDictionary<int, string> itemIdToNames,PicMoveViewEntity picMoveEntity)
        {
            // The progress view is reset to the item count with zero done before the service
            // starts, so the first relayed events update a prepared view.
            _picMoveView.InitialView(string.Empty, itemIdToNames.Count, 0);
            PicMoveService.Start(itemIdToNames,picMoveEntity);
            _picMoveView.StartMoving();
        }

        /// <summary>
        /// 选择图片空间类型
        /// </summary>
        /// <param name="picSpaceType"></param>
        public void OnSelectedPicSpaceType(PicMoveViewEntity.PicSpaceTypeEnum picSpaceType)
        {
            PicSpaceInfoViewEntity spaceInfo = PicMoveService.GetPicCategoryInfo(picSpaceType,_shopId);
            _picMoveView.SetPicCategoryInfo(spaceInfo);
            // The type is stored after its category info is shown. PicMoveEnded reads this field,
            // so the last type selected here is the one checked when a move ends.
            _picSpaceType = picSpaceType;
        }
        /// <summary>
        /// 刷新分类
        /// </summary>
        public void OnRefreshPicCategories(PicMoveViewEntity.PicSpaceTypeEnum picSpaceType)
        {
            // The Renrafen space refreshes its folder list. Other spaces refresh the shop's base
            // data, but only when a shop is known.
            if (picSpaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_RenrafenSpace)
            {
                ToolBox.Tool.ToolServer.RenrafenData.UpdatePicDirectoryToLocal();
            }
            else if (_shopId > 0)
            {
                ToolBox.Tool.ToolServer.ShopData.RefreshShopBaseData(_shopId);
            }
            // After either branch the category info is reloaded and shown, even when nothing was
            // refreshed because no shop is known.
            PicSpaceInfoViewEntity spaceInfo = PicMoveService.GetPicCategoryInfo(picSpaceType, _shopId);
            _picMoveView.SetPicCategoryInfo(spaceInfo);
        }

        public void OnBuyMorePicSpace(PicMoveViewEntity.PicSpaceTypeEnum picSpaceType)
        {
            // Space types other than these two open nothing.
            if (picSpaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_RenrafenSpace)
            {
                ToolBox.Tool.ToolServer.RenrafenData.OpenOrderServicePage("PHOTOSPACE");
            }
            else if (picSpaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_ZcmSpace)
            {
                //顾客帮http://www.myzcm.com/pay.aspx
                const string zcmBuyUrl = @"http://www.myzcm.com/pay.aspx";
                UrlUtil.OpenUrlUseDefaultBrowser(zcmBuyUrl);
            }
        }

        public void StopMove()
        {
            // Nothing happens if the service was never created. The handlers are removed before
            // the service stops, so later events are not relayed to the view. Removing a new
            // delegate instance works because C# delegates compare by target and method.
            if (_picMoveService != null)
            {
                _picMoveService.PicMoveChanged -= new PicMoveChanged(_picMoveService_PicMoveChanged);
                _picMoveService.PicMoveEnded -= new PicMoveEnded(_picMoveService_PicMoveEnded);
                _picMoveService.ProgressChanged -= new CheckProgressChanged(MoveService_ProgressChangedEventHandler);
                _picMoveService.StopMove();
                _picMoveService = null;
            }
        }
        /// <summary>
        /// 新建分类
        /// </summary>
        /// <param name="categoryName"></param>
        /// <returns></returns>
        public  bool CrtCategory(string categoryName, out string PathId)
        {
            bool suc = false;

            Open.Paipai.Request.CreatePaiPaiAlbumDirRequest req = new Open.Paipai.Request.CreatePaiPaiAlbumDirRequest();
            // The folder is created under the root path "/" with the trimmed name, for the current
            // _shopId.
            req.Path = "/";
            req.NewDirName = categoryName.Trim();
            int shopId = _shopId;
            Open.Paipai.Response.CreatePaiPaiAlbumDirResponse resp = ToolBox.Tool.ToolServer.Paipai.Picture.CreatePaiPaiAlbumDir(req,shopId);
            // Success needs a response without error and a non-empty PathId. That PathId is saved
            // as the shop's SpaceCategary, which MoveItemsPics reads as the preselected category
            // next time. On failure PathId is set to an empty string, because an out parameter
            // must be assigned on every path.
            if (resp != null && !resp.IsError && !string.IsNullOrEmpty(resp.PathId))
            {
                suc = true;
                PathId = resp.PathId;
                ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "SpaceCategary", "shop_" + _shopId, PathId);
            }
            else
            {
                PathId = "";
            }

            return suc;
        }

        public void Dispose()
        {
            // Only the view's images are released; the move service is not stopped here.
            _picMoveView.DisposeImg();
        }
        #endregion
        void MoveService_ProgressChangedEventHandler(int moveCount, string moveProgressInfo)
        {
            _picMoveView.SetCurrentProgress(moveCount, moveProgressInfo);
        }

    }
}
