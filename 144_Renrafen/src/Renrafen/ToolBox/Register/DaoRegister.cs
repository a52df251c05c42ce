using Renrafen.ToolBox.Common;
using Autofac.Builder;
using AddressDirectory;
using App.Contracts.LocalItems;
using App.Contracts.SnatchItems;
using App.Contracts.SnatchTasks;
using App.Contracts.Tools;
using App.Contracts.ToolVersions;
using App.Dao.LocalItems;
using App.Dao.SnatchItems;
using App.Dao.Tools;
using App.Dao.ToolVersions;
using App.Data.Content;
using App.Data.Maintenance;
using App.Data.Product;
using App.KeyWordData;
using App.Login.Data;
using App.Products;
using App.Property;
using App.Property.Data;
using App.SnatchTaskDao;
using App.Sort.Data;
using App.Sync.Data;
using App.SysConfig;
using App.Tool.DbUpdate;
using CategoryData;
using ClientToolAccess;
using Dao.LatestTool;
using Dao.ShopSort;
using Dao.SysConfig;
using Dao.ToolProduct;
using Dao.ToolSort;
using Dao.UpdateTime;
using ShopAccountContracts;
using LoginAccess;
using MessageData;
using Messaging;
using OftenToolData;
using OftenToolContracts;
using ShopBaseData;
using ShopSortData;
using SortData;
using SortPropertyData;
using SystemInfoContracts;
using App.Data.SystemInfo;
using ToolBoxClient;
using ToolCatalogAccess;
using ToolDataAccess;
using Tools;
using ToolUsage;
using ToolUsageContracts;
using UpdateTimeData;

namespace Renrafen.ToolBox.Register
{
    /// <summary>
    /// DAO实现反转注册
    /// </summary>
    public class DaoRegister : IRegisterBase
    {
        /// <summary>
        /// Each line binds one concrete class to the service type that callers resolve. A service
        /// type left out here cannot be resolved from the container.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<SortPropertyDao>().As<ISortPropertyDao>();
            // The old ShopDataDao reads a user's shops by renrafenUserName, the column the shop page and the login's
            // sync fill; ShopDataAccess selects them by Owner, which nothing writes.
            builder.Register<global::Renrafen.ToolBox.Dao.ToolServer.ShopDataDao>().As<App.ShopDao.IShopBaseDataDao>().As<global::Renrafen.ToolBox.IDao.ToolServer.IShopDataDao>();
            // The old ConfigDataDao has the same members over plain SQL; SysConfigDao reads and writes by hidden conditions.
            builder.Register<global::Renrafen.ToolBox.Dao.ToolServer.ConfigDataDao>().As<ISysConfigDao>().As<global::Renrafen.ToolBox.IDao.ToolServer.IConfigDataDao>();
            builder.Register<SystemInfoDao>().As<ISystemInfoDao>();
            // The old BaseDataDao holds the same address and enum lookups with plain filters; AddressDataAccess builds
            // its filters from hidden strings (GetText2(10124)/(11468), …).
            builder.Register<global::Renrafen.ToolBox.Dao.ToolServer.BaseDataDao>().As<ICategoryDao>().As<global::Renrafen.ToolBox.IDao.ToolServer.IBaseDataDao>();
            builder.Register<ContentDao>().As<IContentDao>();
            builder.Register<PropertyDao>().As<IPropertyDao>();
            builder.Register<LoginDao>().As<ILoginDao>();
            builder.Register<ToolBoxDao>().As<ISyncDao>();
            // The old MainDao has the same members over plain SQL; ToolUsageDao finds a tool by a hidden condition.
            builder.Register<global::Renrafen.ToolBox.Dao.MainDao>().As<IToolUsageDao>();
            // The old AssemblyLoaderDao has the same member over plain SQL; ToolRelDao's condition is a hidden string (GetText2(286)).
            builder.Register<global::Renrafen.ToolBox.Dao.AssemblyLoaderDao>().As<IRelatedToolDao>();
            // The tool versions are read and written by the old DownOrUpgradeToolDao: ToolDao has the
            // same members, but its conditions are hidden strings (GetText2(286)/(1482)).
            builder.Register<Renrafen.ToolBox.Dao.DownOrUpgradeToolDao>().As<IToolVersionDao>();
            builder.Register<ClientToolDao>().As<ILatestToolDao>();
            builder.Register<global::Renrafen.ToolBox.Dao.AssemblyLoaderDao>().As<IRelatedToolDao>();
            builder.Register<UpdateTimeDao>().As<IUpdateTimeDao>().As<global::Renrafen.ToolBox.IDao.IToolBaseDataDao>();
            builder.Register<global::Renrafen.ToolBox.Dao.ToolServer.DownloadOrUpdatePropertyDao>().As<global::Renrafen.ToolBox.IDao.ToolServer.IDownloadOrUpdatePropertyDao>();
            builder.Register<global::Renrafen.ToolBox.Dao.FindToolDao>().As<IToolSortDao>();
            builder.Register<global::Renrafen.ToolBox.Dao.StartPageDao>().As<IToolDao>();
            builder.Register<SortDao>().As<ISortDao>();
            builder.Register<global::Renrafen.ToolBox.Dao.SelectPrdSortDao>().As<global::Renrafen.ToolBox.IDao.ISelectPrdSortDao>();
            builder.Register<Renrafen.ToolBox.Dao.SelectShopSortsDao>().As<IShopSortDao>();
            builder.Register<ShopAccountData.ShopAccountDao>().As<IShopDao>();
            builder.Register<global::Renrafen.ToolBox.Dao.ViewToolDao>().As<IToolProductDao>();
            // The old OftenToolsDao has the same members under renrafenUserName, the column StartPageDao reads.
            builder.Register<global::Renrafen.ToolBox.Dao.OftenToolsDao>().As<IOftenToolDao>();
            builder.Register<DatabaseUpdater>().As<IToolDbUpdateDao>();
            builder.Register<MessageDao>().As<IMessageDao>();
            // The old CloudSnatchDao has the same members over plain SQL; App.Snatch.BatchSnatchTaskDao counts and
            // deletes by hidden SQL (GetText2(1108), (13348), (13404)…).
            builder.Register<global::Renrafen.ToolBox.Business.Dao.ToolServer.CloudSnatchDao>().As<ISnatchTaskDao>();
            // The old SnatchTaskRefreshDao has the same members over plain SQL; SnatchTaskProgressDao reads and writes by hidden conditions (GetText2(818)/(880)/(1108)).
            builder.Register<global::Renrafen.ToolBox.Business.Dao.CloudSnatch.SnatchTaskRefreshDao>().As<ISnatchDao>();
            // The mapping is not by name: ISnatchItemDao is served by LocalItemDao, and
            // SnatchItemDao serves ILocalSnatchItemDao.
            // The old SnatchItemGetDao and SnatchItemExcDao have the same members over plain SQL; SnatchItemDao and
            // LocalItemDao query by hidden strings (GetText2(572)/(678), (314)/(324)/(426)).
            builder.Register<global::Renrafen.ToolBox.Business.Dao.CloudSnatch.SnatchItemGetDao>().As<ILocalSnatchItemDao>();
            builder.Register<global::Renrafen.ToolBox.Business.Dao.CloudSnatch.SnatchItemExcDao>().As<ISnatchItemDao>();
        }
    }
}
