/*
 * InitializeView must run before anything else. It maps the system ID to a SysEnum, enables the
 * button to match, resolves the menu presenter registered under that system's name, subscribes to
 * its click event, fills its items and then decides whether the button is visible. When a menu
 * item fires, the owner supplies the selected item IDs through GetSelectedItemIdList. The
 * presenter registered under the edit type's name receives them, and its SaveEnd is passed on
 * through this presenter's own SaveEnd.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    /// <summary>
    /// 顶部工具栏中 批量编辑按钮 的presenter：按所属系统取得右键菜单，
    /// 菜单项被点击时取得选中的商品，交给该修改项的presenter处理。
    /// </summary>
    internal class BatchEditPresenter : CommonBasePresenter, IBatchEditPresenter
    {
        /// <summary>
        /// 批量编辑按钮
        /// </summary>
        private IBatchEditView _batchEditView;

        /// <summary>
        /// 当前系统的菜单presenter；系统不支持批量编辑时为null
        /// </summary>
        private IContextMenuStripPresenter _contextMenuStripPresenter;

        /// <summary>
        /// 按钮是否显示
        /// </summary>
        private bool _visible;

        public BatchEditPresenter(IBatchEditView batchEditView)
        {
            _batchEditView = batchEditView;
            _batchEditView.BatchEditPresenter = this;
        }

        #region IBatchEditPresenter 成员

        public ToolStripDropDownButton BatchEditView
        {
            // The as cast gives null when the view is not a ToolStripDropDownButton.
            get { return _batchEditView as ToolStripDropDownButton; }
        }

        /// <summary>
        /// 初始化视图
        /// </summary>
        /// <param name="sysId">所属系统 (SysEnum的值)</param>
        /// <param name="batchEditTypeList">可用的批量编辑类型 (BatchEditTypeEnum的值)</param>
        public void InitializeView(int sysId, IList<int> batchEditTypeList)
        {
            SysEnum sysEnum = SysEnumGetter.GetSysEnum(sysId);
            _batchEditView.ChangeViewEnabled(sysEnum);

            // Reset first, so that an unsupported system does not keep a menu from an earlier
            // call.
            _contextMenuStripPresenter = null;
            if (sysEnum != SysEnum.None)
            {
                // 右键菜单按SysEnum的名称注册
                _contextMenuStripPresenter = ObjectGetter.GetPresenterByName<IContextMenuStripPresenter>(sysEnum.ToString());
            }
            if (_contextMenuStripPresenter != null)
            {
                // The tool code is passed down before the menu builds its items.
                _contextMenuStripPresenter.ToolCode = ToolCode;
                _contextMenuStripPresenter.ClickBatchEdit += OnClickBatchEdit;
                _contextMenuStripPresenter.OnInitializeItems(batchEditTypeList);
            }

            // The button is visible only when a menu exists and at least one edit type was given;
            // for example, a supported system with an empty type list hides the button.
            _visible = _contextMenuStripPresenter != null && batchEditTypeList != null && batchEditTypeList.Count > 0;
            _batchEditView.ChangeViewVisible(_visible);
        }

        /// <summary>
        /// 点击批量编辑按钮：弹出菜单
        /// </summary>
        public void OnClick()
        {
            // Before InitializeView, or for an unsupported system, a click does nothing.
            if (_contextMenuStripPresenter == null)
            {
                return;
            }
            _batchEditView.LoadDropDown(_contextMenuStripPresenter.ContextMenuStripView);
        }

        public event GetSelectedItemIdListEventHandle GetSelectedItemIdList;

        public event SaveEndEventHandle SaveEnd;

        public bool GetVisible()
        {
            return _visible;
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 菜单项被点击：取得选中的商品，交给该修改项的presenter
        /// </summary>
        private void OnClickBatchEdit(BatchEditViewEntity viewEntity)
        {
            // Nothing happens unless the owner has subscribed GetSelectedItemIdList to supply the
            // selection.
            if (viewEntity == null || GetSelectedItemIdList == null)
            {
                return;
            }
            IList<int> itemIds = GetSelectedItemIdList();
            if (itemIds == null || itemIds.Count <= 0)
            {
                return;
            }

            // 每个修改项的presenter以其BatchEditTypeEnum成员的名称注册，名称各不相同
            IBatchItemPresenter batchItemPresenter = ObjectGetter.Container.Resolve(viewEntity.BatchEditType.ToString()) as IBatchItemPresenter;
            // If the registered object is missing or not an IBatchItemPresenter, the cast yields
            // null and the click is dropped.
            if (batchItemPresenter == null)
            {
                return;
            }
            // The tool code and the SaveEnd relay are set before BatchItem because some
            // presenters, such as the auto-publish ones, save and raise SaveEnd inside BatchItem
            // itself.
            batchItemPresenter.ToolCode = ToolCode;
            batchItemPresenter.SaveEnd += OnSaveEnd;
            batchItemPresenter.BatchItem(itemIds, viewEntity.EditValue);
        }

        private void OnSaveEnd(BatchEditTypeEnum batchEditType)
        {
            if (SaveEnd != null)
            {
                // Passes the edit type on unchanged to this presenter's subscribers.
                SaveEnd(batchEditType);
            }
        }

        #endregion
    }
}
