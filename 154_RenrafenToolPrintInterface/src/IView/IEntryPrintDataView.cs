/*
 * Declares the waybill entry view: a settable presenter and a parameterless show method.
 */
using Renrafen.Tool.Print.IPresenter;

namespace Renrafen.Tool.Print.IView
{
    /// <summary>
    /// 运单录入界面
    /// </summary>
    public interface IEntryPrintDataView
    {
        IEntryPrintDataPresenter EntryPrintDataPresenter { get; set; }

        void ShowView();
    }
}
