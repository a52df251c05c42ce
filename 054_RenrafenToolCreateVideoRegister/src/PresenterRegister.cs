/*
 * Binds each presenter class to the interface it is requested by, so that code resolving a
 * presenter interface from the finished container receives the matching class.
 */
using Autofac.Builder;
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.Tool.CreateVideo.Presenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.Register
{
    public class PresenterRegister : IRegisterBase
    {
        /// <summary>
        /// Only adds registrations to the builder it is given and returns nothing, so no presenter
        /// can be resolved until the caller builds the container.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<LastOpePresenter>().As<ILastOpePresenter>();
            builder.Register<ToolPresenter>().As<IToolPresenter>();
            builder.Register<ChooseSourcesShopPresenter>().As<IChooseSourcesShopPresenter>();
            builder.Register<ChooseItemPresenter>().As<IChooseItemPresenter>();
            builder.Register<DownloadDetailsPresenter>().As<IDownloadDetailsPresenter>();
            builder.Register<ChooseItemPresenter>().As<IChooseItemPresenter>();
            builder.Register<VideoSettingPresenter>().As<IVideoSettingPresenter>();
            builder.Register<CreateVideoDetailsPresenter>().As<ICreateVideoDetailsPresenter>();
            builder.Register<VideoDetailsPresenter>().As<IVideoDetailsPresenter>();
            builder.Register<ExprotVideoPresenter>().As<IExprotVideoPresenter>();
            builder.Register<ExprotProgressPresenter>().As<IExprotProgressPresenter>();

            // The picture and audio editing presenters form a second group, bound in the same way
            // as those above.
            builder.Register<EditPicAndAddAudioPresenter>().As<IEditPicAndAddAudioPresenter>();
            builder.Register<SetVideoPicAndAudioPresenter>().As<ISetVideoPicAndAudioPresenter>();
            builder.Register<SetMultipleVideoPicPresenter>().As<ISetMultipleVideoPicPresenter>();
        }
    }
}
