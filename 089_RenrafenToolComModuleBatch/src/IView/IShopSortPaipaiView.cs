using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;


namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// --Description  : 逐渐店铺分类的界面接口

    interface IShopSortPaipaiView:IViewBase 
    {
        /// <summary>
        /// 逐渐修改店铺分类的表示器
        /// </summary>
        IShopSortPaipaiPresenter ShopSortPaipaiPresenter { get; set;}

        /// <summary>
        /// 显示界面
        /// </summary>
        void ShowView();

        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <param name="items">在商品列表中所选arryuLis中的数据</param>
        ///<param name="shopId">当前的商店编号</param>
        void IntialView(IList<BatchItemViewEntity> items,int shopId);

        /// <summary>
        /// 加载系统的商店分类
        /// </summary>
        void LoadShopSort(IList<Sys_shopSort> sysShopSortList);

        /// <summary>
        /// 刷新界面的列表
        /// </summary>
        void UpdateView(IList<BatchItemViewEntity> items);

        /// <summary>
        /// 在当前界面中显示修改的改判结果
        /// </summary>
        void ShowChangeResult(String errorInfo);

        /// <summary>
        /// 显示询问窗口
        /// </summary>
        /// <returns>确定取消对话框</returns>
        DialogResult BesureMsgBox(String msg);

        /// <summary>
        /// 改判结束后，恢复界面需要更改的初始值
        /// </summary>
        void ResetChange();
        /// <summary>
        /// Closes this window. Unlike the shipping views, this contract has no ShowMsgBox;
        /// questions go through BesureMsgBox and outcomes through ShowChangeResult, so a presenter
        /// written against the shipping views will not compile against this one.
        /// </summary>
        void CloseView();
    }
}
