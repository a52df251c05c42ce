/*
 * Maps each presenter interface to a concrete presenter class on an Autofac ContainerBuilder, one
 * Register...As pair per mapping. AddRegister only records these mappings. A caller that resolves
 * a presenter interface from the container built from this builder gets the class named here.
 * These mappings are independent of the view, service and data-access mappings that the other
 * register classes add to the builder.
 */
namespace Renrafen.Tool.UploadMoGuJie.Register
{
    using Autofac;
    using Autofac.Builder;
    using Renrafen.ToolBox.Common;
    using Renrafen.Tool.UploadMoGuJie.IPresenter;
    using Renrafen.Tool.UploadMoGuJie.Presenter;

    public class PresenterRegister : IRegisterBase
    {
        /// <summary>
        /// This must run on the builder before the container is built. A presenter interface left
        /// out of this list cannot be resolved through these mappings.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ChooseItemPresenter>()
                 .As<IChooseItemPresenter>();

            builder.Register<DownloadItemsPresrnter>()
                .As<IDownloadItemsPresrnter>();

            // Callers asking for ILastOpePresenter receive the concrete OperatePresenter, not a
            // class named after the interface.
            builder.Register<OperatePresenter>()
                .As<ILastOpePresenter>();

            builder.Register<ShowDownloadItemsPresenter>()
                .As<IShowDownloadItemsPresenter>();

            builder.Register<ToolPresenter>()
                .As<IToolPresenter>();

            builder.Register<WarningInfoPresenter>()
                .As<IWarningInfoPresenter>();

            builder.Register<WangWangKeyWorkPresenter>()
                .As<IWangWangKeyWorkPresenter>();

            builder.Register<DataSetPresenter>()
                .As<IDataSetPresenter>();

            builder.Register<MGJCheckItemResultPresenter>()
                .As<IMGJCheckItemResultPresenter>();

            builder.Register<TransToMogujiePresenter>()
                .As<ITransToMogujiePresenter>();

            builder.Register<MogujieProgressBarPresenter>()
                .As<IMogujieProgressBarPresenter>();

            builder.Register<MGJUploadResultPresenter>()
                .As<IMGJUploadResultPresenter>();

            builder.Register<SetTransSortPresenter>()
                .As<ISetTransSortPresenter>();

            builder.Register<ItemMogujiePresenter>()
                .As<IItemMogujiePresenter>();

            builder.Register<MogujieTransDetailResultPresenter>()
                .As<IMogujieTransDetailResultPresenter>();

            builder.Register<MGJCheckItemResultPresenter>()
                .As<IMGJCheckItemResultPresenter>();

            builder.Register<MGJPicMovePresenter>()
                .As<IMGJPicMovePresenter>();

            builder.Register<MGJUploadResultPresenter>()
                .As<IMGJUploadResultPresenter>();

            builder.Register<ItemCheckPresenter>()
                .As<IItemCheckPresenter>();

            builder.Register<SellPropertyPresrenter>()
                .As<ISellPropertyPresrenter>();

            builder.Register<PropertyPresenter>()
                .As<IPropertyPresenter>();

            builder.Register<DescPresenter>()
                .As<IDescPresenter>();

            builder.Register<BatchEditPresenter>()
                .As<IBatchEditPresenter>();

            builder.Register<EditDescPresenter>()
                .As<IEditDescPresenter>();

            // The batch-editing presenters get their own interfaces here, separate from the
            // BatchEditPropertyDao and BatchEditPropertyService mappings in the other register
            // classes.
            builder.Register<BatchEditPropertyPresenter>()
                .As<IBatchEditPropertyPresenter>();
        }
    }
}
