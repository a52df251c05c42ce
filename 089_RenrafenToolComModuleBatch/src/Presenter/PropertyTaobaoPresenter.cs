/*
 * Drives the Taobao per-category property editor in the same pattern as the Paipai one. BatchItem
 * lists the categories of the selected items, and choosing one loads its properties and values
 * from ProductData into the view. Combo and checkbox handlers rebuild the child controls that
 * depend on a selection. Saving stores the current category through the service, moves to the next
 * row and raises SaveEnd each time. _sortId remembers the loaded category for OnHelp.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    /// <summary>
    /// 淘宝批量修改商品属性（按类目）
    /// </summary>
    internal class PropertyTaobaoPresenter : CommonBasePresenter, IPropertyTaobaoPresenter
    {
        private IPropertyTaobaoService _propertyTaobaoService;
        private IPropertyTaobaoView _propertyTaobaoView;

        /// <summary>
        /// 当前选中的类目
        /// </summary>
        private int _sortId;

        public PropertyTaobaoPresenter(IPropertyTaobaoService propertyTaobaoService, IPropertyTaobaoView propertyTaobaoView)
        {
            // Registering with the base presenter and then setting the view's presenter property
            // routes the view's events to this instance.
            _propertyTaobaoService = propertyTaobaoService;
            RegisterService(_propertyTaobaoService);
            _propertyTaobaoView = propertyTaobaoView;
            _propertyTaobaoView.PropertyTaobaoPresenter = this;
        }

        #region IPropertyTaobaoPresenter 成员

        /// <summary>
        /// 查看类目下的商品
        /// </summary>
        public void OnViewItemList(string sortName, IList<int> itemIdList)
        {
            // The service maps the ids to item names, which a separately resolved list view shows
            // under the category name.
            IList<string> nameList = _propertyTaobaoService.GetItemNames(itemIdList);
            var itemListView = ObjectGetter.GetView<IProperty_ViewItemListTaobaoView>();
            itemListView.ShowView(sortName, nameList);
        }

        /// <summary>
        /// 打开当前类目的属性说明
        /// </summary>
        public void OnHelp()
        {
            // No help is opened until a positive category has been loaded by InitProperty.
            if (_sortId <= 0)
            {
                return;
            }
            _propertyTaobaoView.ShowHelpPage(ToolServer.ProductData.GetSortPropertyUrl(_sortId, PropertyTypeEnum.Taobao));
        }

        public void OnSortSelectedChanged(int sortId)
        {
            // Only 0 returns early here; any other non-positive id is stopped inside InitProperty.
            if (sortId == 0)
            {
                return;
            }
            InitProperty(sortId);
        }

        /// <summary>
        /// 下拉框选择：重建其子属性
        /// </summary>
        public void OnCmbSelectedChanged(ComboBox comboBox)
        {
            // The old child controls of this combo box are removed first, so attaching builds them
            // again for the newly selected value without duplicates.
            _propertyTaobaoView.RemoveChildControl(comboBox);
            _propertyTaobaoView.AttachChildControl(comboBox);
        }

        public void OnChkHasChildPropertyCheckedChanged(CheckEdit checkBox)
        {
            // A checked box calls ChangeCheckState with true. Removal and reattachment of its
            // children happen whether it was checked or unchecked.
            if (checkBox.Checked)
            {
                _propertyTaobaoView.ChangeCheckState(checkBox, true);
            }
            _propertyTaobaoView.RemoveChildControl(checkBox);
            _propertyTaobaoView.AttachChildControl(checkBox);
        }

        public void OnChkNoChildPropertyCheckedChanged(CheckEdit checkBox)
        {
            // Only the check state is updated; unlike the has-child handler, no controls are
            // rebuilt.
            if (checkBox.Checked)
            {
                _propertyTaobaoView.ChangeCheckState(checkBox, true);
            }
        }

        /// <summary>
        /// "不打算修改"被选中：清除其它选择
        /// </summary>
        public void OnClearSelectCheckedChanged(CheckEdit checkBox)
        {
            if (checkBox.Checked)
            {
                // Here false is passed, the opposite of the other check handlers, and the children
                // are then rebuilt as for a has-child box.
                _propertyTaobaoView.ChangeCheckState(checkBox, false);
            }
            _propertyTaobaoView.RemoveChildControl(checkBox);
            _propertyTaobaoView.AttachChildControl(checkBox);
        }

        public void OnResetChange(int sortId)
        {
            // Reloads the same category's properties, which discards the user's edits for it.
            InitProperty(sortId);
        }

        /// <summary>
        /// 保存当前类目的修改，然后转到下一个类目
        /// </summary>
        public void OnSaveChange()
        {
            PropertyTaobaoViewEntity viewEntity = null;
            // The returned text is an error message and viewEntity is filled through ref. A
            // non-empty message is shown and the service is not called.
            string msg = _propertyTaobaoView.GetPropertyTaobaoViewEntity(ref viewEntity);
            if (string.IsNullOrEmpty(msg))
            {
                _propertyTaobaoService.OnSaveChange(viewEntity);
                // After storing, the current row is marked and the next category is selected. The
                // dialog stays open and SaveEnd fires for each category saved.
                _propertyTaobaoView.ChangeRowColorAndGoNext();
                if (SaveEnd != null)
                {
                    SaveEnd(BatchEditTypeEnum.BatchEdit_Property_Taobao);
                }
            }
            else
            {
                _propertyTaobaoView.ShowMsg(msg);
            }
        }

        public void OnCloseView()
        {
            _propertyTaobaoView.CloseView();
        }

        #endregion

        #region IBatchItemPresenter 成员

        public void BatchItem(IList<int> itemIds, string editValue)
        {
            // A null or empty id list, or a service result with no category rows, leaves the view
            // unshown.
            if (itemIds == null || itemIds.Count <= 0)
            {
                return;
            }
            IList<Property_ListTaobaoViewEntity> viewEntityList = _propertyTaobaoService.GetSourceViewEntityList(itemIds);
            if (viewEntityList == null || viewEntityList.Count <= 0)
            {
                return;
            }
            _propertyTaobaoView.IntialView(viewEntityList);
            _propertyTaobaoView.ShowView();
        }

        public event SaveEndEventHandle SaveEnd;

        #endregion

        /// <summary>
        /// 初始化类目的属性
        /// </summary>
        private void InitProperty(int sortId)
        {
            if (sortId <= 0)
            {
                return;
            }
            // The category id is stored before the lookup, so a null table leaves the old controls
            // in place while help already refers to the new id.
            _sortId = sortId;
            DataTable propertyDt = ToolServer.ProductData.GetPropertyDtBySortId(sortId);
            DataTable propertyValueDt = ToolServer.ProductData.GetPropertyValueDtBySortId(sortId);
            if (propertyDt == null || propertyValueDt == null)
            {
                return;
            }
            _propertyTaobaoView.InitProperty(sortId, propertyDt, propertyValueDt);
        }
    }
}
