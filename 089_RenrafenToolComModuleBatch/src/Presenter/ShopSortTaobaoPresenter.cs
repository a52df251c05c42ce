/*
 * Drives the dialog that batch-assigns Taobao shop categories to a set of products. BatchItem gets
 * the products' current values and their shop id from the service, fills the view, loads that
 * shop's categories and shows the dialog. The view then calls back into this presenter through the
 * reference set in the constructor. A preview gives every product the chosen category names joined
 * by commas. A save asks for confirmation, saves through the service, closes the view and raises
 * SaveEnd.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Autofac;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    internal class ShopSortTaobaoPresenter : CommonBasePresenter, IShopSortTaobaoPresenter
    {

        #region 初始化

        /// <summary>
        /// 扩展的店铺分类服务
        /// </summary>
        private IShopSortTaobaoService _shopSortTaobaoService;

        /// <summary>
        /// 扩展的店铺分类视图
        /// </summary>
        private IShopSortTaobaoView _shopSortTaobaoView;

        /// <summary>
        /// Registers the service with the base presenter and gives the view a reference to this
        /// presenter so its user actions reach the handlers below.
        /// </summary>
        public ShopSortTaobaoPresenter(IShopSortTaobaoService shopSortTaobaoService, IShopSortTaobaoView shopSortTaobaoView)
        {
            this._shopSortTaobaoService = shopSortTaobaoService;
            RegisterService(this._shopSortTaobaoService);

            this._shopSortTaobaoView = shopSortTaobaoView;
            this._shopSortTaobaoView.ShopSortTaobaoPresenter = this;
        }

        #endregion

        #region 视图事件

        /// <summary>
        /// 图片批量修改
        /// </summary>
        /// <param name="viewEntity"></param>
        public void OnPreviewChange(ShopSortTaobaoViewEntity viewEntity)
        {
            // With no category chosen, nothing is previewed and the view shows a prompt to choose
            // one.
            if (viewEntity == null || viewEntity.SysShopSortList == null || viewEntity.SysShopSortList.Count <= 0)
            {
                this._shopSortTaobaoView.ShowChangeResult("请选择自定义分类");
                return;
            }

            IList<BatchItemViewEntity> workingViewEntityList = new List<BatchItemViewEntity>();
            BatchItemViewEntity workingViewEntity = null;
            string sortNames = string.Empty;
            StringBuilder sb = new StringBuilder();

            foreach (Sys_shopSort item in viewEntity.SysShopSortList)
            {
                sb.Append(item.Sortname);
                // A comma is appended only after a category with a positive Id, and the trailing
                // comma is trimmed, so categories A and B with ids 3 and 5 give "A,B".
                if (item.Id > 0)
                {
                    sb.Append(",");
                }
            }
            sortNames = sb.ToString().TrimEnd(',');

            if (viewEntity.SourceViewEntityList == null)
            {
                return;
            }

            // Each preview row copies id, name and current value from its source row and takes the
            // same joined names as its edited value; the source rows are not modified.
            foreach (BatchItemViewEntity item in viewEntity.SourceViewEntityList)
            {
                workingViewEntity = new BatchItemViewEntity();
                workingViewEntity.ItemId = item.ItemId;
                workingViewEntity.ItemName = item.ItemName;
                workingViewEntity.CurrentValue = item.CurrentValue;
                workingViewEntity.EditedValue = sortNames;
                workingViewEntityList.Add(workingViewEntity);
            }

            this._shopSortTaobaoView.UpdateView(workingViewEntityList);
            this._shopSortTaobaoView.ShowChangeResult(string.Empty);
        }

        /// <summary>
        /// 重置
        /// </summary>
        public void OnResetChange()
        {
            this._shopSortTaobaoView.ResetChange();
        }

        /// <summary>
        /// 保存修改
        /// </summary>
        /// <param name="viewEntity"></param>
        public void OnSaveChange(ShopSortTaobaoViewEntity viewEntity)
        {
            if (viewEntity == null || viewEntity.SysShopSortList == null || viewEntity.SysShopSortList.Count <= 0)
            {
                this._shopSortTaobaoView.ShowChangeResult("请选择自定义分类");
                return;
            }

            System.Windows.Forms.DialogResult response = this._shopSortTaobaoView.BesureMsgBox("您确定要批量修改自定义分类？");
            // Only Cancel stops the save; any other dialog result goes ahead.
            if (response.Equals(System.Windows.Forms.DialogResult.Cancel))
            {
                return;
            }
            this._shopSortTaobaoService.SaveChange(viewEntity);
            // The view closes before SaveEnd is raised with the Taobao shop-category edit type.
            this._shopSortTaobaoView.CloseView();
            if (SaveEnd != null)
            {
                SaveEnd(BatchEditTypeEnum.BatchEdit_ShopSort_Taobao);
            }
        }

        /// <summary>
        /// 关闭批量视图
        /// </summary>
        public void OnCloseView()
        {
            this._shopSortTaobaoView.CloseView();
        }

        #endregion

        #region IBatchItemPresenter接口实现
        /// <summary>
        /// 批量修改商品
        /// </summary>
        /// <param name="itemIdList">包含了要修改的商品编号（非宝贝Id）的列表</param>
        /// <param name="editValue">修改的目标值</param>
        public void BatchItem(IList<int> itemIdList, string editValue)
        {
            if (itemIdList == null || itemIdList.Count <= 0)
            {
                return;
            }
            int shopId = 0;
            // The shop id comes back through the out parameter and is used both to initialise the
            // view and to load that shop's categories.
            IList<BatchItemViewEntity> workingViewEntityList = this._shopSortTaobaoService.GetSourceViewEntityList(itemIdList, out shopId);
            this._shopSortTaobaoView.IntialView(workingViewEntityList, shopId);

            IList<Sys_shopSort> sysShopSortList = ToolServer.ShopData.GetShopSortsByShopId(shopId);
            this._shopSortTaobaoView.LoadShopSort(sysShopSortList);
            this._shopSortTaobaoView.ShowView();
        }

        /// <summary>
        /// Raised after a confirmed save with the edit type, so listeners can tell which batch edit
        /// finished.
        /// </summary>
        public event SaveEndEventHandle SaveEnd;

        #endregion

    }
}
