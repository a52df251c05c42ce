// Types that the code names without importing the namespace that declares them: each is imported
// here under its own name.
global using IToolViewHost = ToolViewHost.IToolViewHost;
global using ToolItem = ToolItems.ToolItem;
global using ToolFilter = ToolFilters.ToolFilter;
global using IToolQueryService = ToolQuerying.IToolQueryService;
global using IToolUseDialogView = ToolUseDialog.IToolUseDialogView;
global using ILoginPromptView = StartupFileSelection.ILoginPromptView;
global using IToolSearchService = ToolSearch.IToolSearchService;
global using OrderInfo = Orders.OrderInfo;
global using ExitAppSettings = ExitApp.ExitAppSettings;
global using BackDataSettings = BackData.BackDataSettings;
global using FindToolViewUCL = Renrafen.ToolBox.View.FindToolViewUCL;
