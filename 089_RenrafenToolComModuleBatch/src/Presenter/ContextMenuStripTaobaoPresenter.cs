/*
 * Connects the Taobao batch-edit context menu to its listeners and fills its option submenus. It
 * uses two-entry lists from EnumItemListGetter, which is declared beside the Paipai menu
 * presenter. Visibility is set from the edit type list first, then each option group is filled.
 * Menu clicks are forwarded unchanged through ClickBatchEdit.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    /// <summary>
    /// 淘宝：批量编辑右键菜单的presenter
    /// </summary>
    internal class ContextMenuStripTaobaoPresenter : CommonBasePresenter, IContextMenuStripPresenter
    {
        private IContextMenuStripTaobaoView _contextMenuStripTaobaoView;

        public ContextMenuStripTaobaoPresenter(IContextMenuStripTaobaoView contextMenuStripTaobaoView)
        {
            _contextMenuStripTaobaoView = contextMenuStripTaobaoView;
            _contextMenuStripTaobaoView.ContextMenuStripPresenter = this;
        }

        #region IContextMenuStripPresenter 成员

        public ContextMenuStrip ContextMenuStripView
        {
            get { return _contextMenuStripTaobaoView as ContextMenuStrip; }
        }

        public event ClickBatchEditEventHandle ClickBatchEdit;

        /// <summary>
        /// 初始化菜单项；"其它"下各项的选项值与淘宝商品编辑(ComModule.Item)保存的值相同
        /// </summary>
        public void OnInitializeItems(IList<int> batchEditTypeList)
        {
            _contextMenuStripTaobaoView.InitializeItemsVisible(batchEditTypeList);
            // 发票、保修：1 有，0 无
            _contextMenuStripTaobaoView.InitializeFP(EnumItemListGetter.GetList("有", "1", "无", "0"));
            _contextMenuStripTaobaoView.InitializeBX(EnumItemListGetter.GetList("有", "1", "无", "0"));
            // 橱窗推荐：2 推荐 (RmdTaobaoService 保存为 true)
            _contextMenuStripTaobaoView.InitializeTJ(EnumItemListGetter.GetList("推荐", "2", "不推荐", "1"));
            _contextMenuStripTaobaoView.InitializeReturn(EnumItemListGetter.GetList("是", "true", "否", "false"));
            _contextMenuStripTaobaoView.InitializeDiscount(EnumItemListGetter.GetList("是", "true", "否", "false"));
        }

        public void OnClickBatchEdit(BatchEditViewEntity viewEntity)
        {
            // With no subscriber the click has no effect.
            if (ClickBatchEdit != null)
            {
                ClickBatchEdit(viewEntity);
            }
        }

        #endregion
    }
}
