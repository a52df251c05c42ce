/*
 * Registers the picture-move services with an Autofac ContainerBuilder. PicMoveService is exposed
 * as IPicMoveService, and five IPicMoveBaseService implementations are each keyed by the string
 * name of a PicSpaceTypeEnum member, so one can be resolved by picture-space type.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.Tool.ComModule.PicMove.IService;
using Renrafen.Tool.ComModule.PicMove.Service;
using Renrafen.Tool.ComModule.PicMove.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.PicMove.Register
{
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<PicMoveService>().As<IPicMoveService>();
            // The key is the enum member's ToString text, so renaming a member changes the name a
            // resolver must ask for.
            builder.Register<RenrafenPicMoveService>().As<IPicMoveBaseService>().Named(PicMoveViewEntity.PicSpaceTypeEnum.PicMove_RenrafenSpace.ToString());
            builder.Register<PaipaiPicMoveService>().As<IPicMoveBaseService>().Named(PicMoveViewEntity.PicSpaceTypeEnum.PicMove_PaipaiSpace.ToString());
            builder.Register<TaobaoPicMoveService>().As<IPicMoveBaseService>().Named(PicMoveViewEntity.PicSpaceTypeEnum.PicMove_TaobaoSpace.ToString());
            builder.Register<YupooPicMoveService>().As<IPicMoveBaseService>().Named(PicMoveViewEntity.PicSpaceTypeEnum.PicMove_YupooSpace.ToString());
            builder.Register<ZcmPicMoveService>().As<IPicMoveBaseService>().Named(PicMoveViewEntity.PicSpaceTypeEnum.PicMove_ZcmSpace.ToString());
        }
    }
}
