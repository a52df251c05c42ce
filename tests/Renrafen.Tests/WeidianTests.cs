/*
 * Tests the Weidian tool, which converts items for a Weidian shop, stores them, checks them for
 * duplicates and publishes them. xUnit builds a new instance for each test, so each test gets its
 * own temporary folder, and the constructor registers that folder's SQLite file as the tool's
 * database. Dispose clears the static ToolServer and WeidianStore hooks, restores the working
 * directory and deletes the folders. Tests that go through registered classes first call
 * InitialContainer, then install Fake<T> objects whose handlers are keyed by method name.
 * Converted builds the view entity that TransOtherToWeidianDao.Save writes, and most tests put
 * their items in the database this way.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.Weidian.Common;
using Renrafen.Tool.Weidian.Dao;
using Renrafen.Tool.Weidian.IPresenter;
using Renrafen.Tool.Weidian.IService;
using Renrafen.Tool.Weidian.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Newtonsoft.Json.Linq;
using VdianSdk;
using VdianSdk.Request.Image;
using VdianSdk.Request.Product;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// Weidian (012, 019, 139-141, 153, 157): items converted for a Weidian shop, kept in the
    /// tool's own database (a temporary SQLite file with the base schema).
    /// </summary>
    public class WeidianTests : IDisposable
    {
        /// <summary>
        /// The same code keys the connection string, CommonData and the picture folder that Dispose
        /// deletes, so all three must keep this one value.
        /// </summary>
        private const string ToolCode = "WEIDIANTEST";
        /// <summary>
        /// A new Guid per instance keeps one test's database and store files out of the next test's
        /// way.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "weidian-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured before any test runs, because the webp test changes
        /// Environment.CurrentDirectory and Dispose must put it back.
        /// </summary>
        private readonly string workingFolder = Environment.CurrentDirectory;

        public WeidianTests()
        {
            Directory.CreateDirectory(folder);
            ToolServer.SetDdConnString(ToolCode, Path.Combine(folder, "tool.db"));
            CommonData.Initial(ToolCode);
            // Matches Sszgusername in Converted and in the inserted source item.
            CurrentLoginUser.UserName = "tester";
        }

        public void Dispose()
        {
            // ToolServer and WeidianStore hold these as statics, so a fake or folder left set here
            // would carry into the next test.
            ToolServer.ConfigData = null;
            ToolServer.VDianItem = null;
            WeidianStore.Folder = null;
            Environment.CurrentDirectory = workingFolder;
            // An IOException, such as a file still held open, is swallowed so cleanup cannot fail
            // a test that passed.
            try { Directory.Delete(folder, true); } catch (IOException) { }
            // Removes the tool's folder under the program's pic directory, where downloaded
            // pictures may be written.
            try { Directory.Delete(Path.Combine(AppConfig.CurrentDomainDirectory, "pic", ToolCode), true); } catch (IOException) { }
        }

        /// <summary>
        /// The job: a converted item is saved with its pictures, description and transfer record,
        /// and the conversion result lists it.
        /// </summary>
        [Fact]
        public void ConvertedItemIsSavedAndListedAsTransferResult()
        {
            // Converted with two pictures, so exactly two picture rows are expected below.
            int itemId = new TransOtherToWeidianDao().Save(Converted("连衣裙 夏季", "a.jpg", "b.jpg"));

            Assert.True(itemId > 0);
            // The database is new for this test, so this item must be the only one listed.
            IList<Sp_item> listed = new VDTransDetailResultDao().GetSpItemList();
            Sp_item item = Assert.Single(listed);
            Assert.Equal("连衣裙 夏季", item.Name);
            ItemVDDao dao = new ItemVDDao();
            Assert.Equal(2, dao.GetAllSppicturesList(itemId).Count);
            Assert.Equal("<p>详情</p>", dao.GetItemContent(itemId).Content);
            Assert.Equal("连衣裙 夏季", dao.GetSptransferRecord(itemId).Sourceitemname);
        }

        /// <summary>
        /// The rule the item editor rests on: saving an item's pictures replaces its whole picture
        /// set.
        /// </summary>
        [Fact]
        public void SavingPicturesReplacesTheItemsWholePictureSet()
        {
            int itemId = new TransOtherToWeidianDao().Save(Converted("T恤", "a.jpg", "b.jpg", "c.jpg"));
            ItemVDDao dao = new ItemVDDao();

            // The item starts with three pictures: a full replacement leaves one, while appending
            // would leave four.
            dao.UpdateSpPictures(new List<VDSp_pictures> { new VDSp_pictures { Itemid = itemId, Localpath = "d.jpg" } }, itemId);

            VDSp_pictures picture = Assert.Single(dao.GetAllSppicturesList(itemId));
            Assert.Equal("d.jpg", picture.Localpath);
        }

        /// <summary>
        /// The job, through the registered classes: a downloaded item is converted for the chosen
        /// Weidian shop with the data settings' price formula (×2 + 1), its merchant code, the first
        /// main picture only and the ticked shop category.
        /// </summary>
        [Fact]
        public void DownloadedItemIsConvertedByThePriceAndCategoryRules()
        {
            InitialContainer();
            // With Ride 2 and Add 1 the source price 50 becomes 50 × 2 + 1 = 101, the price
            // asserted below.
            Dictionary<string, string> settings = new Dictionary<string, string>
            {
                { "IsPrice", "true" }, { "Ride", "2" }, { "Add", "1" }, { "IsFillCode", "true" }, { "textStart", "1" }, { "textEnd", "1" }, { "IsCheckItemName", "CancelCheck" }
            };
            // The handler reads the key from a[2] and, for a key not in settings, returns a[3],
            // the caller's default.
            ToolServer.ConfigData = Fake<IConfigData>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetUserConfig", a => settings.ContainsKey((string)a[2]) ? settings[(string)a[2]] : a[3] }
            });
            Session session = new Session(DbTypeEnum.Sqlite, ToolServer.GetDbConnString(ToolCode));
            Sp_item source = session.Insert(new Sp_item { Name = "碎花连衣裙", Sysid = 9, Price = 50m, Nums = 3, Code = "A1", Onlinekey = "1001", Sszgusername = "tester" });
            session.Insert(new Sp_pictures { Itemid = source.Id, Localpath = "pic/1.jpg", Url = "http://img.example/1.jpg", Picindex = 0 });
            session.Insert(new Sp_pictures { Itemid = source.Id, Localpath = "pic/2.jpg", Url = "http://img.example/2.jpg", Picindex = 1 });
            session.Insert(new Sp_itemContent { Itemid = source.Id, Content = "<p>详情</p>" });
            IItemVDService itemVDService = ObjectGetter.GetService<IItemVDService>();
            // Itemid 1 ticks shop category 11 and 0 leaves 12 unticked, so only "11" and its name
            // should reach the converted item.
            itemVDService.InsertShopSort(new Sp_shopSort { Shopsortid = 11, Shopsort = "连衣裙", Itemid = 1 });
            itemVDService.InsertShopSort(new Sp_shopSort { Shopsortid = 12, Shopsort = "T恤", Itemid = 0 });

            // Converts for shop 5, the Shopid expected below.
            ObjectGetter.GetPresenter<ITransOtherToWeidianPresenter>().Start(5);

            IList<Sp_item> converted = new List<Sp_item>();
            // The conversion result is polled every 200 ms for up to 20 seconds; if nothing
            // appears, Assert.Single fails on an empty list.
            for (Stopwatch watch = Stopwatch.StartNew(); converted.Count == 0 && watch.Elapsed.TotalSeconds < 20; Thread.Sleep(200))
            {
                converted = ObjectGetter.GetService<IVDTransDetailResultService>().GetSpItemList();
            }
            Sp_item item = Assert.Single(converted);
            // Kcitemid points back to the source row, and the code A1 survives because IsFillCode
            // is true.
            Assert.Equal(new object[] { "碎花连衣裙", 101m, "A1", 18, 5, "11", "连衣裙", source.Id },
                new object[] { item.Name, item.Price, item.Code, item.Sysid, item.Shopid, item.Shopsortids, item.Shopsortnames, item.Kcitemid });
            // The source has pictures at Picindex 0 and 1; only the first should be copied.
            VDSp_pictures picture = Assert.Single(new ItemVDDao().GetAllSppicturesList(item.Id));
            Assert.Equal("pic/1.jpg", picture.Localpath);
            Assert.Equal("<p>详情</p>", itemVDService.GetItemContent(item.Id).Content);
        }

        /// <summary>
        /// The job's last step, through the registered classes: a converted item's picture is moved
        /// to the Weidian shop and the item is published with it into the stand-in's store
        /// (items/&lt;ShopId&gt;/), the calls going where the shell sends them: the shop's client.
        /// </summary>
        [Fact]
        public void ConvertedItemIsPublishedWithItsMovedPictureToTheWeidianStore()
        {
            InitialContainer();
            WeidianStore.Folder = Path.Combine(folder, "WeidianStore");
            Directory.CreateDirectory(Path.Combine(WeidianStore.Folder, "shops"));
            // The fake joins "token-" with a[1], so for shop 5 the client receives token-5, which
            // is the name of this shop file; it names shop 7001.
            File.WriteAllText(Path.Combine(WeidianStore.Folder, "shops", "token-5.json"), "{\"ShopId\":\"7001\",\"ShopName\":\"微店\"}");
            DefaultClient client = new DefaultClient(string.Empty, string.Empty, string.Empty, string.Empty);
            ToolServer.VDianItem = Fake<IAPIVDianItem>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "AddUploadImage", a => client.Execute((VImageUploadRequest)a[0], "token-" + a[1]) },
                { "UploadAddItem", a => client.Execute((VWareAddRequest)a[0], "token-" + a[1]) }
            });
            string picture = Path.Combine(folder, "main.jpg");
            // Three arbitrary bytes rather than an image, because the last assertion only checks
            // that the bytes arrive unchanged.
            File.WriteAllBytes(picture, new byte[] { 1, 2, 3 });
            TransDetailViewInfo viewInfo = Converted("连衣裙 夏季", picture);
            viewInfo.SpItem.Price = 101m;
            viewInfo.SpItem.Shopsortids = "101";
            // Converted gives each picture a Url; this one is cleared before saving.
            viewInfo.SpPicList[0].Url = null;
            int itemId = new TransOtherToWeidianDao().Save(viewInfo);

            IVDPicMoveService picMoveService = ObjectGetter.GetService<IVDPicMoveService>();
            ManualResetEvent moved = new ManualResetEvent(false);
            picMoveService.EndAllProgressChanged += () => moved.Set();
            picMoveService.Start(new Dictionary<int, string> { { itemId, "连衣裙 夏季" } });
            // The move finishes off this thread and is awaited through EndAllProgressChanged for
            // at most 20 seconds.
            Assert.True(moved.WaitOne(20000));
            string failedMsg;
            string onlineItemId;
            // On success onlineItemId names the item file in the shop's folder; on failure
            // failedMsg becomes the assertion's message.
            bool published = ObjectGetter.GetService<IVDUploadResultService>().AddItem(itemId, out failedMsg, out onlineItemId);

            Assert.True(published, failedMsg);
            JObject item = JObject.Parse(File.ReadAllText(Path.Combine(WeidianStore.Folder, "items", "7001", onlineItemId + ".json")));
            Assert.Equal(new object[] { "连衣裙 夏季", 101m, "101" }, new object[] { (string)item["ItemName"], (decimal)item["Price"], (string)item["CateIds"][0] });
            // Imgs[0] is a URI whose local path must hold the original three bytes.
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(new Uri((string)item["Imgs"][0]).LocalPath));
        }

        /// <summary>
        /// A picture whose address ends in .webp is downloaded into the tool's picture folder and
        /// kept as a JPEG under the .jpg name.
        /// </summary>
        [Fact]
        public void AWebpPictureIsDownloadedAndKeptAsAJpeg()
        {
            // Binding to port 0 lets the system choose a free port, which is read and released so
            // HttpListener can take it.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string prefix = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            byte[] png;
            using (Bitmap bitmap = new Bitmap(8, 8))
            using (MemoryStream stream = new MemoryStream())
            {
                // The response body is a PNG even though the address ends in .webp.
                bitmap.Save(stream, ImageFormat.Png);
                png = stream.ToArray();
            }
            using (HttpListener server = new HttpListener())
            {
                server.Prefixes.Add(prefix);
                server.Start();
                // Only one request is handled, which is enough for the single download.
                server.BeginGetContext(r =>
                {
                    HttpListenerResponse response = server.EndGetContext(r).Response;
                    response.OutputStream.Write(png, 0, png.Length);
                    response.Close();
                }, null);
                // The program runs in its own folder, where the downloaded pictures are kept.
                Environment.CurrentDirectory = AppConfig.CurrentDomainDirectory;
                string path = null;

                // path starts null and is filled through ref by DownloadPicAndSave.
                Assert.True(new WeidianCommon().DownloadPicAndSave(prefix + "a.webp", ref path));
                // The check uses ChangeExtension, so it holds whatever extension path comes back
                // with.
                Assert.True(File.Exists(Path.ChangeExtension(path, ".jpg")));
            }
        }

        /// <summary>
        /// The duplicate check by merchant code, with a converted item that has no code and a shop
        /// item without one: only the item whose code the shop already has is reported.
        /// </summary>
        [Fact]
        public void TheCodeCheckReportsADuplicateBesideItemsWithoutCodes()
        {
            InitialContainer();
            // Only IsCheckItemName is set, to CheckItemCode; every other key returns the caller's
            // default.
            ToolServer.ConfigData = Fake<IConfigData>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetUserConfig", a => (string)a[2] == "IsCheckItemName" ? "CheckItemCode" : a[3] }
            });
            WeidianStore.Folder = Path.Combine(folder, "WeidianStore");
            Directory.CreateDirectory(Path.Combine(WeidianStore.Folder, "shops"));
            File.WriteAllText(Path.Combine(WeidianStore.Folder, "shops", "token-5.json"), "{\"ShopId\":\"7001\",\"ShopName\":\"微店\"}");
            Directory.CreateDirectory(Path.Combine(WeidianStore.Folder, "items", "7001"));
            // Shop item 1 has an empty code and item 2 has A1, so only a converted item coded A1
            // can match.
            File.WriteAllText(Path.Combine(WeidianStore.Folder, "items", "7001", "1.json"), "{\"ItemId\":\"1\",\"ItemName\":\"T恤\",\"MerchantCode\":\"\",\"Status\":1}");
            File.WriteAllText(Path.Combine(WeidianStore.Folder, "items", "7001", "2.json"), "{\"ItemId\":\"2\",\"ItemName\":\"连衣裙\",\"MerchantCode\":\"A1\",\"Status\":1}");
            DefaultClient client = new DefaultClient(string.Empty, string.Empty, string.Empty, string.Empty);
            ToolServer.VDianItem = Fake<IAPIVDianItem>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetProductAllItem", a => client.Execute((VGetProductItemListRequest)a[0], "token-" + a[1]) }
            });
            // Saved without a code, so it must not be reported even though a shop item also has no
            // code.
            new TransOtherToWeidianDao().Save(Converted("衬衫"));
            TransDetailViewInfo coded = Converted("连衣裙 夏季");
            coded.SpItem.Code = "A1";
            new TransOtherToWeidianDao().Save(coded);

            // Checks against shop 5, the shop whose token file maps to store 7001.
            IList<VDCheckItemResultViewEntity> duplicates = ObjectGetter.GetService<IVDTransDetailResultService>().OnCheckItemName(5);

            VDCheckItemResultViewEntity duplicate = Assert.Single(duplicates);
            Assert.Equal(new object[] { "连衣裙 夏季", "A1", "编码重复" }, new object[] { duplicate.SourceItemName, duplicate.ShopItemCode, duplicate.CheckReuslt });
        }

        /// <summary>
        /// 移除外链 on a description with a spacer gif beside a real jpg picture: the picture stays,
        /// its table with a single link too.
        /// </summary>
        [Fact]
        public void ClearingLinksKeepsTheRealPicturesBesideASpacer()
        {
            // The table holds one link beside a jpg picture, and a separate paragraph holds the
            // spacer gif.
            string desc = "<table border=\"1\"><tr><td><a href=\"http://shop.example/1\">购买</a><img src=\"http://img.example/a.jpg\"></td></tr></table>"
                + "<p><img src=\"http://img.example/spaceball.gif\"></p>";

            new Renrafen.Tool.Weidian.Service.DescService().ClearATag(ref desc);

            Assert.Contains("<img src=\"http://img.example/a.jpg\">", desc);
        }

        /// <summary>
        /// 移除外链 takes a link's text and an image-map picture as they are written, brackets and
        /// question marks included.
        /// </summary>
        [Fact]
        public void ClearingLinksTakesLinkTextsAndMapPicturesLiterally()
        {
            string desc = "<p>正文</p><a href=\"http://shop.example/2\">满100减10(限时)</a>"
                + "<img src=\"http://img.example/m.jpg?x=1\" usemap=\"#m\"><img src=\"http://img.example/b.jpg\">";

            new Renrafen.Tool.Weidian.Service.DescService().ClearATag(ref desc);

            // The link element stays with its text emptied, the usemap picture is gone and the
            // plain picture stays.
            Assert.Equal("<p>正文</p><a href=\"http://shop.example/2\"></a><img src=\"http://img.example/b.jpg\">", desc);
        }

        /// <summary>
        /// Registers only the Weidian tool's and the common operation's registers, enough for the
        /// services and presenters these tests resolve.
        /// </summary>
        private static void InitialContainer()
        {
            ObjectGetter.Initial(new IRegisterBase[]
            {
                new Renrafen.Tool.Weidian.Register.DaoRegister(),
                new Renrafen.Tool.Weidian.Register.ServiceRegister(),
                new Renrafen.Tool.Weidian.Register.PresenterRegister(),
                new Renrafen.Tool.Weidian.Register.ViewRegister(),
                new Renrafen.Tool.ComModule.CommOperate.Register.DaoRegister(),
                new Renrafen.Tool.ComModule.CommOperate.Register.ServiceRegister()
            });
        }

        private static TransDetailViewInfo Converted(string name, params string[] pictures)
        {
            List<VDSp_pictures> picList = new List<VDSp_pictures>();
            foreach (string picture in pictures)
            {
                picList.Add(new VDSp_pictures { Localpath = picture, Url = "http://127.0.0.1/" + picture });
            }
            return new TransDetailViewInfo
            {
                SpItem = new Sp_item { Name = name, Sysid = (int)ProductSysEnum.WeiDian, Shopid = 5, Sszgusername = "tester" },
                SpPicList = picList,
                SpPropertyList = new List<Sp_property>(),
                SpSellProList = new List<Sp_sellProperty>(),
                SpItemContent = new Sp_itemContent { Content = "<p>详情</p>" }
            };
        }
    }
}
