using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    /// <summary>
    /// 声明一个委托
    /// 当点击子菜单上的按钮，通知实体获取 所选中的itemId 列表
    /// </summary>
    public delegate IList<int> GetSelectedItemIdListEventHandle();

    /// <summary>
    /// 顶部工具栏中 批量编辑按钮 的presenter
    /// </summary>
    public interface IBatchEditPresenter : ICommonPresenterBase
    {
        /// <summary>
        /// 获取视图
        /// </summary>
        ToolStripDropDownButton BatchEditView { get; }

        /// <summary>
        /// 初始化视图
        /// </summary>
        /// <param name="sysId">类目 Sp_item.SysSortID</param>
        void InitializeView(int sysId, IList<int> batchEditTypeList);

        /// <summary>
        /// 点击 子菜单 上的 批量编辑 按钮
        /// </summary>
        void OnClick();

        /// <summary>
        /// 获取 所选中的itemId 列表 的 事件处理
        /// </summary>
        event GetSelectedItemIdListEventHandle GetSelectedItemIdList;

        /// <summary> 完成保存/刷新 事件 </summary>
        event SaveEndEventHandle SaveEnd;

        /// <summary>
        /// 获取批量编辑 按钮 是否选中
        /// </summary>
        /// <returns>true 展开，false 折叠</returns>
        bool GetVisible();
    }
}
