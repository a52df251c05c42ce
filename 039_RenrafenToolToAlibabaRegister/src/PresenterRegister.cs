/*
 * Maps six presenter classes to their presenter interfaces on an Autofac ContainerBuilder, so code
 * that asks the container for an interface such as IToolPresenter gets the matching class.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.Tool.ToAlibaba.IView;
using Renrafen.Tool.ToAlibaba.Presenter;
using Renrafen.Tool.ToAlibaba.IPresenter;
using Renrafen.ToolBox.Common;
namespace Renrafen.Tool.ToAlibaba.Register
{
    public class PresenterRegister : IRegisterBase
    {
        /// <summary>
        /// Receives the caller's builder and only adds registrations to it; nothing is built or
        /// resolved here.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ChooseItemPresenter>().As<IChooseItemPresenter>();
            builder.Register<DownloadItemsPresrnter>().As<IDownloadItemsPresrnter>();
            builder.Register<LastOpePresenter>().As<ILastOpePresenter>();
            builder.Register<ShowDownloadItemsPresenter>().As<IShowDownloadItemsPresenter>();
            builder.Register<ToolPresenter>().As<IToolPresenter>();
            builder.Register<WarningInfoPresenter>().As<IWarningInfoPresenter>();
        }
    }
}
