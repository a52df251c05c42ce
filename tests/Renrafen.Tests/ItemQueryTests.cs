/*
 * Tests the item-query services and presenters against local data only. An HttpListener on the
 * loopback address serves search-result pages chosen by their "s" offset, and AppConfig is pointed
 * at a temporary XML file whose TaobaoSearch entry names that server. Other tests build a
 * WordOrderDetailEntity by hand, or point TopStore.Folder at a folder of item JSON and register
 * the tool's services through ObjectGetter. FakeQueryView and FakeOrderInfoView record only what
 * the presenters report, through a flag or an event the tests wait on. Every test restores the
 * static AppConfig path and TopStore folder and deletes its folder in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.Tool.ItemQuery.Entity;
using Renrafen.Tool.ItemQuery.IPresenter;
using Renrafen.Tool.ItemQuery.IView;
using Renrafen.Tool.ItemQuery.Presenter;
using Renrafen.Tool.ItemQuery.Service;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// ItemQuery (033, 106-110, 152, 156): an item's rank for a keyword in the search result pages,
    /// and the comparison with the listings ranked above it.
    /// </summary>
    public class ItemQueryTests
    {
        /// <summary>
        /// The job: the desktop rank search reads the result pages (served on 127.0.0.1) until it
        /// finds the item and reports its page, place and the frequent title words above it.
        /// </summary>
        [Fact]
        public void PcRankSearchFindsTheItemOnItsPage()
        {
            // The pages are keyed by offset: "0" for page one and "44" for page two. Item 1003 is
            // found on page two, so the service must ask for s=44 there.
            Dictionary<string, string> pages = new Dictionary<string, string>
            {
                { "0", SearchPage(2, "{\"nid\":\"1001\",\"raw_title\":\"连衣裙 夏季 新款\",\"view_price\":\"99.00\",\"view_sales\":\"1.2万人付款\"}",
                                     "{\"nid\":\"1002\",\"raw_title\":\"连衣裙 雪纺 夏季\",\"view_price\":\"59.00\",\"view_sales\":\"300人付款\"}") },
                { "44", SearchPage(2, "{\"nid\":\"1004\",\"raw_title\":\"连衣裙 韩版\",\"view_price\":\"79.00\",\"view_sales\":\"80人付款\"}",
                                      "{\"nid\":\"1003\",\"raw_title\":\"连衣裙 长款\",\"view_price\":\"128.00\",\"view_sales\":\"25人付款\",\"shopcard\":{\"isTmall\":true,\"sellerCredit\":12,\"service\":[482,1,150]}}",
                                      "{\"nid\":\"1005\",\"raw_title\":\"半身裙\",\"view_price\":\"19.00\",\"view_sales\":\"5人付款\"}") }
            };
            string oldConfig = AppConfig.ConfigFilePath;
            string dir = Path.Combine(Path.GetTempPath(), "ItemQueryTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            using (PageServer server = new PageServer(pages))
            {
                try
                {
                    string config = Path.Combine(dir, "AppConfig.xml");
                    // This is the smallest config AppConfig reads here: the Domain group with key
                    // TaobaoSearch set to the server URL plus "search".
                    File.WriteAllText(config, "<settings><section name=\"AppConfig\"><group name=\"Domain\"><add key=\"TaobaoSearch\" value=\"" + server.Url + "search\" /></group></section></settings>");
                    AppConfig.ConfigFilePath = config;

                    WordOrderDetailEntity result = new DisplayItemQueryService().GetItemPcOrderInfo("连衣裙", "1003");

                    Assert.True(result.Success, result.Error);
                    // 1003 is the second listing of page two, which gives 第2页第2位.
                    Assert.Equal("第2页第2位", result.SearchItemOrder);
                    Assert.Equal(2, result.PageCount);
                    // ItemCount is 5, the two listings of page one plus all three of page two,
                    // including 1005 after the found item.
                    Assert.Equal(5, result.ItemCount);
                    Assert.Equal(128m, result.SearchItem.Price);
                    Assert.True(result.SearchItem.IsTmall);
                    // The expected 4.82 matches the first shopcard service entry, 482, divided by
                    // 100.
                    Assert.Equal(4.82, result.SearchItem.Service, 3);
                    // The words come from the titles above the item (1001, 1002, 1004). 连衣裙
                    // appears three times, 夏季 twice, and 新款, 雪纺 and 韩版 once each. 长款 appears only
                    // in the item's own title and is absent.
                    Assert.Equal("连衣裙,夏季,新款,雪纺,韩版", result.TermFrequency);
                }
                finally
                {
                    // The static config path is restored even when an assertion fails, so other
                    // tests read their own settings.
                    AppConfig.ConfigFilePath = oldConfig;
                    Directory.Delete(dir, true);
                }
            }
        }

        /// <summary>
        /// The rule of the comparison page: the average row is the mean of the listings ranked
        /// above the searched item (earlier pages, then its own page up to it).
        /// </summary>
        [Fact]
        public void AverageIsTakenOverTheListingsRankedAbove()
        {
            WordOrderDetailEntity detail = new WordOrderDetailEntity();
            detail.AddItemList(1, new List<ItemEntity> { Item("1", 1, 1, 9m, 4.5), Item("2", 1, 2, 30m, 4.8) });
            detail.AddItemList(2, new List<ItemEntity> { Item("3", 2, 1, 51m, 5.1), Item("9", 2, 2, 99m, 4.0), Item("4", 2, 3, 1m, 1.0) });
            // The searched item "9" is second on page two, so only 1, 2 and 3 rank above it and 4
            // is excluded. The mean price is (9+30+51)/3 = 30, and the mean service is
            // (4.5+4.8+5.1)/3 = 4.8.
            detail.SearchItem = Item("9", 2, 2, 99m, 4.0);
            FakeOrderInfoView view = new FakeOrderInfoView();

            new DisplayItemOrderInfoPresenter(view).OnShowDetail(detail);

            // The presenter reports on another thread, so the test waits up to 5 seconds for the
            // view's event.
            Assert.True(view.Shown.WaitOne(5000));
            Assert.Equal(30m, view.Construct.Price);
            Assert.Equal(4.8, view.Construct.Service, 6);
        }

        private static ItemEntity Item(string key, int pageIndex, int index, decimal price, double service)
        {
            ItemEntity item = new ItemEntity();
            item.OnlineKey = key;
            item.PageIndex = pageIndex;
            item.Index = index;
            item.Price = price;
            item.Service = service;
            return item;
        }

        /// <summary>
        /// The rule around the item lookup (taobao.item.get, the TOP stand-in's store): an unknown item
        /// ends the view's query, so the next one can start, and a found item brings its sales.
        /// </summary>
        [Fact]
        public void AFailedLookupEndsTheQueryAndAFoundItemShowsItsSales()
        {
            string store = Path.Combine(Path.GetTempPath(), "ItemQueryTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(store, "items"));
            // Only item 10000001 exists in the store, with sold_quantity 35.
            File.WriteAllText(Path.Combine(store, "items", "10000001.json"), "{\"num_iid\":10000001,\"title\":\"纯棉T恤 男装\",\"price\":\"59.00\",\"sold_quantity\":35}");
            Top.Api.TopStore.Folder = store;
            // ItemQuery's ServiceRegister is registered so that the presenter can resolve its
            // services through ObjectGetter.
            Renrafen.ToolBox.Common.ObjectGetter.Initial(new Renrafen.ToolBox.Common.IRegisterBase[] { new Renrafen.Tool.ItemQuery.Register.ServiceRegister() });
            FakeQueryView view = new FakeQueryView();
            try
            {
                IDisplayItemQueryPresenter presenter = new DisplayItemQueryPresenter(view);
                // No file exists for 99999999, so the lookup fails; Finished is asserted straight
                // after the call, so it must already be set by the time the call returns.
                presenter.OnSearchPC("99999999", true, "");
                Assert.True(view.Finished);

                presenter.OnSearchPC("10000001", false, "");
                // ViewSales carries the stored sold_quantity of 35.
                Assert.Equal(35, view.Item.ViewSales);
            }
            finally
            {
                Top.Api.TopStore.Folder = null;
                Directory.Delete(store, true);
            }
        }

        /// <summary>
        /// Typed keywords that end with a comma: the search still tells the view it has finished.
        /// </summary>
        [Fact]
        public void TypedKeywordsEndingWithACommaStillFinishTheSearch()
        {
            Dictionary<string, string> pages = new Dictionary<string, string>
            {
                { "0", SearchPage(1, "{\"nid\":\"10000001\",\"raw_title\":\"纯棉T恤 男装\",\"view_price\":\"59.00\",\"view_sales\":\"35人付款\"}") }
            };
            string store = Path.Combine(Path.GetTempPath(), "ItemQueryTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(store, "items"));
            File.WriteAllText(Path.Combine(store, "items", "10000001.json"), "{\"num_iid\":10000001,\"title\":\"纯棉T恤 男装\",\"price\":\"59.00\"}");
            Top.Api.TopStore.Folder = store;
            Renrafen.ToolBox.Common.ObjectGetter.Initial(new Renrafen.ToolBox.Common.IRegisterBase[] { new Renrafen.Tool.ItemQuery.Register.ServiceRegister() });
            string oldConfig = AppConfig.ConfigFilePath;
            FakeQueryView view = new FakeQueryView();
            using (PageServer server = new PageServer(pages))
            {
                try
                {
                    string config = Path.Combine(store, "AppConfig.xml");
                    File.WriteAllText(config, "<settings><section name=\"AppConfig\"><group name=\"Domain\"><add key=\"TaobaoSearch\" value=\"" + server.Url + "search\" /></group></section></settings>");
                    AppConfig.ConfigFilePath = config;

                    // The keyword text "T恤," ends with a comma; the test checks only that the view
                    // is told the search has finished.
                    new DisplayItemQueryPresenter(view).OnSearchPC("10000001", false, "T恤,");

                    // The search finishes on another thread, so the test polls every 50 ms for up
                    // to 20 seconds.
                    DateTime end = DateTime.Now.AddSeconds(20);
                    while (!view.Finished && DateTime.Now < end)
                    {
                        Thread.Sleep(50);
                    }
                    Assert.True(view.Finished);
                }
                finally
                {
                    AppConfig.ConfigFilePath = oldConfig;
                    Top.Api.TopStore.Folder = null;
                    Directory.Delete(store, true);
                }
            }
        }

        private static string SearchPage(int totalPage, params string[] auctions)
        {
            // The page embeds g_page_config as JSON inside a script: pager.data.totalPage and
            // itemlist.data.auctions, the listings of that page.
            return "<html><script>\n    g_page_config = {\"mods\":{\"pager\":{\"data\":{\"totalPage\":" + totalPage
                + "}},\"itemlist\":{\"data\":{\"auctions\":[" + string.Join(",", auctions) + "]}}}};\n    g_srp_loadCss();\n</script></html>";
        }

        /// <summary>
        /// Answers a search page by its "s" offset on 127.0.0.1 until disposed.
        /// </summary>
        private sealed class PageServer : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();
            public string Url { get; private set; }

            public PageServer(Dictionary<string, string> pages)
            {
                // Binding to port 0 makes the OS choose a free port, which is read and released
                // before HttpListener takes it.
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Url = "http://127.0.0.1:" + port + "/";
                _listener.Prefixes.Add(Url);
                _listener.Start();
                // A background thread answers one request at a time and does not keep the test
                // process alive.
                new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            HttpListenerContext ctx = _listener.GetContext();
                            string page;
                            // A missing "s" or an unknown offset finds no page and gets an empty
                            // body.
                            pages.TryGetValue(ctx.Request.QueryString["s"] ?? "", out page);
                            byte[] answer = Encoding.UTF8.GetBytes(page ?? "");
                            ctx.Response.ContentType = "text/html; charset=utf-8";
                            ctx.Response.OutputStream.Write(answer, 0, answer.Length);
                            ctx.Response.Close();
                        }
                    }
                    catch (Exception)
                    {
                        // The listener was stopped.
                    }
                }) { IsBackground = true }.Start();
            }

            public void Dispose()
            {
                // Closing the listener makes the blocked GetContext throw, which ends the loop in
                // the catch.
                _listener.Close();
            }
        }

        private sealed class FakeQueryView : IDisplayItemQueryView
        {
            public bool Finished;
            public ItemEntity Item;
            public IDisplayItemQueryPresenter Presenter { get; set; }
            public void InitiView() { }
            public void ShowSearchItemInfo(ItemEntity entity, bool success, string error) { Item = entity; }
            /// <summary>
            /// Finished is or-ed with each report, so a later unfinished report cannot clear it.
            /// </summary>
            public void ShowSearchOrderInfo(WordOrderDetailEntity wordsOrderDetail, bool isFinished) { Finished |= isFinished; }
            public void ShowGetKeyWordsError(string error) { }
            public void Stop() { }
        }

        private sealed class FakeOrderInfoView : IDisplayItemOrderInfoView
        {
            /// <summary>
            /// Set by ShowItemAndConstructInfo once the comparison row has been recorded in
            /// Construct.
            /// </summary>
            public readonly ManualResetEvent Shown = new ManualResetEvent(false);
            public ItemEntity Construct;
            public IDisplayItemOrderInfoPresenter DisplayItemOrderInfoPresenter { get; set; }
            public void InitView(PageEntity page) { }
            public void ShowError(string error) { }
            public void ShowKeyWord(string word) { }
            public void ShowSuggestWords(string suggesWords) { }
            public void ShowTermFrequency(string frequency) { }
            public void ShowItemAndConstructInfo(ItemEntity searchItem, ItemEntity construct)
            {
                Construct = construct;
                Shown.Set();
            }
            public void ShowItemOrderInfo(ItemEntity item, ItemPictureEntity itemPicture, bool isFinished, bool isAdd) { }
            public void ClearOrderInfo() { }
            public void ShowItemInfoAppend(ItemEntity item) { }
            public void Stop() { }
        }
    }
}
