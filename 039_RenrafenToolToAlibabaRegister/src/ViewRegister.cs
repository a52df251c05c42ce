/*
 * Maps five view classes to their view interfaces on an Autofac ContainerBuilder, so the container
 * supplies the concrete view wherever a view interface is requested.
 */
using Autofac;
using Autofac.Builder;

using Renrafen.Tool.ToAlibaba.IPresenter;

using Renrafen.Tool.ToAlibaba.IView;
using Renrafen.Tool.ToAlibaba.View;
using Renrafen.ToolBox.Common;
namespace Renrafen.Tool.ToAlibaba.Register
{
    public class ViewRegister : IRegisterBase
    {
        /// <summary>
        /// Only adds to the given builder; nothing is built or resolved here.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ChooseItemView>().As<IChooseItemView>();
            builder.Register<DownloadItemsView>().As<IDownloadItemsView>();
            builder.Register<LastOpeView>().As<ILastOpeView>();
            builder.Register<ShowDownloadItemsView>().As<IShowDownloadItemsView>();
            builder.Register<WarningInfoView>().As<IWarningInfoView>();
        }
    }
}
