using System;
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;


namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// --Description  : 创建拍拍系统类别的界面接口
    
    interface ISysSortPaipaiView:IViewBase 
    { 
        /// <summary>
        /// 创建系统类别的表示器
        /// </summary>
        ISysSortPaipaiPresenter SysSortPaipaiPresenter { get; set; }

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
        /// 显示修改的结果
        /// </summary>
        void ShowChangeResult(String errorInfo);

        /// <summary>
        /// 刷新界面
        /// </summary>
        void UpdateView(IList<BatchItemViewEntity> items);

        /// <summary>
        /// 恢复修改之前界面的状态
        /// </summary>
        void ResetChange();

        /// <summary>
        /// 显示新创建的用户分类
        /// </summary>
        void ShowNewSysSort(Sys_sysSort sysSysSort);
        /// <summary>
        /// Closes this window. This contract has no question or message box at all, so every
        /// outcome the presenter reports must go through ShowChangeResult.
        /// </summary>
        void CloseView();
    }
}
