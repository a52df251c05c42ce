using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// <summary>
    /// Window contract for bulk editing weight or size. Unlike the shipping views it has no
    /// SetControlsEnable or ShowChooseMsgBox, and SetTextValue takes the place of SetControlsValue.
    /// </summary>
    interface IWeightOrSizeTaobaoView : IViewBase
    {
        /// <summary>
        /// The presenter is attached through this property, so it must be set before the view
        /// raises any user action.
        /// </summary>
        IWeightOrSizeTaobaoPresenter WeightOrSizeTaobaoPresenter { get; set; }

        /// <summary>
        /// 关闭界面
        /// </summary>
        void CloseView();

        /// <summary>
        /// 刷新界面列表
        /// </summary>
        void RrefreshList(IList<BatchItemViewEntity> list);

        /// <summary>
        /// 初始化控件的值
        /// </summary>
        void SetTextValue();

        /// <summary>
        /// 当此界面出现错误时，用此函数来显示错误的内容
        /// </summary>
        void ShowError(String errorMsg);

        /// <summary>
        /// 初始化适配界面
        /// </summary>
        void InitView(string promptMsg);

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
