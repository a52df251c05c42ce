/*
 * Runs the SupplyOfGoods tool end to end against a PlatformServer process and its own SQLite file.
 * The constructor writes three goods as JSON files and starts the server on a free port. It then
 * points ApiRequestUrl at the server, builds the tool's tables from the versioned SQL, fills
 * ToolServer's data slots with proxies and builds the container from the Register classes. Each
 * test resolves ISelectPackagePresenter, runs a search, a gathering or an import, polls the host
 * until the item page view appears, and reads the database back. Dispose resets the static
 * ToolServer slots, ApiRequestUrl and ToolServer's private invokeLabel, because they outlive the
 * test instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Autofac.Builder;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SupplyOfGoods.Common;
using Renrafen.Tool.SupplyOfGoods.DbEntity;
using Renrafen.Tool.SupplyOfGoods.IPresenter;
using Renrafen.Tool.SupplyOfGoods.IService;
using Renrafen.Tool.SupplyOfGoods.IView;
using Renrafen.Tool.SupplyOfGoods.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;
using CommOperateRegister = Renrafen.Tool.ComModule.CommOperate.Register;
using ImportRegister = Renrafen.Tool.ComModule.Import.Register;
using SupplyRegister = Renrafen.Tool.SupplyOfGoods.Register;

namespace Renrafen.Tests
{
    /// <summary>
    /// The SupplyOfGoods tool (020, 030, 044, 056, 217-219) through its own Register classes: goods found on the
    /// supply platform (the PlatformServer stand-in's supply/ folder) are gathered into the tool's item tables
    /// and exported as a 淘宝助理5 package.
    /// </summary>
    public class SupplyOfGoodsTests : IDisposable
    {
        /// <summary>
        /// The same code names the host and CommonData, and Dispose deletes the pic folder kept
        /// under it.
        /// </summary>
        private const string ToolCode = "SUPPLYOFGOODSTEST";
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder, database
        /// and server from this unique name.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "supplyofgoods-" + Guid.NewGuid().ToString("N"));
        private readonly string db;
        private readonly Process server;
        /// <summary>
        /// The presenters add their views to this control, and the tests poll host.Controls to see
        /// which page is showing.
        /// </summary>
        private readonly Host host = new Host();

        /// <summary>
        /// A minimal ToolViewBase: it asks for no base data updates, opens nothing and never
        /// cancels a close.
        /// </summary>
        private class Host : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
            {
                needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            }

            public override void OpenTool()
            {
            }

            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms)
            {
                cancelClose = false;
            }
        }

        /// <summary>
        /// The shell's shop data, which the package page takes.
        /// </summary>
        private class ShopDataRegister : IRegisterBase
        {
            public void AddRegister(ContainerBuilder builder)
            {
                // The delegate reads ToolServer.ShopData at resolve time, not at registration, so
                // it returns the proxy assigned in the constructor.
                builder.Register<IShopData>(c => ToolServer.ShopData).As<IShopData>();
            }
        }

        public SupplyOfGoodsTests()
        {
            // The server is given folder/platform below, so these files sit under its supply/goods
            // path. Each good lists two picture URLs, which is why a gathered item has two picture
            // rows.
            string goods = Path.Combine(folder, "platform", "supply", "goods");
            Directory.CreateDirectory(goods);
            PutGood(goods, "701", "纯棉T恤", "39.00", "<p>纯棉</p>");
            PutGood(goods, "702", "牛仔短裤", "89.00", "<p>牛仔</p>");
            PutGood(goods, "703", "帆布鞋", "59.00", "<p>帆布</p>");

            int port;
            server = StandIns.Start("PlatformServer", out port, Path.Combine(folder, "platform"));
            // The trailing slash is kept so that request paths can be added straight after it.
            ApiRequestUrl.RequestUrl = "http://127.0.0.1:" + port + "/supply/";

            db = Path.Combine(folder, "tool.db");
            System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
            // SelectNodes returns the sql nodes in document order, so each version's statements
            // run after those of the versions before it and build up the fresh database file.
            xml.LoadXml(UpdateDbSql.GetUpdateSql());
            Session session = new Session(DbTypeEnum.Sqlite, db);
            foreach (System.Xml.XmlNode sql in xml.SelectNodes("root/version/sql"))
            {
                session.ExecuteNonQuery(sql.InnerText);
            }
            host.Code = ToolCode;
            ToolInfo.Intial(host, db, new TransPackageOperate());
            CommonData.Initial(ToolCode);
            CurrentLoginUser.UserName = "bob";

            // All slots start null, and the five the tool uses are then replaced by proxies that
            // answer every call.
            ToolServer.Initial(null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
            // GetUserConfig answers with its fourth argument and every other call with null; for
            // example, a call whose fourth argument is "x" returns "x".
            ToolServer.ConfigData = Answer<IConfigData>((name, args) => name == "GetUserConfig" ? args[3] : null);
            ToolServer.ShopData = Answer<IShopData>((name, args) => null);
            ToolServer.ProductData = Answer<IProductData>((name, args) => null);
            ToolServer.BaseData = Answer<IBaseData>((name, args) => null);
            // SysData answers every call with an empty list rather than null.
            ToolServer.SysData = Answer<ISysData>((name, args) => new List<Renrafen.ToolBox.DbEntity.Sys_sysInfo>());
            ObjectGetter.Initial(new IRegisterBase[]
            {
                new CommOperateRegister.DaoRegister(), new CommOperateRegister.ServiceRegister(),
                new ImportRegister.DaoRegister(), new ImportRegister.ServiceRegister(), new ShopDataRegister(),
                new SupplyRegister.DaoRegister(), new SupplyRegister.ServiceRegister(),
                new SupplyRegister.PresenterRegister(), new SupplyRegister.ViewRegister()
            });
        }

        public void Dispose()
        {
            if (!server.HasExited)
            {
                // Kill only runs if the process is still alive, and Dispose releases the process
                // handle in either case.
                server.Kill();
            }
            server.Dispose();
            // This resets to a fixed address rather than to the value that was in place before the
            // constructor.
            ApiRequestUrl.RequestUrl = "http://api.supply.example/";
            ToolServer.ConfigData = null;
            ToolServer.ShopData = null;
            ToolServer.ProductData = null;
            ToolServer.BaseData = null;
            ToolServer.SysData = null;
            // A missing folder raises DirectoryNotFoundException, which is an IOException, so a
            // test that saved no pictures does not fail here.
            try { Directory.Delete(Path.Combine(AppConfig.CurrentDomainDirectory, "pic", ToolCode), true); } catch (IOException) { }
            // The private static field is cleared through reflection so that it does not carry
            // over into the next test.
            typeof(ToolServer).GetField("invokeLabel", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            host.Dispose();
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        /// <summary>
        /// The job: a search finds the goods whose names hold the keyword; the chosen good is gathered with its
        /// price, description and pictures, shown on the item page, and exported as a 淘宝助理5 package.
        /// </summary>
        [Fact]
        public void ChosenSupplyGoodsAreGatheredAndExported()
        {
            ISelectPackagePresenter select = ObjectGetter.GetPresenter<ISelectPackagePresenter>();
            select.Start();
            Assert.Single(host.Controls.OfType<ISelectPackageView>());

            // The keyword matches one of the three names. The result is JSON with a goods array,
            // and each entry is wrapped in a GoodView the way the page passes goods on.
            string found = select.GetMirilioPageGoods(new Dictionary<string, string> { { "keyword", "T恤" } });
            List<GoodView> goods = JObject.Parse(found)["goods"].Select(g => new GoodView { Goods = g.ToObject<Goods>() }).ToList();
            Assert.Equal(new[] { "纯棉T恤" }, goods.Select(g => g.Goods.Name));

            // Download returns before the gathering ends, so the test waits for the item page view
            // to be added to the host.
            select.Download(goods);
            Wait(() => host.Controls.OfType<IShowDownloadItemsView>().Any());

            Session session = new Session(DbTypeEnum.Sqlite, db);
            // Single demands exactly one item row. The price text "39.00" from the JSON file must
            // arrive as 39m.
            Sp_item item = session.GetEntityListByWhere<Sp_item>(null).Single();
            Assert.Equal("纯棉T恤", item.Name);
            Assert.Equal(39m, item.Price);
            Assert.Equal("<p>纯棉</p>", session.GetEntityListByWhere<Sp_itemContent>("itemid={0}", item.Id).Single().Content);
            Assert.Equal(2, session.GetEntityListByWhere<Sp_pictures>("itemid={0}", item.Id).Count);

            // the item page's 导出 runs this service on a worker thread
            string package = Path.Combine(folder, "out.csv");
            // The service is called here directly on the test thread. The file is read as UTF-16
            // (Encoding.Unicode), and its first data row is expected on the fourth line.
            ObjectGetter.GetService<IExportPackageService>().ExportData(new ExportFileInfo { fileName = package, photoPath = Path.Combine(folder, "out"), isTaobao5 = true, PicOpeType = 1 });
            string[] lines = File.ReadAllLines(package, Encoding.Unicode);
            Assert.Equal("version 1.00", lines[0]);
            Assert.StartsWith("纯棉T恤\t", lines[3]);
        }

        /// <summary>
        /// The job: 导入数据包 takes a package whose pictures lie in the one folder beside it; its goods come
        /// in with their pictures and the item page shows.
        /// </summary>
        [Fact]
        public void APackageIsImportedWithThePicturesOfItsFolder()
        {
            // The picture folder and the package file share the stem "ali". The 40×40 bitmap is
            // saved as a JPEG under the .ali extension, and the package row names p1 in its
            // picture column.
            string pictures = Path.Combine(folder, "package", "ali");
            Directory.CreateDirectory(pictures);
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(40, 40))
            {
                bitmap.Save(Path.Combine(pictures, "p1.ali"), System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            string package = Path.Combine(folder, "package", "ali.csv");
            File.WriteAllText(package, "产品ID\t标题\t产品图片\t产品属性\tSKU属性\t价格区间\t是否支持网上交易\t是否支持混批\t是否SKU信息\t是否规格报价\t是否加工定制\t是否价格授权\t是否图片授权\r\n"
                + "5001\t帆布包 批发\tp1:1:0:|;\t\t\t1:25.00\t1\t1\t0\t0\t0\t0\t0\r\n", Encoding.UTF8);

            ISelectPackagePresenter select = ObjectGetter.GetPresenter<ISelectPackagePresenter>();
            select.Start();
            Renrafen.Tool.ComModule.Import.ViewEntity.SysEnum sysEnum;
            // OnCheckFile has to accept the file before OnNextStep imports it from the given
            // picture folder.
            Assert.True(select.OnCheckFile(package, out sysEnum));
            select.OnNextStep(package, pictures);
            Wait(() => host.Controls.OfType<IShowDownloadItemsView>().Any());

            Session session = new Session(DbTypeEnum.Sqlite, db);
            Sp_item item = session.GetEntityListByWhere<Sp_item>(null).Single();
            Assert.Equal("帆布包 批发", item.Name);
            Sp_pictures picture = session.GetEntityListByWhere<Sp_pictures>("itemid={0}", item.Id).Single();
            // Localpath is stored relative to AppConfig.CurrentDomainDirectory, so the copied
            // picture is looked up under it.
            Assert.True(File.Exists(Path.Combine(AppConfig.CurrentDomainDirectory, picture.Localpath)));
        }

        /// <summary>
        /// The rule of the gathering: the chosen goods are gathered on one thread each and all of them stay
        /// (the item tables are cleared once, before the threads start).
        /// </summary>
        [Fact]
        public void EveryChosenGoodStaysWhenSeveralAreGathered()
        {
            ISelectPackagePresenter select = ObjectGetter.GetPresenter<ISelectPackagePresenter>();
            select.Start();
            // An empty keyword finds all three goods, so three threads gather at once.
            string found = select.GetMirilioPageGoods(new Dictionary<string, string> { { "keyword", "" } });
            List<GoodView> goods = JObject.Parse(found)["goods"].Select(g => new GoodView { Goods = g.ToObject<Goods>() }).ToList();

            select.Download(goods);
            Wait(() => host.Controls.OfType<IShowDownloadItemsView>().Any());

            Session session = new Session(DbTypeEnum.Sqlite, db);
            // The threads finish in no fixed order, so the names are sorted ordinally before they
            // are compared.
            Assert.Equal(new[] { "帆布鞋", "牛仔短裤", "纯棉T恤" }, session.GetEntityListByWhere<Sp_item>(null).Select(i => i.Name).OrderBy(n => n, StringComparer.Ordinal));
        }

        /// <summary>
        /// A second gathering on the same page (back from the item page) counts its own goods from one up, and
        /// ends once its last good is counted.
        /// </summary>
        [Fact]
        public void ASecondGatheringCountsItsGoodsFromOne()
        {
            List<int> counted = new List<int>();
            int ends = 0;
            // The concrete presenter is used so that both of its collaborators can be swapped for
            // proxies. Every call to the item page presenter counts as one end of a gathering.
            Renrafen.Tool.SupplyOfGoods.Presenter.SelectPackagePresenter select = (Renrafen.Tool.SupplyOfGoods.Presenter.SelectPackagePresenter)ObjectGetter.GetPresenter<ISelectPackagePresenter>();
            select.ImportProgressPresenter = Answer<IImportProgressPresenter>((name, args) =>
            {
                Renrafen.Tool.ComModule.Import.ViewEntity.ProgressBarViewEntity progress = (Renrafen.Tool.ComModule.Import.ViewEntity.ProgressBarViewEntity)args[0];
                // Only the three-good run with a value above zero is recorded. The first run has a
                // MaxValue of 1, so it is ignored, and the second should report 1, 2 and 3.
                if (name == "ShowCurrentProgress" && progress.MaxValue == 3 && progress.CurValue > 0)
                {
                    counted.Add(progress.CurValue);
                }
                return null;
            });
            select.ShowDownloadItemsPresenter = Answer<IShowDownloadItemsPresenter>((name, args) => { ends++; return null; });
            string found = select.GetMirilioPageGoods(new Dictionary<string, string> { { "keyword", "" } });
            List<GoodView> goods = JObject.Parse(found)["goods"].Select(g => new GoodView { Goods = g.ToObject<Goods>() }).ToList();

            select.Download(goods.Take(1).ToList());
            Wait(() => ends == 1);
            select.Download(goods);
            // Both conditions are needed: the three counts show that the second run counted from
            // one, and ends of two or more show that it reached the item page.
            Wait(() => counted.Count == 3 && ends >= 2);

            // The counts come from several threads, so they are sorted before they are compared.
            Assert.Equal(new[] { 1, 2, 3 }, counted.OrderBy(c => c));
        }

        /// <summary>
        /// The rule it rests on: the supply platform's goods are found by a word of their names.
        /// </summary>
        [Fact]
        public void ASearchWithoutMatchesFindsNoGoods()
        {
            string found = ObjectGetter.GetPresenter<ISelectPackagePresenter>().GetMirilioPageGoods(new Dictionary<string, string> { { "keyword", "羽绒服" } });
            // The total field is checked rather than the goods array, and it must be 0.
            Assert.Equal(0, (int)JObject.Parse(found)["total"]);
        }

        private static void PutGood(string goods, string id, string name, string price, string desc)
        {
            // The good is written as id.json, with a stock of 10 and one shop and class for all
            // goods. The picUrl value is repeated as the first entry of pics.
            File.WriteAllText(Path.Combine(goods, id + ".json"), new JObject
            {
                ["id"] = id, ["name"] = name, ["price"] = price, ["num"] = 10, ["shopName"] = "货源一店", ["className"] = "服装",
                ["picUrl"] = "http://img.example/" + id + ".jpg", ["desc"] = desc,
                ["pics"] = new JArray("http://img.example/" + id + ".jpg", "http://img.example/" + id + "-2.jpg")
            }.ToString());
        }

        private static void Wait(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Application.DoEvents pumps pending Windows Forms messages every 20 ms, so work sent
            // to the UI thread can run. The assertion fails the test once 30 seconds have passed.
            while (!condition())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(30), "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static T Answer<T>(Func<string, object[], object> answer)
        {
            // The transparent proxy implements T and hands each call to the delegate with a name
            // and the arguments. The tests treat the name as the called method's name and return
            // the delegate's result.
            return (T)new AnswerProxy(typeof(T), answer).GetTransparentProxy();
        }
    }
}
