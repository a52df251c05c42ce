/*
 * Presenter for the sales-property user control. Start forwards the item, shop and category to the
 * view, and GetSellProSaveData returns the view's saved sales-property data. It reads an item's
 * properties, sales properties and mapped category id through the two injected services. It keeps
 * no state beyond the view and service references.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.UploadMoGuJie.Presenter
{
    public class SellPropertyPresrenter : ISellPropertyPresrenter
    {
        private ISellPropertyView _sellPropertyView;
        private ITransToMogujieService _transService;
        private IItemMogujieService _itemService;

        /// <summary>
        /// Registers this presenter on the view so the view can call back into it, then keeps the
        /// two services for the lookups below.
        /// </summary>
        public SellPropertyPresrenter(ISellPropertyView sellPropertyView, ITransToMogujieService transService,
            IItemMogujieService itemService)
        {
            _sellPropertyView = sellPropertyView;
            _sellPropertyView.Presrenter = this;
            _transService = transService;
            _itemService = itemService;
        }

        /// <summary>
        /// 获取销售属性 保存的数据
        /// </summary>
        /// <returns></returns>
        public SellProItem GetSellProSaveData()
        {
            return _sellPropertyView.GetSellProSaveData();
        }

        public UserControl SellPropertyView()
        {
            return _sellPropertyView as UserControl;
        }

        public IList<Sp_property> GetSellPropertys(int itemId)
        {
            return _transService.GetSpProList(itemId, true);
        }

        public IList<Sp_sellProperty> GetSellProptyList(int itemId)
        {
            return _transService.GetSellPropertyList(itemId);
        }

        public void Start(int itemId, int shopId,Sys_sysSort sysSort)
        {
            _sellPropertyView.LoadData(itemId, shopId,sysSort);
        }

        /// <summary>
        /// Returns the item's mapped system category id, or -1 when the item has no category
        /// record, so callers must treat -1 as not set.
        /// </summary>
        public int GetSortId(int itemId)
        {
            Sp_sysSort spSysSort = _itemService.GetSysSortByItemId(itemId);
            if (spSysSort != null)
            {
                return spSysSort.Syssortid;
            }
            return -1;
        }
    }
}
