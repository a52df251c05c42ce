using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// <summary>
    /// --Description  : 销售方式设置的接口
    /// </summary>
    interface ISellTypeTaobaoView : IViewBase
    {
        /// <summary>
        /// 销售方式设置的表示器
        /// </summary>
        ISellTypeTaobaoPresenter SellTypeTaobaoPresenter { get; set; }

        /// <summary>
        /// 初始化界面
        /// </summary>
        void InitView(String promptMsg, IList<Sys_sysEnumItem> list);

        /// <summary>
        /// 刷新界面的列表
        /// </summary>
        void RrefreshList(IList<BatchItemViewEntity> list);

        /// <summary>
        /// 设置价格的设置状态
        /// </summary>
        void SetPriceRiceEnable(bool isEnable);

        /// <summary>
        /// 设置销售方式的值
        /// </summary>
        void SetComboxValue();

        /// <summary>
        /// 当此界面出现错误时，用此函数来显示错误的内容
        /// </summary>
        void ShowError(String errorMsg);

        /// <summary>
        /// 关闭页面
        /// </summary>
        void CloseView();

        /// <summary>
        /// 询问窗口
        /// </summary>
        /// <param name="msg">询问信息</param>
        /// <returns>DialogResult</returns>
        DialogResult ShowBesureMsgBox(String msg);

        /// <summary>
        /// 显示提示信息
        /// </summary>
        /// <param name="msg">提示信息</param>
        void ShowMsgBox(String msg);
    }
}
