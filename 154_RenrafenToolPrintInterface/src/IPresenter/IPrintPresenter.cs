/*
 * Declares the print presenter. StartSetAndPrintOrder opens printing for a set of waybill ids. The
 * other methods load the templates, senders, waybills, template data items and single records that
 * printing needs. Data is reached through the settable DataOperatePresenter.
 */
using System.Collections.Generic;
using Renrafen.Tool.Print.DbEntity;

namespace Renrafen.Tool.Print.IPresenter
{
    /// <summary>
    /// 运单打印Presenter
    /// </summary>
    public interface IPrintPresenter
    {
        IDataOperatePresenter DataOperatePresenter { get; set; }

        /// <summary>
        /// 显示打印设置界面，返回收件人信息不全的运单Id
        /// </summary>
        IList<int> StartSetAndPrintOrder(IList<int> orderIdList);

        IList<Dy_Template> GetDyTempList();

        IList<Dy_receiver> GetDyReceiverList();

        /// <summary>
        /// 获取运单，收件人相同的运单及其Id串（"5,9"）另行返回
        /// </summary>
        IList<Dy_order> GetDyOrderList(IList<int> orderIdList, ref IList<Dy_order> sameDyOrderList, ref IList<string> sameDyOrderIdList);

        void BatchRefreshOrderInfo(IList<Dy_order> dyOrderList);

        /// <summary>
        /// Despite the List in its name, this takes a single template id.
        /// </summary>
        IList<Dy_dataItem> GetDataItemListByTempIdList(int tempId);

        Dy_Template GetDyTemplateByTempId(int tempId);

        /// <summary>
        /// 关闭打印界面时清除运单的立即打印标记
        /// </summary>
        void UpdateDyOrderAddState();

        Dy_order GetOrder(int orderId);
    }
}
