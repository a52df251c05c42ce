/*
 * Presenter for the batch edit that sets one validity-period value on many Taobao items. BatchItem
 * fetches the item rows and the selectable periods, fills the view and shows it. OnPreviewChange
 * writes the chosen period's display name into a copied row list, and OnSaveChange hands the view
 * entity to the service, closes the view and raises SaveEnd. The constructor links presenter and
 * view both ways, so the view calls back into the On* methods. OnPreviewChange and OnSaveChange
 * reject input that has no period or no rows in the same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    class ValidDateTaobaoPresenter : CommonBasePresenter, IValidDateTaobaoPresenter
    {
        #region consturctor
        /// <summary>
        /// Initializes a new instance of the <see cref="ValidDateTaobaoPresenter"/> class.
        /// </summary>
        /// <param name="validDateTaobaoService">Valid date operate service</param>
        /// <param name="validDateTaobaoView">Valid date view</param>
        public ValidDateTaobaoPresenter(IValidDateTaobaoService validDateTaobaoService, IValidDateTaobaoView validDateTaobaoView) : base()
        {
            _validDateTaobaoService = validDateTaobaoService;
            // Gives the service to the base presenter as well as keeping it in the field below.
            RegisterService(_validDateTaobaoService);
            _validDateTaobaoView = validDateTaobaoView;
            // The view uses this back-reference to route user actions to this presenter; without
            // it the On* handlers would never be reached.
            _validDateTaobaoView.ValidDateTaobaoPresenter = this;
        }
        #endregion

        #region implement interface
        /// <summary>
        /// 预览
        /// </summary>
        /// <param name="viewEntity"></param>
        public void OnPreviewChange(ValidDateTaobaoViewEntity viewEntity)
        {
            // A null entity, an empty ValidDateValue, or a null or empty row list only shows the
            // prompt and leaves the grid as it was.
            if (viewEntity == null || string.IsNullOrEmpty(viewEntity.ValidDateValue) || viewEntity.SourceViewEntityList == null || viewEntity.SourceViewEntityList.Count <= 0)
            {
                _validDateTaobaoView.ShowChangeResult("请选择有效期");
                return;
            }
            //update list
            IList<BatchItemViewEntity> editList = new List<BatchItemViewEntity>();
            BatchItemViewEntity tempView = null;
            // Looked up once before the loop: the name of the selected "yxq" item under the
            // Batch_Taobao enum, which is written to every row.
            string priceStr = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetEnumItemName(DataConvert.ToInt(SysEnum.Batch_Taobao), "yxq", viewEntity.ValidDateValue);
            foreach (var item in viewEntity.SourceViewEntityList)
            {
                // Builds a new row for each source item, copying id, name and current value, so
                // the rows in the view entity are only read here.
                tempView = new BatchItemViewEntity();
                tempView.ItemId = item.ItemId;
                tempView.ItemName = item.ItemName;
                tempView.CurrentValue = item.CurrentValue;
                tempView.EditedValue = priceStr;
                editList.Add(tempView);
            }
            _validDateTaobaoView.UpdateView(editList);
            // An empty message clears any prompt left from an earlier rejected attempt.
            _validDateTaobaoView.ShowChangeResult(string.Empty);
        }

        /// <summary>
        /// 重置
        /// </summary>
        public void OnResetChange()
        {
            _validDateTaobaoView.ResetChange();
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="viewEntity"></param>
        public void OnSaveChange(ValidDateTaobaoViewEntity viewEntity)
        {
            if (viewEntity == null || string.IsNullOrEmpty(viewEntity.ValidDateValue) || viewEntity.SourceViewEntityList == null || viewEntity.SourceViewEntityList.Count <= 0)
            {
                _validDateTaobaoView.ShowChangeResult("请选择有效期");
                return;
            }

            // The service gets the view entity as passed in; the preview rows built in
            // OnPreviewChange are not handed over.
            _validDateTaobaoService.SaveChange(viewEntity);
            _validDateTaobaoView.CloseView();
            // SaveEnd is raised only after a save that passed the guard; the null check covers the
            // case where nothing has subscribed.
            if (this.SaveEnd != null)
            {
                this.SaveEnd(BatchEditTypeEnum.BatchEdit_ValidDate_Taobao);
            }
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        public void OnCloseView()
        {
            _validDateTaobaoView.CloseView();
        }
        /// <summary>
        /// 初始化窗体
        /// </summary>
        /// <param name="itemIdList">商品编码List</param>
        /// <param name="editValue"></param>
        public void BatchItem(IList<int> itemIdList, string editValue)
        {
            // Null or empty ids return before the view is filled or shown.
            if (itemIdList == null || itemIdList.Count <= 0)
            {
                return;
            }
            IList<BatchItemViewEntity> list = _validDateTaobaoService.GetSourceViewEntityList(itemIdList);
            _validDateTaobaoView.IntialView(list);
            // The period choices are read under enum code 1 with the key "yxq".
            IList<Sys_sysEnumItem> timeList = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetEnumItemByCode(1, "yxq");
            _validDateTaobaoView.LoadValidDate(timeList);
            _validDateTaobaoView.ShowView();
        }
        #endregion

        #region IValidDateTaobaoPresenter 成员

        /// <summary>
        /// Save End
        /// </summary>
        public event SaveEndEventHandle SaveEnd;

        #endregion
        #region member variable
        private IValidDateTaobaoService _validDateTaobaoService;

        private IValidDateTaobaoView _validDateTaobaoView;

        #endregion

    }
}
