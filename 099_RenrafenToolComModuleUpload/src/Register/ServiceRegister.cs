/*
 * Registers the upload module's services with the Autofac container builder. Most interfaces get a
 * single implementation, but IUploadBaseService has one implementation per upload kind and
 * platform, each keyed by the name of an UploadTypeEnum member. The handler for an upload task is
 * then found by resolving IUploadBaseService under that name.
 */
using Autofac;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.Tool.ComModule.Upload.Service;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Upload.Register
{
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(Autofac.Builder.ContainerBuilder builder)
        {
            builder.Register<UploadService>().As<IUploadService>();
            // The key is the enum member's name: UploadTypeEnum.NewItem_Taobao.ToString() gives
            // "NewItem_Taobao", and resolving IUploadBaseService by that string returns
            // NewItemTaobaoService. Only the kinds listed here have a handler, and item deletion
            // is registered for Taobao alone.
            builder.Register<NewItemPaipaiService>().As<IUploadBaseService>().Named(UploadTypeEnum.NewItem_Paipai.ToString());
            builder.Register<NewItemTaobaoService>().As<IUploadBaseService>().Named(UploadTypeEnum.NewItem_Taobao.ToString());
            builder.Register<DelistingPaipaiService>().As<IUploadBaseService>().Named(UploadTypeEnum.Delisting_Paipai.ToString());
            builder.Register<DelistingTaobaoService>().As<IUploadBaseService>().Named(UploadTypeEnum.Delisting_Taobao.ToString());
            builder.Register<ListingPaipaiService>().As<IUploadBaseService>().Named(UploadTypeEnum.Listing_Paipai.ToString());
            builder.Register<ListingTaobaoService>().As<IUploadBaseService>().Named(UploadTypeEnum.Listing_Taobao.ToString());
            builder.Register<UpdateNamePaipaiService>().As<IUploadBaseService>().Named(UploadTypeEnum.UpdateName_Paipai.ToString());
            builder.Register<UpdateNameTaobaoService>().As<IUploadBaseService>().Named(UploadTypeEnum.UpdateName_Taobao.ToString());
            builder.Register<UpdatePricePaipaiService>().As<IUploadBaseService>().Named(UploadTypeEnum.UpdatePrice_Paipai.ToString());
            builder.Register<UpdatePriceTaobaoService>().As<IUploadBaseService>().Named(UploadTypeEnum.UpdatePrice_Taobao.ToString());
            builder.Register<DeleteItemTaobaoService>().As<IUploadBaseService>().Named(UploadTypeEnum.DeleteItem_Taobao.ToString());
            builder.Register<DataSetService>().As<IDataSetService>();
            builder.Register<NewUploadResultService>().As<INewUploadResultService>();
        }
    }
}
