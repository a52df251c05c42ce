/*
 * Binds the view classes to their view interfaces on a container builder, so that code depending
 * on a view interface gets the matching view class when it resolves from the built container.
 */
using Autofac.Builder;
using Renrafen.Tool.CreateVideo.IView;
using Renrafen.Tool.CreateVideo.View;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.Register
{
    public class ViewRegister : IRegisterBase
    {
        /// <summary>
        /// Adds thirteen view bindings to the supplied builder and keeps no state of its own. The
        /// last four, after the blank line, cover the picture and audio editing views.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<DownloadDetailsView>().As<IDownloadDetailsView>();
            builder.Register<ChooseItemView>().As<IChooseItemView>();
            builder.Register<ChooseSourcesShopView>().As<IChooseSourcesShopView>();
            builder.Register<LastOpeView>().As<ILastOpeView>();
            builder.Register<VideoSettingView>().As<IVideoSettingView>();
            builder.Register<CreateVideoProgressView>().As<ICreateVideoProgressView>();
            builder.Register<VideoDetailsView>().As<IVideoDetailsView>();
            builder.Register<ExprotVideoView>().As<IExprotVideoView>();
            builder.Register<ExprotProgressView>().As<IExprotProgressView>();

            builder.Register<EditPicAndAddAudioView>().As<IEditPicAndAddAudioView>();
            builder.Register<SetVideoPicAndAudioView>().As<ISetVideoPicAndAudioView>();
            builder.Register<SetSingleVideoPicView>().As<ISetSingleVideoPicView>();
            builder.Register<SetMultipleVideoPicView>().As<ISetMultipleVideoPicView>();
        }
    }
}
