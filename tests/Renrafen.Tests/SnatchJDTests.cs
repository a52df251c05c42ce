/*
 * Tests the SnatchJD item page, its registered presenter, and a JD page carried through the common
 * download service into the shop step. Each test gets a new ChooseItemView whose presenter is a
 * recording double, so the next button's output can be read from handedOn. The constructor sets a
 * configuration double that Dispose clears again. The last two tests build their own container
 * with ObjectGetter.Initial before resolving anything. The download test works in a temporary
 * folder that holds the page, its picture and a SQLite tool database, and removes that folder in a
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using Autofac.Builder;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Download.IService;
using Renrafen.Tool.ComModule.Download.Register;
using Renrafen.Tool.ComModule.Download.ViewEntity;
using Renrafen.Tool.SnatchJD.Common;
using Renrafen.Tool.SnatchJD.IPresenter;
using Renrafen.Tool.SnatchJD.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// The SnatchJD tool's item page (008 ChooseItemView): the JD items queued in its list are handed to the
    /// download step. The tool has no presenters in the first commit: the presenter here is a recording double.
    /// </summary>
    public class SnatchJDTests : IDisposable
    {
        /// <summary>
        /// One entry per OnNextStep call, kept in call order. The tests use Assert.Single on it to
        /// prove the next button handed the list on exactly once.
        /// </summary>
        private readonly List<IList<Sp_waitDownloadItem>> handedOn = new List<IList<Sp_waitDownloadItem>>();
        private readonly ChooseItemView view;

        public SnatchJDTests()
        {
            // Runs before any setting or view is touched. The download test later reads
            // CommonData.ToolCode for its database connection and for its picture folder.
            CommonData.Initial("SNATCHJDTEST");
            // Settings answer their defaults; nothing is stored.
            ToolServer.ConfigData = Fake<IConfigData>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetUserConfig", args => args[3] },
                { "GetSysConfig", args => args[3] },
                { "SetUserConfig", args => null }
            });
            // The view is created only after ConfigData is answered. Its presenter is then
            // replaced by a double whose OnNextStep records the list it receives and returns true.
            view = new ChooseItemView();
            view.Presenter = Fake<IChooseItemPresenter>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "OnNextStep", args => { handedOn.Add((IList<Sp_waitDownloadItem>)args[0]); return true; } }
            });
        }

        public void Dispose()
        {
            // xUnit disposes the class after every test, so each test's view is released.
            // ConfigData goes back to null so no later test sees this double.
            view.Dispose();
            ToolServer.ConfigData = null;
        }

        private void ClickNext()
        {
            // btnNext_Click is private, so it is found by reflection and invoked with a null
            // sender and empty args, as a click would invoke it. If the handler is renamed,
            // GetMethod returns null and the Invoke throws NullReferenceException.
            typeof(ChooseItemView).GetMethod("btnNext_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void TheQueuedJdItemsGoToTheDownloadStep()
        {
            // Two queued entries on Sysid 9 with item codes 100001 and 100002. Both have a code,
            // so both are expected to pass.
            view.BindGridView(new List<Sp_waitDownloadItem>
            {
                new Sp_waitDownloadItem { Id = 1, Sysid = 9, Onlinekey = "100001", Name = "京东手机", Detailurl = "https://item.jd.com/100001.html" },
                new Sp_waitDownloadItem { Id = 2, Sysid = 9, Onlinekey = "100002", Name = "京东耳机", Detailurl = "https://item.jd.com/100002.html" }
            });

            ClickNext();

            IList<Sp_waitDownloadItem> items = Assert.Single(handedOn);
            Assert.Equal(new[] { "100001:9:京东手机:https://item.jd.com/100001.html", "100002:9:京东耳机:https://item.jd.com/100002.html" },
                items.Select(i => i.Onlinekey + ":" + i.Sysid + ":" + i.Name + ":" + i.Detailurl));
        }

        [Fact]
        public void AnEntryWithoutAnItemCodeIsNotHandedOn()
        {
            // The first entry has an empty Onlinekey against a non-item address. Only the second
            // entry has an item code.
            view.BindGridView(new List<Sp_waitDownloadItem>
            {
                new Sp_waitDownloadItem { Id = 1, Sysid = 9, Onlinekey = "", Name = "京东首页", Detailurl = "https://www.jd.com/" },
                new Sp_waitDownloadItem { Id = 2, Sysid = 9, Onlinekey = "100002", Name = "京东耳机", Detailurl = "https://item.jd.com/100002.html" }
            });

            ClickNext();

            // Exactly one call that carries only 100002. The entry without a code is dropped, and
            // the rest of the list still goes on.
            Assert.Equal(new[] { "100002" }, Assert.Single(handedOn).Select(i => i.Onlinekey));
        }

        [Fact]
        public void TheRegisteredPresenterTakesJdItemAddressesAndRefusesOthers()
        {
            // Loads the real registrations of the common module and of SnatchJD, so the presenter
            // under test is the one the tool itself resolves.
            ObjectGetter.Initial(new IRegisterBase[]
            {
                new Renrafen.Tool.ComModule.CommOperate.Register.DaoRegister(),
                new Renrafen.Tool.ComModule.CommOperate.Register.ServiceRegister(),
                new Renrafen.Tool.SnatchJD.Register.ServiceRegister(),
                new Renrafen.Tool.SnatchJD.Register.PresenterRegister(),
                new Renrafen.Tool.SnatchJD.Register.ViewRegister()
            });
            IChooseItemPresenter presenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();

            int sysId = 0;
            // The overload with ref also fills sysId. For the address 100001, the expected result
            // is item code 100001, SysId 9, and sysId set to 9.
            ProductInfo item = presenter.GetPrdInfo("https://item.jd.com/100001.html", ref sysId, true);
            Assert.Equal("100001:9:9", item.ItemCode + ":" + item.SysId + ":" + sysId);
            // The overload without ref must return null for another marketplace's item address and
            // for a JD address that has no item number.
            Assert.Null(presenter.GetPrdInfo("https://item.taobao.com/item.htm?id=520000000001", false));
            Assert.Null(presenter.GetPrdInfo("https://www.jd.com/", false));
        }

        /// <summary>
        /// A JD page downloaded by the service SnatchJD names (JdDownloadService), then 091's shop step: the step keeps
        /// a non-Taobao item's pictures numbered textStart..textEnd (1..5), so the download's one picture stays.
        /// </summary>
        [Fact]
        public void TheDownloadedJdPictureIsKeptByTheShopStep()
        {
            // The GUID in the name gives each run its own folder, so leftovers from another run
            // cannot be picked up.
            string folder = Path.Combine(Path.GetTempPath(), "snatchjd-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, "100001.jpg"), new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 });
            // The page names its picture by a relative path, so the picture is written into the
            // same folder as the page.
            File.WriteAllText(Path.Combine(folder, "100001.html"), "<html><head><meta property=\"og:title\" content=\"京东手机\"/><meta property=\"og:price:amount\" content=\"99\"/><meta property=\"og:image\" content=\"100001.jpg\"/></head></html>");
            // The tool database is placed in the same temporary folder, so the finally block
            // deletes it together with the pages.
            ToolServer.SetDdConnString(CommonData.ToolCode, Path.Combine(folder, "tool.db"));
            CurrentLoginUser.UserName = "seller";
            // Only UploadFunUse is answered here. ShopData gets an empty dictionary and has no
            // answers.
            ToolServer.RenrafenData = Fake<IRenrafenData>.Create(new Dictionary<string, Func<object[], object>> { { "UploadFunUse", args => null } });
            ToolServer.ShopData = Fake<IShopData>.Create(new Dictionary<string, Func<object[], object>>());
            // The container holds the download service, the common module, and ShopDataRegister.
            // ShopDataRegister resolves IShopData to the ShopData set just above.
            ObjectGetter.Initial(new IRegisterBase[]
            {
                new Renrafen.Tool.ComModule.Download.Register.ServiceRegister(),
                new Renrafen.Tool.ComModule.CommOperate.Register.DaoRegister(),
                new Renrafen.Tool.ComModule.CommOperate.Register.ServiceRegister(),
                new Renrafen.Tool.ComModule.CommOperate.Register.PresenterRegister(),
                new Renrafen.Tool.ComModule.CommOperate.Register.ViewRegister(),
                new ShopDataRegister()
            });
            // Opens the same connection string the services are given through ToolCode, so the
            // test reads and writes the same database file.
            Session session = new Session(DbTypeEnum.Sqlite, ToolServer.GetDbConnString(CommonData.ToolCode));
            try
            {
                // Queues the row as the logged-in user, with Sysid 9. Detailurl is the local page
                // as an absolute file URI, built by Uri from the path.
                session.Insert(new Sp_waitDownloadItem { Onlinekey = "100001", Detailurl = new Uri(Path.Combine(folder, "100001.html")).AbsoluteUri, Sysid = 9, Sszgusername = CurrentLoginUser.UserName, Downloadfailmsg = string.Empty, Modifytime = DateTime.Now });
                // The service is looked up by the name of the enum member JdDownloadService.
                IDownloadDetailService service = ObjectGetter.GetServiceByName<IDownloadDetailService>(DownloadDetailEnum.JdDownloadService.ToString());
                service.ToolCode = CommonData.ToolCode;
                ManualResetEvent done = new ManualResetEvent(false);
                // DownloadEnd is raised later, not by StartDownload returning, so the test waits
                // on this event.
                service.DownloadEnd += e => done.Set();
                service.StartDownload(new DownloadItemInfoViewEntity { SourceShop = new Sys_shop { Sysid = 9 } });
                // The end comes through the context of this thread, which the view made a WinForms one.
                DateTime until = DateTime.Now.AddSeconds(30);
                // Waits in 50 ms slices and pumps WinForms messages between them, for at most 30
                // seconds. Without DoEvents, an end posted to this thread would never run and the
                // wait would always time out.
                while (!done.WaitOne(50) && DateTime.Now < until)
                {
                    System.Windows.Forms.Application.DoEvents();
                }
                // WaitOne(0) only reads the event's state. It is false only if the loop stopped on
                // the deadline.
                Assert.True(done.WaitOne(0), "timed out");

                IChooseShopPresenter chooseShop = ObjectGetter.GetPresenter<IChooseShopPresenter>();
                chooseShop.ToolCode = CommonData.ToolCode;
                // Runs the shop step on index 0 with the UploadTaobao action, using the same tool
                // code as the download.
                chooseShop.OnNext(0, ChooseActionEnum.UploadTaobao);

                // The download must have produced exactly one item, and that item exactly one
                // picture row.
                Sp_item item = Assert.Single(session.GetEntityListByWhere<Sp_item>(null, null));
                Sp_pictures picture = Assert.Single(session.GetEntityListByWhere<Sp_pictures>("itemId={0}", item.Id));
                // Localpath is relative to the application directory. The assert message shows the
                // path when the file is missing.
                Assert.True(File.Exists(Path.Combine(AppConfig.CurrentDomainDirectory, picture.Localpath)), picture.Localpath);
            }
            finally
            {
                ToolServer.RenrafenData = null;
                ToolServer.ShopData = null;
                // The kept picture lives under pic and the tool code in the application directory,
                // outside the temporary folder, so it is deleted separately. IOException is
                // swallowed so the cleanup cannot replace the test's own failure.
                try { Directory.Delete(Path.Combine(AppConfig.CurrentDomainDirectory, "pic", CommonData.ToolCode), true); } catch (IOException) { }
                try { Directory.Delete(folder, true); } catch (IOException) { }
            }
        }

        /// <summary>
        /// The shell's shop data, which the shop step takes.
        /// </summary>
        private class ShopDataRegister : IRegisterBase
        {
            public void AddRegister(ContainerBuilder builder)
            {
                // The lambda runs on each resolve, so the container returns whatever
                // ToolServer.ShopData holds at that moment.
                builder.Register<IShopData>(c => ToolServer.ShopData).As<IShopData>();
            }
        }
    }
}
