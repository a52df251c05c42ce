/*
 * Tests the shell's shop accounts and category pickers through presenters and services resolved
 * from the program's own registrations, against the database AppConfig names and a server process.
 * xUnit builds Shell once for the class: it starts the server with one user, writes the settings
 * file, and fills a TOP store folder with one seller and its categories. It then registers the
 * program, logs in and initializes ToolServer. Each test instance deletes rows keyed on the
 * h18test name prefix and system id 918 both on construction and in Dispose, so a failed run
 * leaves nothing for the next. Small helpers build shop rows and configs, find a grid inside a
 * view and pick the QQ checker by name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autofac;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using ShopConfiguration;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// The shell's shop accounts and category pickers (jobs.md S6, S7), through the presenters the
    /// program registers: the shop list, a platform's editor, delete, the refresh of a shop's
    /// categories, the shop and product category pickers, and a checker's accept and refuse branches.
    /// The maker's server (stubs/VendorServer) runs as a process on a free port; Taobao calls go to
    /// the TOP stand-in's store in a folder of the test.
    /// </summary>
    public class ShellShopTests : IClassFixture<ShellShopTests.Shell>, IDisposable
    {
        /// <summary>
        /// Seller nick present in the TOP store's sellers.json; AddShopRow(1, Nick) gives a shop
        /// the store can answer for.
        /// </summary>
        private const string Nick = "h18test_tb";
        private readonly Shell _shell;
        /// <summary>
        /// Session on the program's configured database, used to seed rows and to read what
        /// presenters wrote.
        /// </summary>
        private readonly Session _session = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn);

        /// <summary>
        /// The program's container and ToolServer, signed in as alice at the maker's server stand-in,
        /// and a TOP store with one seller; one for all tests, since the program keeps the server
        /// addresses once it has used them.
        /// </summary>
        public class Shell : IDisposable
        {
            /// <summary>
            /// Temp folder handed to the server process, also holding the settings and the TOP
            /// store; Dispose deletes it.
            /// </summary>
            public readonly string Dir = Path.Combine(Path.GetTempPath(), "shellshoptests-" + Guid.NewGuid().ToString("N"));
            private readonly Process _server;

            public Shell()
            {
                Directory.CreateDirectory(this.Dir);
                // The one user alice, whose password matches the login in Start.
                File.WriteAllText(Path.Combine(this.Dir, "users.json"),
                    "[{\"UserName\":\"alice\",\"Password\":\"alice123\",\"RealName\":\"Alice\",\"UserLevel\":3,\"UsefulLife\":\"2030-12-31T00:00:00\"}]");
                int port;
                // Start gives back the port the server listens on, which the settings addresses
                // are built from.
                this._server = StandIns.Start("VendorServer", out port, this.Dir);
                // If setup fails after the server is running, Dispose kills it and deletes the
                // folder before the error is rethrown; a fixture whose constructor throws is never
                // disposed by anyone else.
                try
                {
                    this.Start(port);
                }
                catch
                {
                    this.Dispose();
                    throw;
                }
            }

            private void Start(int port)
            {
                // Both service addresses point at the local server's /sop and /userservice paths.
                string settings = Path.Combine(this.Dir, "AppConfig.xml");
                File.WriteAllText(settings, "<settings><section name=\"AppConfig\"><group name=\"Domain\">"
                    + "<add key=\"Sop\" value=\"http://127.0.0.1:" + port + "/sop\" />"
                    + "<add key=\"UserService\" value=\"http://127.0.0.1:" + port + "/userservice\" />"
                    + "</group></section></settings>");
                AppConfig.ConfigFilePath = settings;
                // The user service reads its address once, when it is first used.
                Renrafen.ApiClient.Service.UserService.Domain = "http://127.0.0.1:" + port + "/userservice";

                string store = Path.Combine(this.Dir, "TopStore");
                Directory.CreateDirectory(store);
                // One seller with session h18session, shop 1801 and two categories: 181 at the
                // root and 182 under it.
                File.WriteAllText(Path.Combine(store, "sellers.json"), "[{\"nick\":\"" + Nick + "\",\"user_id\":1801,\"sessions\":[\"h18session\"],"
                    + "\"shop\":{\"sid\":1801,\"title\":\"h18\"},\"seller_cats\":[{\"cid\":181,\"parent_cid\":0,\"name\":\"连衣裙\"},"
                    + "{\"cid\":182,\"parent_cid\":181,\"name\":\"夏季连衣裙\"}]}]");
                Top.Api.TopStore.Folder = store;

                // Registers the program's container, then sets its domains before logging in.
                ObjectGetter.Initial(Renrafen.Program.GetRegisters());
                Renrafen.Program.SetDomains();
                // The password is passed through MD5Crypt.Encrypt; a refused login fails the
                // fixture and so every test.
                Assert.True(ObjectGetter.GetPresenter<App.Login.Presentation.ILoginPresenter>().LoginUseSequence("alice", MD5Crypt.Encrypt("alice123")));
                var c = ObjectGetter.Container;
                // The shop data is built from its own class: another test's register hands IShopData over to ToolServer.ShopData.
                ToolServer.Initial(c.Resolve<IBaseData>(), c.Resolve<IProductData>(), new App.Shops.ShopDataProvider(ObjectGetter.GetService<App.ShopDataServices.ShopRepository>()), c.Resolve<IConfigData>(), c.Resolve<ISysData>(),
                    c.Resolve<IAPITaobao>(), null, null, null, null, null, null, null, null, null, null, null);
            }

            /// <summary>
            /// Clears the statics Start set, stops the server if it still runs, and removes the
            /// settings path and the temp folder.
            /// </summary>
            public void Dispose()
            {
                // The UI-thread label of ToolServer.Initial belongs to this fixture's thread: later tests must not marshal to it.
                typeof(ToolServer).GetField("invokeLabel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
                ToolServer.BaseData = null;
                ToolServer.ProductData = null;
                ToolServer.ShopData = null;
                ToolServer.ConfigData = null;
                ToolServer.SysData = null;
                ToolServer.Taobao = null;
                Top.Api.TopStore.Folder = null;
                // HasExited guards Kill, which throws on a process that has already exited.
                if (!this._server.HasExited)
                {
                    this._server.Kill();
                    this._server.WaitForExit();
                }
                AppConfig.ConfigFilePath = null;
                Directory.Delete(this.Dir, true);
            }
        }

        /// <summary>
        /// xUnit hands in the shared fixture; CleanUp runs first so rows from an earlier failed
        /// test don't change the results.
        /// </summary>
        public ShellShopTests(Shell shell)
        {
            this._shell = shell;
            this.CleanUp();
        }

        public void Dispose()
        {
            this.CleanUp();
        }

        /// <summary>
        /// Shop sorts go first because their where clause finds the shops by name; once the shops
        /// are gone nothing would match. The sysId 918 rows come from the product category test.
        /// </summary>
        private void CleanUp()
        {
            this._session.ExecuteNonQuery("delete from sys_shopSort where shopId in (select id from sys_shop where name like {0})", "h18test%");
            this._session.ExecuteNonQuery("delete from sys_shop where name like {0}", "h18test%");
            this._session.ExecuteNonQuery("delete from sys_sysSort where sysId={0}", 918);
        }

        /// <summary>
        /// Inserts a live shop row for alice named "h18test " plus the account, so CleanUp removes
        /// it, and returns the stored row with its Id.
        /// </summary>
        private Sys_shop AddShopRow(int sysId, string account)
        {
            Sys_shop shop = new Sys_shop();
            shop.Sysid = sysId;
            shop.Username = account;
            shop.Name = "h18test " + account;
            shop.Sszgusername = "alice";
            shop.Isdelete = 0;
            // sysId 1 rows also get an encrypted session auth code and Awssecret "0," for the
            // platform calls.
            if (sysId == 1)
            {
                // an ordinary Taobao shop authorized with the seller's session (the TOP store's "sessions")
                shop.Authcode = RijndaelCrypt.EncryptTo("h18session");
                shop.Awssecret = "0,";
            }
            return this._session.Insert(shop);
        }

        /// <summary>
        /// Reads a column of the row whose shopAccount equals account in the first grid of the
        /// presenter's view; null when no row matches, which the delete test relies on.
        /// </summary>
        private static string Cell(App.Shop.Presentation.IShopPresenter presenter, string account, string column)
        {
            DataGridView grid = Find<DataGridView>(presenter.ShopSetView);
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => account.Equals(r.Cells["shopAccount"].Value));
            return row == null ? null : (string)row.Cells[column].Value;
        }

        /// <summary>
        /// Depth first: each child is tested itself before its own children are searched, and the
        /// first match in Controls order wins; null when none matches.
        /// </summary>
        private static T Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                T found = child as T ?? Find<T>(child);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// QQ shop config with system id 8, the same id the list test gives AddShopRow.
        /// </summary>
        private static ShopConfig QQShop(string account, string name)
        {
            ShopConfig shop = new ShopConfig();
            shop.Acount = account;
            shop.ShopName = name;
            shop.SystemId = 8;
            return shop;
        }

        /// <summary>
        /// The checker is resolved by the ShopService_QQ name.
        /// </summary>
        private static App.ShopChecking.IAccountCheck QQChecker()
        {
            return ObjectGetter.GetServiceByName<App.ShopChecking.IAccountCheck>(ShopServiceTypeEnum.ShopService_QQ.ToString());
        }

        [Fact]
        public void ShopListShowsEachShopWithTheStateItsCheckerGives()
        {
            // An all-digit account and one that is no number, so the list shows both checker
            // results.
            this.AddShopRow(8, "18180001");
            this.AddShopRow(8, "h18qq");

            App.Shop.Presentation.IShopPresenter presenter = ObjectGetter.GetPresenter<App.Shop.Presentation.IShopPresenter>();
            presenter.InitialView();

            Assert.Equal("开通状态：正常", Cell(presenter, "18180001", "stateInfo"));
            Assert.Equal("开通状态：拍拍账号必须是QQ号或8位以上数字。", Cell(presenter, "h18qq", "stateInfo"));
            Assert.Equal("h18test 18180001", Cell(presenter, "18180001", "shopName"));
        }

        [Fact]
        public void EditorOfAPlatformSavesTheShopLocallyAndOnTheServer()
        {
            // The QQ editor is resolved by name; OnSave writes the local row and the server's
            // usershop/shops.json in the fixture folder.
            App.ShopManagement.IShopEditor editor = ObjectGetter.GetPresenterByName<App.ShopManagement.IShopEditor>(ShopPresenterTypeEnum.ShopPresenter_QQ.ToString());
            editor.OnSave(QQShop("18180002", "h18test QQ"));

            Sys_shop saved = this._session.GetFristEntityByWhere<Sys_shop>("sysId={0} and username={1} and isDelete=0", 8, "18180002");
            Assert.Equal("h18test QQ", saved.Name);
            Assert.Contains("\"shopName\": \"h18test QQ\"", File.ReadAllText(Path.Combine(this._shell.Dir, "usershop", "shops.json")));
        }

        [Fact]
        public void DeletingAShopTakesItOffTheListAndTheServer()
        {
            // Saved through the editor first, so the shop exists in both places the delete must
            // clear.
            ObjectGetter.GetPresenterByName<App.ShopManagement.IShopEditor>(ShopPresenterTypeEnum.ShopPresenter_QQ.ToString()).OnSave(QQShop("18180003", "h18test QQ del"));
            Sys_shop saved = this._session.GetFristEntityByWhere<Sys_shop>("sysId={0} and username={1} and isDelete=0", 8, "18180003");
            App.Shop.Presentation.IShopPresenter presenter = ObjectGetter.GetPresenter<App.Shop.Presentation.IShopPresenter>();

            presenter.OnDelShop(saved.Id);

            // Three checks: gone from the grid, no live row, and its name absent from the server's
            // file.
            Assert.Null(Cell(presenter, "18180003", "shopName"));
            Assert.Null(this._session.GetFristEntityByWhere<Sys_shop>("id={0} and isDelete=0", saved.Id));
            Assert.DoesNotContain("h18test QQ del", File.ReadAllText(Path.Combine(this._shell.Dir, "usershop", "shops.json")));
        }

        [Fact]
        public void RefreshingATaobaoShopFetchesItsCategoriesFromThePlatform()
        {
            Sys_shop shop = this.AddShopRow(1, Nick);

            // The refresh reads the seller's categories from the TOP store with the shop's
            // session.
            ObjectGetter.GetPresenter<App.Shop.Presentation.IShopPresenter>().OnRefreshShop(shop.Id);

            IList<Sys_shopSort> sorts = ToolServer.ShopData.GetShopSortsByShopId(shop.Id);
            // The order follows the store: root 181, then child 182.
            Assert.Equal(new[] { "连衣裙", "夏季连衣裙" }, sorts.Select(s => s.Sortname).ToArray());
        }

        [Fact]
        public void ShopCategoryPickerRefreshesTheShopsCategoriesAsParentAndChildren()
        {
            Sys_shop shop = this.AddShopRow(1, Nick);

            ObjectGetter.GetPresenter<App.ShopSortSelection.ISortPickerPresenter>().OnRefreshSort(shop.Id);

            IList<Shopping.ShopSortPanel> panels = ObjectGetter.GetService<Services.ShopSort.IShopSortService>().GetShopSortViewEntitys(shop.Id);
            // The first panel has the root selected and offers its child as the only choice.
            Assert.Equal("连衣裙", panels[0].GetSelectedSort().Sortname);
            Assert.Equal(new[] { "夏季连衣裙" }, panels[0].GetSortItems().Select(s => s.Sortname).ToArray());
        }

        [Fact]
        public void ShopSortServiceOverItsShopSortDaoPanelsTheShopsRootSorts()
        {
            Sys_shop shop = this.AddShopRow(1, Nick);
            Sys_shopSort root = new Sys_shopSort();
            root.Shopid = shop.Id;
            root.Parentid = 0;
            root.Sortname = "连衣裙";
            root = this._session.Insert(root);
            Sys_shopSort child = new Sys_shopSort();
            child.Shopid = shop.Id;
            child.Parentid = root.Id;
            child.Sortname = "夏季连衣裙";
            this._session.Insert(child);
            // The service is built by hand on its own dao rather than taken from the container.
            Services.ShopSort.IShopSortService service = new ShopSortServices.ShopSortService(new ShopSortData.ShopSortDao());

            IList<Shopping.ShopSortPanel> panels = service.GetShopSortViewEntitys(shop.Id);

            Assert.Equal(2, panels.Count);
            Assert.Equal("连衣裙", panels[0].GetSelectedSort().Sortname);
            Assert.Equal(new[] { "夏季连衣裙" }, panels[0].GetSortItems().Select(s => s.Sortname).ToArray());
        }

        [Fact]
        public void ProductCategoryPickerListsAPlatformsCategoriesLevelByLevel()
        {
            // the columns the category sync writes (ToolBaseDataService, PrdSort)
            string sql = "insert into sys_sysSort (id, name, parentid, sysId, del) values ({0}, {1}, {2}, {3}, 0)";
            // Rows under system 918, which CleanUp deletes: 918001 at the root and 918002 beneath
            // it.
            this._session.ExecuteNonQuery(sql, 918001, "h18 女装", 0, 918);
            this._session.ExecuteNonQuery(sql, 918002, "h18 连衣裙", 918001, 918);
            Presenters.SortSelect.ISortSelectPresenter presenter = ObjectGetter.GetPresenter<Presenters.SortSelect.ISortSelectPresenter>();

            // Parent 0 gives the root level; the root's id gives its children.
            Assert.Equal(new[] { "h18 女装" }, presenter.GetSortList(918, 0).Select(s => s.Name).ToArray());
            Assert.Equal(new[] { "h18 连衣裙" }, presenter.GetSortList(918, 918001).Select(s => s.Name).ToArray());
        }

        [Fact]
        public void TaobaoShopAuthorizedBySessionAloneGivesItsSession()
        {
            // The shop is never stored; its Awssecret holds the session as JSON instead of the
            // "0," AddShopRow writes.
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 1;
            shop.Username = Nick;
            shop.Name = "h18test session";
            shop.Authcode = RijndaelCrypt.EncryptTo("h18session");
            shop.Awssecret = "{\"Session\":\"h18session\"}";

            Renrafen.ToolBox.Business.ViewEntity.TaoBaoUserInfoViewEntity info = ShopAuthorization.TaobaoSessionManager.LoadUserInfo(shop);

            Assert.Equal("h18session", info.result.Authcode);
        }

        [Fact]
        public void AccountCheckerAcceptsAQQNumber()
        {
            // An empty string means the account is accepted.
            Assert.Equal(string.Empty, QQChecker().CheckShop(QQShop("18180004", "h18test accept")));
        }

        [Fact]
        public void AccountCheckerRefusesAnAccountThatIsNoNumber()
        {
            ShopConfig shop = QQShop("h18qq", "h18test refuse");

            // The refusal text comes back from CheckShop and is also kept on the shop, where
            // GetError returns it.
            Assert.Equal("拍拍账号必须是QQ号或8位以上数字。", QQChecker().CheckShop(shop));
            object control;
            Assert.Equal("拍拍账号必须是QQ号或8位以上数字。", shop.GetError(out control));
        }
    }
}
