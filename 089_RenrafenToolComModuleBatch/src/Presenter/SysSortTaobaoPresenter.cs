/*
 * Drives the Taobao category batch-edit dialog. BatchItem loads the selected items through the
 * service and shows the view, and OnChooseSysSort lets the user pick a category. OnPreviewChange
 * fills each row's edited value with the picked category's name, and OnSaveChange hands the view
 * entity to the service, raises SaveEnd and closes the view. The presenter and view hold
 * references to each other, set up in the constructor, and user feedback goes through the view's
 * ShowChangeResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using SbEntity = Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    /// <summary>
    /// 功能描述：设置淘宝元素类目推送Presenter
    /// 创建日期：2013年2月5日
    /// </summary>
    internal class SysSortTaobaoPresenter : CommonBasePresenter, ISysSortTaobaoPresenter
    {
        /// <summary>
        /// 功能描述：内部类目Service
        /// </summary>
        private ISysSortTaobaoService _sysSortTaobaoService;

        /// <summary>
        /// 功能描述：内部类目View
        /// </summary>
        private ISysSortTaobaoView _sysSortTaobaoView;

        /// <summary>
        /// 功能描述：构造函数
        /// 创建日期：2013年2月5日
        /// </summary>
        /// <param name="sysSortTaobaoService">内部类目Service</param>
        /// <param name="sysSortTaobaoView">内部类目View</param>
        public SysSortTaobaoPresenter(ISysSortTaobaoService sysSortTaobaoService, ISysSortTaobaoView sysSortTaobaoView)
        {
            _sysSortTaobaoService = sysSortTaobaoService;
            // The service is registered with the base presenter, and the view receives this
            // presenter through its SysSortTaobaoPresenter property.
            this.RegisterService(_sysSortTaobaoService);

            _sysSortTaobaoView = sysSortTaobaoView;
            _sysSortTaobaoView.SysSortTaobaoPresenter = this;
        }

        /// <summary>
        /// 功能描述：选择内部类目
        /// 创建日期：2013年2月14日
        /// </summary>
        public void OnChooseSysSort()
        {
            int id = ProductData.SelectPrdSort(1);

            // When no category comes back for the chosen id, the view is left unchanged.
            SbEntity.Sys_sysSort sysSort = ProductData.GetSortById(id);
            if (sysSort == null)
            {
                return;
            }

            _sysSortTaobaoView.ShowNewSysSort(sysSort);
        }

        /// <summary>
        /// 功能描述：预览变更
        /// 创建日期：2013年2月14日
        /// </summary>
        public void OnPreviewChange(SysSortTaobaoViewEntity viewEntity)
        {
            if (viewEntity == null || viewEntity.SysSysSort == null)
            {
                // A missing view entity or category shows a prompt instead of a preview.
                _sysSortTaobaoView.ShowChangeResult("请选择类目");
                return;
            }
            // Unlike a missing category, an empty item list returns without any message.
            if (viewEntity.SourceViewEntityList == null || viewEntity.SourceViewEntityList.Count <= 0)
            {
                return;
            }

            IList<BatchItemViewEntity> targetViewEntityList = new List<BatchItemViewEntity>();

            BatchItemViewEntity targetViewEntity = null;

            string newsortname = viewEntity.SysSysSort.Name;
            // Each row is copied into a new entity with the same id, name and current value, with
            // the edited value set to the one category name. Every previewed row therefore shows
            // the same target, and the source list is not modified.
            foreach (BatchItemViewEntity sourceViewEntity in viewEntity.SourceViewEntityList)
            {
                targetViewEntity = new BatchItemViewEntity();
                targetViewEntity.ItemId = sourceViewEntity.ItemId;
                targetViewEntity.ItemName = sourceViewEntity.ItemName;
                targetViewEntity.CurrentValue = sourceViewEntity.CurrentValue;
                targetViewEntity.EditedValue = newsortname;

                targetViewEntityList.Add(targetViewEntity);
            }

            _sysSortTaobaoView.UpdateView(targetViewEntityList);

            // An empty message clears any earlier warning such as the category prompt.
            _sysSortTaobaoView.ShowChangeResult(string.Empty);
        }

        /// <summary>
        /// 功能描述：重置变更
        /// 创建日期：2013年2月14日
        /// </summary>
        public void OnResetChange()
        {
            _sysSortTaobaoView.ResetChange();
        }

        /// <summary>
        /// 功能描述：保存变更
        /// 创建日期：2013年2月14日
        /// </summary>
        public void OnSaveChange(SysSortTaobaoViewEntity viewEntity)
        {
            if (viewEntity == null || viewEntity.SysSysSort == null)
            {
                _sysSortTaobaoView.ShowChangeResult("请选择类目");
                return;
            }
            // SaveEnd fires only after SaveChange returns; if the service throws, neither the
            // event nor CloseView runs. Subscribers receive BatchEdit_Sort_Taobao, which
            // identifies the edit that finished.
            _sysSortTaobaoService.SaveChange(viewEntity);
            // The null check avoids raising an event that has no subscribers.
            if (this.SaveEnd != null)
            {
                this.SaveEnd(BatchEditTypeEnum.BatchEdit_Sort_Taobao);
            }
            _sysSortTaobaoView.CloseView();
        }

        /// <summary>
        /// 功能描述：关闭窗体
        /// 创建日期：2013年2月14日
        /// </summary>
        public void OnCloseView()
        {
            _sysSortTaobaoView.CloseView();
        }

        /// <summary>
        /// 功能描述：批量编辑
        /// 创建日期：2013年2月5日
        /// </summary>
        /// <param name="itemIdList">商品编号List</param>
        /// <param name="editValue">编辑值</param>
        public void BatchItem(IList<int> itemIdList, string editValue)
        {
            if (itemIdList == null || itemIdList.Count <= 0)
            {
                return;
            }

            // The dialog is shown only when the service returns at least one row. IntialView must
            // fill it before ShowView displays it.
            IList<BatchItemViewEntity> viewEntityList = _sysSortTaobaoService.GetSourceViewEntityList(itemIdList);
            if (viewEntityList == null || viewEntityList.Count <= 0)
            {
                return;
            }
            _sysSortTaobaoView.IntialView(viewEntityList);

            _sysSortTaobaoView.ShowView();
        }

        /// <summary>
        /// 功能描述：保存结束事件
        /// </summary>
        public event SaveEndEventHandle SaveEnd;
    }
}
