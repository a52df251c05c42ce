/*
 * Fills an Autofac ContainerBuilder with the mapping from service types to concrete classes for
 * the tool box: first the data and platform API services, then the presenters. AddRegister only
 * records registrations, so it has to run on the builder before the container is built, and
 * nothing is created until a consumer resolves one of the services. Presenters marked
 * SingletonScoped are shared as one instance per container, so any state they hold is seen by
 * every consumer. The shop editor presenters are also keyed by names taken from
 * ShopPresenterTypeEnum, which lets a caller pick a platform's editor at run time through the
 * shared IShopEditor service.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IPresenter;
using BaseDataAccess;
using ProductData;
using App.Shops;
using ConfigData;
using SysDataBridge;
using ToolHost;
using AmazonApi;
using TaobaoApi;
using PaipaiApi;
using ToolDbUpgradeBridge;
using FccItems;
using PddItems;
using PaipaiDeals;
using PaipaiEvaluation;
using PaipaiItems;
using PaipaiShops;
using PaipaiSpus;
using PaipaiUsers;
using PaipaiPictures;
using VDianItemApiBridge;
using ItemApi;
using HuiMaiItems;
using MgjItems;
using App.SsfxApi;
using MgjXdItems;
using ItemApiBridge;
using PictureApiBridge;
using TradeApiBridge;
using UserApiBridge;
using LogisticsApiBridge;
using YupooApi;
using AlibabaApi;
using QQBuyApi;
using DownOrUpgradeTool;
using Presenters.ToolOpen;
using FindTool;
using StartPageTool;
using ShopSetTool;
using Presenters.ToolClose;
using ViewerTool;
using App.ToolMain;
using Login;
using App.Login.Presentation;
using App.Launcher;
using ToolBoxMainPresenter;
using App.Main.Presentation;
using App.DownloadPresenters;
using Presenters.ToolDownload;
using App.Update.Presenters;
using Presenters.Finish;
using ToolDataUpdate;
using App.ToolDataLoading;
using Renrafen.ToolBox.Business.DownloadMgr.UI;
using StartupCheck;
using ExceptionReporting;
using App.ConfirmDialogs;
using App.PaymentPresenters;
using App.OrderServicePresentation;
using Presenters.ToolView;
using App.StartPage.Presenters;
using StartPageContracts;
using ToolFinder;
using App.ToolFinding;
using ShopSetPresenters;
using App.AppGetting;
using App.ShopManagement;
using ShopSetup.Sys1Sync;
using ShopEditWithApiPresenters;
using App.ApiGetting;
using ShopSetup.SimpleSave;
using ShopBase;
using ShopEditDecryptPresenters;
using Sys18ShopPresenters;
using Sys22ShopPresenters;
using ShopSysId30Presenters;
using ShopSetup.AutoApp;
using Presenters.AppGet;
using ShopSysId43Presenters;
using ShopSetup.Platform20;
using ShopSetup.Platform44;
using ShopSysId31Presenters;
using ShopSetup.ValidatedSave;
using PddShopContracts;
using App.SortSelection;
using Presenters.SortSelect;
using ShopSortPresenters;
using App.ShopSortSelection;
using ToolSuggestion;
using App.Tools;
using App.OftenTools;
using ExitPrompt;
using Presenters.ToolStart;
using SetViewPresenters;
using App.Presentation.Startup;
using StartupPresentation;
using DbUpdateTool;
using DatabaseUpdate;
using App.Skins.Presenters;
using SkinManagement;
using App.Messages.Remind;
using App.Messages;
using Presenters;
using App.Uploader.Presenters;
using UploadEngine;
using SnatchTasks;
using IMainPresenter = App.Main.Presentation.IMainPresenter;
using IStartPagePresenter = StartPageContracts.IStartPagePresenter;
using ILoginPresenter = App.Login.Presentation.ILoginPresenter;
using BaseData = BaseDataAccess.BaseDataService;

namespace Renrafen.ToolBox.Register
{
    /// <summary>
    /// Presenter接口与实现类型注册
    /// </summary>
    public class PresenterRegister : IRegisterBase
    {
        /// <summary>
        /// Implements IRegisterBase in a single straight pass over the builder with no branching,
        /// so every call adds the same set of registrations again.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            #region iTool接口

            // BaseData is the using alias for BaseDataAccess.BaseDataService; the other aliases at
            // the top pin IMainPresenter, IStartPagePresenter and ILoginPresenter to one namespace
            // each, and the registrations below use those names.
            builder.Register<BaseData>().As<IBaseData>();
            builder.Register<ProductDataService>().As<IProductData>();
            builder.Register<ShopDataProvider>().As<IShopData>();
            builder.Register<ConfigProvider>().As<IConfigData>();
            builder.Register<SysDataAdapter>().As<ISysData>();
            builder.Register<ToolDataProxy>().As<IRenrafenData>();
            // None of these data and API service registrations carries a scope call, so their
            // lifetime is whatever the builder's default is.
            builder.Register<AmazonToolApi>().As<IAPIAmazon>();
            // The old APITaobao and its parts build the TOP client in plain code (DefaultTopClientExtendFactory);
            // TaobaoToolApi and the Taobao*Adapter services go through ShopClients.ClientFactory, whose time key,
            // address and session are hidden strings.
            builder.Register<global::Renrafen.ToolBox.Presenter.ToolServer.APITaobao>().As<IAPITaobao>();
            builder.Register<PaipaiToolApi>().As<IAPIPaipai>();
            builder.Register<ToolDbUpgradeAdapter>().As<IUpgradeToolDb>();

            // Per-platform item, deal, evaluation, shop, user and picture API services follow,
            // each class mapped to exactly one interface.
            builder.Register<FccItemService>().As<IAPIFCCItem>();
            builder.Register<PddItemService>().As<IAPIPDDItem>();
            builder.Register<PaipaiDealService>().As<IAPIPaipaiDeal>();
            builder.Register<PaipaiEvaluationService>().As<IAPIPaipaiEvaluation>();
            builder.Register<PaipaiItemService>().As<IAPIPaipaiItem>();
            builder.Register<PaipaiShopService>().As<IAPIPaipaiShop>();
            builder.Register<PaipaiSpuService>().As<IAPIPaipaiSpu>();
            builder.Register<PaipaiUserService>().As<IAPIPaipaiUser>();
            builder.Register<PaipaiPictureService>().As<IAPIPaipaiPicture>();
            builder.Register<VDianItemAdapter>().As<IAPIVDianItem>();
            builder.Register<ItemApiClient>().As<IAPIQuaveZaItem>();
            builder.Register<HuiMaiItemService>().As<IAPIHuiMaiItem>();
            builder.Register<MgjItemService>().As<IAPIMGJItem>();
            builder.Register<SsfxApiAdapter>().As<IAPISSFX>();
            builder.Register<MgjXdItemService>().As<IAPIMGJXDItem>();
            // The Taobao item, picture, trade, user and Wuliu classes are written with global::
            // and their full ToolServer.Taobao namespace, so they bind to those exact types
            // whatever the imported namespaces contain.
            builder.Register<global::Renrafen.ToolBox.Presenter.ToolServer.Taobao.APITaobaoItem>().As<IAPITaobaoItem>();
            builder.Register<global::Renrafen.ToolBox.Presenter.ToolServer.Taobao.APITaobaoPicture>().As<IAPITaobaoPicture>();
            builder.Register<global::Renrafen.ToolBox.Presenter.ToolServer.Taobao.APITaobaoTrade>().As<IAPITaobaoTrade>();
            builder.Register<global::Renrafen.ToolBox.Presenter.ToolServer.Taobao.APITaobaoUser>().As<IAPITaobaoUser>();
            builder.Register<global::Renrafen.ToolBox.Presenter.ToolServer.Taobao.APITaobaoWuliu>().As<IAPITaobaoWuliu>();
            builder.Register<YupooApiClient>().As<IAPIYupoo>();

            builder.Register<AlibabaToolApi>().As<IAPIAlibaba>();
            builder.Register<QQBuyToolApi>().As<IAPIQQ>();
            #endregion

            #region Presenter接口实现注册

            // SingletonScoped makes the container hand out one shared DownOrUpgradeToolPresenter
            // for every IToolOpenPresenter request, so whatever it keeps between calls is common
            // to all callers.
            builder.Register<DownOrUpgradeToolPresenter>().As<IToolOpenPresenter>().SingletonScoped();
            // FindToolPresenter and StartPageToolPresenter both register as an interface named
            // IToolHostPresenter, but from the FindToolHost and StartPageHost namespaces; the
            // global:: prefixes keep the two services apart, so each host receives its own
            // presenter.
            builder.Register<FindToolPresenter>().As<global::FindToolHost.IToolHostPresenter>();
            builder.Register<StartPageToolPresenter>().As<global::StartPageHost.IToolHostPresenter>();
            builder.Register<ShopSetToolPresenter>().As<IToolClosePresenter>();
            // Here and at GlobalExceptionPresenter the service is a base type rather than an
            // interface, so consumers ask the container for ViewerPresenterBase or
            // BackgroundPresenter to get these classes.
            builder.Register<ViewerToolPresenter>().As<ViewerPresenterBase>();
            builder.Register<LoginPresenter>().As<ILoginPresenter>();
            builder.Register<AppLauncherPresenter>().As<IProgramPresenter>();
            // MainPresenter and the download, update, progress, startup check, exception and
            // payment presenters after it are singletons, each created on its first resolve and
            // reused afterwards.
            builder.Register<MainPresenter>().As<IMainPresenter>().SingletonScoped();
            builder.Register<DownloadPresenter>().As<IToolDownloadPresenter>().SingletonScoped();
            builder.Register<UpdatePresenter>().As<IFinishPresenter>().SingletonScoped();
            builder.Register<ToolDataProgressPresenter>().As<IProgressPresenter>().SingletonScoped();
            builder.Register<UpgradePresenter>().As<IStartupCheckPresenter>().SingletonScoped();
            builder.Register<GlobalExceptionPresenter>().As<BackgroundPresenter>().SingletonScoped();
            builder.Register<PaymentPresenter>().As<IClickOrderPresenter>().SingletonScoped();
            // Two classes named ToolPresenter are registered in this method, this one and
            // App.ToolDetailPresentation.ToolPresenter further down. Each is fully qualified so it maps to its own
            // interface.
            builder.Register<global::App.ToolPresenters.ToolPresenter>().As<IToolViewPresenter>().SingletonScoped();
            builder.Register<StartPagePresenter>().As<IStartPagePresenter>();
            builder.Register<ToolFindPresenter>().As<FindToolViewPresenter>();
            builder.Register<ShopSetPresenter>().As<global::App.Shop.Presentation.IShopPresenter>();

            // Each shop editor is registered three ways: under its platform-specific interface,
            // under the shared IShopEditor, and under a name equal to the enum member's text. For
            // example ShopPresenterTypeEnum.ShopPresenter_Taobao.ToString() gives
            // "ShopPresenter_Taobao", so a named lookup with that string yields a
            // ShopEditPresenters.ShopEditPresenter. Renaming an enum member changes the key, and
            // every lookup must build the same string.
            builder.Register<global::ShopEditPresenters.ShopEditPresenter>().As<ISortPresenter>().As<IShopEditor>().Named(ShopPresenterTypeEnum.ShopPresenter_Taobao.ToString());
            builder.Register<Sys1ShopPresenter>().As<global::ShopEdit.Paipai.IShopEditPresenter>().As<IShopEditor>().Named(ShopPresenterTypeEnum.ShopPresenter_Paipai.ToString());
            builder.Register<ShopEditWithApiPresenter>().As<IApiGetterPresenter>().As<IShopEditor>().Named(ShopPresenterTypeEnum.ShopPresenter_Amazon.ToString());
            builder.Register<SimpleShopPresenter>().As<ShopPresenterBase>().As<IShopEditor>().Named(ShopPresenterTypeEnum.ShopPresenter_QQ.ToString());
            builder.Register<ShopEditDecryptPresenter>().As<global::ShopEdit.Jingdong.IShopEditPresenter>().As<IShopEditor>().Named(ShopPresenterTypeEnum.ShopPresenter_Jingdong.ToString());
            // This ShopEditPresenter is the one from AlibabaShopEditPresenters, a different class
            // from the Taobao entry above; global:: on both keeps the two apart.
            builder.Register<global::AlibabaShopEditPresenters.ShopEditPresenter>().As<global::ShopEdit.Alibaba.IShopEditPresenter>().As<IShopEditor>().Named(ShopPresenterTypeEnum.ShopPresenter_Alibaba.ToString());
            builder.Register<Sys18ShopEditPresenter>().As<global::ShopEdit.VDian.IShopEditPresenter>().As<IShopEditor>().Named(ShopPresenterTypeEnum.ShopPresenter_VDian.ToString());
            builder.Register<Sys22ShopEditPresenter>().As<global::ShopEdit.QuaveZa.IShopEditPresenter>().As<IShopEditor>().Named(ShopPresenterTypeEnum.ShopPresenter_QuaveZa.ToString());
            builder.Register<ShopSysId30Presenter>().As<global::ShopEdit.HuiM.IShopEditPresenter>().As<IShopEditor>().Named(ShopPresenterTypeEnum.ShopPresenter_HuiM.ToString());
            // The ShopPresenter_NewTaobao key maps to AutoAppShopPresenter, not to the class
            // behind ShopPresenter_Taobao, so the two Taobao keys open different editors.
            builder.Register<AutoAppShopPresenter>().As<IAppGetPresenter>().As<IShopEditor>().Named(ShopPresenterTypeEnum.ShopPresenter_NewTaobao.ToString());
            builder.Register<ShopSysId43Presenter>().As<global::ShopEdit.JinGua.IShopEditPresenter>().As<IShopEditor>().Named(ShopPresenterTypeEnum.ShopPresenter_JinGua.ToString());
            builder.Register<Platform20ShopPresenter>().As<global::ShopEdit.Mgj.IShopEditPresenter>().As<IShopEditor>().Named(ShopPresenterTypeEnum.ShopPresenter_MGJ.ToString());

            // The MGJXD and FCC editors expose IShopPresenter and IShopAddPresenter instead of an
            // IShopEditPresenter, and the PDD editor exposes the ShopPresenter type, yet all three
            // still join IShopEditor under their enum names.
            builder.Register<Platform44ShopPresenter>().As<global::ShopEdit.MgjXd.IShopPresenter>().As<IShopEditor>().Named(ShopPresenterTypeEnum.ShopPresenter_MGJXD.ToString());
            builder.Register<ShopSysId31Presenter>().As<global::ShopEdit.Fcc.IShopAddPresenter>().As<IShopEditor>().Named(ShopPresenterTypeEnum.ShopPresenter_FCC.ToString());
            builder.Register<ValidatedShopPresenter>().As<ShopPresenter>().As<IShopEditor>().Named(ShopPresenterTypeEnum.ShopPresenter_PDD.ToString());

            // From here on the presenters have no scope call, except the skin, message reminder
            // and message center presenters, which are singletons.
            builder.Register<SortSelectionPresenter>().As<ISortSelectPresenter>();
            builder.Register<ShopSortPresenter>().As<ISortPickerPresenter>();
            // This is the second ToolPresenter, from App.ToolDetailPresentation, and it serves
            // IToolSuggestPresenter rather than IToolViewPresenter.
            builder.Register<global::App.ToolDetailPresentation.ToolPresenter>().As<IToolSuggestPresenter>();
            builder.Register<OftenToolPresenter>().As<ISortEditorPresenter>();
            builder.Register<ExitPromptPresenter>().As<IToolStartPresenter>();
            builder.Register<SetViewPresenter>().As<global::App.ShopEditPresentation.ISettingsPresenter>();
            builder.Register<StartupPresenter>().As<IStartPresenter>();
            builder.Register<DbUpdateToolPresenter>().As<IDatabaseUpdatePresenter>();

            // One SkinPresenter serves every ISkinManager request, and likewise one instance each
            // of the reminder and message center presenters, so any state they keep is shared by
            // all consumers.
            builder.Register<SkinPresenter>().As<ISkinManager>().SingletonScoped();
            builder.Register<MsgRemindPresenter>().As<IMsgRemindPresenter>().SingletonScoped();
            builder.Register<MessageCenterPresenter>().As<IMessagePresenter>().SingletonScoped();
            builder.Register<UploadPresenter>().As<IUploadPresenter>();
            // The cloud snatch service is registered under its fully qualified interface name,
            // because ICloudSnatch comes from Renrafen.ToolBox.Tool.
            builder.Register<SnatchTaskService>().As<Renrafen.ToolBox.Tool.ICloudSnatch>();
            #endregion
        }
    }
}
