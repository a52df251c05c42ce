/*
 * Runs a batch window for editing item properties. BatchItem collects distinct item ids, asks the
 * service for one view row per item, then fills the view and shows it. The view calls back into
 * the On* handlers through the back-reference set in the constructor. Choosing or resetting a
 * category goes through InitProperty, which loads the property and property-value tables for that
 * category and gives them to the view. OnSaveChange reads the edited entity from the view and
 * either saves it and moves to the next row, or shows the view's validation message.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransSort.Common;
using Renrafen.Tool.ComModule.TransSort.IView;
using Renrafen.Tool.ComModule.TransSort.ViewEntity;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.UploadMoGuJie.Presenter
{
    public class BatchEditPropertyPresenter : IBatchEditPropertyPresenter, IPresenterBase
    {
        private IView.IBatchEditPropertyView _batchEditPropertyView;
        private IBatchEditPropertyService _batchEditService;
        /// <summary>
        /// Sets the view's back-reference to this presenter, so the view's events reach the
        /// handlers below only after this constructor has run.
        /// </summary>
        public BatchEditPropertyPresenter(IView.IBatchEditPropertyView batchEditPropertyView, IBatchEditPropertyService batchEditService)
        {
            _batchEditPropertyView = batchEditPropertyView;
            _batchEditPropertyView.BatchEditPropertyPresenter = this;
            _batchEditService = batchEditService;
        }
        /// <summary>
        /// 批量修改商品属性
        /// </summary>
        /// <param name="SpitemList"></param>
        public void BatchItem(IList<Sp_item> SpitemList)
        {
            // A null or empty list returns before the service is called, so no window opens.
            if (SpitemList == null || SpitemList.Count <= 0)
                return;
            // Keeps each id once, in order of first appearance; for example items with ids 5, 3, 5
            // give the list [5, 3].
            IList<int> itemIdList = new List<int>();
            foreach (Sp_item item in SpitemList)
            {
                if(!itemIdList.Contains(item.Id))
                {
                    itemIdList.Add(item.Id);
                }
            }
            IList<Property_ListMogujieViewEntity> viewEntityList = _batchEditService.GetSourceViewEntityList(itemIdList);
            // When the service finds no rows the window is not shown, so the user never sees an
            // empty editor.
            if (viewEntityList == null || viewEntityList.Count <= 0)
            {
                return;
            }

            // The view is filled before it is shown, so it opens with its rows already in place.
            _batchEditPropertyView.IntialView(viewEntityList);
            _batchEditPropertyView.ShowView();
        }

        /// <summary>
        /// 查看一次有多少种规格
        /// </summary>
        public void OnViewItemList(string sortName,IList<int> itemIdList)
        {
            // Loads the names for the given ids and shows them in a separate list view obtained
            // from ObjectGetter, titled with the category name.
            IList<string> nameList = _batchEditService.GetItemNames(itemIdList);
            var itemListView = ObjectGetter.GetView<IView.IProperty_ViewItemListMogujieView>();
            itemListView.ShowView(sortName, nameList);
        }

        /// <summary>
        /// 选择输入的类目选定属性
        /// </summary>
        public void OnSortSelectedChanged(int sortId)
        {
            // A category id of 0 counts as no selection and leaves the current property controls
            // unchanged.
            if (sortId == 0)
            {
                return;
            }
            InitProperty(sortId);
        }
        /// <summary>
        /// 编辑框选择事件,将控件移至最后
        /// </summary>
        public void OnCmbSelectedChanged(ComboBox comboBox)
        {
            // Removing and then re-attaching the combo box moves it to the end of the view's child
            // controls.
            _batchEditPropertyView.RemoveChildControl(comboBox);
            _batchEditPropertyView.AttachChildControl(comboBox);
        }
        /// <summary>
        /// checbox选择事件,将控件移至最后
        /// </summary>
        public void OnChkHasChildPropertyCheckedChanged(DevExpress.XtraEditors.CheckEdit checkBox)
        {
            // Only a check sets the state; an uncheck changes no state, but the box is still moved
            // to the end below.
            if (checkBox.Checked)
            {
                _batchEditPropertyView.ChangeCheckState(checkBox,true);
            }
            _batchEditPropertyView.RemoveChildControl(checkBox);
            _batchEditPropertyView.AttachChildControl(checkBox);
        }
        /// <summary>
        /// checbox选择事件
        /// </summary>
        public void OnChkNoChildPropertyCheckedChanged(DevExpress.XtraEditors.CheckEdit checkBox)
        {
            // Unlike the handler above, this box keeps its place among the view's child controls.
            if (checkBox.Checked)
            {
                _batchEditPropertyView.ChangeCheckState(checkBox,true);
            }
        }
        /// <summary>
        /// 清楚属性选中状态
        /// </summary>
        public void OnClearSelectCheckedChanged(DevExpress.XtraEditors.CheckEdit checkBox)
        {
            // A checked clear box resets the selection state to false. Either way, the box is then
            // moved to the end.
            if (checkBox.Checked)
            {
                _batchEditPropertyView.ChangeCheckState(checkBox, false);
            }
            _batchEditPropertyView.RemoveChildControl(checkBox);
            _batchEditPropertyView.AttachChildControl(checkBox);
        }
        /// <summary>
        /// 重置属性
        /// </summary>
        public void OnResetChange(int sortId)
        {
            // Goes through the same load as a category change, so the view is rebuilt from freshly
            // loaded tables. InitProperty ignores ids of 0 or below.
            InitProperty(sortId);
        }
        /// <summary>
        /// 保存修改
        /// </summary>
        public void OnSaveChange()
        {
            PropertyMogujieViewEntity viewEntity = null;
            // The view fills viewEntity through the ref parameter and returns a message. An empty
            // or null message means the input is valid.
            string msg = _batchEditPropertyView.GetPropertyTaobaoViewEntity(ref viewEntity);
            if(string.IsNullOrEmpty(msg))
            {
                // The row is saved before the view recolours it and moves on, so a save that
                // throws leaves the current row selected.
                _batchEditService.OnSaveChange(viewEntity);
                _batchEditPropertyView.ChangeRowColorAndGoNext();
            }
            else
            {
                _batchEditPropertyView.ShowMsg(msg);
            }
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        public void OnCloseView()
        {
            _batchEditPropertyView.CloseView();
        }

        /// <summary>
        /// 初始化属性
        /// </summary>
        public void InitProperty(int sortId)
        {
            // Ids of 0 or below are ignored, so there is nothing to load for them.
            if (sortId <= 0)
            {
                return;
            }
            System.Data.DataTable propertyDt = ToolServer.ProductData.GetPropertyDtBySortId(sortId);
            System.Data.DataTable propertyValueDt = ToolServer.ProductData.GetPropertyValueDtBySortId(sortId);
            // The view needs both tables. If either load returns null, the view keeps its current
            // properties.
            if (propertyDt == null || propertyValueDt == null)
            {
                return;
            }
            _batchEditPropertyView.InitProperty(sortId, propertyDt, propertyValueDt);
        }
    }
}
