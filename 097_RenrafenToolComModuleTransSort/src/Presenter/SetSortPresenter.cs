/*
 * Drives the category-mapping window. ShowView loads the rows and shop id from ISetSortService.
 * OnSelSort and OnClear update a single row. OnSave persists the chosen mapping, rebuilds the item
 * result list through ITransSortService, pushes it to TransSortResultPresenter and closes the
 * window. For QQ targets, GetSortId opens a secondary QQ category presenter, which is created on
 * first use.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.TransSort.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.TransSort.IView;
using Renrafen.Tool.ComModule.TransSort.ViewEntity;
using Renrafen.Tool.ComModule.TransSort.IService;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.TransSort.Presenter
{
    class SetSortPresenter: CommonBasePresenter, ISetSortPresenter
    {
        private ISetSortView _setSortView;
        private ISetSortService _setSortService;
        private ITransSortService _transSortService;
        public SetSortPresenter(ISetSortService setSortService, ISetSortView setSortView, ITransSortService transSortService)
        {
            _setSortView = setSortView;
            _setSortView.Presenter = this;
            _transSortService = transSortService;
            _setSortService = setSortService;
            RegisterService(_setSortService);
            RegisterService(_transSortService);
        }
        /// <summary>
        /// Created on first access through ObjectGetter, and given this presenter's ToolCode before
        /// it is first returned.
        /// </summary>
        private  ISetQQSortPresenter SetQQSortPresenter//延迟实例化
        {
            get
            {
                if (_setQQSortPresenter == null)
                {
                    _setQQSortPresenter = ObjectGetter.GetPresenter<ISetQQSortPresenter>();
                    _setQQSortPresenter.ToolCode = ToolCode;
                }
                return _setQQSortPresenter;
            }
            set { _setQQSortPresenter = value; }
        }
        private ISetQQSortPresenter _setQQSortPresenter;

        /// <summary>
        /// Must be assigned before OnSave is called, because OnSave passes the rebuilt result to
        /// it.
        /// </summary>
        public ITransSortResultPresenter TransSortResultPresenter { get; set; }
        /// <summary>
        /// 显示类目设置界面
        /// </summary>  
        public void ShowView()
        {
            int shopId = 0;
            // The service returns the row list and sets the shop id through the out parameter, and
            // both go to the view together.
            IList<SetSortViewEntity> setSortViewEntityList = _setSortService.GetViewEntityList(out shopId);
            _setSortView.ShowView(setSortViewEntityList, shopId);
        }
        public void OnSelSort(int sortId,int rowIndex)
        {
            var sortEntity = ToolServer.ProductData.GetSortById(sortId);
            // If the id does not resolve to a category, the view is left unchanged.
            if (sortEntity != null)
            _setSortView.ShowSort(sortEntity, rowIndex);
        }
        public void OnSave(Dictionary<int,int>dicSortId1AndSortId2)
        {
            // Saving must finish first, because the result list built next is read back from the
            // stored transfer records.
            _setSortService.Save(dicSortId1AndSortId2);
           IList<AssignSortItemViewEntity> itemSortTransResult= _transSortService.GetItemSortTransResult();
            TransSortResultPresenter.ShowTransSortResult(itemSortTransResult);
            //最后关闭本窗口
            _setSortView.CloseView();
        }

        /// <summary>
        /// 获取店铺编号，qq系统专用
        /// </summary>
        /// <returns></returns>
        public int GetShopId()
        {
           return _setSortService.GetShopId();
        }
        /// <summary>
        /// 获取类目编号，qq系统专用
        /// </summary>
        /// <param name="shopId">店铺编号</param>
        /// <returns></returns>
        public int GetSortId(int shopId)
        {
            // Shows the QQ category view for the shop and then reads SysSortId from that presenter
            // once ShowView has returned.
            SetQQSortPresenter.ShowView(shopId);
            return SetQQSortPresenter.SysSortId;
        }
        /// <summary>
        /// 清空选择的类目
        /// </summary>
        /// <param name="rowIndex"></param>
        public void OnClear(int rowIndex)
        {
            _setSortView.ClaerSort(rowIndex);
        }
    }
}
