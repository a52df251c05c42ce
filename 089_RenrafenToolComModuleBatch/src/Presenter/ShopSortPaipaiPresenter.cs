/*
 * Runs the batch dialog that assigns shop custom categories to several items. BatchItem asks the
 * service for the item rows and their shop ID, fills the view, loads that shop's categories and
 * then shows the dialog. The view calls back through the presenter reference set in the
 * constructor. Preview only rebuilds the displayed rows with the joined category names. Save asks
 * for confirmation, hands the whole view entity to the service, closes the view and raises
 * SaveEnd. Both preview and save stop with a prompt when no category is selected.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    /// <summary>
    /// 拍拍店铺自定义分类批量界面控制器
    /// </summary>
    internal class ShopSortPaipaiPresenter : 
        CommonBasePresenter, IShopSortPaipaiPresenter
    {
        #region Member

        /// <summary>
        /// 拍拍店铺自定义分类批量服务
        /// </summary>
        private IShopSortPaipaiService _shopSortPaipaiService;

        /// <summary>
        /// 拍拍店铺自定义分类批量界面
        /// </summary>
        private IShopSortPaipaiView _shopSortPaipaiView;
        #endregion

        #region Construt

        /// <summary>
        /// 拍拍店铺自定义分类批量界面控制器构造器
        /// </summary>
        /// <param name="shopSortPaipaiService">拍拍店铺自定义分类批量服务</param>
        /// <param name="shopSortPaipaiView">拍拍店铺自定义分类批量界面</param>
        public ShopSortPaipaiPresenter(IShopSortPaipaiService shopSortPaipaiService,
            IShopSortPaipaiView shopSortPaipaiView)
        {
            // The service is registered with the base presenter before the view is wired. The view
            // then receives a back-reference so its handlers can reach these methods.
            _shopSortPaipaiService = shopSortPaipaiService;
            RegisterService(_shopSortPaipaiService);//注册服务
            _shopSortPaipaiView = shopSortPaipaiView;
            _shopSortPaipaiView.ShopSortPaipaiPresenter = this;
        }

        #endregion

        #region 实现IShopSortPaipaiPresenter

        /// <summary>
        /// 预览修改结果
        /// </summary>
        /// <param name="viewEntity">拍拍店铺自定义分类批量视图实体</param>
        public void OnPreviewChange(ShopSortPaipaiViewEntity viewEntity)
        {
            //1.验证自定义分类显示正确性
            if (viewEntity == null
                || viewEntity.SysShopSortList == null
                || viewEntity.SysShopSortList.Count <= 0)
            {
                // With an empty selection the method returns after prompting, so no rows are
                // rebuilt and the grid keeps whatever it showed before.
                _shopSortPaipaiView.ShowChangeResult("请选择自定义分类");
                return;
            }

            //2.获取当前分类
            IList<BatchItemViewEntity> viewEntityList
                = new List<BatchItemViewEntity>();
            BatchItemViewEntity viewEntityItem = null;
            string wSortName = string.Empty;
            StringBuilder builder = new StringBuilder();
            if (viewEntity != null && viewEntity.SysShopSortList != null)
            {
                foreach (Sys_shopSort sort in viewEntity.SysShopSortList)
                {
                    // A comma follows a name only when that category's Id is positive, and TrimEnd
                    // drops any trailing commas. For A (Id 3) and B (Id 5) the builder holds
                    // "A,B," and wSortName becomes "A,B".
                    builder.Append(sort.Sortname);
                    if (sort.Id > 0)
                    {
                        builder.Append(",");
                    }
                }

                wSortName = builder.ToString().TrimEnd(',');
                //3.显示在批量修改预览
                if (viewEntity.SourceViewEntityList != null)
                {
                    foreach (BatchItemViewEntity iViewEntity in viewEntity.SourceViewEntityList)
                    {
                        // Each row is a new object holding the item's ID, name and current value,
                        // with the joined names as its edited value. The source list is therefore
                        // left unchanged by a preview.
                        viewEntityItem = new BatchItemViewEntity();
                        viewEntityItem.ItemId = iViewEntity.ItemId;
                        viewEntityItem.ItemName = iViewEntity.ItemName;
                        viewEntityItem.CurrentValue = iViewEntity.CurrentValue;
                        viewEntityItem.EditedValue = wSortName;
                        viewEntityList.Add(viewEntityItem);
                    }

                    // The view receives the rebuilt rows and its message is cleared. When
                    // SourceViewEntityList is null, neither call happens and the old message
                    // stays.
                    _shopSortPaipaiView.UpdateView(viewEntityList);
                    _shopSortPaipaiView.ShowChangeResult("");
                }   
            }
        }

        /// <summary>
        /// 重新批量修改
        /// </summary>
        public void OnResetChange()
        {
            _shopSortPaipaiView.ResetChange();
        }

        /// <summary>
        /// 保存修改结果
        /// </summary>
        /// <param name="viewEntity">拍拍店铺自定义分类批量视图实体</param>
        public void OnSaveChange(ShopSortPaipaiViewEntity viewEntity)
        {
            if (viewEntity == null ||
                viewEntity.SysShopSortList == null
                || viewEntity.SysShopSortList.Count <= 0)
            {
                _shopSortPaipaiView.ShowChangeResult("请选择自定义分类");
                return;
            }
            //1.弹出是否执行修改
            DialogResult wDialogResult
                = _shopSortPaipaiView.BesureMsgBox("您确定要批量修改自定义分类？");
            // Only Cancel stops here; any other dialog result goes on to save.
            if (wDialogResult.Equals(DialogResult.Cancel))
            {
                return;
            }
            //2.保存修改
            _shopSortPaipaiService.SaveChange(viewEntity);
            //3.关闭界面
            _shopSortPaipaiView.CloseView();
            //4.通知批量修改已经成功
            if (SaveEnd != null)
            {
                // Listeners are told only after the service call has returned and the view is
                // closed. The enum value tells them which batch edit finished.
                SaveEnd(BatchEditTypeEnum.BatchEdit_ShopSort_Paipai);
            }
        }

        /// <summary>
        /// 取消批量修改系统自定义分类
        /// </summary>
        public void OnCloseView()
        {
            _shopSortPaipaiView.CloseView();
        }

        /// <summary>
        /// 商品批量入口
        /// </summary>
        /// <param name="itemIdList">商品编号集合</param>
        /// <param name="editValue">编辑值</param>
        public void BatchItem(IList<int> itemIdList, string editValue)
        {
            // A null or empty ID list returns before any service call, so no dialog is shown.
            if (itemIdList == null || itemIdList.Count <= 0)
            {
                return;
            }

            //2.调用批量服务
            int shopId = 0;
            // shopId comes back through the out parameter. It sets up the view and also decides
            // which shop's categories are loaded below.
            IList<BatchItemViewEntity> list
                = _shopSortPaipaiService.GetSourceViewEntityList(itemIdList, out shopId);
            //3.更新批量界面
            _shopSortPaipaiView.IntialView(list,shopId);
            //4.更新自定义分类
            IList<Sys_shopSort> shopSortList = ToolServer.ShopData.GetShopSortsByShopId(shopId);
            // Showing comes last, so the dialog opens with its rows and category list already
            // filled.
            _shopSortPaipaiView.LoadShopSort(shopSortList);
            _shopSortPaipaiView.ShowView();
        }

        /// <summary>
        /// 保存操作结束事件
        /// </summary>
        public event SaveEndEventHandle SaveEnd;

        #endregion
    }
}
