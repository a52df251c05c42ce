/*
 * Declares the print tool's start-page contract. It exposes the waybill list control and holds
 * settable references to the data, entry, edit, batch-edit and print presenters. StartPrint
 * returns, through its out list, the orders whose recipient details are incomplete, so a caller
 * can send them to EditOrderInfo or BatchModifyInfo before printing them.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Renrafen.Tool.Print.IPresenter
{
    /// <summary>
    /// 首页（运单列表）Presenter
    /// </summary>
    public interface IStartPagePresenter
    {
        /// <summary>
        /// 首页UserControl
        /// </summary>
        UserControl ChooseItemView { get; }

        /// <summary>
        /// The entry and edit presenter interfaces declare a property of this same type.
        /// </summary>
        IDataOperatePresenter DataOperatePresenter { get; set; }

        IEntryPrintDataPresenter EntryPrintDataPresenter { get; set; }

        IEditPrintDataPresenter EditPrintDataPresenter { get; set; }

        IBatchEditPrintDataPresenter BatchEditPrintDataPresenter { get; set; }

        /// <summary>
        /// Like the four presenters above, this one is supplied from outside through its setter.
        /// </summary>
        IPrintPresenter PrintPresenter { get; set; }

        /// <summary>
        /// 显示运单列表
        /// </summary>
        void Start();

        /// <summary>
        /// 开始录入运单
        /// </summary>
        void StartEntry();

        /// <summary>
        /// 编辑修改运单信息
        /// </summary>
        void EditOrderInfo(int orderId);

        /// <summary>
        /// 批量修改运单信息，batchModifySite为批量修改的类型（linkBatchSendName、linkBatchNote、linkBatchOrderInfo）
        /// </summary>
        void BatchModifyInfo(IList<int> orderIdList, string batchModifySite);

        /// <summary>
        /// 开始打印，needOrderIdList为收件人信息不全、需要先编辑的运单
        /// </summary>
        void StartPrint(IList<int> orderIdList, out IList<int> needOrderIdList);

        /// <summary>
        /// 重新开始
        /// </summary>
        void ReStart();
    }
}
