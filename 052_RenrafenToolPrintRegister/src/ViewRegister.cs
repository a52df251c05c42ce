/*
 * Registers the print tool's seven view classes, each against its own interface, on the container
 * builder passed to AddRegister.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.Print.IView;
using Renrafen.Tool.Print.View;

namespace Renrafen.Tool.Print.Register
{
    public class ViewRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<StartPageView>().As<IStartPageView>();
            builder.Register<EntryPrintDataView>().As<IEntryPrintDataView>();
            builder.Register<EditPrintDataView>().As<IEditPrintDataView>();
            builder.Register<BatchEditPrintDataView>().As<IBatchEditPrintDataView>();
            builder.Register<PrintView>().As<IPrintView>();
            // These two batch-edit views have no matching presenter registered in
            // PresenterRegister.
            builder.Register<BatchEditNoteInfoView>().As<IBatchEditNoteInfoView>();
            builder.Register<BatchEditSendInfoView>().As<IBatchEditSendInfoView>();
        }
    }
}
