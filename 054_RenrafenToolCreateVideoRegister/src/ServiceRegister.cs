/*
 * Binds each service class to its service interface on a container builder, letting other code
 * depend on the interface while the container supplies the concrete class.
 */
using Autofac.Builder;
using Renrafen.Tool.CreateVideo.IService;
using Renrafen.Tool.CreateVideo.Service;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.Register
{
    public class ServiceRegister:IRegisterBase
    {
        /// <summary>
        /// Adds eleven bindings, one per line, to the builder it receives. The method keeps no
        /// state of its own, so the same instance can register onto any builder it is handed.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ChooseSourcesShopService>().As<IChooseSourcesShopService>();
            builder.Register<ShopCopyCommonService>().As<IShopCopyCommonService>();
            builder.Register<SpItemListService>().As<ISpItemListService>();
            builder.Register<VideoSettingService>().As<IVideoSettingService>();
            builder.Register<CreateVideoDetailsService>().As<ICreateVideoDetailsService>();
            builder.Register<VideoDetailsService>().As<IVideoDetailsService>();
            builder.Register<ExprotVideoService>().As<IExprotVideoService>();
            builder.Register<ChooseItemService>().As<IChooseItemService>();
            builder.Register<EditPicAndAddAudioService>().As<IEditPicAndAddAudioService>();
            builder.Register<SetVideoPicAndAudioService>().As<ISetVideoPicAndAudioService>();
            builder.Register<SetMultipleVideoPicService>().As<ISetMultipleVideoPicService>();
        }
    }
}
