/*
 * Exercises the Mogujie upload tool on a temporary SQLite database. ToolServer's configuration,
 * product, shop and item API services are replaced by fakes that answer by method name. Gathered
 * writes a source item with content, an 800×800 main picture and a transfer record to platform 20,
 * category 77 and shop 6. The conversion tests turn that item into a target item and then check
 * its price, category, pictures, description, integrity or publishing. Other tests start
 * background jobs (the download, the duplicate check, the picture move and the upload) and wait
 * for them with UiThreadTestFramework.Pumped, which keeps messages moving so that reports invoked
 * onto this thread can run. Dispose clears every static this class sets, restores the working
 * folder and removes both folders.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using MGJSDK.Request.Item;
using MGJSDK.Response.Item;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.Common;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// UploadMoGuJie (011, 043, 053, 055, 075, 136, 137, 225, 226): gathered Taobao items become items
    /// of the user's Mogujie shop in the tool's own database and are published through the Mogujie
    /// item API (MGJSDK).
    /// </summary>
    public class UploadMoGuJieTests : IDisposable
    {
        /// <summary>
        /// Each test instance uses its own code, and the pictures folder removed in Dispose is
        /// named after it.
        /// </summary>
        private const string ToolCode = "UPLOADMOGUJIETEST";
        /// <summary>
        /// This shop id is passed to each conversion and stored on the transfer records; the target
        /// item's Shopid must equal it.
        /// </summary>
        private const int MogujieShopId = 6;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "mogujie-" + Guid.NewGuid().ToString("N"));
        private readonly Session session;
        /// <summary>
        /// The working folder is captured here so Dispose can restore it after the download test
        /// changes it.
        /// </summary>
        private readonly string workingFolder = Environment.CurrentDirectory;
        /// <summary>
        /// This holds the last request the faked AddItem received; the publish test reads its
        /// title, category and cover image.
        /// </summary>
        private AddItemRequest uploaded;

        public UploadMoGuJieTests()
        {
            Directory.CreateDirectory(folder);
            string db = Path.Combine(folder, "tool.db");
            // The tool's services find the database through this connection string, and the test's
            // own session opens the same file.
            ToolServer.SetDdConnString(ToolCode, db);
            CommonData.Initial(ToolCode);
            CurrentLoginUser.UserName = "tester";
            session = new Session(DbTypeEnum.Sqlite, db);
            // ShellRegister adds IShopData, which comes from ToolServer rather than from any tool
            // register.
            ObjectGetter.Initial(new IRegisterBase[]
            {
                new Renrafen.Tool.ComModule.CommOperate.Register.DaoRegister(),
                new Renrafen.Tool.ComModule.CommOperate.Register.ServiceRegister(),
                new Renrafen.Tool.ComModule.Download.Register.ServiceRegister(),
                new Renrafen.Tool.UploadMoGuJie.Register.DaoRegister(),
                new Renrafen.Tool.UploadMoGuJie.Register.ServiceRegister(),
                new Renrafen.Tool.UploadMoGuJie.Register.PresenterRegister(),
                new Renrafen.Tool.UploadMoGuJie.Register.ViewRegister(),
                new ShellRegister()
            });
            // With IsPrice on, Ride 2 and Add 1, Gathered's price of 50 becomes 101, which is 50 ×
            // 2 + 1, in the publish test.
            Dictionary<string, string> priceRule = new Dictionary<string, string> { { "IsPrice", "true" }, { "Ride", "2" }, { "Add", "1" } };
            // GetUserConfig answers the three MGJDataHandSet price keys from the rule and returns
            // the default at a[3] for anything else, as GetSysConfig always does.
            ToolServer.ConfigData = Fake<IConfigData>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetUserConfig", a => (string)a[1] == "MGJDataHandSet" && priceRule.ContainsKey((string)a[2]) ? priceRule[(string)a[2]] : a[3] },
                { "GetSysConfig", a => a[3] }
            });
            // Any id maps to a category of platform 20. Its Keys value 689 is what the published
            // item carries as Cid.
            ToolServer.ProductData = Fake<IProductData>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetSortById", a => new Sys_sysSort { Id = (int)a[0], Name = "连衣裙", Path = "女装/连衣裙", Sysid = 20, Keys = "689" } },
                { "GetPropertyDtBySortId", a => null },
                { "GetPropertyValueDtBySortId", a => null }
            });
            ToolServer.ShopData = Fake<IShopData>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetShopById", a => null }
            });
            // AddItem keeps the request and answers success with item id 9001.
            ToolServer.MGJItem = Fake<IAPIMGJItem>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "AddItem", a =>
                    {
                        uploaded = (AddItemRequest)a[0];
                        return new AddItemResponse { Body = "{\"result\":{\"success\":true}}", AddItemResult = new AddItemResult { ItemId = "9001" } };
                    }
                }
            });
        }

        public void Dispose()
        {
            // The static services and the store folder are cleared, so the next test starts
            // without this test's fakes.
            ToolServer.ConfigData = null;
            ToolServer.ProductData = null;
            ToolServer.ShopData = null;
            ToolServer.MGJItem = null;
            MGJSDK.MogujieStore.Folder = null;
            // invokeLabel is set to null by reflection, so no label made during this test stays in
            // ToolServer.
            typeof(ToolServer).GetField("invokeLabel", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Environment.CurrentDirectory = workingFolder;
            try { Directory.Delete(folder, true); } catch (IOException) { }
            // The tool's pictures folder under the program folder, named after ToolCode, is
            // removed as well.
            try { Directory.Delete(Path.Combine(AppConfig.CurrentDomainDirectory, "pic", ToolCode), true); } catch (IOException) { }
        }

        /// <summary>
        /// The job: a gathered Taobao item is converted for the Mogujie shop (price rule applied,
        /// category from the transfer record) and then published with its title, category and the
        /// main picture that the picture move put on mogucdn.com.
        /// </summary>
        [Fact]
        public void GatheredTaobaoItemIsConvertedAndPublishedToTheMogujieShop()
        {
            Sp_item source = Gathered("碎花连衣裙 夏季", 50m);

            // The conversion is chosen by name, here the Taobao one, and is converted into shop 6.
            bool converted = ObjectGetter.GetServiceByName<IMogujieTransDetailService>(MogujieTransDetailTypeEnum.Taobao.ToString())
                .TransDetail(source, MogujieShopId);

            Assert.True(converted);
            Sp_item target = Assert.Single(ObjectGetter.GetService<IItemMogujieService>().GetSpItemList());
            Assert.Equal(new object[] { "碎花连衣裙 夏季", 20, MogujieShopId, 101m },
                new object[] { target.Name, target.Sysid, target.Shopid, target.Price });
            Sp_sysSort sort = session.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", target.Id);
            // The category saved with the target item is 77, the one taken from the transfer
            // record.
            Assert.Equal(77, sort.Syssortid);

            IList<Sp_pictures> pictures = session.GetEntityListByWhere<Sp_pictures>("itemId={0}", target.Id);
            Assert.Equal("main", pictures[0].Keys);
            // The main picture must come first. Its URL is set to a mogucdn.com address, which the
            // upload then sends as the cover image.
            pictures[0].Url = "http://s11.mogucdn.com/p1/main.jpg";
            IMGJUploadResultService uploadService = ObjectGetter.GetService<IMGJUploadResultService>();
            string msg;
            string newItemId;
            bool isFxgj;
            // The property lists are read back from the service for the target item, as the upload
            // page would read them.
            bool published = uploadService.AddItem(new UploadDetaiInfo
            {
                SpItem = target,
                spSysSort = sort,
                SpPicturesList = pictures,
                SpPropertyList = uploadService.GetSpPropertyLstById(target.Id),
                SpSellProList = uploadService.GetSpSellProList(target.Id)
            }, out msg, out newItemId, out isFxgj);

            // On failure, msg becomes the assertion's message.
            Assert.True(published, msg);
            Assert.Equal("9001", newItemId);
            // The request carries the title, the Cid 689 taken from the category's Keys, and the
            // mogucdn.com URL as the first cover image.
            Assert.Equal(new object[] { "碎花连衣裙 夏季", "689", "http://s11.mogucdn.com/p1/main.jpg" },
                new object[] { uploaded.Item.Title, uploaded.Item.Cid, uploaded.Item.CoverImages[0] });
        }

        /// <summary>
        /// The rule the main pictures rest on: Mogujie shows them in a 2:3 frame, so a square
        /// picture is padded to that shape in a new file.
        /// </summary>
        [Fact]
        public void SquareMainPictureIsPaddedToTwoByThree()
        {
            string picture = Path.Combine(folder, "square.jpg");
            using (Bitmap bitmap = new Bitmap(400, 400))
            {
                // A 400×400 picture is saved as JPEG.
                bitmap.Save(picture, ImageFormat.Jpeg);
            }

            // Resize writes a new file rather than changing the original.
            string resized = MogujieCommon.Resize(picture);

            Assert.NotEqual(picture, resized);
            using (Image image = Image.FromFile(resized))
            {
                // The 400-wide square becomes 400×600, which is width × 3 / 2 in height.
                Assert.Equal(new Size(400, 600), image.Size);
            }
        }

        /// <summary>
        /// A 1688 item read from its page keeps its main picture on disk, and its description
        /// picture (a local file:/// address once downloaded) is found on a Linux path too: the
        /// converted item has both pictures for the picture move.
        /// </summary>
        [Fact]
        public void DownloadedAlibabaItemIsConvertedWithItsMainAndDescriptionPictures()
        {
            string detail = Path.Combine(folder, "1001d.jpg");
            File.WriteAllText(Path.Combine(folder, "1001.html"), "<html><head><meta property=\"og:title\" content=\"碎花连衣裙 夏季\"/>"
                + "<meta property=\"og:price:amount\" content=\"50\"/><meta property=\"og:image\" content=\"1001.jpg\"/>"
                + "<meta property=\"og:description\" content=\"&lt;p&gt;&lt;img src=&quot;" + new Uri(detail).AbsoluteUri + "&quot;/&gt;&lt;/p&gt;\"/></head></html>");
            using (Bitmap bitmap = new Bitmap(800, 800))
            {
                bitmap.Save(Path.Combine(folder, "1001.jpg"), ImageFormat.Jpeg);
            }
            // The main picture is 800×800 and the detail picture 750×1000, both real JPEG files.
            using (Bitmap bitmap = new Bitmap(750, 1000))
            {
                bitmap.Save(detail, ImageFormat.Jpeg);
            }
            // This is a waiting download on platform 7 whose detail URL is the local page's file
            // URI, owned by tester.
            session.Insert(new Sp_waitDownloadItem { Sysid = 7, Onlinekey = "1001", Detailurl = new Uri(Path.Combine(folder, "1001.html")).AbsoluteUri, Sszgusername = "tester", Modifytime = DateTime.Now });
            // The program runs in its own folder, where the downloaded pictures are kept.
            Environment.CurrentDirectory = AppConfig.CurrentDomainDirectory;

            // Start runs the download in the background, so the loop below polls for its result.
            ObjectGetter.GetPresenter<IDownloadItemsPresrnter>().Start();

            IList<Sp_pictures> pictures = new List<Sp_pictures>();
            // The loop polls every 200 ms for up to 20 s, until a picture row with itemId > 0
            // appears; that row marks the downloaded item.
            for (Stopwatch watch = Stopwatch.StartNew(); pictures.Count == 0 && watch.Elapsed.TotalSeconds < 20; Thread.Sleep(200))
            {
                pictures = session.GetEntityListByWhere<Sp_pictures>("itemId>0");
            }
            // Exactly one picture row is expected after the download, and it leads to the source
            // item.
            Sp_item source = session.GetEntityByKey<Sp_item>(Assert.Single(pictures).Itemid);
            // A transfer record to platform 20, category 77 and shop 6 lets the 1688 conversion
            // find its target.
            session.Insert(new Sp_transferRecord { Sourceitemid = source.Id, Sourceitemname = source.Name, RenrafenUserName = "tester", Targetsysid = 20, Targetsortid = 77, Targetshopid = MogujieShopId });
            Assert.True(ObjectGetter.GetServiceByName<IMogujieTransDetailService>(MogujieTransDetailTypeEnum.Ali1688.ToString()).TransDetail(source, MogujieShopId));

            Sp_item target = Assert.Single(ObjectGetter.GetService<IItemMogujieService>().GetSpItemList());
            IList<Sp_pictures> moved = session.GetEntityListByWhere<Sp_pictures>("itemId={0}", target.Id);
            // The converted item has one desc picture and one main picture.
            Assert.Equal(new[] { "desc", "main" }, moved.Select(p => p.Keys).OrderBy(k => k));
            // Each moved picture must exist on disk at its Localpath; otherwise the failure
            // message names that path.
            Assert.All(moved, p => Assert.True(File.Exists(p.Localpath), p.Localpath));
        }

        /// <summary>
        /// The picture move lists its items again by their item ids after a move: a converted item
        /// is found by its upload detail, whose own id differs from the item's.
        /// </summary>
        [Fact]
        public void ThePictureMoveFindsAConvertedItemByItsId()
        {
            Sp_item source = Gathered("碎花连衣裙 夏季", 50m);
            // The Taobao conversion gives the one target item whose id is looked up below.
            Assert.True(ObjectGetter.GetServiceByName<IMogujieTransDetailService>(MogujieTransDetailTypeEnum.Taobao.ToString()).TransDetail(source, MogujieShopId));
            Sp_item target = Assert.Single(ObjectGetter.GetService<IItemMogujieService>().GetSpItemList());
            // This writes upload task details for the converted items; the id of each detail
            // differs from its item's id.
            ObjectGetter.GetPresenter<IMGJUploadResultPresenter>().InsertUploadTaskDetail();

            Renrafen.Tool.UploadMoGuJie.DbEntity.UploadTaskDetail detail = Assert.Single(ObjectGetter.GetPresenter<IMGJPicMovePresenter>().GetMoveTaskDetailList(new List<int> { target.Id }));
            // The detail is found by the item id passed to the picture move and points back to it
            // through Uploadentityid.
            Assert.Equal(target.Id, detail.Uploadentityid);
        }

        /// <summary>
        /// A gathered item without a stored description is still converted, with an empty one.
        /// </summary>
        [Fact]
        public void GatheredItemWithoutDescriptionIsStillConverted()
        {
            Sp_item source = Gathered("碎花连衣裙 夏季", 50m);
            // The source's description row is deleted, so the conversion finds no content.
            session.DeleteByWhere<Sp_itemContent>("itemId={0}", source.Id);

            Assert.True(ObjectGetter.GetServiceByName<IMogujieTransDetailService>(MogujieTransDetailTypeEnum.Taobao.ToString()).TransDetail(source, MogujieShopId));
            Sp_item target = Assert.Single(ObjectGetter.GetService<IItemMogujieService>().GetSpItemList());
            // The target still gets a content row, holding an empty string rather than null.
            Assert.Equal(string.Empty, session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", target.Id).Content);
        }

        /// <summary>
        /// A converted item whose saved sale property has no price is reported with that error and
        /// marked incomplete in its transfer record, like every other error.
        /// </summary>
        [Fact]
        public void ZeroSalePropertyPriceMarksTheItemIncomplete()
        {
            Sp_item source = Gathered("碎花连衣裙 夏季", 50m);
            Assert.True(ObjectGetter.GetServiceByName<IMogujieTransDetailService>(MogujieTransDetailTypeEnum.Taobao.ToString()).TransDetail(source, MogujieShopId));
            Sp_item target = Assert.Single(ObjectGetter.GetService<IItemMogujieService>().GetSpItemList());
            // A sale property with price 0 is added to the converted item.
            session.Insert(new Sp_sellProperty { Itemid = target.Id, Price = 0m, Nums = 10, Sellproinfos = string.Empty });
            // The product fake is replaced for the check: the category is on platform 20, with
            // empty basic and sale property lists.
            ToolServer.ProductData = Fake<IProductData>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetSortById", a => new Sys_sysSort { Id = (int)a[0], Name = "T恤", Sysid = 20 } },
                { "GetBasicPropertyBySortIdOnlyTopLevel", a => new List<Sys_sysProperty>() },
                { "GetSellPropertyBySortId", a => new List<Sys_sysProperty>() }
            });

            // The check reports its error into the item's SellPoint and marks the transfer record
            // found by targetItemId.
            ObjectGetter.GetService<ICommonCheckService>().CheckIntegrity(new List<Sp_item> { target });

            Assert.Equal("销售属性价格不能为0", session.GetEntityByKey<Sp_item>(target.Id).SellPoint);
            // Integrity 0 marks the record incomplete.
            Assert.Equal(0, session.GetFristEntityByWhere<Sp_transferRecord>("targetItemId={0}", target.Id).Integrity);
        }

        /// <summary>
        /// The duplicate check run twice by one service (the shop's items, read from the Mogujie
        /// stand-in, are kept after the first): the second run ends too.
        /// </summary>
        [Fact]
        public void ASecondDuplicateCheckOfTheSameServiceEndsToo()
        {
            // The MGJSDK file store gets a shop for the token mgj-token with ShopId 6 and one
            // item, id 1 and code A1, with IsShelf 1.
            MGJSDK.MogujieStore.Folder = Path.Combine(folder, "MogujieStore");
            Directory.CreateDirectory(Path.Combine(MGJSDK.MogujieStore.Folder, "shops"));
            Directory.CreateDirectory(Path.Combine(MGJSDK.MogujieStore.Folder, "items", "6"));
            File.WriteAllText(Path.Combine(MGJSDK.MogujieStore.Folder, "shops", "mgj-token.json"), "{\"ShopId\":\"6\",\"ShopName\":\"mgj\"}");
            File.WriteAllText(Path.Combine(MGJSDK.MogujieStore.Folder, "items", "6", "1.json"), "{\"ItemId\":\"1\",\"Item\":{\"Title\":\"碎花连衣裙 夏季\",\"Code\":\"A1\",\"IsShelf\":1}}");
            // GetOnsaleItem runs the request against the file store with the token mgj-token.
            ToolServer.MGJItem = Fake<IAPIMGJItem>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetOnsaleItem", a => new MGJSDK.DefaultClient(null, null, null).Execute((ItemOnsaleGetRequest)a[0], "mgj-token") }
            });
            // the program's start makes InvokeLabel on the UI thread: the check reports through it
            ToolServer.Initial(null, ToolServer.ProductData, ToolServer.ShopData, ToolServer.ConfigData, null, null, null, null, null, null, null, null, null, ToolServer.MGJItem, null, null, null);
            // The local item has the same title on platform 20, shop 6, so the check can match it
            // with the online item.
            Sp_item item = session.Insert(new Sp_item { Name = "碎花连衣裙 夏季", Sysid = 20, Shopid = MogujieShopId, Sszgusername = "tester" });
            IItemCheckService check = ObjectGetter.GetService<IItemCheckService>();
            // The AutoResetEvent resets when the first wait returns, so the second wait needs a
            // second CheckFinished.
            AutoResetEvent finished = new AutoResetEvent(false);
            check.CheckFinished += ids => finished.Set();

            check.CheckItemAndSaveMsg(new List<int> { item.Id });
            Assert.True(UiThreadTestFramework.Pumped(finished, TimeSpan.FromSeconds(20)), "the first check never ended");
            // The first check stored the matched online item as code;IsShelf;title, which gives
            // A1;1;碎花连衣裙 夏季.
            Assert.Equal("A1;1;碎花连衣裙 夏季", session.GetEntityByKey<Sp_item>(item.Id).Size);
            check.CheckItemAndSaveMsg(new List<int> { item.Id });

            // The second check on the same service must also raise CheckFinished within 20 s.
            Assert.True(UiThreadTestFramework.Pumped(finished, TimeSpan.FromSeconds(20)), "the second check never ended");
        }

        /// <summary>
        /// The picture move ends once, after its last item: here an item whose picture is missing
        /// (failed), one without pictures and one whose picture is already on mogucdn.com.
        /// </summary>
        [Fact]
        public void ThePictureMoveEndsAfterItsLastItem()
        {
            // the program's start makes InvokeLabel on the UI thread: the picture move reports through it
            ToolServer.Initial(null, ToolServer.ProductData, ToolServer.ShopData, ToolServer.ConfigData, null, null, null, null, null, null, null, null, null, ToolServer.MGJItem, null, null, null);
            string picture = Path.Combine(folder, "moved.jpg");
            // Three bytes are written so that the moved item's picture path exists on disk.
            File.WriteAllBytes(picture, new byte[] { 1, 2, 3 });
            // There are three items: one whose main picture file is absent, one with no pictures,
            // and one whose picture already has a mogucdn.com URL.
            Sp_item failed = session.Insert(new Sp_item { Name = "缺图", Sysid = 20, Sszgusername = "tester" });
            session.Insert(new Sp_pictures { Itemid = failed.Id, Localpath = Path.Combine(folder, "missing.jpg"), Keys = "main" });
            Sp_item empty = session.Insert(new Sp_item { Name = "无图", Sysid = 20, Sszgusername = "tester" });
            Sp_item moved = session.Insert(new Sp_item { Name = "已搬家", Sysid = 20, Sszgusername = "tester" });
            session.Insert(new Sp_pictures { Itemid = moved.Id, Localpath = picture, Url = "http://s11.mogucdn.com/p1/moved.jpg", Keys = "main" });
            IMGJPicMoveService picMove = ObjectGetter.GetService<IMGJPicMoveService>();
            // ended counts the per-item end reports. endedAtEndAll copies it when the final event
            // fires; -1 means the event never fired.
            int ended = 0;
            int endedAtEndAll = -1;
            ManualResetEvent endAll = new ManualResetEvent(false);
            picMove.EndProgressChanged += (count, info, item) => ended++;
            picMove.EndAllProgressChanged += () => { endedAtEndAll = ended; endAll.Set(); };

            // The items are passed as a map from id to name.
            picMove.Start(new Dictionary<int, string> { { failed.Id, failed.Name }, { empty.Id, empty.Name }, { moved.Id, moved.Name } });

            Assert.True(UiThreadTestFramework.Pumped(endAll, TimeSpan.FromSeconds(20)), "the picture move never ended");
            // The move threads end right after their last report (they still read InvokeLabel).
            UiThreadTestFramework.Pumped(new ManualResetEvent(false), TimeSpan.FromMilliseconds(500));
            // Exactly three ends, one per item including the failed one, must come before the
            // final event.
            Assert.Equal(3, endedAtEndAll);
        }

        /// <summary>
        /// Two items uploaded by two workers: the result page opens only when both records are
        /// saved, so it counts both successes.
        /// </summary>
        [Fact]
        public void TheUploadResultPageCountsBothItemsOfTwoWorkers()
        {
            // All services are null here; the presenter gets every dependency it needs through its
            // constructor.
            ToolServer.Initial(null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
            // This maps detail id to upload state and is locked, because the workers write it from
            // their own threads.
            Dictionary<int, int> saved = new Dictionary<int, int>();
            ManualResetEvent secondCounted = new ManualResetEvent(false);
            ManualResetEvent shown = new ManualResetEvent(false);
            int shownSuccesses = -1;
            List<Renrafen.Tool.UploadMoGuJie.DbEntity.UploadTaskDetail> details = new List<Renrafen.Tool.UploadMoGuJie.DbEntity.UploadTaskDetail>
            {
                new Renrafen.Tool.UploadMoGuJie.DbEntity.UploadTaskDetail { Id = 1, Remark = string.Empty },
                new Renrafen.Tool.UploadMoGuJie.DbEntity.UploadTaskDetail { Id = 2, Remark = string.Empty }
            };
            // AddItem fills the three out values (msg, newItemId, isFxgj) in a[1..3] and returns
            // true, so every upload succeeds.
            IMGJUploadResultService service = Fake<IMGJUploadResultService>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetMoveTaskDetailList", a => null },
                { "GetUploadTaskDetailList", a => details },
                { "GetSpItemById", a => new Sp_item() },
                { "GetSpSysSortById", a => null },
                { "GetSpPropertyLstById", a => null },
                { "GetSpPictruesList", a => null },
                { "GetSpSellProList", a => null },
                { "AddItem", a => { a[1] = string.Empty; a[2] = string.Empty; a[3] = false; return true; } },
                { "UpdateUploadTaskDetail", a =>
                    {
                        // the first worker saves once the second has uploaded; the second saves after the page shows (or 1 s)
                        Renrafen.Tool.UploadMoGuJie.DbEntity.UploadTaskDetail detail = (Renrafen.Tool.UploadMoGuJie.DbEntity.UploadTaskDetail)a[0];
                        // Detail 1 waits up to 5 s for detail 2's upload. Detail 2 then waits up
                        // to 1 s for the page, so a page shown before both saves counts fewer than
                        // 2.
                        if (detail.Id == 1) { secondCounted.WaitOne(5000); } else { secondCounted.Set(); shown.WaitOne(1000); }
                        // The upload state is stored under the same lock that ShowView reads it
                        // under.
                        lock (saved) { saved[detail.Id] = detail.Uploadstate; }
                        return null;
                    }
                }
            });
            // ShowView counts the states equal to 1 at the moment the page opens, then signals
            // shown.
            Renrafen.Tool.UploadMoGuJie.IView.IMGJUploadResultView view = Fake<Renrafen.Tool.UploadMoGuJie.IView.IMGJUploadResultView>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "set_MGJUploadResultPresenter", a => null },
                { "ShowView", a => { lock (saved) { shownSuccesses = saved.Values.Count(v => v == 1); } shown.Set(); return null; } }
            });
            // The operate service answers GetLastStep with null and ignores ToolCode.
            Renrafen.Tool.ComModule.CommOperate.IService.IOperateService operate = Fake<Renrafen.Tool.ComModule.CommOperate.IService.IOperateService>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "set_ToolCode", a => null },
                { "GetLastStep", a => null }
            });
            // The presenter is built directly from the fakes, without the container.
            Renrafen.Tool.UploadMoGuJie.Presenter.MGJUploadResultPresenter presenter = new Renrafen.Tool.UploadMoGuJie.Presenter.MGJUploadResultPresenter(service, view, operate);
            // The private progress bar presenter is replaced by reflection with a fake whose calls
            // do nothing.
            Field(presenter, "_mogujieProgressBarPresenter").SetValue(presenter, Fake<IMogujieProgressBarPresenter>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "ShowView", a => null },
                { "InitialProgressBar", a => null },
                { "ShowCurrentProgress", a => null }
            }));

            // Start runs ids 1 and 2 on background workers; the test waits for the page through
            // shown.
            presenter.Start(new List<int> { 1, 2 });

            Assert.True(UiThreadTestFramework.Pumped(shown, TimeSpan.FromSeconds(20)), "the result page never showed");
            // Both successes must already be saved when the page opens.
            Assert.Equal(2, shownSuccesses);
        }

        /// <summary>
        /// 批量修改价格 by the formula "-" with more than a variant's price: nothing is saved, the
        /// price range message shows.
        /// </summary>
        [Fact]
        public void SubtractingMoreThanAVariantPriceSavesNothing()
        {
            // The item costs 80 and its only variant 50.
            Sp_item item = new Sp_item { Id = 1, Name = "碎花连衣裙 夏季", Price = 80m };
            List<string> saved = new List<string>();
            Renrafen.Tool.UploadMoGuJie.View.BatchEditPriceView view = new Renrafen.Tool.UploadMoGuJie.View.BatchEditPriceView();
            // Each save call records its kind, so an empty list means nothing was saved.
            view.BatchEditPresenter = Fake<IBatchEditPresenter>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetSpsellPropertyList", a => new List<Sp_sellProperty> { new Sp_sellProperty { Itemid = 1, Price = 50m } } },
                { "OnSaveChangeSellPro", a => { saved.Add("sellPro"); return null; } },
                { "OnSaveChange", a => { saved.Add("items"); return null; } },
                { "CheckIntegrity", a => null }
            });
            List<Sp_item> items = new List<Sp_item> { item };
            // The private _itemViews is set by reflection before IntialView, with the same list.
            Field(view, "_itemViews").SetValue(view, items);
            view.IntialView(items);
            ((System.Windows.Forms.RadioButton)Field(view, "rdoFormula").GetValue(view)).Checked = true;
            ((System.Windows.Forms.ComboBox)Field(view, "cboSign").GetValue(view)).SelectedItem = "-";
            ((System.Windows.Forms.Control)Field(view, "txtOperand").GetValue(view)).Text = "60";

            // The formula is minus 60: 80 − 60 = 20 is still valid, but the variant's 50 − 60 =
            // −10 is below 0.01. So nothing is saved, item.Price stays 80 and the range message
            // shows.
            view.GetType().GetMethod("btnSave_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, EventArgs.Empty });

            Assert.Empty(saved);
            Assert.Equal(80m, item.Price);
            Assert.Equal("输入价格错误，价格必须是0.01至100,000,000.00元", ((System.Windows.Forms.Control)Field(view, "lblError").GetValue(view)).Text);
        }

        private static FieldInfo Field(object view, string name)
        {
            // This looks up a private instance field; a wrong name returns null, which makes the
            // later GetValue or SetValue throw.
            return view.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
        }

        private Sp_item Gathered(string name, decimal price)
        {
            // The source item is on platform 1 with online key 5001, 10 in stock, and a price the
            // caller chooses.
            Sp_item item = session.Insert(new Sp_item { Name = name, Sysid = 1, Price = price, Nums = 10, Sszgusername = "tester", Onlinekey = "5001" });
            session.Insert(new Sp_itemContent { Itemid = item.Id, Content = "<p>夏季新款</p>" });
            // Each call overwrites the same main.jpg in the test folder with an 800×800 JPEG.
            string picture = Path.Combine(folder, "main.jpg");
            using (Bitmap bitmap = new Bitmap(800, 800))
            {
                bitmap.Save(picture, ImageFormat.Jpeg);
            }
            session.Insert(new Sp_pictures { Itemid = item.Id, Localpath = picture, Picindex = 0 });
            // The transfer record sends the item to platform 20, category 77, shop 6; the
            // conversion reads its target from here.
            session.Insert(new Sp_transferRecord { Sourceitemid = item.Id, Sourceitemname = name, RenrafenUserName = "tester", Targetsysid = 20, Targetsortid = 77, Targetshopid = MogujieShopId });
            return item;
        }

        /// <summary>
        /// What the shell registers for the tools: the shop data of ToolServer.
        /// </summary>
        private class ShellRegister : IRegisterBase
        {
            public void AddRegister(Autofac.Builder.ContainerBuilder builder)
            {
                // The lambda runs at resolve time, so the container hands out whatever
                // ToolServer.ShopData holds then, which here is the constructor's fake.
                builder.Register<IShopData>(c => ToolServer.ShopData).As<IShopData>();
            }
        }
    }
}
