/*
 * Maps service interfaces to concrete service classes on an Autofac ContainerBuilder. Most
 * interfaces get one class. IMogujieTransDetailService gets two, told apart by names taken from
 * MogujieTransDetailTypeEnum, so the caller picks the implementation by that enum value.
 */
namespace Renrafen.Tool.UploadMoGuJie.Register
{
    using Autofac;
    using Autofac.Builder;
    using Renrafen.ToolBox.Common;
    using Renrafen.Tool.UploadMoGuJie.ViewEntity;
    using Renrafen.Tool.UploadMoGuJie.IService;
    using Renrafen.Tool.UploadMoGuJie.Service; 
 
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<MGJUploadResultService>()
               .As<IMGJUploadResultService>();

            // The name is the enum member's name: MogujieTransDetailTypeEnum.Taobao.ToString()
            // yields "Taobao", and that string selects this class when IMogujieTransDetailService
            // is resolved by name.
            builder.Register<TransDetailTaobaoToMogujieService>()
                .As<IMogujieTransDetailService>()
                .Named(MogujieTransDetailTypeEnum.Taobao.ToString());

            // This is the same interface as above under the Ali1688 name. The name, not the
            // interface alone, tells the two implementations apart.
            builder.Register<TransDetailAlibabaToMogujieService>()
                .As<IMogujieTransDetailService>()
                .Named(MogujieTransDetailTypeEnum.Ali1688.ToString());

            builder.Register<ItemMogujieService>()
                .As<IItemMogujieService>();

            builder.Register<MogujieTransDetailResultService>()
                .As<IMogujieTransDetailResultService>();

            builder.Register<TransToMogujieService>()
                .As<ITransToMogujieService>();

            builder.Register<MGJPicMoveService>()
                .As<IMGJPicMoveService>();

            builder.Register<MGJUploadResultService>()
                .As<IMGJUploadResultService>();

            builder.Register<ItemCheckService>()
                .As<IItemCheckService>();

            builder.Register<CommonCheckService>()
                .As<ICommonCheckService>();

            builder.Register<DescService>()
                .As<IDescService>();

            builder.Register<BatchEditPropertyService>()
                .As<IBatchEditPropertyService>();

        }
    }
}
