/*
 * Runs the delete-shop-item tool end to end against a temporary shop folder and a fresh SQLite
 * database. The constructor writes a one-seller store and builds the schema from the tool's update
 * script. It replaces ToolServer's Taobao, shop, config and product services with proxies that
 * answer calls by member name, then loads the tool's registers into ObjectGetter. Each test writes
 * item JSON files into the store, starts a download or delete through a resolved service or
 * presenter, and pumps the UI loop with Wait until an event sets a flag. It then checks the store
 * files or the listed database rows. Dispose clears the static hooks and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.DeleteShopItem.Common;
using Renrafen.Tool.DeleteShopItem.DbEntity;
using Renrafen.Tool.DeleteShopItem.IPresenter;
using Renrafen.Tool.DeleteShopItem.IService;
using Renrafen.Tool.DeleteShopItem.Register;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Top.Api;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// The DeleteShopItem tool (009, 028, 057, 069, 101, 175-178) through its own Register classes: the
    /// shop's listing is downloaded from the Taobao SDK stand-in (a TopStore folder with one seller)
    /// into the tool's database, and chosen items are deleted from the shop. ToolServer's Taobao, shop,
    /// settings and product services are 144's: answered here as 144 answers them.
    /// </summary>
    public class DeleteShopItemTests : IDisposable
    {
        private const string ToolCode = "DELETESHOPITEMTEST";
        private const int ShopId = 7;
        private const string SessionKey = "delete-test-session";
        /// <summary>
        /// A Guid in "N" form gives each test instance its own folder, so the database and store of
        /// one test never meet those of another.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "deleteshopitem-" + Guid.NewGuid().ToString("N"));
        private readonly string store;
        /// <summary>
        /// The username "bob" matches the seller nick written to sellers.json, the nick on every
        /// stored item and CurrentLoginUser.UserName.
        /// </summary>
        private readonly Sys_shop shop = new Sys_shop { Id = ShopId, Sysid = 1, Username = "bob", Name = "bob的店" };
        /// <summary>
        /// GetShopSortsByShopId returns this same list object, so sorts a test adds later are seen
        /// by the proxy without rebuilding it.
        /// </summary>
        private readonly List<Sys_shopSort> shopSorts = new List<Sys_shopSort>();

        public DeleteShopItemTests()
        {
            store = Path.Combine(folder, "TopStore");
            Directory.CreateDirectory(Path.Combine(store, "items"));
            // The session key listed for this seller is the one Top passes with every request.
            File.WriteAllText(Path.Combine(store, "sellers.json"), new JArray(new JObject
            {
                ["nick"] = "bob", ["user_id"] = 2001, ["type"] = "C", ["sessions"] = new JArray(SessionKey)
            }).ToString());
            TopStore.Folder = store;

            string db = Path.Combine(folder, "tool.db");
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(UpdateDbSql.GetUpdateSql());
            Session session = new Session(DbTypeEnum.Sqlite, db);
            // Each sql node under root/version runs in document order on the empty file, so later
            // statements can rely on tables made by earlier ones; a failing statement throws out
            // of the constructor.
            foreach (XmlNode sql in xml.SelectNodes("root/version/sql"))
            {
                session.ExecuteNonQuery(sql.InnerText);
            }
            // The database is registered under ToolCode here; a test later reads the same path
            // back through GetDbConnString.
            ToolServer.SetDdConnString(ToolCode, db);
            CommonData.Initial(ToolCode);
            CurrentLoginUser.UserName = "bob";

            // the program's start makes InvokeLabel on the UI thread: the services report through it
            ToolServer.Initial(null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
            // Only the get_Item getter is answered, with a proxy that routes every item-service
            // call through Top; any other member returns null.
            ToolServer.Taobao = Answer<IAPITaobao>((name, method, args) => name == "get_Item" ? Answer<IAPITaobaoItem>(Top) : null);
            ToolServer.ShopData = Answer<IShopData>((name, method, args) =>
                name == "GetShopById" ? shop : name == "GetShopSortsByShopId" ? shopSorts : null);
            // Any four-argument call gets its own fourth argument back, and every other call gets
            // null.
            ToolServer.ConfigData = Answer<IConfigData>((name, method, args) => args.Length == 4 ? args[3] : null);
            ToolServer.ProductData = Answer<IProductData>((name, method, args) => null);
            // ShellRegister is included so IShopData resolves through the container to the proxy
            // set above.
            ObjectGetter.Initial(new IRegisterBase[] { new DaoRegister(), new ServiceRegister(), new PresenterRegister(), new ViewRegister(), new ShellRegister() });
        }

        public void Dispose()
        {
            TopStore.Folder = null;
            ToolServer.Taobao = null;
            ToolServer.ShopData = null;
            ToolServer.ConfigData = null;
            ToolServer.ProductData = null;
            // invokeLabel is private and static, so it is cleared by reflection; otherwise the
            // label made by this test's ToolServer.Initial would stay for the next test.
            typeof(ToolServer).GetField("invokeLabel", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // An IOException, for example from a database file still held open, is ignored and the
            // folder is left behind.
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        [Fact]
        public void DeletingChosenItemsTakesThemOutOfTheShopAndTheList()
        {
            PutStoreItem(3001, "春季连衣裙");
            PutStoreItem(3002, "夏季短袖");
            PutStoreItem(3003, "秋季外套");
            Download();

            IDeleteShopItemListTaobaoService delete = ObjectGetter.GetService<IDeleteShopItemListTaobaoService>();
            bool done = false;
            delete.DeleteShopItemCompleted += (success, failure) => done = true;
            // Keys are num_iid values as strings; of 3001, 3002 and 3003, only 3002 should remain.
            delete.StartDelete(new List<string> { "3001", "3003" }, ShopId, shop);
            Wait(() => done);

            // The store itself is checked: deleted items lose their JSON files, so only 3002.json
            // is left.
            Assert.Equal(new[] { "3002.json" }, Directory.GetFiles(Path.Combine(store, "items")).Select(Path.GetFileName));
            Assert.Equal(new[] { "夏季短袖" }, ListedNames());
        }

        [Fact]
        public void DownloadingAgainDropsItemsNoLongerInTheShop()
        {
            PutStoreItem(3001, "春季连衣裙");
            PutStoreItem(3002, "夏季短袖");
            Download();
            // The database id is kept so the second download can be shown to keep the row in place
            // rather than insert it again.
            int keptId = Listed().Single(i => i.Onlinekey == "3002").Id;

            // Removing the item's file takes it out of the shop before the second download.
            File.Delete(Path.Combine(store, "items", "3001.json"));
            Download();

            Shop_item kept = Listed().Single();
            Assert.Equal("3002", kept.Onlinekey);
            Assert.Equal(keptId, kept.Id);
        }

        [Fact]
        public void DownloadingTheListAgainKeepsTheSavedStepOnce()
        {
            PutStoreItem(3001, "春季连衣裙");
            IShopItemMainPresenter presenter = ObjectGetter.GetPresenter<IShopItemMainPresenter>();
            int finished = 0;
            presenter.DownloadItemListPresenter.RefreshFinished += () => finished++;
            string error;

            presenter.StartDownloadShopItemByShop(ShopId, out error);
            Wait(() => finished == 1);
            presenter.StartDownloadShopItemByShop(ShopId, out error);
            Wait(() => finished == 2);

            Assert.Equal(new[] { "春季连衣裙" }, ListedNames());
            // Two downloads must leave exactly one OperationData row for bob, so the saved step is
            // not duplicated.
            Assert.Equal(1, new Session(DbTypeEnum.Sqlite, ToolServer.GetDbConnString(ToolCode)).GetCount<OperationData>("renrafenUserName={0}", "bob"));
        }

        /// <summary>
        /// A download started by a shop's id alone, with no shop chosen before, lists that shop's items.
        /// </summary>
        [Fact]
        public void DownloadingByShopIdListsThatShop()
        {
            PutStoreItem(3001, "春季连衣裙");
            IDownloadItemListPresenter presenter = ObjectGetter.GetPresenter<IDownloadItemListPresenter>();
            bool finished = false;
            presenter.RefreshFinished += () => finished = true;

            presenter.StartByShopId(ShopId);
            Wait(() => finished);

            Assert.Equal(new[] { "春季连衣裙" }, ListedNames());
        }

        /// <summary>
        /// The shop's own categories of an item (seller_cids) come down with the item's listing.
        /// </summary>
        [Fact]
        public void DownloadingKeepsTheShopCategoriesOfAnItem()
        {
            // Only key 502 appears in the item's seller_cids, so the item should get sort id 34 as
            // ",34," and the name 裙子, while 501 stays unused.
            shopSorts.Add(new Sys_shopSort { Id = 12, Shopid = ShopId, Keyinshop = "501", Sortname = "上衣" });
            shopSorts.Add(new Sys_shopSort { Id = 34, Shopid = ShopId, Keyinshop = "502", Sortname = "裙子" });
            PutStoreItem(3001, "春季连衣裙", ",502,");

            Download();

            Shop_item item = Listed().Single();
            Assert.Equal(new[] { ",34,", "裙子" }, new[] { item.Shopsortids, item.Shopsortnames });
        }

        /// <summary>
        /// An empty key among the chosen items counts as a failure, and the delisting still ends.
        /// </summary>
        [Fact]
        public void DelistingWithAnEmptyKeyAmongTheItemsStillEnds()
        {
            PutStoreItem(3001, "春季连衣裙");
            IDelistingListTaobaoService delisting = ObjectGetter.GetService<IDelistingListTaobaoService>();
            int[] counts = null;
            delisting.DeleteShopItemCompleted += (success, failure) => counts = new[] { success, failure };

            // The empty key is expected to count as one failure, next to one success for 3001.
            delisting.StartDelisting(new List<string> { "3001", "" }, ShopId, shop);
            Wait(() => counts != null);

            Assert.Equal(new[] { 1, 1 }, counts);
        }

        private void Download()
        {
            IDownloadItemListTaobaoService download = ObjectGetter.GetService<IDownloadItemListTaobaoService>();
            bool? result = null;
            download.DownloadEnd += suc => result = suc;
            download.StartDownload(shop);
            Wait(() => result.HasValue);
            // DownloadEnd reports false on failure, which fails the test here.
            Assert.True(result.Value);
        }

        private IList<Shop_item> Listed()
        {
            // Rows are read fresh from the tool's database on each call, so every check sees the
            // state after the last download or delete.
            return ObjectGetter.GetService<IShopItemMainService>().GetShopItemInfoListByShopId(ShopId, -1, null, null);
        }

        private IEnumerable<string> ListedNames()
        {
            return Listed().Select(i => i.Name);
        }

        /// <summary>
        /// Runs the UI thread's queue (the services report through InvokeLabel) until the condition holds.
        /// </summary>
        internal static void Wait(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                // The assert ends a hung wait after 30 seconds with "timed out" instead of looping
                // forever.
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(30), "timed out");
                // DoEvents runs the queued messages, so callbacks the services marshal through
                // InvokeLabel run on this thread and can set the condition.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private void PutStoreItem(long numIid, string title, string sellerCids = null)
        {
            JObject item = new JObject
            {
                ["num_iid"] = numIid, ["title"] = title, ["nick"] = "bob", ["price"] = "88.00", ["num"] = 5,
                ["cid"] = 50010850, ["approve_status"] = "onsale", ["list_time"] = "2024-03-01 10:00:00"
            };
            if (sellerCids != null)
            {
                item["seller_cids"] = sellerCids;
            }
            // The file is named by num_iid, which is how tests later delete an item or check what
            // is left.
            File.WriteAllText(Path.Combine(store, "items", numIid + ".json"), item.ToString());
        }

        /// <summary>
        /// A call of 144's Taobao item service: the request runs on the TOP client with the shop's session key.
        /// </summary>
        private static object Top(string name, MethodInfo method, object[] args)
        {
            DefaultTopClient client = new DefaultTopClient("http://gw.api.taobao.com/router/rest", "key", "secret");
            // Picks the two-parameter Execute overload (request, session key) and closes it over
            // the proxied method's return type, so the result has the type the interface method
            // declares.
            MethodInfo execute = typeof(DefaultTopClient).GetMethods()
                .Single(m => m.Name == "Execute" && m.GetParameters().Length == 2)
                .MakeGenericMethod(method.ReturnType);
            // The first argument of the intercepted call is passed as the request.
            return execute.Invoke(client, new object[] { args[0], SessionKey });
        }

        /// <summary>
        /// What the shell registers for the tools: the shop data of ToolServer.
        /// </summary>
        private class ShellRegister : IRegisterBase
        {
            public void AddRegister(Autofac.Builder.ContainerBuilder builder)
            {
                // The lambda reads ToolServer.ShopData at each resolve, so it returns whatever
                // proxy the constructor set last.
                builder.Register<IShopData>(c => ToolServer.ShopData).As<IShopData>();
            }
        }

        internal static T Answer<T>(Func<string, MethodInfo, object[], object> answer)
        {
            // The handler gets the member name, the method and its arguments, as the lambdas in
            // the constructor use them, and its return value is the call's result.
            return (T)new AnswerProxy(typeof(T), answer).GetTransparentProxy();
        }
    }
}
