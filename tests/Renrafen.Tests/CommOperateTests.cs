/*
 * Tests the shared CommOperate module on a temporary SQLite database for each test instance, with
 * a container that holds only that module's DAO and service registers. Shop listings are read from
 * JSON files written into the folder that Top.Api.TopStore reads. Shop pages come from a local
 * process started by StandIns.Start, with the site addresses given in a temporary AppConfig file.
 * Step records are written to the database and must be read back through a newly built container.
 * The remaining tests call presenters, services and DAOs directly, using Fake<T>.Create for the
 * views and collaborators they need, and check the rows left behind.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IDao;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.CommOperate.Presenter;
using Renrafen.Tool.ComModule.CommOperate.Register;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransLorraroData.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// 091 ComModule.CommOperate through its Register classes: the download step lists a source shop's
    /// items from the TOP stand-in's store, and the step of a run that stopped half-way is picked up.
    /// </summary>
    public class CommOperateTests : IDisposable
    {
        private const string ToolCode = "COMMOPERATETEST";
        private readonly string folder = Path.Combine(Path.GetTempPath(), "commoperate-" + Guid.NewGuid().ToString("N"));
        private readonly string db;

        public CommOperateTests()
        {
            Directory.CreateDirectory(folder);
            db = Path.Combine(folder, "tool.db");
            // Points ToolCode's connection at the temporary database, which is created on first
            // use.
            ToolServer.SetDdConnString(ToolCode, db);
            CurrentLoginUser.UserName = "tester";
            Top.Api.TopStore.Folder = Path.Combine(folder, "TopStore");
            InitialContainer();
        }

        public void Dispose()
        {
            // The static folder is reset so that a later test does not read this instance's files.
            Top.Api.TopStore.Folder = null;
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        /// <summary>
        /// Called again by the restart test, so that later lookups go through a newly built
        /// container.
        /// </summary>
        private static void InitialContainer()
        {
            ObjectGetter.Initial(new IRegisterBase[] { new DaoRegister(), new ServiceRegister() });
        }

        [Fact]
        public void DownloadStepListsTheSourceShopsItemsOfTheChosenCategory()
        {
            string store = Top.Api.TopStore.Folder;
            Directory.CreateDirectory(Path.Combine(store, "items"));
            // The source shop has shop sid 5001 and two seller categories, 11 and 12. The other
            // seller has no categories.
            File.WriteAllText(Path.Combine(store, "sellers.json"),
                "[{\"nick\":\"源店铺\",\"user_id\":1001,\"shop\":{\"sid\":5001,\"title\":\"源店铺的小店\"},"
                + "\"seller_cats\":[{\"cid\":11,\"parent_cid\":0,\"name\":\"上衣\"},{\"cid\":12,\"parent_cid\":0,\"name\":\"裤子\"}]},"
                + "{\"nick\":\"别家\",\"user_id\":1002,\"shop\":{\"sid\":5002,\"title\":\"别家店\"}}]", Encoding.UTF8);
            // Of the four items, only this one is on sale, belongs to the chosen shop and is in
            // category 11. Each of the others fails exactly one of these three conditions.
            WriteItem(store, 10000001, "源店铺", "红色上衣", "onsale", ",11,");
            WriteItem(store, 10000002, "源店铺", "牛仔裤", "onsale", ",12,");
            WriteItem(store, 10000003, "源店铺", "仓库中的上衣", "instock", ",11,");
            WriteItem(store, 10000004, "别家", "别家的上衣", "onsale", ",11,");

            ITaobaoService service = ObjectGetter.GetService<ITaobaoService>();
            // ToolCode is set before any call, as for every service in these tests.
            service.ToolCode = ToolCode;
            string shopId;
            // Returns the page count and gives back the shop's sid as a string through the out
            // parameter.
            int totalPage = service.GetTotalPage("源店铺", false, 0, out shopId);
            var items = service.GetItems("源店铺", false, new List<long> { 11 });

            Assert.Equal("5001", shopId);
            Assert.Equal(1, totalPage);
            // Only one item is left after filtering: the item in category 12, the one in stock and
            // the other seller's item are all excluded.
            var item = Assert.Single(items);
            Assert.Equal("10000001", item.ItemCode);
            Assert.Equal("红色上衣", item.Name);
            // The picture URL comes through unchanged, the item URL is built from num_iid, and
            // SysId is 1.
            Assert.Equal("file:///pictures/10000001.jpg", item.ImageUrl);
            Assert.Equal("https://item.taobao.com/item.htm?id=10000001", item.Url);
            Assert.Equal(1, item.SysId);
        }

        [Fact]
        public void StepOfARunStoppedHalfWayIsPickedUpAfterARestart()
        {
            IOperateService operate = ObjectGetter.GetService<IOperateService>();
            operate.ToolCode = ToolCode;
            operate.AddStep(new OperationData { Option = (int)StepEnum.ChooseShop, ShopId = 3, ShopName = "我的店", SysId = 1, Action = 4, RenrafenUserName = "tester" });
            // Reads the recorded step, changes its Option to TransDetail and saves it again. The
            // count check below shows this replaced the record instead of adding a second one.
            OperationData step = operate.GetLastStep();
            step.Option = Option.TransDetail;
            operate.AddStep(step);

            // The program stops here and starts again: a new container, a new service.
            InitialContainer();
            // Obtained from the rebuilt container, so only what was written to the database can
            // carry the step over.
            IOperateService restarted = ObjectGetter.GetService<IOperateService>();
            restarted.ToolCode = ToolCode;
            OperationData lastStep = restarted.GetLastStep();

            // TransStepInfo maps the stored Option back to a StepEnum value.
            Assert.Equal(StepEnum.TransDetail, new TransStepInfo().GetStepEnum(lastStep.Option));
            Assert.Equal(3, lastStep.ShopId);
            Assert.Equal(4, lastStep.Action);
            // Exactly one step record exists for the user, even though AddStep was called twice.
            Assert.Equal(1, new Session(DbTypeEnum.Sqlite, db).GetCount<OperationData>("RenrafenUserName={0}", "tester"));
            CurrentLoginUser.UserName = "other";
            // Steps are looked up by the current user name, so another user sees no step.
            Assert.Null(restarted.GetLastStep());
        }

        /// <summary>
        /// 导入易掌柜's 上一步 when no step of the user is recorded: the shop chooser opens.
        /// </summary>
        [Fact]
        public void GoingBackFromTheDesktopShopImportWithNoRecordedStepOpensTheShopChooser()
        {
            bool chooserStarted = false;
            // The view fake answers only the Presenter setter; the service fake answers only the
            // ToolCode setter.
            IImportLorraroView view = Fake<IImportLorraroView>.Create(new Dictionary<string, Func<object[], object>> { { "set_Presenter", a => null } });
            ITransLorraroDataService transLorraro = Fake<ITransLorraroDataService>.Create(new Dictionary<string, Func<object[], object>> { { "set_ToolCode", a => null } });
            // The presenter is built by hand so that fakes can be passed in beside the real
            // services from the container.
            ImportLorraroPresenter presenter = new ImportLorraroPresenter(view, ObjectGetter.GetService<IOperateService>(), transLorraro,
                ObjectGetter.GetService<ISpTransferRecordService>(), ObjectGetter.GetService<ISpItemService>());
            presenter.ToolCode = ToolCode;
            // The chooser fake's Start sets the flag checked below.
            presenter.ChooseShopPresenter = Fake<IChooseShopPresenter>.Create(new Dictionary<string, Func<object[], object>> { { "Start", a => { chooserStarted = true; return null; } } });

            // The database is fresh, so no step is recorded for the current user.
            presenter.OnBeforeStep();

            Assert.True(chooserStarted);
        }

        /// <summary>
        /// 导出淘宝数据包 of Taobao items: each item's code takes its online key, and an item that kept
        /// no code before keeps the old one in Kcitemname (the given SQL's one-argument isnull).
        /// </summary>
        [Fact]
        public void ItemCodeTakesTheOnlineKeyAndTheOldCodeIsKept()
        {
            Session session = new Session(DbTypeEnum.Sqlite, db);
            // Item with Code HB-003, Onlinekey 7003 and no Kcitemname.
            int id = session.Insert(new Sp_item { Name = "黄色连衣裙", Code = "HB-003", Onlinekey = "7003" }).Id;
            ICommonService service = ObjectGetter.GetService<ICommonService>();
            service.ToolCode = ToolCode;

            service.UpdateSpItemCode(new List<int> { id });

            Sp_item item = session.GetEntityByKey<Sp_item>(id);
            // Code becomes the online key, and the old code HB-003 moves to Kcitemname.
            Assert.Equal(new[] { "7003", "HB-003" }, new[] { item.Code, item.Kcitemname });
        }

        /// <summary>
        /// 上传 after the transfer: the upload tasks of the transfer records are written once, and the same
        /// records given again (two with no target item yet, so one key) add no task.
        /// </summary>
        [Fact]
        public void UploadTasksOfTheSameTransferRecordsAreNotAddedAgain()
        {
            IOperateService operate = ObjectGetter.GetService<IOperateService>();
            operate.ToolCode = ToolCode;
            // A TransDetail step for the current user is recorded before any tasks are written.
            operate.AddStep(new OperationData { Option = (int)StepEnum.TransDetail, ShopId = 3, ShopName = "我的店", SysId = 1, Action = 4, RenrafenUserName = "tester" });
            ISpUploadTaskDetailService service = ObjectGetter.GetService<ISpUploadTaskDetailService>();
            service.ToolCode = ToolCode;
            // Two records that have no target item yet.
            List<Sp_transferRecord> records = new List<Sp_transferRecord>
            {
                new Sp_transferRecord { Sourceitemname = "红色上衣", RenrafenUserName = "tester" },
                new Sp_transferRecord { Sourceitemname = "牛仔裤", RenrafenUserName = "tester" }
            };
            service.InsertUploadTaskDetailList(records);
            // The task count after the first write, used as the baseline.
            int written = new Session(DbTypeEnum.Sqlite, db).GetCount<Sp_uploadTaskDetail>();

            service.InsertUploadTaskDetailList(records);

            // Giving the same records a second time must leave the count unchanged.
            Assert.Equal(written, new Session(DbTypeEnum.Sqlite, db).GetCount<Sp_uploadTaskDetail>());
        }

        /// <summary>
        /// The upload task details' ClearAll removes the user's task details and leaves the transfer records.
        /// </summary>
        [Fact]
        public void ClearAllOfUploadTaskDetailsKeepsTheTransferRecords()
        {
            Session session = new Session(DbTypeEnum.Sqlite, db);
            // One transfer record and one task detail, both for the current user.
            session.Insert(new Sp_transferRecord { Sourceitemname = "红色上衣", RenrafenUserName = "tester" });
            session.Insert(new Sp_uploadTaskDetail { Uploadentityname = "红色上衣", Sszgusername = "tester" });
            ISpUploadTaskDetailDao dao = ObjectGetter.GetDao<ISpUploadTaskDetailDao>();
            dao.ToolCode = ToolCode;

            dao.ClearAll();

            // Expected: no task details remain, and the single transfer record is still there.
            Assert.Equal(new[] { 0, 1 }, new[] { session.GetCount<Sp_uploadTaskDetail>(), session.GetCount<Sp_transferRecord>() });
        }

        /// <summary>
        /// 店铺复制/主图视频 of a Paipai or 1688 seller: the shop's item list is read from the shop sites of the settings
        /// PaipaiShop and AlibabaShop (here the platform stand-in's GBK pages), with the items' readable names.
        /// </summary>
        [Fact]
        public void PaipaiAnd1688ShopListsAreReadFromTheShopSitesOfTheSettings()
        {
            // The page files are laid out as host/path/file, and each file name includes its query
            // string.
            string pages = Path.Combine(folder, "platform", "pages");
            Directory.CreateDirectory(Path.Combine(pages, "shop.paipai.com", "20001"));
            Directory.CreateDirectory(Path.Combine(pages, "ali1688shop.1688.com", "page"));
            // The pages are saved in GBK and declare gbk in a meta tag, so the names come out
            // right only when GBK is decoded.
            Encoding gbk = Encoding.GetEncoding("GBK");
            File.WriteAllText(Path.Combine(pages, "shop.paipai.com", "20001", "search.html?categoryId=&page=1"), "<meta charset=\"gbk\">"
                + "<a href=\"http://auction1.paipai.com/A1B2C3D4E5F60718293A4B5C6D7E8F90\">纯棉短袖T恤</a><a href=\"http://auction1.paipai.com/0F1E2D3C4B5A69788796A5B4C3D2E1F0\">休闲帆布鞋</a>", gbk);
            File.WriteAllText(Path.Combine(pages, "ali1688shop.1688.com", "page", "offerlist.htm?pageNum=1"), "<meta charset=\"gbk\">"
                + "<a href=\"https://detail.1688.com/offer/600000001.html\">移动电源</a><a href=\"https://detail.1688.com/offer/600000002.html\">数据线</a>", gbk);
            int port;
            // Starts the PlatformServer process over the platform folder and returns the port it
            // listens on.
            Process server = StandIns.Start("PlatformServer", out port, Path.Combine(folder, "platform"));
            string config = Path.Combine(folder, "AppConfig.xml");
            File.WriteAllText(config, "<settings><section name=\"AppConfig\"><group name=\"Domain\"><add key=\"PaipaiShop\" value=\"http://127.0.0.1:" + port
                + "/shop.paipai.com\" /><add key=\"AlibabaShop\" value=\"http://127.0.0.1:" + port + "/{0}.1688.com\" /></group></section></settings>");
            // Kept so that the finally block can restore the previous config path.
            string oldConfig = AppConfig.ConfigFilePath;
            using (server)
            {
                try
                {
                    AppConfig.ConfigFilePath = config;
                    IPaipaiShopService paipai = ObjectGetter.GetService<IPaipaiShopService>();
                    IAlibabaService alibaba = ObjectGetter.GetService<IAlibabaService>();
                    paipai.ToolCode = alibaba.ToolCode = ToolCode;

                    // Reads shop 20001's first search page.
                    IList<ProductInfo> paipaiItems = paipai.GetItems("20001");
                    IList<ProductInfo> offers = alibaba.GetItems("ali1688shop", string.Empty);

                    // Each item code is the last path segment of a link (for 1688, without the
                    // .html), and each name is the link's text.
                    Assert.Equal(new[] { "A1B2C3D4E5F60718293A4B5C6D7E8F90=纯棉短袖T恤", "0F1E2D3C4B5A69788796A5B4C3D2E1F0=休闲帆布鞋" }, paipaiItems.Select(i => i.ItemCode + "=" + i.Name));
                    Assert.Equal(new[] { "600000001=移动电源", "600000002=数据线" }, offers.Select(i => i.ItemCode + "=" + i.Name));
                }
                finally
                {
                    AppConfig.ConfigFilePath = oldConfig;
                    // The finally block restores the config path and kills the server even when an
                    // assertion fails.
                    server.Kill();
                }
            }
        }

        /// <summary>
        /// Writes one item file, named by num_iid, under items. Seller nick, title, approve status
        /// and seller category list vary; all other fields are the same for every item.
        /// </summary>
        private static void WriteItem(string store, long numIid, string nick, string title, string approveStatus, string sellerCids)
        {
            string json = "{\"num_iid\":" + numIid + ",\"nick\":\"" + nick + "\",\"title\":\"" + title + "\",\"approve_status\":\"" + approveStatus
                + "\",\"pic_url\":\"file:///pictures/" + numIid + ".jpg\",\"seller_cids\":\"" + sellerCids
                + "\",\"props_name\":\"20509:28315:尺码:M\",\"price\":\"59.00\",\"num\":5,\"cid\":50000671}";
            File.WriteAllText(Path.Combine(store, "items", numIid + ".json"), json, Encoding.UTF8);
        }
    }
}
