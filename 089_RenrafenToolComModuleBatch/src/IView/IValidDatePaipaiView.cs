using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// --Description  : 修改拍拍申明周期的界面接口
    interface IValidDatePaipaiView:IViewBase
    {
        /// <summary>
        /// 修改申明周期的表示器
        /// </summary>
        IValidDatePaipaiPresenter ValidDatePaipaiPresenter { get; set;}

        /// <summary>
        /// 显示界面
        /// </summary>
        void ShowView();

        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <param name="items">在商品列表中所选arryuLis中的数据</param>
        void IntialView(IList<BatchItemViewEntity> items);

        /// <summary>
        /// 加载申明周期的下拉信息
        /// </summary>
        /// <param name="sysSysEnumItem">存储申明周期的枚举值</param>
        void LoadValidDate(IList<Sys_sysEnumItem> sysSysEnumItem);

        /// <summary>
        /// 刷新界面的列表
        /// </summary>
        void UpdateView(IList<BatchItemViewEntity> items);

        /// <summary>
        /// 在当前界面中显示更改的改判结果
        /// </summary>
        void ShowChangeResult(string errorInfo);

        /// <summary>
        /// 改判结束后，恢复界面需要更改的初始值
        /// </summary>
        void ResetChange();
        /// <summary>
        /// Closes this window. Outcomes are shown only through ShowChangeResult here, and the
        /// period choices must be loaded with LoadValidDate before the user can pick one.
        /// </summary>
        void CloseView();
    }
}
