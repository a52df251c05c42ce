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
    /// --Description  : 右键--批量修改物流的方式、模板 的接口类
    /// </summary>
    interface IShipWayPaipaiView : IViewBase
    {
        /// <summary>
        /// 物流方式、模板的表示器
        /// </summary>
        IShipWayPaipaiPresenter ShipWayPaipaiPresenter { get; set; }
        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <param name="promptMsg">显示提示信息</param>
        /// <param name="listShipWay">物流方式枚举列表</param>
        /// <param name="listShipTpl">物流模板列表</param>
        void InitView(String promptMsg, IList<Sys_sysEnumItem> listShipWay,IList<Sys_shopShip> listShipTpl); 
        /// <summary>
        /// 刷新界面的列表
        /// </summary>
        /// <param name="list">刷新列表</param>
        void RrefreshList(IList<BatchItemViewEntity> list); 
        /// <summary>
        /// 当此界面出现错误时，用此函数来显示错误的内容
        /// </summary>
        /// <param name="errorMsg">错误信息</param>
        void ShowError(String errorMsg);
        /// <summary>
        /// 设置物流选择的值
        /// </summary>
        void SetCobShipWayValue();
        /// <summary>
        /// 设置运费承担的方式
        /// </summary>
        void SetVisibleForBuyer(bool isVisible);
        /// <summary>
        /// 设置运费模板
        /// </summary>
        void SetVisibleForShipTpl(bool isVisible);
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
