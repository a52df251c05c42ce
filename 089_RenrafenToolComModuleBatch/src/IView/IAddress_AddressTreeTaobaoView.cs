/*
 * Declares the Taobao address tree view, which uses the same IAddressTaobaoPresenter type as the
 * main Taobao shipping view.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.Batch.IPresenter;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// <summary>
    /// 淘宝：源商品运送方式的视图
    /// </summary>
    internal interface IAddress_AddressTreeTaobaoView : IViewBase
    {
        IAddressTaobaoPresenter AddressTaobaoPresenter { get; set; }

        /// <summary>
        /// Parent and child address records arrive as two separate lists.
        /// </summary>
        void InitView(IList<Sys_sysAddress> parentlist, IList<Sys_sysAddress> childlist);

        void CloseView();
    }
}
