/*
 * Declares a view contract over IViewBase that holds an IClickOrderPresenter, reports a
 * HasClickOrder flag and shows a dialog for an OrderInfo.
 */
using Renrafen.ToolBox.Common;
                                                
namespace ClickOrderView {
    internal interface IClickOrderView : Renrafen.ToolBox.Common.IViewBase {
        App.OrderServicePresentation.IClickOrderPresenter Presenter { get; set; }
        bool HasClickOrder { get; }
        void ShowUseDialog(Orders.OrderInfo order);
    }
}
