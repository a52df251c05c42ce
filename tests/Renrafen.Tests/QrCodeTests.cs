/*
 * Tests the QR code tool against a temporary SQLite database built from the tool's own UpdateDbSql
 * script. The database holds two items, one owned by "seller" and one by "other". GenerateForUser
 * runs the progress service over the signed-in user's items and records each generated image.
 * Those images are written under the application's base directory, so they are listed and deleted
 * separately from the temporary folder. The constructor sets the static user and registers, and
 * two tests temporarily replace static or private fields through reflection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QrCode.Common;
using Renrafen.Tool.QrCode.DbEntity;
using Renrafen.Tool.QrCode.IPresenter;
using Renrafen.Tool.QrCode.IService;
using Renrafen.Tool.QrCode.IView;
using Renrafen.Tool.QrCode.Presenter;
using Renrafen.Tool.QrCode.Register;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;
using ZXing;

namespace Renrafen.Tests
{
    /// <summary>
    /// The QrCode tool (060, 061, 117, 119, 121, 158, 159) through its own Register classes on a
    /// temporary tool database with the tool's UpdateDbSql applied.
    /// </summary>
    public class QrCodeTests : IDisposable
    {
        private const string ToolCode = "QRCODETEST";
        private readonly string folder = Path.Combine(Path.GetTempPath(), "qrcode-" + Guid.NewGuid().ToString("N"));
        private readonly string db;
        /// <summary>
        /// Image paths to delete in Dispose, because they lie outside the temporary folder.
        /// </summary>
        private readonly List<string> images = new List<string>();

        public QrCodeTests()
        {
            Directory.CreateDirectory(folder);
            db = Path.Combine(folder, "tool.db");
            ToolServer.SetDdConnString(ToolCode, db);
            // CommonData is initialised with the tool's own code before any service runs.
            CommonData.Initial(ToolCode);
            CurrentLoginUser.UserName = "seller";
            XmlDocument xml = new XmlDocument();
            // Runs every sql node under root/version in order, which builds the tool's schema on
            // the empty file.
            xml.LoadXml(UpdateDbSql.GetUpdateSql());
            Session session = new Session(DbTypeEnum.Sqlite, db);
            foreach (XmlNode sql in xml.SelectNodes("root/version/sql"))
            {
                session.ExecuteNonQuery(sql.InnerText);
            }
            // Only this item belongs to "seller". The next one belongs to "other" and is used to
            // check per-user filtering.
            session.Insert(new Sp_item { Name = "纯棉T恤", Onlinekey = "520000000001", Showurl = "http://item.taobao.com/item.htm?id=520000000001", Sszgusername = "seller" });
            session.Insert(new Sp_item { Name = "别人的商品", Onlinekey = "520000000002", Sszgusername = "other" });
            // Registers the tool's DAOs and services, so GetService resolves the real
            // implementations against this database.
            ObjectGetter.Initial(new IRegisterBase[] { new DaoRegister(), new ServiceRegister() });
        }

        public void Dispose()
        {
            foreach (string image in images)
            {
                File.Delete(image);
            }
            try
            {
                Directory.Delete(folder, true);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// Asserts success for every item that GetSpItemList returns, then returns the code list
        /// for the current user and remembers each image for cleanup.
        /// </summary>
        private IList<Sp_qrcode> GenerateForUser()
        {
            IQrCodeProgressService progress = ObjectGetter.GetService<IQrCodeProgressService>();
            foreach (Sp_item item in progress.GetSpItemList())
            {
                Assert.True(progress.GenerateQrCode(item));
            }
            IList<Sp_qrcode> codes = ObjectGetter.GetService<IQrCodeItemServcie>().GetSpQrCodeList();
            foreach (Sp_qrcode code in codes)
            {
                // Qrpic is relative, so it is combined with the base directory to give the file
                // that Dispose deletes.
                images.Add(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, code.Qrpic));
            }
            return codes;
        }

        [Fact]
        public void EachOfTheUsersItemsGetsAQrCodeImageOfItsPage()
        {
            // Single fails if the other user's item was also given a code.
            Sp_qrcode code = GenerateForUser().Single();

            Assert.Equal("纯棉T恤", code.Name);
            using (Bitmap image = new Bitmap(images.Single()))
            {
                Result result = new BarcodeReader().Decode(image);
                // Decoding the saved image with ZXing checks the encoded page address, not just
                // that a file exists.
                Assert.Equal("https://items.example/page/item?id=520000000001", result.Text);
            }
        }

        [Fact]
        public void ClearingRemovesOnlyTheSignedInUsersCodes()
        {
            GenerateForUser();
            // Switching the static user name gives the second item a code under "other".
            CurrentLoginUser.UserName = "other";
            GenerateForUser();

            // Clearing while signed in as "other" has to leave the codes of "seller" untouched.
            ObjectGetter.GetService<IQrCodeItemServcie>().ClearAllSpqrcode();

            Assert.Empty(ObjectGetter.GetService<IQrCodeItemServcie>().GetSpQrCodeList());
            CurrentLoginUser.UserName = "seller";
            Assert.Equal("纯棉T恤", ObjectGetter.GetService<IQrCodeItemServcie>().GetSpQrCodeList().Single().Name);
        }

        /// <summary>
        /// Generating a second time on the same progress presenter opens the list of codes once
        /// more, not once for every run so far.
        /// </summary>
        [Fact]
        public void EachGenerationOpensTheListOfCodesOnce()
        {
            int listStarts = 0;
            IQrCodeProgressView view = Fake<IQrCodeProgressView>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "ShowView", a => null }, { "InitialProgressBar", a => null }, { "SetProgressBar", a => null }
            });
            QrCodeProgressPresenter presenter = new QrCodeProgressPresenter(ObjectGetter.GetService<IQrCodeProgressService>(), view);
            // The private list presenter is replaced with a fake that counts Start calls. Each
            // call stands for one opening of the code list.
            typeof(QrCodeProgressPresenter).GetField("_qrCodeItemPresenter", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(presenter,
                Fake<IQrCodeItemPresenter>.Create(new Dictionary<string, Func<object[], object>>
                {
                    { "ClearAllSpqrcode", a => null }, { "Start", a => { listStarts++; return null; } }
                }));
            // The generating thread reports through the toolbox's UI-thread label.
            Label label = new Label();
            // Reading Handle creates the window handle, which the label needs before calls can be
            // invoked on it from another thread.
            IntPtr handle = label.Handle;
            // Points ToolServer's private static invokeLabel at this label, so reports from the
            // generating thread reach the UI thread that Pump serves.
            FieldInfo invokeLabel = typeof(ToolServer).GetField("invokeLabel", BindingFlags.NonPublic | BindingFlags.Static);
            invokeLabel.SetValue(null, label);
            // The static label is always reset in the finally block, even when a wait times out.
            try
            {
                presenter.Start();
                Pump(() => listStarts >= 1);
                presenter.Start();
                Pump(() => listStarts >= 2);
            }
            finally
            {
                // Images generated by both runs are collected here, because this test does not go
                // through GenerateForUser.
                invokeLabel.SetValue(null, null);
                foreach (Sp_qrcode code in ObjectGetter.GetService<IQrCodeItemServcie>().GetSpQrCodeList())
                {
                    images.Add(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, code.Qrpic));
                }
            }

            // Any extra Start call that arrives during Pump's half-second grace period makes this
            // count larger than 2.
            Assert.Equal(2, listStarts);
        }

        /// <summary>
        /// With nothing left to download, the summary counts the addresses that failed or had
        /// expired in the earlier download as failures.
        /// </summary>
        [Fact]
        public void WithNothingLeftToDownloadTheEarlierFailuresAreReported()
        {
            // Adds the CommOperate registers, because the download presenter needs their
            // waiting-item, item and operate services.
            ObjectGetter.Initial(new IRegisterBase[]
            {
                new DaoRegister(), new ServiceRegister(),
                new Renrafen.Tool.ComModule.CommOperate.Register.DaoRegister(), new Renrafen.Tool.ComModule.CommOperate.Register.ServiceRegister()
            });
            Session session = new Session(DbTypeEnum.Sqlite, db);
            // Three rows already in state 1. Two of them carry a failure message and one does not,
            // so nothing needs downloading and the summary comes from their earlier outcome.
            session.Insert(new Sp_waitDownloadItem { Sysid = 1, Onlinekey = "520000000001", Downloadstate = 1, Downloadfailmsg = string.Empty, Sszgusername = "seller", Modifytime = DateTime.Now });
            session.Insert(new Sp_waitDownloadItem { Sysid = 1, Onlinekey = "520000000003", Downloadstate = 1, Downloadfailmsg = "请求失败", Sszgusername = "seller", Modifytime = DateTime.Now });
            session.Insert(new Sp_waitDownloadItem { Sysid = 1, Onlinekey = "520000000004", Downloadstate = 1, Downloadfailmsg = "地址已失效", Sszgusername = "seller", Modifytime = DateTime.Now });
            string summary = null;
            // Only set_Presenter is faked on the view, so the presenter's constructor can assign
            // itself.
            DownloadItemsPresrnter presenter = new DownloadItemsPresrnter(Fake<IDownloadItemsView>.Create(new Dictionary<string, Func<object[], object>> { { "set_Presenter", a => null } }),
                ObjectGetter.GetService<Renrafen.Tool.ComModule.CommOperate.IService.ISpWaitDownloadItemService>(),
                ObjectGetter.GetService<Renrafen.Tool.ComModule.CommOperate.IService.ISpItemService>(),
                ObjectGetter.GetService<Renrafen.Tool.ComModule.CommOperate.IService.IOperateService>());
            // The summary text passed to Start is captured for the assertion.
            presenter.ShowDownloadItemsPresenter = Fake<IShowDownloadItemsPresenter>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "Start", a => { summary = (string)a[0]; return null; } }
            });

            presenter.Start();

            // The expected summary reports one item fetched and two failed.
            Assert.Equal("成功抓取商品1条，失败2条。", summary);
        }

        /// <summary>
        /// Runs the UI thread's messages until done, then half a second more for late reports.
        /// </summary>
        private static void Pump(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Processes window messages every 20 ms, for up to 30 seconds, until the condition
            // holds.
            while (!done() && watch.Elapsed < TimeSpan.FromSeconds(30))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // If the condition still does not hold after 30 seconds, the test fails with "timed
            // out" instead of hanging.
            Assert.True(done(), "timed out");
            watch.Restart();
            // Keeps pumping for 500 ms more, so that any late invoke is delivered and counted
            // before the caller asserts.
            while (watch.Elapsed < TimeSpan.FromMilliseconds(500))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
