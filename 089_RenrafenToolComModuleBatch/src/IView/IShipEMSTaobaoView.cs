using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// <summary>
    /// --Description  : EMS快递运费的界面接口
    /// </summary>
    interface IShipEMSTaobaoView : IViewBase
    {
        /// <summary>
        /// EMS快递运费界面的表示器
        /// </summary>
        IShipEMSTaobaoPresenter ShipEMSTaobaoPresenter { get; set; }

        /// <summary>
        /// 界面初始化
        /// </summary>
        void InitView(String promptMsg);

        /// <summary>
        /// 刷新界面的列表
        /// </summary>
        void RrefreshList(IList<BatchItemViewEntity> list);

        /// <summary>
        /// 当此界面出现错误时，用此函数来显示错误的内容
        /// </summary>
        void ShowError(String errorMsg);

        /// <summary>
        /// 设置控件的值
        /// </summary>
        void SetControlsValue();

        /// <summary>
        /// 设置控件的编辑状态
        /// </summary>
        void SetControlsEnable(bool isNewPriceEnable);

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

        /// <summary>
        /// 选择窗口
        /// </summary>
        /// <param name="msg">选择信息</param>
        /// <returns>DialogResult</returns>
        DialogResult ShowChooseMsgBox(string msg);
    }
}
