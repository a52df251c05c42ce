/*
 * Drives the QuaveZa tool's services, presenters and views end to end against a SQLite database in
 * a fresh temp folder. The config, product, shop and item-API data are replaced by Fake<T> objects
 * built from dictionaries that map method names to lambdas. xUnit makes a new instance per test,
 * so the constructor builds that state for every test. Dispose clears the static ToolServer slots,
 * the working directory and the folders again, so tests never see each other's rows or files.
 * Gathered seeds a source item with content, picture, sell property and transfer record for the
 * conversion tests, and results are read back through the same Session.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Windows.Forms;
using ObdeBex.Request.Product;
using ObdeBex.Response.Image;
using ObdeBex.Response.Product;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QuaveZa.Common;
using Renrafen.Tool.QuaveZa.IPresenter;
using Renrafen.Tool.QuaveZa.IService;
using Renrafen.Tool.QuaveZa.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// QuaveZa (Youzan; 007, 038, 049, 076, 081, 142, 143, 160, 161): gathered items become items of the
    /// user's Youzan shop in the tool's own database and are published through the Youzan item API.
    /// </summary>
    public class QuaveZaTests : IDisposable
    {
        /// <summary>
        /// Keys the connection string, CommonData and the pic subfolder that Dispose deletes; the
        /// tool-view test appends OPEN to get a separate code.
        /// </summary>
        private const string ToolCode = "QUAVEZATEST";
        /// <summary>
        /// Target shop id written into transfer records and passed to TransDetail and
        /// OnCheckItemName; the conversion test expects it back as the target item's Shopid.
        /// </summary>
        private const int YouzanShopId = 5;
        /// <summary>
        /// Unique per test instance, so one test's database and files never meet another's; Dispose
        /// deletes it.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "quaveza-" + Guid.NewGuid().ToString("N"));
        private readonly Session session;
        /// <summary>
        /// Captured before any test changes Environment.CurrentDirectory, so Dispose can put it
        /// back.
        /// </summary>
        private readonly string workingFolder = Environment.CurrentDirectory;
        /// <summary>
        /// Set by the UploadAddItem lambda to the request the upload service builds; the publish
        /// test reads title, price, category and image ids from it, and it stays null until an
        /// upload happens.
        /// </summary>
        private ItemAddRequest uploaded;

        public QuaveZaTests()
        {
            Directory.CreateDirectory(folder);
            string db = Path.Combine(folder, "tool.db");
            // Points the tool's connection under ToolCode at the temp database file.
            ToolServer.SetDdConnString(ToolCode, db);
            CommonData.Initial(ToolCode);
            CurrentLoginUser.UserName = "tester";
            // The test's own Session on the same file seeds rows and reads back what the services
            // wrote.
            session = new Session(DbTypeEnum.Sqlite, db);
            // Registers the daos, services, presenters and views the tests resolve through
            // ObjectGetter; ShellRegister adds IShopData on top.
            ObjectGetter.Initial(new IRegisterBase[]
            {
                new Renrafen.Tool.ComModule.CommOperate.Register.DaoRegister(),
                new Renrafen.Tool.ComModule.CommOperate.Register.ServiceRegister(),
                new Renrafen.Tool.ComModule.Download.Register.ServiceRegister(),
                new Renrafen.Tool.QuaveZa.Register.DaoRegister(),
                new Renrafen.Tool.QuaveZa.Register.ServiceRegister(),
                new Renrafen.Tool.QuaveZa.Register.PresenterRegister(),
                new Renrafen.Tool.QuaveZa.Register.ViewRegister(),
                new ShellRegister()
            });
            // Price rule answered for the YouZataHandSet group: with IsPrice true, Ride 2 and Add
            // 1, the source price 50 becomes the 101 the conversion test asserts (50 × 2 + 1).
            Dictionary<string, string> priceRule = new Dictionary<string, string> { { "IsPrice", "true" }, { "Ride", "2" }, { "Add", "1" } };
            // a[1] is the group and a[2] the key; every other call gets a[3] back unchanged, so
            // only the price rule differs from what the caller passed in.
            ToolServer.ConfigData = Fake<IConfigData>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetUserConfig", a => (string)a[1] == "YouZataHandSet" && priceRule.ContainsKey((string)a[2]) ? priceRule[(string)a[2]] : a[3] },
                { "GetSysConfig", a => a[3] }
            });
            // Every category id resolves to one sort with Sysid 22 and Keys 1001; the upload test
            // expects that Keys value as the request's Cid, and sell properties of a sort are
            // null.
            ToolServer.ProductData = Fake<IProductData>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetSortById", a => new Sys_sysSort { Id = (int)a[0], Name = "连衣裙", Path = "女装/连衣裙", Sysid = 22, Keys = "1001" } },
                { "GetSellPropertyBySortId", a => null }
            });
            ToolServer.ShopData = Fake<IShopData>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetShopById", a => null }
            });
            // The item API answers one fixed item (id 9001, alias 2x9001) and one fixed image; the
            // upload lambda also records its request in uploaded.
            ToolServer.QuaveZaItem = Fake<IAPIQuaveZaItem>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "UploadAddItem", a =>
                    {
                        uploaded = (ItemAddRequest)a[0];
                        return new ItemAddResponse { Response = new ItemAddResponseChlid { Item = new Item { ItemId = "9001", Alias = "2x9001" } } };
                    }
                },
                { "UploadImage", a => new ImageUploadResponse { Response = new ImageUploadResponseChild { ImageId = "m1", ImageUrl = "https://img.yzcdn.example/m1.jpg" } } }
            });
        }

        /// <summary>
        /// Undoes the constructor's static state, restores the working directory the download test
        /// changes, and removes the temp folder and the pic folder under ToolCode where the picture
        /// test writes; only IOException from the deletes is caught.
        /// </summary>
        public void Dispose()
        {
            ToolServer.ConfigData = null;
            ToolServer.ProductData = null;
            ToolServer.ShopData = null;
            ToolServer.QuaveZaItem = null;
            Environment.CurrentDirectory = workingFolder;
            try { Directory.Delete(folder, true); } catch (IOException) { }
            try { Directory.Delete(Path.Combine(AppConfig.CurrentDomainDirectory, "pic", ToolCode), true); } catch (IOException) { }
        }

        /// <summary>
        /// The job: a gathered Taobao item is converted for the Youzan shop (price rule applied, checked
        /// complete) and then published with its title, price in cents, category and picture.
        /// </summary>
        [Fact]
        public void GatheredTaobaoItemIsConvertedAndPublishedToTheYouzanShop()
        {
            // Source item priced 50 under system 1, with a transfer record targeting system 22,
            // sort 77 and shop 5.
            Sp_item source = Gathered("碎花连衣裙 夏季", 50m);

            // The conversion is chosen by name from the Taobao member of
            // QuaveZaTransDetailTypeEnum.
            bool converted = ObjectGetter.GetServiceByName<IQuaveZaTransDetailService>(QuaveZaTransDetailTypeEnum.Taobao.ToString())
                .TransDetail(source, YouzanShopId);

            Assert.True(converted);
            // Assert.Single checks that exactly one target item was written and returns it.
            Sp_item target = Assert.Single(ObjectGetter.GetService<IQuaveZaTransDetailResultService>().GetSpItemList());
            // Expected: same name, system 22 from the sort, shop 5, price 101 from the rule,
            // Kcitemid linking back to the source id, and an empty SellPoint.
            Assert.Equal(new object[] { "碎花连衣裙 夏季", 22, YouzanShopId, 101m, source.Id, "" },
                new object[] { target.Name, target.Sysid, target.Shopid, target.Price, target.Kcitemid, target.SellPoint });
            // Integrity 1 on the source's transfer record is the test's sign that the converted
            // item was checked complete.
            Assert.Equal(1, session.GetFristEntityByWhere<Sp_transferRecord>("sourceItemId={0}", source.Id).Integrity);

            IList<Sp_pictures> pictures = session.GetEntityListByWhere<Sp_pictures>("itemId={0}", target.Id);
            // The picture has not been uploaded, so its Keys is set by hand; the request's
            // ImageIds is expected to carry exactly this value.
            pictures[0].Keys = "img1";
            string msg;
            string alias;
            bool isFxgj;
            // The upload info is assembled from the rows the conversion left for the target item;
            // msg, alias and isFxgj come back as outputs.
            bool published = ObjectGetter.GetService<IQuaveZaUploadResultService>().AddItem(new UploadDetaiInfo
            {
                SpItem = target,
                ItemContent = session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", target.Id),
                SysSort = session.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", target.Id),
                SpPicturesList = pictures,
                SpSellProList = session.GetEntityListByWhere<Sp_sellProperty>("itemId={0}", target.Id)
            }, out msg, out alias, out isFxgj);

            // msg is the assertion's message, so a refused upload shows the service's reason.
            Assert.True(published, msg);
            Assert.Equal("2x9001", alias);
            // Price goes out in cents (101 × 100 = 10100) and Cid is the sort's Keys, 1001.
            Assert.Equal(new object[] { "碎花连衣裙 夏季", 10100, 1001, "img1" }, new object[] { uploaded.Title, uploaded.Price, uploaded.Cid, uploaded.ImageIds });
        }

        /// <summary>
        /// The rule the converted description rests on: outside links lose their addresses, the
        /// pictures stay.
        /// </summary>
        [Fact]
        public void ConvertedDescriptionKeepsPicturesButNoLinkAddresses()
        {
            // A link wrapping a picture: the expected output drops href and target, while the a
            // element and the img with its src stay.
            string content = QuaveZaTransContent.TransContentFunction("<p><a href=\"http://shop.example/x\" target=\"_blank\"><img src=\"http://img.example/1.jpg\"/></a></p>");

            Assert.Equal("<p><a><img src=\"http://img.example/1.jpg\"/></a></p>", content);
        }

        /// <summary>
        /// The download keeps the item's main picture on disk: the conversion of a 1688 item read
        /// from its page takes the pictures from there.
        /// </summary>
        [Fact]
        public void DownloadedAlibabaItemKeepsItsMainPictureForTheConversion()
        {
            // A local page whose og meta tags give title, price 50 and the picture's file name
            // relative to the page.
            File.WriteAllText(Path.Combine(folder, "1001.html"), "<html><head><meta property=\"og:title\" content=\"碎花连衣裙 夏季\"/>"
                + "<meta property=\"og:price:amount\" content=\"50\"/><meta property=\"og:image\" content=\"1001.jpg\"/></head></html>");
            // An actual 800 × 800 JPEG is written beside the page, under the name its og:image tag
            // gives.
            using (Bitmap bitmap = new Bitmap(800, 800))
            {
                bitmap.Save(Path.Combine(folder, "1001.jpg"), ImageFormat.Jpeg);
            }
            // The queue row gives the page as a file: URI, so the download reads it from disk.
            session.Insert(new Sp_waitDownloadItem { Sysid = 7, Onlinekey = "1001", Detailurl = new Uri(Path.Combine(folder, "1001.html")).AbsoluteUri, Sszgusername = "tester", Modifytime = DateTime.Now });
            // The program runs in its own folder, where the downloaded pictures are kept.
            Environment.CurrentDirectory = AppConfig.CurrentDomainDirectory;

            ObjectGetter.GetPresenter<IDownloadItemsPresrnter>().Start();

            IList<Sp_pictures> pictures = new List<Sp_pictures>();
            // Polls every 200 ms for up to 20 s until a picture row with an item exists; if time
            // runs out with none, Assert.Single below fails.
            for (Stopwatch watch = Stopwatch.StartNew(); pictures.Count == 0 && watch.Elapsed.TotalSeconds < 20; Thread.Sleep(200))
            {
                pictures = session.GetEntityListByWhere<Sp_pictures>("itemId>0");
            }
            Assert.True(File.Exists(Assert.Single(pictures).Localpath));
            // The picture row leads back to the item the download created.
            Sp_item source = session.GetEntityByKey<Sp_item>(pictures[0].Itemid);
            // As Gathered does for the other conversions, a transfer record with target system 22,
            // sort 77 and shop 5 is written before TransDetail.
            session.Insert(new Sp_transferRecord { Sourceitemid = source.Id, Sourceitemname = source.Name, RenrafenUserName = "tester", Targetsysid = 22, Targetsortid = 77, Targetshopid = YouzanShopId });
            // This time the Alibaba conversion is selected by name.
            Assert.True(ObjectGetter.GetServiceByName<IQuaveZaTransDetailService>(QuaveZaTransDetailTypeEnum.Alibaba.ToString()).TransDetail(source, YouzanShopId));
        }

        /// <summary>
        /// Opening the tool asks the toolbox for the platforms' categories: its category step picks
        /// the Youzan category among them.
        /// </summary>
        [Fact]
        public void TheToolAsksForTheCategoriesWhenItOpens()
        {
            // The current UpgradeToolDb is saved and replaced by one whose UpgardeToolDb returns
            // null; finally restores it even when an assertion fails.
            IUpgradeToolDb upgradeToolDb = ToolServer.UpgradeToolDb;
            ToolServer.UpgradeToolDb = Fake<IUpgradeToolDb>.Create(new Dictionary<string, Func<object[], object>> { { "UpgardeToolDb", a => null } });
            try
            {
                // A separate code keeps this view's tool apart from ToolCode; the using disposes
                // the form.
                using (Renrafen.Tool.QuaveZa.View.ToolView view = new Renrafen.Tool.QuaveZa.View.ToolView { Code = ToolCode + "OPEN" })
                {
                    IList<ToolBaseDataTypeEnum> baseData;
                    // InitialTool lists the base data the tool asks for through its out parameter.
                    view.InitialTool(out baseData);
                    Assert.Contains(ToolBaseDataTypeEnum.PrdSort, baseData);
                }
            }
            finally
            {
                ToolServer.UpgradeToolDb = upgradeToolDb;
            }
        }

        /// <summary>
        /// The shell's Youzan client signs with the app key and secret of the settings
        /// (AppConfig/QuaveZa): the shop editor's check of an access token passes on the Youzan
        /// server stand-in and keeps the shop's id.
        /// </summary>
        [Fact]
        public void YouzanShopCheckUsesTheAppKeyOfTheSettings()
        {
            // The settings give the QuaveZa group an AppKey and AppSecret matching the app file in
            // the platform folder below.
            string settings = Path.Combine(folder, "AppConfig.xml");
            File.WriteAllText(settings, "<settings><section name=\"AppConfig\"><group name=\"QuaveZa\"><add key=\"AppKey\" value=\"qz-app\" />"
                + "<add key=\"AppSecret\" value=\"qz-secret\" /></group></section></settings>");
            // The folder handed to the server holds an app file named after the key with its
            // secret, and a shop file named after the token with Sid 70001.
            Directory.CreateDirectory(Path.Combine(folder, "platform", "youzan", "apps"));
            Directory.CreateDirectory(Path.Combine(folder, "platform", "youzan", "shops"));
            File.WriteAllText(Path.Combine(folder, "platform", "youzan", "apps", "qz-app.json"), "{\"Secret\":\"qz-secret\"}");
            File.WriteAllText(Path.Combine(folder, "platform", "youzan", "shops", "qz-token.json"), "{\"Sid\":\"70001\",\"Name\":\"qz shop\"}");
            int port;
            // Start launches the server process and gives back its port; the using disposes the
            // Process object after finally has stopped it.
            using (Process server = StandIns.Start("PlatformServer", out port, Path.Combine(folder, "platform")))
            {
                try
                {
                    AppConfig.ConfigFilePath = settings;
                    ObdeBex.WebUtils.PlatformServer = "http://127.0.0.1:" + port + "/youzan";
                    // Swaps in the program's own registrations, so the checker resolved below is
                    // the shell's.
                    ObjectGetter.Initial(Renrafen.Program.GetRegisters());
                    // A random account per run; AuthCode is the token whose shop file the server
                    // holds.
                    ShopConfiguration.ShopConfig shop = new ShopConfiguration.ShopConfig { Acount = "qz" + Guid.NewGuid().ToString("N").Substring(0, 8), ShopName = "qz shop", SystemId = 22, AuthCode = "qz-token" };

                    // The QuaveZa checker is resolved by name; an empty string means the shop
                    // passed.
                    string failure = ObjectGetter.GetServiceByName<App.ShopChecking.IAccountCheck>(Renrafen.ToolBox.IService.ShopServiceTypeEnum.ShopService_QuaveZa.ToString()).CheckShop(shop);

                    Assert.Equal(string.Empty, failure);
                    // The check leaves on the config the Sid from the server's shop file.
                    Assert.Equal("70001", shop.GetCategory());
                }
                finally
                {
                    // Clears the settings path and server address and stops the process, so later
                    // tests go back to the defaults.
                    AppConfig.ConfigFilePath = null;
                    ObdeBex.WebUtils.PlatformServer = null;
                    server.Kill();
                    server.WaitForExit();
                }
            }
        }

        /// <summary>
        /// A gathered item whose description was not stored is still converted, with an empty one.
        /// </summary>
        [Fact]
        public void GatheredItemWithoutDescriptionIsStillConverted()
        {
            Sp_item source = Gathered("碎花连衣裙 夏季", 50m);
            // Removing the content row leaves the item with no description at all.
            session.DeleteByWhere<Sp_itemContent>("itemId={0}", source.Id);

            Assert.True(ObjectGetter.GetServiceByName<IQuaveZaTransDetailService>(QuaveZaTransDetailTypeEnum.Taobao.ToString()).TransDetail(source, YouzanShopId));
            Sp_item target = Assert.Single(ObjectGetter.GetService<IQuaveZaTransDetailResultService>().GetSpItemList());
            // Conversion still writes a content row for the target, with empty Content.
            Assert.Equal(string.Empty, session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", target.Id).Content);
        }

        /// <summary>
        /// The duplicate check by name reports only the local items whose name is the title of an
        /// item of the shop: "Tea" in the shop is not "Green Tea".
        /// </summary>
        [Fact]
        public void DuplicateCheckByNameReportsOnlyTheSameName()
        {
            // Two local items, each with a transfer record whose target is the item itself; only
            // one name equals a shop title.
            foreach (string name in new[] { "Tea", "Green Tea" })
            {
                Sp_item item = session.Insert(new Sp_item { Name = name, Sysid = 22, Shopid = YouzanShopId, Sszgusername = "tester" });
                session.Insert(new Sp_transferRecord { Sourceitemid = item.Id, Sourceitemname = name, Targetitemid = item.Id, RenrafenUserName = "tester", Targetsysid = 22, Targetshopid = YouzanShopId });
            }
            // The YZataHandSet group answers CheckItemName; every other call gets its a[3] back.
            ToolServer.ConfigData = Fake<IConfigData>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetUserConfig", a => (string)a[1] == "YZataHandSet" ? "CheckItemName" : a[3] }
            });
            // The shop's inventory holds one item titled Tea and its on-sale list is empty, both
            // given as JSON bodies with a total_results count.
            ToolServer.QuaveZaItem = Fake<IAPIQuaveZaItem>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetInventoryItems", a => new ObdeBex.Response.Item.GetInventoryItemsResponse { Body = "{\"response\":{\"items\":[{\"num_iid\":\"801\",\"title\":\"Tea\"}],\"total_results\":1}}" } },
                { "GetOnsaleItems", a => new ObdeBex.Response.Item.GetOnsaleItemsResponse { Body = "{\"response\":{\"items\":[],\"total_results\":0}}" } }
            });

            IList<QuaveZaCheckItemResultViewEntity> duplicates = ObjectGetter.GetService<IQuaveZaTransDetailResultService>().OnCheckItemName(YouzanShopId);

            // Green Tea contains Tea but is not reported: the match is on the whole name.
            Assert.Equal("Tea", Assert.Single(duplicates).SourceItemName);
        }

        /// <summary>
        /// Moving the pictures of the items to upload: an item without pictures is finished at once
        /// and the move goes on to the next item, whose picture lands in the Youzan shop, until all
        /// are done.
        /// </summary>
        [Fact]
        public void PictureMoveGoesOnPastAnItemWithoutPictures()
        {
            // bare has no picture rows; withPicture gets one at index 0 backed by a local file.
            Sp_item bare = session.Insert(new Sp_item { Name = "无图商品", Sysid = 22, Shopid = YouzanShopId, Sszgusername = "tester" });
            Sp_item withPicture = session.Insert(new Sp_item { Name = "有图商品", Sysid = 22, Shopid = YouzanShopId, Sszgusername = "tester" });
            // The file goes under pic/ToolCode in the program folder, which Dispose deletes.
            string localPath = Path.Combine(AppConfig.CurrentDomainDirectory, "pic", ToolCode, "move.jpg");
            Directory.CreateDirectory(Path.GetDirectoryName(localPath));
            File.WriteAllBytes(localPath, new byte[] { 1, 2, 3 });
            Sp_pictures picture = session.Insert(new Sp_pictures { Itemid = withPicture.Id, Shopid = YouzanShopId, Localpath = localPath, Picindex = 0 });
            // the program's start makes InvokeLabel on the UI thread: the upload threads report through it
            FieldInfo invokeLabel = typeof(ToolServer).GetField("invokeLabel", BindingFlags.NonPublic | BindingFlags.Static);
            // The previous label is kept so finally can put it back for later tests.
            object before = invokeLabel.GetValue(null);
            try
            {
                using (Label label = new Label())
                using (ManualResetEvent allDone = new ManualResetEvent(false))
                {
                    // Reading Handle creates the label's window on this thread; a control needs a
                    // handle before other threads can Invoke on it.
                    IntPtr handle = label.Handle;
                    invokeLabel.SetValue(null, label);
                    IQuaveZaPicMoveService service = ObjectGetter.GetService<IQuaveZaPicMoveService>();
                    // the picture move presenter's handlers: the next item starts from the end of one
                    service.EndProgressChanged += (count, info, item) => { };
                    // allDone is the only signal the test waits for; it is set when the service
                    // reports all items done.
                    service.EndAllProgressChanged += () => allDone.Set();

                    // Items go in as id to name with the bare one first, so the move must get past
                    // it to reach the picture.
                    service.Start(new Dictionary<int, string> { { bare.Id, bare.Name }, { withPicture.Id, withPicture.Name } });

                    // Pumped waits on allDone for up to 20 s on this thread; a false result fails
                    // with the message given.
                    Assert.True(UiThreadTestFramework.Pumped(allDone, TimeSpan.FromSeconds(20)), "the move did not end");
                }
            }
            finally
            {
                invokeLabel.SetValue(null, before);
            }
            // The stored picture row now carries the ImageUrl that UploadImage answered.
            Assert.Equal("https://img.yzcdn.example/m1.jpg", session.GetEntityByKey<Sp_pictures>(picture.Id).Url);
        }

        /// <summary>
        /// The picture move's list of products: 编辑 leaves a row in place, 移除 takes it off.
        /// </summary>
        [Fact]
        public void PictureMoveRemoveLinkTakesTheRowOffAndEditKeepsIt()
        {
            // The view is resolved from the container and cast to its class, so its private grid
            // and click handler can be reached.
            Renrafen.Tool.QuaveZa.View.QuaveZaPicMoveView view = (Renrafen.Tool.QuaveZa.View.QuaveZaPicMoveView)ObjectGetter.GetView<Renrafen.Tool.QuaveZa.IView.IQuaveZaPicMoveView>();
            using (view)
            {
                // all moved already: the list fills without opening the dialog
                view.ShowView(new List<Renrafen.Tool.QuaveZa.DbEntity.UploadTaskDetail>
                {
                    new Renrafen.Tool.QuaveZa.DbEntity.UploadTaskDetail { Id = 1, Uploadentityid = "11", Uploadentityname = "A", MoveState = (int)QuaveZaPicMoveItemViewEntity.MoveStateEnum.AllSuccess },
                    new Renrafen.Tool.QuaveZa.DbEntity.UploadTaskDetail { Id = 2, Uploadentityid = "12", Uploadentityname = "B", MoveState = (int)QuaveZaPicMoveItemViewEntity.MoveStateEnum.AllSuccess }
                });
                // Reflection reads the private grid field and the cell-click handler by name.
                DataGridView grid = (DataGridView)view.GetType().GetField("dgvMovePhotoList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
                MethodInfo click = view.GetType().GetMethod("dgvMovePhotoList_CellContentClick", BindingFlags.NonPublic | BindingFlags.Instance);

                // Modify on row 1 runs before Remove on row 0; after the removal only one row is
                // left, so row 1 would no longer exist.
                click.Invoke(view, new object[] { grid, new DataGridViewCellEventArgs(grid.Columns["Modify"].Index, 1) });
                click.Invoke(view, new object[] { grid, new DataGridViewCellEventArgs(grid.Columns["Remove"].Index, 0) });

                // One row left, and it is B, whose ItemId cell holds Uploadentityid 12.
                Assert.Equal(new[] { 1, 12 }, new[] { grid.Rows.Count, DataConvert.ToInt(grid.Rows[0].Cells["ItemId"].Value) });
            }
        }

        /// <summary>
        /// Seeds a gathered source item (system 1, Onlinekey 5001, 10 in stock) with HTML content
        /// holding one img, a 3-byte picture file, one sell property at the same price, and a
        /// transfer record to system 22, sort 77 and shop 5. Every call writes the same main.jpg
        /// path in the test's folder.
        /// </summary>
        private Sp_item Gathered(string name, decimal price)
        {
            Sp_item item = session.Insert(new Sp_item { Name = name, Sysid = 1, Price = price, Nums = 10, Sszgusername = "tester", Onlinekey = "5001" });
            session.Insert(new Sp_itemContent { Itemid = item.Id, Content = "<p><img src=\"http://img.example/1.jpg\"/></p>" });
            string picture = Path.Combine(folder, "main.jpg");
            File.WriteAllBytes(picture, new byte[] { 1, 2, 3 });
            session.Insert(new Sp_pictures { Itemid = item.Id, Localpath = picture, Picindex = 0 });
            session.Insert(new Sp_sellProperty { Itemid = item.Id, Price = price, Nums = 10, Code = "A1", Sellproinfos = string.Empty });
            session.Insert(new Sp_transferRecord { Sourceitemid = item.Id, Sourceitemname = name, RenrafenUserName = "tester", Targetsysid = 22, Targetsortid = 77, Targetshopid = YouzanShopId });
            return item;
        }

        /// <summary>
        /// What the shell registers for the tools: the shop data of ToolServer.
        /// </summary>
        private class ShellRegister : IRegisterBase
        {
            /// <summary>
            /// The lambda reads ToolServer.ShopData each time IShopData is resolved, not at
            /// registration, so services get whatever ShopData is set at that moment.
            /// </summary>
            public void AddRegister(Autofac.Builder.ContainerBuilder builder)
            {
                builder.Register<IShopData>(c => ToolServer.ShopData).As<IShopData>();
            }
        }
    }
}
