/*
 * Registers the print tool's seven presenter classes, each against its matching interface, on the
 * container builder passed to AddRegister, using the same IRegisterBase shape as the other
 * registers.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.Print.IPresenter;
using Renrafen.Tool.Print.Presenter;

namespace Renrafen.Tool.Print.Register
{
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            // ToolPresenter and DataOperatePresenter have no view registered in ViewRegister; the
            // other five presenters each have a view registered there.
            builder.Register<ToolPresenter>().As<IToolPresenter>();
            builder.Register<StartPagePresenter>().As<IStartPagePresenter>();
            builder.Register<DataOperatePresenter>().As<IDataOperatePresenter>();
            builder.Register<EntryPrintDataPresenter>().As<IEntryPrintDataPresenter>();
            builder.Register<EditPrintDataPresenter>().As<IEditPrintDataPresenter>();
            builder.Register<BatchEditPrintDataPresenter>().As<IBatchEditPrintDataPresenter>();
            builder.Register<PrintPresenter>().As<IPrintPresenter>();
        }
    }
}
