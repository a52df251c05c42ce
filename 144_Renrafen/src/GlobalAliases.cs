// Namespaces that the code spells with other names in some places and with the names of the
// registrations (Renrafen/ToolBox/Register) elsewhere: each pair is one namespace. The
// registrations' name is the declared one; the other spelling is an alias of it, so that a class
// registered under a service type is also what a constructor or GetPresenter/GetService asks for.
global using ShopPresentation = ShopEdit.MgjXd;
global using ApiClients = ShopApi;
global using ApiServices = ShopClients;

// Types that the code names without the namespace that declares them (the file imports a namespace
// that holds other types of the same area), and namespaces that it names by a shorter or other name.
global using IToolViewHost = ToolViewHost.IToolViewHost;
global using ToolItem = ToolItems.ToolItem;
global using ToolFilter = ToolFilters.ToolFilter;
global using IToolQueryService = ToolQuerying.IToolQueryService;
global using IToolUseDialogView = ToolUseDialog.IToolUseDialogView;
global using ILoginPromptView = StartupFileSelection.ILoginPromptView;
global using IToolSearchService = ToolSearch.IToolSearchService;
global using OrderInfo = Orders.OrderInfo;
global using ApiCredentials = ServiceCredentials.ServiceConfig;
global using AppKeyStore = ServiceCredentials.ServiceConfig;
global using ExitAppSettings = ExitApp.ExitAppSettings;
global using BackDataSettings = BackData.BackDataSettings;
global using Notifications = TaobaoShopSync;
global using OpenApiOauthGetter = App.OpenApi.OpenApiClientHolder;
global using FindToolViewUCL = Renrafen.ToolBox.View.FindToolViewUCL;
