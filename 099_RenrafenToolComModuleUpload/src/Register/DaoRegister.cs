/*
 * Registers each upload data-access class in the Autofac container under its interface, so
 * components that depend on the interface get that concrete type. Registration order follows the
 * calls below, and one interface is registered twice.
 */
using Renrafen.ToolBox.Common;
using Autofac.Builder;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.Upload.Dao;

namespace Renrafen.Tool.ComModule.Upload.Register
{
    /// <summary>
    /// Called with the container builder while the container is set up, before any of these
    /// interfaces can be resolved.
    /// </summary>
    public class DaoRegister : IRegisterBase
    {
        /// <summary>
        /// Registers classes only; no lifetime or parameters are set here, so the builder's
        /// defaults apply.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            // Each Register<T>().As<I>() call exposes the concrete type T only through interface
            // I.
            builder.Register<UploadDao>().As<IUploadDao>();
            builder.Register<DelistingPaipaiDao>().As<IDelistingPaipaiDao>();
            builder.Register<DelistingTaobaoDao>().As<IDelistingTaobaoDao>();
            builder.Register<ListingPaipaiDao>().As<IListingPaipaiDao>();
            builder.Register<ListingTaobaoDao>().As<IListingTaobaoDao>();
            builder.Register<NewItemPaipaiDao>().As<INewItemPaipaiDao>();
            builder.Register<NewItemTaobaoDao>().As<INewItemTaobaoDao>();
            builder.Register<SpItemContentDao>().As<ISpItemContentDao>();
            builder.Register<SpItemDao>().As<ISpItemDao>();
            builder.Register<SpPicturesDao>().As<ISpPicturesDao>();
            builder.Register<SpPropertyDao>().As<ISpPropertyDao>();
            builder.Register<SpSellPropertyDao>().As<ISpSellPropertyDao>();
            builder.Register<SpSysSortDao>().As<ISpSysSortDao>();
            builder.Register<UpdateNamePaipaiDao>().As<IUpdateNamePaipaiDao>();
            builder.Register<UpdateNameTaobaoDao>().As<IUpdateNameTaobaoDao>();
            builder.Register<UpdatePricePaipaiDao>().As<IUpdatePricePaipaiDao>();
            builder.Register<UpdatePriceTaobaoDao>().As<IUpdatePriceTaobaoDao>();
            builder.Register<UploadPictureDao>().As<IUploadPictureDao>();
            builder.Register<SpCustomPropertyValueDao>().As<ISpCustomPropertyValueDao>();

            builder.Register<DelistingTaobaoDao>().As<IDelistingTaobaoDao>();
            builder.Register<DeleteItemTaobaoDao>().As<IDeleteItemTaobaoDao>();
            builder.Register<SpFoodSecurityDao>().As<ISpFoodSecurityDao>();

            // Registered like the per-operation DAOs above, through their interfaces.
            builder.Register<DataSetDao>().As<IDataSetDao>();
            builder.Register<NewUploadResultDao>().As<INewUploadResultDao>();
        }
    }
}
