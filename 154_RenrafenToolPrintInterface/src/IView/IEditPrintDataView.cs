/*
 * Declares the single-waybill edit view. It is given its presenter through a property and shown
 * for one Dy_order.
 */
using Renrafen.Tool.Print.DbEntity;
using Renrafen.Tool.Print.IPresenter;

namespace Renrafen.Tool.Print.IView
{
    /// <summary>
    /// 运单信息修改界面
    /// </summary>
    public interface IEditPrintDataView
    {
        IEditPrintDataPresenter EditPrintDataPresenter { get; set; }

        /// <summary>
        /// 显示运单的编辑界面
        /// </summary>
        void ShowView(Dy_order dyOrder);
    }
}
