/*
 * Maps each view interface to a concrete view class on an Autofac ContainerBuilder, so components
 * resolved from the built container can ask for an I...View interface instead of a concrete class.
 * AddRegister only records mappings and must be called on the builder before the container is
 * built.
 */
namespace Renrafen.Tool.UploadMoGuJie.Register
{
    using Autofac;
    using Autofac.Builder;
    using Renrafen.ToolBox.Common;
    using Renrafen.Tool.UploadMoGuJie.IView;
    using Renrafen.Tool.UploadMoGuJie.View;

    public class ViewRegister : IRegisterBase
    {
        /// <summary>
        /// Each Register call names the concrete class, and each As call names the interface it is
        /// served under. A view interface missing from this list gets no mapping from this class.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ChooseItemView>()
                 .As<IChooseItemView>();

            builder.Register<DownloadItemsView>()
                 .As<IDownloadItemsView>();

            // LastOpeView pairs with ILastOpeView. The matching presenter interface,
            // ILastOpePresenter, is served by OperatePresenter in PresenterRegister.
            builder.Register<LastOpeView>()
                .As<ILastOpeView>();

            builder.Register<ShowDownloadItemsView>()
                .As<IShowDownloadItemsView>();

            builder.Register<WarningInfoView>()
                .As<IWarningInfoView>();

            builder.Register<DataSetView>()
                .As<IDataSetView>();

            builder.Register<MogujieProgressBarView>()
                .As<IMogujieProgressBarView>();

            builder.Register<MGJCheckItemResultView>()
                .As<IMGJCheckItemResultView>();

            builder.Register<SetTransSortView>()
                .As<ISetTransSortView>();

            builder.Register<MGJUploadResultView>()
                .As<IMGJUploadResultView>();

            builder.Register<MogujieTransDetailResultView>()
                .As<IMogujieTransDetailResultView>();

            builder.Register<ItemMogujieView>()
                .As<IItemMogujieView>();

            builder.Register<MGJCheckItemResultView>()
                .As<IMGJCheckItemResultView>();

            builder.Register<MGJPicMoveView>()
                .As<IMGJPicMoveView>();

            builder.Register<MGJUploadResultView>()
                .As<IMGJUploadResultView>();

            builder.Register<ItemCheckView>()
                .As<IItemCheckView>();

            builder.Register<SellPropertyView>()
                .As<ISellPropertyView>();

            builder.Register<PropertyView>()
                .As<IPropertyView>();

            builder.Register<DescView>()
                .As<IDescView>();

            // Each of the BatchEdit...View mappings gets a separate interface, so the name, state,
            // category, price and sell-type editing views are resolved independently of one
            // another.
            builder.Register<BatchEditNameView>()
                .As<IBatchEditNameView>();

            builder.Register<BatchEditStateView>()
                .As<IBatchEditStateView>();

            builder.Register<BatchEditCategoryView>()
                .As<IBatchEditCategoryView>();

            builder.Register<BatchEditPriceView>()
                .As<IBatchEditPriceView>();

            builder.Register<BatchEditSellTypeView>()
                .As<IBatchEditSellTypeView>();

            builder.Register<EditDescView>()
                .As<IEditDescView>();

            builder.Register<BatchEditPropertyView>()
                .As<IBatchEditPropertyView>();

            builder.Register<Property_ViewItemListMogujieView>()
                .As<IProperty_ViewItemListMogujieView>();
        }
    }
}
