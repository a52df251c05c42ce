/*
 * Registers the application's services with an Autofac ContainerBuilder. Each
 * Register<T>().As<...>() line maps one concrete class to the contract that callers resolve.
 * SingletonScoped() makes the container share one instance of that component. AddRegister, the
 * only member, does nothing but register, so it must run before the builder is built, because
 * later registrations never reach that container. Near the end, shop account checkers are exposed
 * under a shared IAccountCheck and keyed by ShopServiceTypeEnum member names, so a caller can pick
 * a checker by shop type at run time.
 */
using System.Runtime.CompilerServices;
using Autofac;
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;

namespace Renrafen.ToolBox.Register
{
    /// <summary>
    /// Implements IRegisterBase so a ContainerBuilder can be passed in through that contract. It
    /// holds no fields, so one instance can fill any number of builders, and each call adds to the
    /// builder it is given.
    /// </summary>
    public class ServiceRegister : IRegisterBase
    {
        /// <summary>
        /// NoInlining stops the JIT from merging AddRegister into its caller, so it stays a
        /// separate frame in stack traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddRegister(ContainerBuilder builder)
        {
            // Every type here is written with global::, so name lookup starts at the root
            // namespace rather than inside Renrafen.ToolBox.Register. Each class must implement or
            // derive from the type passed to As, since that type is what consumers request.
            builder.Register<global::App.SystemData.SystemDataAdapter>().As<global::SysDictionaryData.ISysDictionaryService>();
            builder.Register<global::UserConfigServices.UserConfigService>().As<global::App.User.Config.IUserConfigService>();
            // SingletonScoped means one SortPropertyDataService is created and shared by every
            // consumer of ProductDataClient for the container's lifetime, so any state it holds is
            // seen by all of them.
            builder.Register<global::SortPropertyData.SortPropertyDataService>().As<global::App.SortPropertyServices.ProductDataClient>().SingletonScoped();
            // The old DownloadOrUpdatePropertyService reads NetShop's property replies in plain code;
            // PropertySyncService reads them by hidden element names.
            builder.Register<global::Renrafen.ToolBox.Service.ToolServer.DownloadOrUpdatePropertyService>().As<global::App.Property.Download.IPropertyDownloadService>().SingletonScoped();
            builder.Register<global::ShopCaching.ShopCacheService>().As<global::App.ShopDataServices.ShopRepository>();
            builder.Register<global::SysInfoServices.SysInfoService>().As<global::Services.SysInfo.ISysInfoService>();
            builder.Register<global::PicDirectoryServices.PicDirectoryService>().As<global::App.Picture.Data.IPictureDirectoryService>();
            builder.Register<global::ItemServices.TopItemService>().As<global::ItemApiServices.ITopItemService>();
            // The services of the old Taobao API parts (PresenterRegister), over DefaultTopClientExtendFactory.
            builder.Register<global::Renrafen.ToolBox.Service.ToolServer.Taobao.APITaobaoItemService>().As<global::Renrafen.ToolBox.IService.ToolServer.Taobao.IAPITaobaoItemService>();
            builder.Register<global::Renrafen.ToolBox.Service.ToolServer.Taobao.APITaobaoPictureService>().As<global::Renrafen.ToolBox.IService.ToolServer.Taobao.IAPITaobaoPictureService>();
            builder.Register<global::Renrafen.ToolBox.Service.ToolServer.Taobao.APITaobaoTradeService>().As<global::Renrafen.ToolBox.IService.ToolServer.Taobao.IAPITaobaoTradeService>();
            builder.Register<global::Renrafen.ToolBox.Service.ToolServer.Taobao.APITaobaoUserService>().As<global::Renrafen.ToolBox.IService.ToolServer.Taobao.IAPITaobaoUserService>();
            builder.Register<global::Renrafen.ToolBox.Service.ToolServer.Taobao.APITaobaoWuliuService>().As<global::Renrafen.ToolBox.IService.ToolServer.Taobao.IAPITaobaoWuliuService>();
            builder.Register<global::PictureServices.PictureService>().As<global::App.PictureServices.IPictureService>();
            builder.Register<global::ShipmentGateway.ShipmentService>().As<global::App.LogisticsServices.ShipmentApiBase>();
            builder.Register<global::TaobaoUserInfoBridge.TaobaoUserInfoService>().As<global::TaobaoUserInfo.ITaobaoUserService>();
            builder.Register<global::WaybillBridge.WaybillService>().As<global::App.Logistics.Service.ILogisticsService>();
            // The Paipai services are split by API area (deal, evaluation, item, shop, SPU, user,
            // album). Each area has its own contract, so changing one area's class touches only
            // its own line.
            builder.Register<global::Paipai.Services.Deal.DealService>().As<global::PaipaiDealApi.IPaipaiDealService>();
            builder.Register<global::Paipai.Services.Evaluation.EvaluationService>().As<global::App.PaipaiEvaluation.IEvaluationService>();
            builder.Register<global::Paipai.Services.Item.ItemApiService>().As<global::PaipaiItemApi.IPaipaiItemService>();
            builder.Register<global::Paipai.Services.Shop.ShopService>().As<global::Services.Paipai.IPaipaiService>();
            builder.Register<global::Paipai.Services.Spu.SpuService>().As<global::SpuServices.ISpuService>();
            builder.Register<global::Paipai.Services.User.UserApiService>().As<global::PaipaiUserApi.IPaipaiUserService>();
            builder.Register<global::Paipai.Services.Album.AlbumService>().As<global::PaipaiAlbumApi.IPaipaiAlbumService>();
            builder.Register<global::VDianAdapter.VDianCatalogService>().As<global::VDianApiServices.IVdianProductService>();
            builder.Register<global::QuaveZaGateway.QuaveZaItemService>().As<global::Services.QuaveZa.IQuaveZaService>();
            builder.Register<global::App.ProductApi.HmProductService>().As<global::HmProductApi.IHmProductService>();
            // Two MGJ-related components are kept apart. ShopItemService answers IMgjItemService,
            // while MgItemService further down answers Services.MGJ.IMGJService. These are
            // distinct types, so neither registration replaces the other.
            builder.Register<global::MgjItemServices.ShopItemService>().As<global::MgjItemApi.IMgjItemService>();
            builder.Register<global::ShopServices.QQBuyShopService>().As<global::QQBuyApi.IQQBuySkuService>();
            builder.Register<global::SsfxServices.SsfxApiService>().As<global::SsfxApiContracts.ISsfxApiService>();
            builder.Register<global::App.ItemApi.MgItemService>().As<global::Services.MGJ.IMGJService>();
            builder.Register<global::ItemPublishing.ItemPublishService>().As<global::ItemPublishingContracts.IItemPublishService>();
            builder.Register<global::PddGoodsIntegration.PddGoodsGateway>().As<global::Services.Pdd.IPddService>();
            // AccountService is exposed as ILoginService. Consumers asking for
            // App.Account.Service.IAccountService get ToolCatalog.ToolCatalogService, three lines
            // below, not this class.
            builder.Register<global::UserAccess.AccountService>().As<global::Services.Login.ILoginService>();
            builder.Register<global::ToolUpgrade.ToolUpgradeService>().As<global::Services.Upgrade.IToolUpgradeService>();
            builder.Register<global::ToolSync.ToolDataSyncWorker>().As<global::App.SysDataUpdating.ISyncTask>();
            builder.Register<global::ToolCatalog.ToolCatalogService>().As<global::App.Account.Service.IAccountService>();
            // ToolDownloadManager is shared by every caller of IToolUpdateService, so any download
            // progress or queue it keeps is common to all of them.
            builder.Register<global::ToolDownloading.ToolDownloadManager>().As<global::Services.ToolUpdate.IToolUpdateService>().SingletonScoped();
            // The old ToolBaseDataService reads NetShop's category tables in plain code; BaseDataUpdater
            // reads them by hidden table and element names.
            builder.Register<global::Renrafen.ToolBox.Service.ToolBaseDataService>().As<global::App.ToolBase.Update.IToolBaseDataService>();
            builder.Register<global::ToolAssemblyLoading.ToolAssemblyService>().As<global::ToolAssemblies.IToolAssemblyService>().SingletonScoped();
            builder.Register<global::App.ToolErrorReporting.ToolErrorReporter>().As<global::App.Error.Service.IClientService>().SingletonScoped();
            builder.Register<global::BrowserSetup.SetupService>().As<global::BrowserConfig.IBrowserConfigService>();
            // ToolAssemblyService and ToolBaseDataService are registered again for the same contracts;
            // when a service has several registrations, Autofac resolves the most recently added
            // one by default.
            builder.Register<global::ToolAssemblyLoading.ToolAssemblyService>().As<global::ToolAssemblies.IToolAssemblyService>().SingletonScoped();
            builder.Register<global::Renrafen.ToolBox.Service.ToolBaseDataService>().As<global::App.ToolBase.Update.IToolBaseDataService>();
            // This ToolSearchCatalog.ToolCatalogService is a different class from the
            // ToolCatalog.ToolCatalogService registered above for IAccountService. Only the
            // namespace tells them apart.
            builder.Register<global::ToolSearchCatalog.ToolCatalogService>().As<global::ToolSearch.IToolSearchService>();
            builder.Register<global::ToolCatalogModule.ToolListService>().As<global::Services.OftenTools.IToolListService>();
            // Sort and shop-sort providers are SingletonScoped, so any list they hold is shared
            // across the whole application.
            // The product-category picker lists sys_sysSort by the old SelectPrdSortService (sysId, parentId, name: the
            // columns the category sync writes); SortListProvider's SortDao reads sorttype/isdelete/isbbs, which nothing writes.
            builder.Register<global::Renrafen.ToolBox.Service.SelectPrdSortService>().As<global::App.Sort.Service.ISortService>().SingletonScoped();
            builder.Register<global::ShopSortServices.ShopSortService>().As<global::Services.ShopSort.IShopSortService>().SingletonScoped();
            builder.Register<global::ShopListing.ShopService>().As<global::Services.ShopList.IShopListService>();
            // Each line from here registers a checker under its own interface and under
            // IAccountCheck, and Named adds a key taken from the enum member's name. For example,
            // ShopServiceTypeEnum.ShopService_Taobao.ToString() gives "ShopService_Taobao".
            // Resolving IAccountCheck by that string returns TaobaoShopChecker. Renaming an enum
            // member changes its key, and a shop type with no line here has no named checker.
            builder.Register<global::ShopChecking.TaobaoShopChecker>().As<global::AutoApiGetter.IAutoApiPresenter>().As<global::App.ShopChecking.IAccountCheck>().Named(ShopServiceTypeEnum.ShopService_Taobao.ToString());
            builder.Register<global::PaipaiAuth.PaipaiAuthService>().As<global::PaipaiCheck.IPaipaiChecker>().As<global::App.ShopChecking.IAccountCheck>().Named(ShopServiceTypeEnum.ShopService_Paipai.ToString());
            builder.Register<global::GatherApi.GatherApiService>().As<global::App.Browser.Service.IAutoApiService>().As<global::App.ShopChecking.IAccountCheck>().Named(ShopServiceTypeEnum.ShopService_Amazon.ToString());
            builder.Register<global::AccountShopCheck.AccountShopChecker>().As<global::AccountValidation.IAccountValidator>().As<global::App.ShopChecking.IAccountCheck>().Named(ShopServiceTypeEnum.ShopService_QQ.ToString());
            builder.Register<global::PassThroughShopValidation.PassThroughShopChecker>().As<global::ShopCheckPolicies.IShopCheckPolicy>().As<global::App.ShopChecking.IAccountCheck>().Named(ShopServiceTypeEnum.ShopService_Jingdong.ToString());
            builder.Register<global::ShopUrlValidation.ShopUrlChecker>().As<global::ShopValidation.IShopValidator>().As<global::App.ShopChecking.IAccountCheck>().Named(ShopServiceTypeEnum.ShopService_Alibaba.ToString());
            builder.Register<global::VdianShopCheck.VdianShopChecker>().As<global::ShopServiceAccessing.IShopServiceAccess>().As<global::App.ShopChecking.IAccountCheck>().Named(ShopServiceTypeEnum.ShopService_VDian.ToString());
            builder.Register<global::QuaveZaShopCheck.QuaveZaShopChecker>().As<global::ShopSaving.IShopSaveService>().As<global::App.ShopChecking.IAccountCheck>().Named(ShopServiceTypeEnum.ShopService_QuaveZa.ToString());
            builder.Register<global::HiMallShopValidation.HiMallShopChecker>().As<global::ShopInspection.IShopInspector>().As<global::App.ShopChecking.IAccountCheck>().Named(ShopServiceTypeEnum.ShopService_HuiM.ToString());
            // NewTaobao gets its own key, separate from ShopService_Taobao, so the two shop types
            // resolve to different classes: TaobaoSecretChecker here, TaobaoShopChecker above.
            builder.Register<global::TaobaoSecretCheck.TaobaoSecretChecker>().As<global::App.Taobao.Service.ITaobaoService>().As<global::App.ShopChecking.IAccountCheck>().Named(ShopServiceTypeEnum.ShopService_NewTaobao.ToString());
            builder.Register<global::ShopCheckBasic.BasicShopChecker>().As<global::ShopRecords.IShopRecord>().As<global::App.ShopChecking.IAccountCheck>().Named(ShopServiceTypeEnum.ShopService_JinGua.ToString());
            builder.Register<global::TaobaoShopCheck.MgShopAuthChecker>().As<global::ShopFetching.IShopFetcher>().As<global::App.ShopChecking.IAccountCheck>().Named(ShopServiceTypeEnum.ShopService_MGJ.ToString());
            // MGJ and MGJXD likewise use distinct keys and classes. MgShopAuthChecker answers MGJ
            // and MgShopFallbackChecker answers MGJXD.
            builder.Register<global::MgShopCheck.MgShopFallbackChecker>().As<global::ShopResolving.IShopResolver>().As<global::App.ShopChecking.IAccountCheck>().Named(ShopServiceTypeEnum.ShopService_MGJXD.ToString());
            builder.Register<global::TaobaoShopValidation.TaobaoCategoryShopChecker>().As<global::ShopVerification.IShopVerifier>().As<global::App.ShopChecking.IAccountCheck>().Named(ShopServiceTypeEnum.ShopService_FCC.ToString());
            // PDD is the last of fifteen keyed checkers. All fifteen enum members used are
            // different, so no name is registered twice for IAccountCheck.
            builder.Register<global::ShopOnlyCheck.ShopOnlyChecker>().As<global::App.ShopCheckingServices.IShopApiAccess>().As<global::App.ShopChecking.IAccountCheck>().Named(ShopServiceTypeEnum.ShopService_PDD.ToString());
            builder.Register<global::ToolQueryServices.ToolQueryService>().As<global::ToolQuerying.IToolQueryService>();
            builder.Register<global::OftenToolServices.OftenToolService>().As<global::OftenToolsService.IOftenToolService>();
            builder.Register<global::SystemSettingsServices.SystemSettingsService>().As<global::ExitSettings.IExitSettingsService>();
            // OnlineHeartbeat and LifecycleService are both exposed as an IServiceLifecycle, but
            // one contract lives in ServiceLifecycle and the other in Services.Lifecycle. As
            // separate types they don't override each other, and each has one shared instance.
            builder.Register<global::Heartbeat.OnlineHeartbeat>().As<global::ServiceLifecycle.IServiceLifecycle>().SingletonScoped();
            builder.Register<global::LifecycleServices.LifecycleService>().As<global::Services.Lifecycle.IServiceLifecycle>().SingletonScoped();
            builder.Register<global::DatabaseRepairing.DatabaseRepairService>().As<global::DatabaseRepair.IDatabaseRepairService>();
            builder.Register<global::ServicePayment.PayCheckService>().As<global::App.OrderServices.PayServiceBase>();
            // MessagePoller is SingletonScoped, so every consumer of IMessagePoller gets the same
            // poller rather than a poller of its own.
            builder.Register<global::MessagePolling.MessagePoller>().As<global::App.MsgServices.IMessagePoller>().SingletonScoped();
            builder.Register<global::Messaging.MessageService>().As<global::App.Message.Service.IMessageService>();
            // The snatch-task service and the three snatch workers after it are each registered
            // under an unrelated contract: ISnatchTaskService, IServiceRunner, IBackgroundService
            // and IStartStopService. Nothing in these registrations ties them together, and none
            // is SingletonScoped.
            builder.Register<global::SnatchTaskManagement.SnatchTaskService>().As<global::SnatchTask.ISnatchTaskService>();
            builder.Register<global::TaskSnatching.TaskSnatchWorker>().As<global::ServiceRunner.IServiceRunner>();
            builder.Register<global::CloudSnatchWorkers.SnatchWorker>().As<global::Services.Background.IBackgroundService>();
            builder.Register<global::ItemSnatching.ItemSnatchWorker>().As<global::App.Service.Lifecycle.IStartStopService>();
        }
    }
}
