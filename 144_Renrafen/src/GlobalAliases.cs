// Types that the code names without the namespace that declares them (the file imports a namespace
// that holds other types of the same area), some of them by another name.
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
global using OpenApiOauthGetter = App.OpenApi.OpenApiClientHolder;
global using FindToolViewUCL = Renrafen.ToolBox.View.FindToolViewUCL;
