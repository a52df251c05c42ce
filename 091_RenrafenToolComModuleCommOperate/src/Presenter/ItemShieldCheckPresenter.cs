/*
 * Connects an item check view to the common service. The constructor links the view back to this
 * presenter and registers the service. StartItemShieldCheck hands a non-empty id list to the view,
 * and the view then uses the other methods to read and write an item's pictures, properties and
 * content through that service. GetItemSortIdByItemId adds a two-step lookup, from the item to its
 * system sort row and then to that sort's Keys text.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.CommOperate.Presenter
{
    /// <summary>
    /// 宝贝标题违规词检测器（淘宝或商城宝贝）
    /// </summary>
    public class ItemShieldCheckPresenter : CommonBasePresenter, IItemShieldCheckPresenter
    {
        IItemShieldCheckView _itemShieldCheckView;

        private ICommonService _commonService;

        public ItemShieldCheckPresenter(IItemShieldCheckView itemShieldCheckView, ICommonService commonService)
        {
            _itemShieldCheckView = itemShieldCheckView;
            // The view keeps a reference back to this presenter so it can call the data methods
            // below.
            _itemShieldCheckView.ItemShieldCheckPresenter = this;
            _commonService = commonService;
            RegisterService(_commonService);
        }

        public void StartItemShieldCheck(IList<int> itemIdLst)
        {
            // A null or empty list returns at once, so the view only opens when there is at least
            // one item id.
            if (itemIdLst == null || itemIdLst.Count <= 0)
            {
                return;
            }

            _itemShieldCheckView.ShowItemShieldCheck(itemIdLst);
        }

        public IList<Sp_pictures> GetSpPicturesByItemId(int itemId)
        {
            IList<Sp_pictures> spPicLst = null;
            // Ids of zero or below return null with no service call. The property and content
            // getters below have no such guard and pass any id straight to the service.
            if (itemId <= 0)
            {
                return spPicLst;
            }

            return _commonService.GetSpPicLstById(itemId);
        }

        public void UpdateSpPicBySpPictureLst(IList<Sp_pictures> spPicLst)
        {
            _commonService.UpdateSpPicturesBySpPicLst(spPicLst);
        }

        public IList<Sp_property> GetSpPropertyLstById(int itemId)
        {
            return _commonService.GetSpProLstById(itemId);
        }

        public void UpdateSpProBySpProperLst(IList<Sp_property> spPropertyLst)
        {
            _commonService.UpdateSpProBySpPropertyLst(spPropertyLst);
        }

        public Sp_itemContent GetSpItemContentById(int itemId)
        {
            return _commonService.GetSpItemContentById(itemId);
        }

        public void UpdateSpItemContent(Sp_itemContent spItemCont)
        {
            _commonService.UpdateSpItemContent(spItemCont);
        }

        public string GetItemSortIdByItemId(int itemId)
        {
            string sortIds = string.Empty;
            // Ids of zero or below give the empty string, as does any later lookup step that finds
            // nothing.
            if (itemId <= 0)
            {
                return sortIds;
            }

            Sp_sysSort spSysSort = _commonService.GetSpSyssortByItemId(itemId);

            // A row is only used when it is non-null and has a positive Id.
            if (spSysSort != null && spSysSort.Id > 0)
            {
                // The item's row holds only Syssortid, which is resolved to the full sort record
                // through ToolServer.ProductData.
                Sys_sysSort sysSort = ToolServer.ProductData.GetSortById(spSysSort.Syssortid);
                // A null sort or empty Keys leaves the result empty: an item whose sort has Keys
                // "" returns "".
                if (sysSort != null && !string.IsNullOrEmpty(sysSort.Keys))
                {
                    sortIds = sysSort.Keys;
                }
            }

            return sortIds;
        }
    }
}
