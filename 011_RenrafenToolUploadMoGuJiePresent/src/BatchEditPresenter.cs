/*
 * Opens one of five batch-edit views, or a property presenter fetched on demand, by matching a
 * label string, and passes the views' saves through to the item service. The constructor gives
 * each view a reference back to this presenter. Saves are written one record at a time.
 * CheckIntegrity hands the whole list to the common check service.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.UploadMoGuJie.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.UploadMoGuJie.Presenter
{
    public class BatchEditPresenter : IBatchEditPresenter
    {
        private IBatchEditNameView _batchEditNameView;
        private IBatchEditStateView _batchEditStateView;
        private IBatchEditCategoryView _batchEditCategoryView;
        private IBatchEditPriceView _batchEditPriceView;
        private IBatchEditSellTypeView _batchEditSellTypeView;
        private IItemMogujieService _itemMogujieService;
        private ICommonCheckService _commonCheckService;

        public BatchEditPresenter(IBatchEditNameView batchEditNameView, IBatchEditStateView batchEditStateView, IBatchEditCategoryView batchEditCategoryView, IBatchEditPriceView batchEditPriceView, IBatchEditSellTypeView batchEditSellTypeView, IItemMogujieService itemMogujieService, ICommonCheckService commonCheckService)
        {
            _batchEditNameView = batchEditNameView;
            // Each view gets this presenter before any ShowView call, so a view opened later
            // already holds its presenter.
            _batchEditNameView.BatchEditPresenter = this;

            _batchEditStateView = batchEditStateView;
            _batchEditStateView.BatchEditPresenter = this;

            _batchEditCategoryView = batchEditCategoryView;
            _batchEditCategoryView.BatchEditPresenter = this;

            _batchEditPriceView = batchEditPriceView;
            _batchEditPriceView.BatchEditPresenter = this;

            _batchEditSellTypeView = batchEditSellTypeView;
            _batchEditSellTypeView.BatchEditPresenter = this;

            _itemMogujieService = itemMogujieService;

            _commonCheckService = commonCheckService;
        }

        /// <summary>
        /// The label is compared exactly against fixed strings in separate if blocks. A label that
        /// matches none of them opens nothing and raises no error. Because the labels differ, at
        /// most one branch runs.
        /// </summary>
        public void ShowBatchEditView(IList<Sp_item> SpitemList, string batchEditName)
        {
            if (batchEditName == "名称") {
                _batchEditNameView.ShowView(SpitemList);            
            }
            if (batchEditName == "上架状态")
            {
               _batchEditStateView.ShowView(SpitemList);
            }      
            if (batchEditName == "分类")
            {
                _batchEditCategoryView.ShowView(SpitemList);
            }
            if (batchEditName == "价格") {
                _batchEditPriceView.ShowView(SpitemList);
            }
            if (batchEditName == "减库存方式")
            {
                _batchEditSellTypeView.ShowView(SpitemList);
            }
            if (batchEditName == "属性") {
                // Unlike the other cases, the property editor is not held in a field. A presenter
                // is fetched from ObjectGetter each time and handed the item list.
                IBatchEditPropertyPresenter batchEditPropertyPresenter = ObjectGetter.GetPresenter<IBatchEditPropertyPresenter>();
                batchEditPropertyPresenter.BatchItem(SpitemList);
            }
        }

        public void OnSaveChange(IList<Sp_item> SpitemList)
        {
            // Each item goes to UpdateSpItem on its own. If one call throws, the items before it
            // have already been passed on and the rest are skipped. An empty list does nothing,
            // and a null list throws at the foreach.
            foreach (Sp_item item in SpitemList)
            {
                _itemMogujieService.UpdateSpItem(item);
            }
        }

        public IList<Sp_sellProperty> GetSpsellPropertyList(int itemId) {
            return _itemMogujieService.GetSpsellPropertyList(itemId);
        
        }

        public void OnSaveChangeSellPro(IList<Sp_sellProperty> Sp_sellProperty) {
            // Works the same way as OnSaveChange: one update call per sell property, in list
            // order.
            foreach (var item in Sp_sellProperty)
            {
                _itemMogujieService.UpdateSpsellProperty(item);
            }
        }


        public void CheckIntegrity(IList<Sp_item> SpitemList) {
            _commonCheckService.CheckIntegrity(SpitemList);
        }
    }
}
