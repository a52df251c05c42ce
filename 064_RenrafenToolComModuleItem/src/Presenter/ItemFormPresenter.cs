/*
 * Drives a form that edits one listing at a time: either a new listing for a shop, or existing
 * listings stepped through from a list. ModifyItemList, ModifyItem(int) and CreateItem set
 * _itemId, the id list and the shop, then load the view with the platform-specific item presenter
 * built by ItemPresenter. OnSaveItem calls Update or Insert on that presenter and records saved
 * ids, then either closes the form or moves to the next id through ModifyItemListFact. Before each
 * new edit session, and on close, FireItemEditComplete raises ItemEditComplete with the saved ids,
 * then clears them and their error messages. Per-id error messages live in _itemErrMsgDic and are
 * shown when that id is loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.IService;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.Register;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.DbEntity;
using DevExpress.XtraEditors;

namespace Renrafen.Tool.ComModule.Item.Presenter
{
    /// <summary>
    /// 商品编辑窗体逻辑类
    /// </summary>
    internal class ItemFormPresenter : CommonBasePresenter, IItemFormPresenter
    {
        //商品Id
        private int _itemId;

        //店铺实体
        private Sys_shop _sysShop;

        //商品编辑窗体默认显示的TabPage
        TabPageTypeEnum _tabPageType;

        /// <summary>
        /// 窗体一共有N个商品，其中最少有两个商品
        /// </summary>
        private IList<int> _modifyItemIdList;

        /// <summary>
        /// 窗体点击保存成功的商品Id列表
        /// </summary>
        private IList<int> _sucModifyItemIdList;

        /// <summary>
        /// 修改失败的商品错误信息
        /// </summary>
        private Dictionary<int, string> _itemErrMsgDic;

        //编辑完成
        public event ItemEditCompleteEventHandle ItemEditComplete;

        //商品表示层实现类
        private IItemPresenter _itemPresenter;
        public IItemPresenter ItemPresenter
        {
            // The presenter is created once and cached until ModifyItem or CreateItem sets a new
            // shop and resets this field.
            get
            {
                if (_itemPresenter == null)
                {
                    ItemEnum itemEnum = default(ItemEnum);
                    // The presenter is chosen from the shop's Sysid: 2 and 7 map to their own enum
                    // members, and any other value falls back to Item_Taobao. This means _sysShop
                    // must be set before the first access; ModifyItem and CreateItem assign it
                    // just before they touch this property.
                    switch (_sysShop.Sysid)
                    {
                        case 2:
                            itemEnum = ItemEnum.Item_Paipai;
                            break;
                        case 7:
                            itemEnum = ItemEnum.Item_Alibaba;
                            break;
                        default:
                            itemEnum = ItemEnum.Item_Taobao;
                            break;
                    }

                    // The text of the enum member is the key passed to ObjectGetter, so renaming
                    // an ItemEnum member changes which presenter is resolved.
                    _itemPresenter = ObjectGetter.GetPresenterByName<IItemPresenter>(itemEnum.ToString());

                    // ToolCode has to be set before Start. In the Paipai presenter, Start creates
                    // sub-presenters whose getters copy ToolCode from it.
                    _itemPresenter.ToolCode = ToolCode;

                    // With a listing id set at first access, Start may pick the supermarket variant;
                    // a presenter created from CreateItem (id 0) is started with the shop alone.
                    if (_itemId > 0)
                    {
                        if (_itemId > 0)
                        {

                            Sp_sysSort ssort = _itemFormService.GetSysSrotId(_itemId);
                            bool isCS = false;//是否超市中心

                            // The setting is split on '|' into entries, and each entry is split on
                            // ','. Only the first field of each entry is compared.
                            string csNames = ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "CSSortNames", string.Empty);

                            foreach (var csName in csNames.Split('|'))
                            {
                                var cscat = csName.Split(',');
                                // The category's full path is built as Syssortpath + ">>" +
                                // Syssortname. It matches when an entry's first field is a prefix
                                // of it (IndexOf == 0); for example, an entry starting "A>>B,"
                                // matches the full path "A>>B>>C".
                                if (ssort != null && cscat.Length > 0 && (ssort.Syssortpath + ">>" + ssort.Syssortname).IndexOf(cscat[0]) == 0)
                                {
                                    isCS = true;
                                }
                            }

                            // A matching category starts the presenter in its supermarket mode; no
                            // category, or no match, uses the plain Start.
                            if (ssort != null && isCS != false)
                            {
                                _itemPresenter.Start(_sysShop, true);
                            }
                            else
                            {
                                _itemPresenter.Start(_sysShop);
                            }


                        }
                    }
                    else
                    {
                        _itemPresenter.Start(_sysShop);
                    }
                }

                return _itemPresenter;
            }
            set
            {
                _itemPresenter = value;
            }
        }

        //商品编辑窗体接口控件实现类
        IItemFormView _itemFormView;

        //商品编辑窗体接口服务实现类
        IItemFormService _itemFormService;

        #region 构造方法
        //构造方法
        public ItemFormPresenter(IItemFormView itemFormView, IItemFormService itemFormService)
        {
            _itemFormView = itemFormView;
            // The back-reference lets the view route its button events (save, next, previous,
            // close) into this presenter.
            _itemFormView.ItemFormPresenter = this;

            _itemFormService = itemFormService;
            base.RegisterService(_itemFormService);

            _modifyItemIdList = null;
            _itemId = 0;
        }
        #endregion

        #region 帮助方法
        /// <summary>
        /// 清空修改成功的商品Id
        /// </summary>
        private void ClearModifyItemId()
        {
            // Only CreateItem calls this. It drops saved ids without raising ItemEditComplete,
            // unlike FireItemEditComplete.
            if (_sucModifyItemIdList != null)
            {
                _sucModifyItemIdList.Clear();
            }
        }

        /// <summary>
        /// 清空失败的商品Msg
        /// </summary>
        /// <param name="itemId"></param>
        private void ClearErrMsg(int itemId)
        {
            if (_itemErrMsgDic == null)
            {
                return;
            }

            if (_itemErrMsgDic.ContainsKey(itemId))
            {
                _itemErrMsgDic.Remove(itemId);
            }
        }

        /// <summary>
        /// 获取消息
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        private string GetErrMsg(int itemId)
        {
            if (_itemErrMsgDic == null)
            {
                return string.Empty;
            }

            if (_itemErrMsgDic.ContainsKey(itemId))
            {
                return _itemErrMsgDic[itemId];
            }

            return string.Empty;
        }

        /// <summary>
        /// 增加失败商品信息
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="errMsg"></param>
        private void SetErrMsg(int itemId, string errMsg)
        {
            if (_itemErrMsgDic == null)
            {
                _itemErrMsgDic = new Dictionary<int, string>();
            }

            // The dictionary is created before this guard, so even ignored input leaves it
            // non-null. Ids of 0 or less and empty messages are not stored, and a later message
            // for the same id overwrites the earlier one.
            if (itemId <= 0 || string.IsNullOrEmpty(errMsg))
            {
                return;
            }

            _itemErrMsgDic[itemId] = errMsg;
        }

        /// <summary>
        /// 设置修改成功的ItemId
        /// </summary>
        /// <param name="itemId"></param>
        private void SetModifyItemId(int itemId)
        {
            if (_sucModifyItemIdList == null)
            {
                _sucModifyItemIdList = new List<int>();
            }

            // A newly inserted listing still has _itemId 0 when OnSaveItem calls this, so inserts
            // never appear in the list that ItemEditComplete reports.
            if (itemId <= 0)
            {
                return;
            }

            // Duplicates are skipped. The first success for an id also drops its stored error, so
            // reloading that id later shows no stale message.
            if (!_sucModifyItemIdList.Contains(itemId))
            {
                _sucModifyItemIdList.Add(itemId);
                ClearErrMsg(itemId);
            }
        }

        /// <summary>
        /// 获取下一个编辑的商品Id
        /// </summary>
        /// <returns></returns>
        private int GetNextItemId()
        {
            // 0 means "no next item". It is safe as a sentinel because only positive ids are
            // navigated; single-listing and create mode always get 0.
            if (_modifyItemIdList == null
                || _modifyItemIdList.Count <= 1
                || _itemId <= 0)
            {
                return 0;
            }

            // For example, with list [11, 22, 33]: current 22 is at index 1, so 33 is returned;
            // current 33 is the last index, so 0 is returned.
            int currentIndex = _modifyItemIdList.IndexOf(_itemId);
            if (currentIndex < 0 || currentIndex == _modifyItemIdList.Count - 1)
            {
                return 0;
            }

            return _modifyItemIdList[currentIndex + 1];
        }

        /// <summary>
        /// 获取上一个编辑的商品Id
        /// </summary>
        /// <returns></returns>
        private int GetLastItemId()
        {
            if (_modifyItemIdList == null
                || _modifyItemIdList.Count <= 1
                || _itemId <= 0)
            {
                return 0;
            }

            int currentIndex = _modifyItemIdList.IndexOf(_itemId);
            // With list [11, 22, 33]: current 11 is at index 0, so 0 is returned; current 33
            // returns 22. A missing id (-1) also returns 0.
            if (currentIndex <= 0)
            {
                return 0;
            }

            return _modifyItemIdList[currentIndex - 1];
        }

        /// <summary>
        /// 获取前一件和后一件按钮是否可用
        /// </summary>
        /// <param name="enableNext"></param>
        /// <param name="enableLast"></param>
        private void GetNextAndLast(out bool enableNext, out bool enableLast)
        {
            enableNext = false;
            enableLast = false;

            // These guards match GetNextItemId and GetLastItemId, so the button states always
            // agree with what navigation can do.
            if (_modifyItemIdList == null
                || _modifyItemIdList.Count <= 1
                || _itemId <= 0)
            {
                return;
            }

            int currentIndex = _modifyItemIdList.IndexOf(_itemId);
            if (currentIndex < 0)
            {
                return;
            }

            // Count is at least 2 here, so first and last are different indexes. For example, [5,
            // 9] at 5 enables only next, and at 9 only previous.
            if (currentIndex == 0)
            {
                enableNext = true;
                enableLast = false;
                return;
            }

            if (currentIndex == _modifyItemIdList.Count - 1)
            {
                enableNext = false;
                enableLast = true;
                return;
            }

            enableNext = true;
            enableLast = true;
            return;
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        private void CloseView()
        {
            // The list and id are reset before the view closes, so a later save or navigation
            // cannot continue the old list. Completion fires after the view is closed.
            _modifyItemIdList = null;
            _itemId = 0;
            _itemFormView.CloseView();
            FireItemEditComplete();
        }

        /// <summary>
        /// 修改成功的商品集合引发事件
        /// </summary>
        private void FireItemEditComplete()
        {
            if (ItemEditComplete != null)
            {
                // The event is raised only when something was saved. Handlers get the same list
                // instance that is cleared just below, so a handler that keeps the reference will
                // later see it empty.
                if (_sucModifyItemIdList != null
                    && _sucModifyItemIdList.Count > 0)
                {
                    ItemEditComplete(_sucModifyItemIdList);
                }
            }

            // 清空修改成功的商品Id 和 失败的信息
            if (_sucModifyItemIdList != null)
            {
                for (int i = 0; i < _sucModifyItemIdList.Count; i++)
                {
                    ClearErrMsg(_sucModifyItemIdList[i]);
                }

                _sucModifyItemIdList.Clear();
            }
        }

        /// <summary>
        /// 商品编辑
        /// </summary>
        private void ModifyItem(bool enableNext, bool enableLast)
        {
            // The shop choices passed to the view come from GetShopsBySys with {1, 2}; CreateItem
            // passes every shop instead.
            IList<Sys_shop> sysShopList = ToolServer.ShopData.GetShopsBySys(new int[] { 1,2 });
            Sp_item spItem = _itemFormService.GetSpItem(_itemId);
            // An id with no stored listing closes the form, which also fires completion for
            // earlier saves.
            if (spItem == null)
            {
                CloseView();
                return;
            }

            // The cached presenter is dropped and a minimal shop is built from the listing's
            // Shopid and Sysid. The next ItemPresenter access then picks the listing's platform
            // and starts with this _itemId.
            _itemPresenter = null;
            _sysShop = new Sys_shop();
            _sysShop.Id = spItem.Shopid;
            _sysShop.Sysid = spItem.Sysid;

            // This first access to ItemPresenter creates and starts the platform presenter, so its
            // control can be embedded. Any stored error for this id is passed along for display.
            _itemFormView.LoadView(ItemPresenter.ItemView, sysShopList, spItem.Shopid, GetErrMsg(_itemId));

            if (_itemId > 0)
            {
                // FillView loads the stored listing into the control only after Start has
                // initialized it.
                ItemPresenter.FillView(_itemId);
            }

            // The tab chosen through ShowTab is applied again on every load, so it persists across
            // next and previous.
            ItemPresenter.ShowTab(_tabPageType);

            _itemFormView.ShowView(enableNext, enableLast);
        }

        /// <summary>
        /// 修改商品
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <param name="selectItemId"></param>
        private void ModifyItemListFact(IList<int> itemIdList, int selectItemId)
        {
            // The same list instance stays the navigation source. If selectItemId is not in it,
            // both buttons stay disabled.
            _modifyItemIdList = itemIdList;
            _itemId = selectItemId;

            bool nextEnabled;
            bool lastEnabled;
            GetNextAndLast(out nextEnabled, out lastEnabled);

            ModifyItem(nextEnabled, lastEnabled);
        }
        #endregion

        #region IItemFormPresenter接口实现
        /// <summary>
        /// 商品列表编辑
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <param name="itemErrMsgDic"></param>
        /// <param name="selectItemId"></param>
        public void ModifyItemList(IList<int> itemIdList, Dictionary<int, string> itemErrMsgDic, int selectItemId)
        {
            // With incoming messages, old messages for this batch's ids are removed and then the
            // new ones are stored; messages for ids outside the batch remain. In this branch
            // itemIdList must not be null. With no incoming messages, every stored message is
            // dropped by replacing the dictionary.
            if (itemErrMsgDic != null && itemErrMsgDic.Count > 0)
            {
                for (int i = 0; i < itemIdList.Count; i++)
                {
                    ClearErrMsg(itemIdList[i]);
                }

                // 赋值
                foreach (var itemErrMsg in itemErrMsgDic)
                {
                    SetErrMsg(itemErrMsg.Key, itemErrMsg.Value);
                }
            }
            else
            {
                _itemErrMsgDic = new Dictionary<int, string>();
            }

            // Saved ids from the previous session are reported before the new list loads, so the
            // two sessions never mix.
            FireItemEditComplete();
            ModifyItemListFact(itemIdList, selectItemId);
        }

        /// <summary>
        /// 修改商品
        /// </summary>
        /// <param name="itemId"></param>
        public void ModifyItem(int itemId)
        {
            FireItemEditComplete();
            // A null list turns off next and previous for a single-listing edit.
            _modifyItemIdList = null;
            _itemId = itemId;
            ModifyItem(false, false);
        }

        /// <summary>
        /// 创建商品
        /// </summary>
        /// <param name="shopId"></param>
        public void CreateItem(int shopId)
        {
            ClearModifyItemId();
            _modifyItemIdList = null;
            _itemId = 0;

            // A new listing can be placed in any shop, so every shop is offered. No FillView
            // follows because there is no stored listing yet.
            IList<Sys_shop> sysShopAllList = ToolServer.ShopData.GetShops();
            _itemPresenter = null;
            _sysShop = ToolServer.ShopData.GetShopById(shopId);
            _itemFormView.LoadView(ItemPresenter.ItemView, sysShopAllList, shopId, string.Empty);
            ItemPresenter.ShowTab(_tabPageType);
            _itemFormView.ShowView(false, false);
        }

        /// <summary>
        /// 保存商品
        /// </summary>
        /// <param name="moveNext">true 保存并移动到下一件</param>
        public void OnSaveItem(bool moveNext)
        {
            bool isSuccess = false;

            // A positive id updates the stored listing; 0 means this session was opened by
            // CreateItem, so the listing is inserted.
            if (_itemId > 0)
            {
                isSuccess = ItemPresenter.Update(_itemId);
            }
            else
            {
                isSuccess = ItemPresenter.Insert();
            }

            if (isSuccess)
            {
                SetModifyItemId(_itemId);
                if (!moveNext)
                {
                    // 不移动到下一件商品
                    CloseView();
                    return;
                }

                // Save-and-next on the last listing, or outside list mode, shows a message and
                // then closes the form.
                int nextItemId = GetNextItemId();
                if (nextItemId <= 0)
                {
                    XtraMessageBox.Show("当前已是最后一条商品。单击【确定】后将关闭商品编辑窗体");
                    CloseView();
                    return;
                }

                // Continues through the same list, which recomputes the buttons and reloads the
                // view for the next id.
                ModifyItemListFact(_modifyItemIdList, nextItemId);
            }
            else
            {
                bool nextEnabled;
                bool lastEnabled;
                // On a failed save the form stays open on the same listing. The platform presenter
                // has already shown its errors, and the buttons are recomputed from the unchanged
                // position.
                GetNextAndLast(out nextEnabled, out lastEnabled);
                _itemFormView.ShowView(nextEnabled, lastEnabled);//保存失败下一件和上一件可用否不变
            }
        }

        /// <summary>
        /// 编辑下一件商品
        /// </summary>
        public void OnViewNext()
        {
            // The message appears when there is no next id, including single-listing and create
            // mode.
            int nextItemId = GetNextItemId();
            if (nextItemId <= 0)
            {
                XtraMessageBox.Show("当前已是最后一条商品");
                return;
            }

            ModifyItemListFact(_modifyItemIdList, nextItemId);
        }

        /// <summary>
        /// 编辑上一件商品
        /// </summary>
        public void OnViewLast()
        {
            // GetLastItemId returns 0 at the first position or outside list mode, so the message
            // also covers those cases.
            int lastItemId = GetLastItemId();
            if (lastItemId <= 0)
            {
                XtraMessageBox.Show("当前已是第一条商品");
                return;
            }

            ModifyItemListFact(_modifyItemIdList, lastItemId);
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        public void OnClose()
        {
            CloseView();
        }

        /// <summary>
        /// 设置商品编辑窗体默认显示的tab
        /// </summary>
        public void ShowTab(TabPageTypeEnum tabPageType)
        {
            // The tab is only stored here. It takes effect at the next load by ModifyItem or
            // CreateItem.
            _tabPageType = tabPageType;
        }

        #endregion
    }
}
