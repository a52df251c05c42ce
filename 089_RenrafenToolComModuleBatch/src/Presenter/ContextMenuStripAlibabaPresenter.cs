/*
 * Connects the Alibaba batch-edit context menu to its listeners. The constructor links the view
 * back to this presenter. OnInitializeItems passes the edit type list to the view so it can set
 * which items are visible. A menu click is forwarded through ClickBatchEdit with the entity the
 * view supplies.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    /// <summary>
    /// 阿里巴巴：批量编辑右键菜单的presenter
    /// </summary>
    internal class ContextMenuStripAlibabaPresenter : CommonBasePresenter, IContextMenuStripPresenter
    {
        private IContextMenuStripAlibabaView _contextMenuStripAlibabaView;

        public ContextMenuStripAlibabaPresenter(IContextMenuStripAlibabaView contextMenuStripAlibabaView)
        {
            _contextMenuStripAlibabaView = contextMenuStripAlibabaView;
            _contextMenuStripAlibabaView.ContextMenuStripPresenter = this;
        }

        #region IContextMenuStripPresenter 成员

        public ContextMenuStrip ContextMenuStripView
        {
            // The as cast yields null when the view object is not a ContextMenuStrip.
            get { return _contextMenuStripAlibabaView as ContextMenuStrip; }
        }

        public event ClickBatchEditEventHandle ClickBatchEdit;

        public void OnInitializeItems(IList<int> batchEditTypeList)
        {
            _contextMenuStripAlibabaView.InitializeItemsVisible(batchEditTypeList);
        }

        public void OnClickBatchEdit(BatchEditViewEntity viewEntity)
        {
            // With no subscriber the click is dropped without any effect.
            if (ClickBatchEdit != null)
            {
                ClickBatchEdit(viewEntity);
            }
        }

        #endregion
    }
}
