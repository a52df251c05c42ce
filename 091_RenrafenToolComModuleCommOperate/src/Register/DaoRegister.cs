/*
 * Adds the data-access mappings of this module to an Autofac ContainerBuilder. Each
 * Register<T>().As<I>() line maps one DAO interface to its concrete class, so resolving the
 * interface yields that class. Twenty-four DAOs are mapped, one per line, and none is registered
 * twice. These mappings only take effect if AddRegister runs before the builder is turned into a
 * container.
 */
using Renrafen.ToolBox.Common;
using Autofac.Builder;
using Renrafen.Tool.ComModule.CommOperate.IDao;
using Renrafen.Tool.ComModule.CommOperate.Dao;

namespace Renrafen.Tool.ComModule.CommOperate.Register
{
    public class DaoRegister : IRegisterBase
    {
        #region IRegisterBase 成员

        public void AddRegister(ContainerBuilder builder)
        {
            // Each line maps one interface to one class; to swap an implementation, change the
            // concrete type on that line.
            builder.Register<OperateDao>().As<IOperateDao>();
            builder.Register<CommonDao>().As<ICommonDao>();
            builder.Register<PaipaiShopDao>().As<IPaipaiShopDao>();
            builder.Register<TaobaoShopDao>().As<ITaobaoShopDao>();
            builder.Register<SpCustomPropertyDao>().As<ISpCustomPropertyDao>();
            builder.Register<SpCustomPropertyValueDao>().As<ISpCustomPropertyValueDao>();
            builder.Register<SpItemContentDao>().As<ISpItemContentDao>();
            builder.Register<SpItemDao>().As<ISpItemDao>();
            builder.Register<SpPicturesDao>().As<ISpPicturesDao>();
            builder.Register<SpPropertyDao>().As<ISpPropertyDao>();
            builder.Register<SpSellPropertyDao>().As<ISpSellPropertyDao>();
            builder.Register<SpShopSortDao>().As<ISpShopSortDao>();
            builder.Register<SpSysSortDao>().As<ISpSysSortDao>();
            builder.Register<SpTransferRecordDao>().As<ISpTransferRecordDao>();
            builder.Register<SpUploadTaskDetailDao>().As<ISpUploadTaskDetailDao>();
            builder.Register<SpWaitDownloadItemDao>().As<ISpWaitDownloadItemDao>();
            builder.Register<AlibabaShopDao>().As<IAlibabaShopDao>();
            builder.Register<SetTransSortPropertyDao>().As<ISetTransSortPropertyDao>();
            builder.Register<PicWaterMarkUcDao>().As<IPicWaterMarkUcDao>();
            builder.Register<TransAlibabaDao>().As<ITransAlibabaDao>();
            builder.Register<PicHandleDao>().As<IPicHandleDao>();
            builder.Register<QuaveZaShopDao>().As<IQuaveZaShopDao>();
            builder.Register<WeidianShopDao>().As<IWeidianShopDao>();
            builder.Register<UserSetDataDao>().As<IUserSetDataDao>();
        }

        #endregion
    }
}
