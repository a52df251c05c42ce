// Namespaces that the code spells with other (mostly obfuscated) names in some places and with the
// names of the registrations (Renrafen/ToolBox/Register) elsewhere: each pair is one namespace. The
// registrations' name is the declared one; the other spelling is an alias of it, so that a class
// registered under a service type is also what a constructor or GetPresenter/GetService asks for.
global using g2en2orQRdEMQg9lN3y = Resources2;
global using Hi9QhTdWpYn5PkhnFh3 = ShopEdit.Paipai;
global using EsnbFblPN2KBIO5d1Oj = PaipaiCheck;
global using Qalo8ylVh3DZtyvTl6U = AccountValidation;
global using pRIGNbd3HuxOR179Uke = ShopEdit.Mgj;
global using VmlJDIddxvgGiRKSZ1H = ShopEdit.MgjXd;
global using egkW27kgUa7FFrH4yth = PaipaiDealApi;
global using cEB0JPlwogVflxVWO5T = ShopResolving;
global using Ap5ZRtlZ9RNmdIE13t1 = ShopFetching;
global using f3MpF1kPJDb96Rmb0XY = QQBuyApi;
global using YUKGmudr2QtYHGbLuaI = ShopEdit.VDian;
global using Hb1sR8dbkbKnF9yZVn0 = ShopBase;
global using ShopPresentation = ShopEdit.MgjXd;
global using ApiClients = ShopApi;
global using ApiServices = ShopClients;
global using CyBr1EnurjxUQXeBY2G = ToolItems;

// Types that the code reaches through a namespace other than the one that declares them (the file
// imports a namespace that holds other types of the same area).
global using IToolViewHost = ToolViewHost.IToolViewHost;
global using ToolItem = ToolItems.ToolItem;
global using ToolFilter = ToolFilters.ToolFilter;
global using IToolQueryService = ToolQuerying.IToolQueryService;
global using gmAdLBRWBgVE4Ula2TS = ToolFinder;
global using IToolUseDialogView = iSl1ZPRgoHdIwj0R71E.IToolUseDialogView;
global using ILoginPromptView = j1uYWLRh8BrNxLvg2JB.ILoginPromptView;
global using IToolSearchService = ToolSearch.IToolSearchService;
global using fJjbRVnJ20DGGJ79jiS = Orders;
global using OrderInfo = Orders.OrderInfo;
global using ApiCredentials = Credentials2.ServiceConfig;
global using AppKeyStore = Credentials2.ServiceConfig;
global using HoeEcmyQulHW9FaitbB = YpSession;
global using hX1uP3R7yGUt0yMhEkZ = ShopManagement;
global using XV6cIbTiov8tweMLhGj = ServiceSettings;
global using ExitAppSettings = ExitApp.ExitAppSettings;
global using BackDataSettings = BackData.BackDataSettings;
global using Notifications = ShopSync6;
global using OpenApiOauthGetter = App.OpenApi.OpenApiClientHolder;
global using FindToolViewUCL = Renrafen.ToolBox.View.FindToolViewUCL;
