/*
 * Tests the Snatch tool's presenters against a new SQLite tool database in a temporary folder for
 * each test. The constructor builds the schema by running every statement of the tool's update
 * script. It answers settings with their defaults and registers the common module's daos and
 * services, plus PagesRegister. PagesRegister supplies OperatePresenter and the shared recording
 * LastOpeView. The private page classes at the end record what the presenters show, and
 * DownloadStep counts Start calls. Dispose deletes the XMLUrl.xml history beside the Snatch
 * assembly and the temporary folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Autofac.Builder;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IDao;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.Snatch;
using Renrafen.Tool.Snatch.Common;
using Renrafen.Tool.Snatch.IPresenter;
using Renrafen.Tool.Snatch.IView;
using Renrafen.Tool.Snatch.Presenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;
using StepEnum = Renrafen.Tool.Snatch.StepEnum;

namespace Renrafen.Tests
{
    /// <summary>
    /// The Snatch tool (026, 041, 071, 072, 174): its presenters on the services of CommOperate (091,
    /// through 091's Register classes) and a temporary tool database with the tool's UpdateDbSql applied.
    /// The tool has no views of its own but TipsView: the pages are small recording doubles here.
    /// </summary>
    public class SnatchTests : IDisposable
    {
        private const string ToolCode = "SNATCHTEST";
        /// <summary>
        /// A GUID per test instance, so tests never share a database.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "snatch-" + Guid.NewGuid().ToString("N"));
        private readonly string db;
        private readonly LastOpeView lastOpeView = new LastOpeView();

        public SnatchTests()
        {
            Directory.CreateDirectory(folder);
            db = Path.Combine(folder, "tool.db");
            // Every Session and every service given ToolCode opens this file.
            ToolServer.SetDdConnString(ToolCode, db);
            CommonData.Initial(ToolCode);
            CurrentLoginUser.UserName = "seller";
            // What the shell's UpgradeToolDb does with the tool's script: every statement, those marked allowFail may fail.
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(Renrafen.Tool.Snatch.DbEntity.UpdateDbSql.GetUpdateSql());
            Session session = new Session(DbTypeEnum.Sqlite, db);
            // Runs each sql node under root/version in document order. Here any failing statement
            // is skipped, marked allowFail or not, and the remaining statements still run.
            foreach (XmlNode sql in xml.SelectNodes("root/version/sql"))
            {
                try { session.ExecuteNonQuery(sql.InnerText); } catch (Exception) { }
            }
            // Settings answer their defaults; nothing is stored.
            ToolServer.ConfigData = Fake<IConfigData>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetUserConfig", args => args[3] },
                { "GetSysConfig", args => args[3] },
                { "SetUserConfig", args => null }
            });
            // PagesRegister is given the same lastOpeView the fields hold, so a test can read
            // which step was shown through it.
            ObjectGetter.Initial(new IRegisterBase[]
            {
                new Renrafen.Tool.ComModule.CommOperate.Register.DaoRegister(),
                new Renrafen.Tool.ComModule.CommOperate.Register.ServiceRegister(),
                new PagesRegister(lastOpeView)
            });
        }

        public void Dispose()
        {
            ToolServer.ConfigData = null;
            // File.Delete does not throw when the history file was never written.
            File.Delete(Path.Combine(Path.GetDirectoryName(typeof(ChooseItemPresenter).Assembly.Location), "XMLUrl.xml"));
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        [Fact]
        public void ItemPagesTheUserSnatchesAreQueuedForDownloadInTheToolDatabase()
        {
            ChooseItemView view = new ChooseItemView();
            // Built by hand around the recording view, with the services resolved from the
            // container set up in the constructor.
            ChooseItemPresenter presenter = new ChooseItemPresenter(ObjectGetter.GetService<ISpWaitDownloadItemService>(), view,
                ObjectGetter.GetService<IPaipaiShopService>(), ObjectGetter.GetService<ITaobaoService>(), ObjectGetter.GetService<IAlibabaService>(),
                ObjectGetter.GetService<IOperateService>(), ObjectGetter.GetService<ISpItemService>());
            DownloadStep download = new DownloadStep();
            presenter.DownLoadPresenter = download;

            // 添加 first keeps the address in the history beside the tool (XMLUrl.xml), then queues it.
            presenter.OnNavigateNewUrl("https://item.taobao.com/item.htm?spm=a1&id=520000000001");
            presenter.ShowUrls();
            // ShowUrls passes the kept history to ShowControl, which records it in Urls.
            Assert.Contains("https://item.taobao.com/item.htm?spm=a1&id=520000000001", view.Urls);
            presenter.OnDownloadCurrentItem(new LinkInfo { LinkUrl = "https://item.taobao.com/item.htm?spm=a1&id=520000000001", LinkName = "纯棉T恤-淘宝网" });
            presenter.OnDownloadCurrentItem(new LinkInfo { LinkUrl = "https://detail.1688.com/offer/600000000002.html", LinkName = "批发帆布包" });
            // Same id 520000000001 as the first call, with a different query string. The expected
            // list below holds it only once.
            presenter.OnDownloadCurrentItem(new LinkInfo { LinkUrl = "https://item.taobao.com/item.htm?id=520000000001", LinkName = "纯棉T恤-淘宝网" });
            // Must return true for the bound list.
            Assert.True(presenter.OnNextStep(view.Bound));

            // Name and platform id are derived from the link. The site suffix after the dash is
            // dropped, the item address gets Sysid 1, and the 1688 offer gets 7.
            Assert.Equal(new[] { "520000000001:1:纯棉T恤", "600000000002:7:批发帆布包" }, view.Bound.Select(i => i.Onlinekey + ":" + i.Sysid + ":" + i.Name));
            // What the download step reads: the signed-in user's queue in the tool database, not yet downloaded.
            ISpWaitDownloadItemService waiting = ObjectGetter.GetService<ISpWaitDownloadItemService>();
            waiting.ToolCode = ToolCode;
            IList<Sp_waitDownloadItem> queued = waiting.GetList("seller");
            // Both rows are stored with Downloadstate 0. The keys are sorted because the query's
            // order is not relied on.
            Assert.Equal(new[] { "520000000001:0", "600000000002:0" }, queued.Select(i => i.Onlinekey + ":" + i.Downloadstate).OrderBy(k => k));
            // Start was called exactly once on the download step.
            Assert.Equal(1, download.Started);
        }

        /// <summary>
        /// 导入抓取地址 of the guide dialog: the registered page reads a file in the format the registered presenter's
        /// Export writes through its Import (after its file dialog) and queues the item addresses; 下一步 stores them.
        /// </summary>
        [Fact]
        public void AnAddressFileIsImportedIntoTheQueueThroughTheRegisteredPresenter()
        {
            // Replaces the container with the tool's real presenter and view registrations, so
            // ChooseItemView is the tool's own page.
            ObjectGetter.Initial(new IRegisterBase[]
            {
                new Renrafen.Tool.ComModule.CommOperate.Register.DaoRegister(),
                new Renrafen.Tool.ComModule.CommOperate.Register.ServiceRegister(),
                new Renrafen.Tool.Snatch.Register.PresenterRegister(),
                new Renrafen.Tool.Snatch.Register.ViewRegister()
            });
            ChooseItemPresenter presenter = (ChooseItemPresenter)ObjectGetter.GetPresenter<IChooseItemPresenter>();
            // The download step is the counting double, so the next button starts no real
            // download.
            presenter.DownLoadPresenter = new DownloadStep();
            string file = Path.Combine(folder, "links.csv");
            presenter.Export(file, new List<LinkInfo>
            {
                new LinkInfo { LinkName = "纯棉T恤", LinkUrl = "https://item.taobao.com/item.htm?id=520000000001" },
                new LinkInfo { LinkName = "帆布包", LinkUrl = "https://item.taobao.com/item.htm?id=520000000002" }
            });
            string error;
            // Reads back the file Export wrote. On success error is not checked; on failure the
            // result is null and error holds the message.
            List<LinkInfo> links = presenter.Import(file, out error);

            // The page is disposed once both handlers have run.
            using (UserControl page = presenter.ChooseItemView)
            {
                // AddToDataGrid is private and takes the imported list. It fills the grid that
                // btnNext_Click then stores.
                page.GetType().GetMethod("AddToDataGrid", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { links });
                page.GetType().GetMethod("btnNext_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, EventArgs.Empty });
            }

            ISpWaitDownloadItemService waiting = ObjectGetter.GetService<ISpWaitDownloadItemService>();
            waiting.ToolCode = ToolCode;
            Assert.Equal(new[] { "520000000001:1:纯棉T恤", "520000000002:1:帆布包" }, waiting.GetList("seller").Select(i => i.Onlinekey + ":" + i.Sysid + ":" + i.Name).OrderBy(k => k));
            // A CSV whose header is not the export format. Import must refuse it with null and the
            // message below.
            File.WriteAllText(file, "标题,价格\r\n纯棉T恤,10\r\n");
            Assert.Null(presenter.Import(file, out error));
            Assert.Equal("请选择正确的商品抓取地址Csv文件。", error);
        }

        /// <summary>
        /// 下一步 on the downloaded items keeps the chosen ones (UpdateElseItems, on the UI thread); 重新开始 on
        /// the pages after it clears the items on the progress bar's thread, which an UpdateElseItems that left
        /// its transaction open locked out ("database is locked"), and the upload records of the last run.
        /// </summary>
        [Fact]
        public void RestartAfterTheDownloadedItemsStepClearsTheItems()
        {
            Session session = new Session(DbTypeEnum.Sqlite, db);
            session.Insert(new Sp_item { Id = 1, Name = "纯棉T恤", Sszgusername = "seller" });
            session.Insert(new Sp_item { Id = 2, Name = "帆布包", Sszgusername = "seller" });
            // the last run's upload records, which the result page lists (上传成功n条)
            session.Insert(new Sp_uploadTaskDetail { Id = 1, Uploadentityname = "纯棉T恤", Sszgusername = "seller" });
            ISpItemService items = ObjectGetter.GetService<ISpItemService>();
            items.ToolCode = ToolCode;
            // Keeps item 1 out of the items 1 and 2 inserted above.
            items.UpdateElseItems(new List<int> { 1 });

            ISpItemDao dao = ObjectGetter.GetDao<ISpItemDao>();
            dao.ToolCode = ToolCode;
            Exception failure = null;
            // ClearAll runs on its own thread. Its exception is captured so it reaches the assert
            // instead of ending the process.
            Thread restart = new Thread(() => { try { dao.ClearAll(); } catch (Exception ex) { failure = ex; } });
            restart.Start();
            restart.Join();

            Assert.Null(failure);
            // Both tables must be empty afterwards: the items and the upload records of the last
            // run.
            Assert.Equal(0, session.GetCount<Sp_item>());
            Assert.Equal(0, session.GetCount<Sp_uploadTaskDetail>());
        }

        [Fact]
        public void ARunThatStoppedAtTheDetailStepOfTheCommonModuleResumesThere()
        {
            IOperateService operate = ObjectGetter.GetService<IOperateService>();
            operate.ToolCode = ToolCode;
            // The common module's detail step (TransDetailPresenter / SetTransSortPresenter) records this Option.
            operate.AddStep(new OperationData { Option = Option.TransDetail, ShopId = 3, SysId = 1, RenrafenUserName = "seller" });

            // OnNext of the warning page looks up the recorded step. It shows it through the
            // ILastOpePresenter resolved from PagesRegister.
            new WarningInfoPresenter(ObjectGetter.GetService<ISpItemService>(), ObjectGetter.GetService<IOperateService>(), new WarningInfoView()).OnNext();

            // TransDetail is expected to map to the step 设置详情 on the shared LastOpeView.
            Assert.Equal(StepEnum.设置详情, lastOpeView.Shown);
        }

        private class PagesRegister : IRegisterBase
        {
            private readonly LastOpeView lastOpeView;

            public PagesRegister(LastOpeView lastOpeView)
            {
                this.lastOpeView = lastOpeView;
            }

            public void AddRegister(ContainerBuilder builder)
            {
                // OperatePresenter is created by the container, with its dependencies resolved
                // from the registrations above.
                builder.Register<OperatePresenter>().As<ILastOpePresenter>();
                // Every resolve returns the one view the test holds.
                builder.Register<ILastOpeView>(c => this.lastOpeView).As<ILastOpeView>();
            }
        }

        private class ChooseItemView : UserControl, IChooseItemView
        {
            public IChooseItemPresenter Presenter { get; set; }
            public IList<Sp_waitDownloadItem> Bound { get; private set; }
            public string[] Urls { get; private set; }
            public void ShowControl(string[] urls, bool isShowSnatchShop) { this.Urls = urls; }
            public void ShowControl(string[] urls, IList<Sp_waitDownloadItem> waitDownLoadItemList, bool isShowSnatchShop) { }
            public void ShowTipsView() { }
            /// <summary>
            /// ToList copies the list, so later changes to the caller's list do not alter what the
            /// test reads.
            /// </summary>
            public void BindGridView(IList<Sp_waitDownloadItem> waitDownLoadList) { this.Bound = waitDownLoadList.ToList(); }
            public void PayByLklb(string serviceCode) { }
        }

        private class DownloadStep : IDownloadItemsPresrnter
        {
            public int Started { get; private set; }
            /// <summary>
            /// Counts calls, so a test can tell a single start from none or several.
            /// </summary>
            public void Start() { this.Started++; }
            public void StopDownLoad() { }
            public UserControl DownloadItemsView { get { return null; } }
        }

        private class LastOpeView : UserControl, ILastOpeView
        {
            public ILastOpePresenter Presenter { get; set; }
            public StepEnum? Shown { get; private set; }
            /// <summary>
            /// Keeps only the last step shown, or null if none was shown.
            /// </summary>
            public void ShowView(StepEnum stepEnum) { this.Shown = stepEnum; }
        }

        private class WarningInfoView : UserControl, IWarningInfoView
        {
            public IWarningInfoPresenter Presenter { get; set; }
            public void ShowView() { }
        }
    }
}
