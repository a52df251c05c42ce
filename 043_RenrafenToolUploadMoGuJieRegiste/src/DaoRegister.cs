/*
 * Maps each data-access interface to its concrete class on an Autofac ContainerBuilder, so
 * components that ask the container for an I...Dao interface receive the matching class.
 */
namespace Renrafen.Tool.UploadMoGuJie.Register
{
    using Autofac;
    using Autofac.Builder;
    using Renrafen.ToolBox.Common;
    using Renrafen.Tool.UploadMoGuJie.IDao;
    using Renrafen.Tool.UploadMoGuJie.Dao;

    public class DaoRegister : IRegisterBase 
    {
        /// <summary>
        /// This method only adds registrations. They take effect when the caller builds a container
        /// from this same builder, so it must run before Build.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<TransToMogujieDao>()
                .As<ITransToMogujieDao>();

            builder.Register<MogujieTransDetailResultDao>()
                .As<IMogujieTransDetailResultDao>();

            builder.Register<ItemMogujieDao>()
                .As<IItemMogujieDao>();

            builder.Register<MGJPicMoveDao>()
                .As<IMGJPicMoveDao>();

            builder.Register<MGJUploadResultDao>()
                .As<IMGJUploadResultDao>();

            builder.Register<CommonCheckDao>()
                .As<ICommonCheckDao>();

            builder.Register<BatchEditPropertyDao>()
                .As<IBatchEditPropertyDao>();
        }
    }
}
