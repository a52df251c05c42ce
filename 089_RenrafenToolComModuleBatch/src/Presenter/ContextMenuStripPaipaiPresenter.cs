/*
 * Connects the Paipai batch-edit context menu to its listeners and fills its option submenus.
 * OnInitializeItems sets item visibility from the edit type list, then hands each option group a
 * two-entry list built by EnumItemListGetter. Clicks are forwarded unchanged through
 * ClickBatchEdit. The static helper declared here is also used by the Taobao menu presenter.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    /// <summary>
    /// 拍拍：批量编辑右键菜单的presenter
    /// </summary>
    internal class ContextMenuStripPaipaiPresenter : CommonBasePresenter, IContextMenuStripPresenter
    {
        private IContextMenuStripPaipaiView _contextMenuStripPaipaiView;

        public ContextMenuStripPaipaiPresenter(IContextMenuStripPaipaiView contextMenuStripPaipaiView)
        {
            _contextMenuStripPaipaiView = contextMenuStripPaipaiView;
            _contextMenuStripPaipaiView.ContextMenuStripPresenter = this;
        }

        #region IContextMenuStripPresenter 成员

        public ContextMenuStrip ContextMenuStripView
        {
            get { return _contextMenuStripPaipaiView as ContextMenuStrip; }
        }

        public event ClickBatchEditEventHandle ClickBatchEdit;

        /// <summary>
        /// 初始化菜单项；"其它"下各项的选项值与拍拍商品编辑(ComModule.Item)保存的值相同
        /// </summary>
        public void OnInitializeItems(IList<int> batchEditTypeList)
        {
            _contextMenuStripPaipaiView.InitializeItemsVisible(batchEditTypeList);
            // 发票、保修：1 有，2 无
            _contextMenuStripPaipaiView.InitializeFP(EnumItemListGetter.GetList("有", "1", "无", "2"));
            _contextMenuStripPaipaiView.InitializeBX(EnumItemListGetter.GetList("有", "1", "无", "2"));
            // 橱窗推荐：2 推荐 (RmdPaipaiService 保存为 true)
            _contextMenuStripPaipaiView.InitializeTJ(EnumItemListGetter.GetList("推荐", "2", "不推荐", "1"));
            // The last three groups carry the strings "true" and "false" rather than numeric
            // codes.
            _contextMenuStripPaipaiView.InitializeAutoPub(EnumItemListGetter.GetList("是", "true", "否", "false"));
            _contextMenuStripPaipaiView.InitializeReturn(EnumItemListGetter.GetList("是", "true", "否", "false"));
            _contextMenuStripPaipaiView.InitializeXN(EnumItemListGetter.GetList("是", "true", "否", "false"));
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

    /// <summary>
    /// 右键菜单"其它"下的两个选项
    /// </summary>
    internal static class EnumItemListGetter
    {
        /// <summary>
        /// Always returns a new two-element list, with the affirmative entry at index 0 and the
        /// negative at index 1. Arguments are not validated, so null names or values pass straight
        /// into the entries.
        /// </summary>
        public static IList<Sys_sysEnumItem> GetList(string yesName, string yesValue, string noName, string noValue)
        {
            IList<Sys_sysEnumItem> list = new List<Sys_sysEnumItem>();
            list.Add(new Sys_sysEnumItem { Enumitemname = yesName, Value = yesValue });
            list.Add(new Sys_sysEnumItem { Enumitemname = noName, Value = noValue });
            return list;
        }
    }
}
