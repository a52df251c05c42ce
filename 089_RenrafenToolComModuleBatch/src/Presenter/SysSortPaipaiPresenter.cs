/*
 * Drives the dialog that batch-assigns a Paipai product category to a set of products. BatchItem
 * loads the products' current values through the service and shows the view only when rows come
 * back. OnChooseSysSort lets the user pick a category and hands it to the view. A preview then
 * gives every row that category's name as its edited value. A save goes through the service
 * without a confirmation prompt, raises SaveEnd and closes the view.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Autofac;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    internal class SysSortPaipaiPresenter : CommonBasePresenter, ISysSortPaipaiPresenter
    {
        #region 初始化
        /// <summary>
        /// 拍拍控制器接口服务
        /// </summary>
        private ISysSortPaipaiService _sysSortPaipaiService;

        /// <summary>
        /// 拍拍控制器视图
        /// </summary>
        private ISysSortPaipaiView _sysSortPaipaiView;

        /// <summary>
        /// Registers the service with the base presenter and gives the view a reference to this
        /// presenter so its user actions reach the handlers below.
        /// </summary>
        public SysSortPaipaiPresenter(ISysSortPaipaiService sysSortPaipaiService, ISysSortPaipaiView sysSortPaipaiView)
        {
            this._sysSortPaipaiService = sysSortPaipaiService;
            RegisterService(this._sysSortPaipaiService);

            this._sysSortPaipaiView = sysSortPaipaiView;
            this._sysSortPaipaiView.SysSortPaipaiPresenter = this;
        }
        #endregion

        #region 视图事件

        /// <summary>
        /// 选择拍拍类目
        /// </summary>
        public void OnChooseSysSort()
        {
            int sysSortId = ToolServer.ProductData.SelectPrdSort(2);
            // If no category is found for the selected id, the null result ends the call and the
            // view is not updated.
            Sys_sysSort sys_sysSort = ToolServer.ProductData.GetSortById(sysSortId);
            if (sys_sysSort == null)
            {
                return;
            }
            this._sysSortPaipaiView.ShowNewSysSort(sys_sysSort);
        }

        /// <summary>
        /// 图片批量修改
        /// </summary>
        /// <param name="viewEntity"></param>
        public void OnPreviewChange(SysSortPaipaiViewEntity viewEntity)
        {
            // Without a chosen category the view prompts for one; with a category but no source
            // rows the call returns without any message.
            if (viewEntity == null || viewEntity.SysSysSort == null)
            {
                this._sysSortPaipaiView.ShowChangeResult("请选择类目");
                return;
            }
            if (viewEntity.SourceViewEntityList == null || viewEntity.SourceViewEntityList.Count <= 0)
            {
                return;
            }

            IList<BatchItemViewEntity> workingViewEntityList = new List<BatchItemViewEntity>();
            BatchItemViewEntity workingViewEntity = null;
            string sysSortName = viewEntity.SysSysSort.Name;
            // Every row gets the same category name as its edited value, while id, name and
            // current value are copied from the source row.
            foreach (BatchItemViewEntity item in viewEntity.SourceViewEntityList)
            {
                workingViewEntity = new BatchItemViewEntity();
                workingViewEntity.ItemId = item.ItemId;
                workingViewEntity.ItemName = item.ItemName;
                workingViewEntity.CurrentValue = item.CurrentValue;
                workingViewEntity.EditedValue = sysSortName;
                workingViewEntityList.Add(workingViewEntity);
            }

            this._sysSortPaipaiView.UpdateView(workingViewEntityList);
            this._sysSortPaipaiView.ShowChangeResult(string.Empty);
        }

        /// <summary>
        /// 重置
        /// </summary>
        public void OnResetChange()
        {
            this._sysSortPaipaiView.ResetChange();
        }

        /// <summary>
        /// 保存修改
        /// </summary>
        /// <param name="viewEntity"></param>
        public void OnSaveChange(SysSortPaipaiViewEntity viewEntity)
        {
            if (viewEntity == null || viewEntity.SysSysSort == null)
            {
                this._sysSortPaipaiView.ShowChangeResult("请选择类目");
                return;
            }

            // With a category chosen, the save runs at once, with no confirmation step.
            this._sysSortPaipaiService.SaveChange(viewEntity);
            // SaveEnd is raised with the Paipai category edit type before the view is closed.
            if (SaveEnd != null)
            {
                SaveEnd(BatchEditTypeEnum.BatchEdit_Sort_Paipai);
            }
            this._sysSortPaipaiView.CloseView();
        }

        /// <summary>
        /// 关闭批量视图
        /// </summary>
        public void OnCloseView()
        {
            this._sysSortPaipaiView.CloseView();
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
            IList<BatchItemViewEntity> workingViewEntityList = this._sysSortPaipaiService.GetSourceViewEntityList(itemIdList);
            // An empty or null result leaves the view neither initialised nor shown.
            if (workingViewEntityList == null || workingViewEntityList.Count <= 0)
            {
                return;
            }

            this._sysSortPaipaiView.IntialView(workingViewEntityList);
            this._sysSortPaipaiView.ShowView();
        }

        /// <summary>
        /// Raised after each save with the edit type, so listeners can tell which batch edit
        /// finished.
        /// </summary>
        public event SaveEndEventHandle SaveEnd;

        #endregion
    }
}
