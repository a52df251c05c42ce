/*
 * Tests the book-gathering tool end to end on a fresh SQLite database for each test instance. The
 * constructor builds the schema from the tool's update script, installs in-memory configuration
 * and product fakes into ToolServer, and registers the tool's classes with ObjectGetter, so every
 * test resolves its services and presenters from that container. One test serves a book page and a
 * JPEG over a local HttpListener, downloads and converts the book, then checks the exported
 * package and its picture. Other tests insert rows through a Session and check clearing, import
 * defaults, source order, an export without defaults and a repaint. Dispose resets the static
 * ToolServer state and deletes the temporary folders.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.BookGather.Common;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// BookGather (018, 031, 040, 085, 087, 088, 204, 205): books are read from their pages,
    /// turned into shop items and exported, through the tool's Register classes on a temporary
    /// tool database with the tool's UpdateDbSql applied.
    /// </summary>
    public class BookGatherTests : IDisposable
    {
        /// <summary>
        /// Key for the tool's connection string and CommonData, and the name of the pic subfolder
        /// that Dispose removes.
        /// </summary>
        private const string ToolCode = "BOOKGATHERTEST";
        /// <summary>
        /// xUnit builds a new instance for each test, and the GUID gives each instance its own
        /// database and export folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "bookgather-" + Guid.NewGuid().ToString("N"));
        private readonly string db;
        /// <summary>
        /// Backing store for the faked IConfigData. A key is the call's second and third arguments
        /// joined by '/', so section DownloadSet with key filePath becomes DownloadSet/filePath.
        /// </summary>
        private readonly Dictionary<string, string> userConfig = new Dictionary<string, string>();

        public BookGatherTests()
        {
            Directory.CreateDirectory(folder);
            db = Path.Combine(folder, "tool.db");
            // Points ToolCode's connection at the temporary database before CommonData and any
            // Session use it.
            ToolServer.SetDdConnString(ToolCode, db);
            CommonData.Initial(ToolCode);
            CurrentLoginUser.UserName = "tester";
            Session session = new Session(DbTypeEnum.Sqlite, db);
            XmlDocument xml = new XmlDocument();
            // Runs every sql element of the tool's update script in document order. A statement
            // that throws is ignored, so the statements after it still run.
            xml.LoadXml(UpdateDbSql.GetUpdateSql());
            foreach (XmlNode sql in xml.SelectNodes("//sql"))
            {
                try { session.ExecuteNonQuery(sql.InnerText); } catch (Exception) { }
            }
            // The export presenter reads this folder, and the first test checks that the package
            // is written into it.
            userConfig["DownloadSet/filePath"] = folder;
            // The toolbox's start: user settings kept in memory, no system categories or properties.
            ToolServer.Initial(null, Fake<IProductData>(new Dictionary<string, Func<object[], object>>
                {
                    { "GetSortById", a => null },
                    { "GetPropertyById", a => null }
                }), null, Fake<IConfigData>(new Dictionary<string, Func<object[], object>>
                {
                    { "GetUserConfig", a => { string value; return userConfig.TryGetValue(a[1] + "/" + a[2], out value) ? value : a[3]; } },
                    { "SetUserConfig", a => { userConfig[a[1] + "/" + a[2]] = (string)a[3]; return null; } }
                }), null, null, null, null, null, null, null, null, null, null, null, null, null);
            // Built last, after the database and ToolServer are set up. It holds the book tool's
            // DAOs, services, presenters and views plus the shared CommOperate DAOs and services.
            ObjectGetter.Initial(new IRegisterBase[]
            {
                new Renrafen.Tool.BookGather.Register.DaoRegister(), new Renrafen.Tool.BookGather.Register.ServiceRegister(),
                new Renrafen.Tool.BookGather.Register.PresenterRegister(), new Renrafen.Tool.BookGather.Register.ViewRegister(),
                new Renrafen.Tool.ComModule.CommOperate.Register.DaoRegister(), new Renrafen.Tool.ComModule.CommOperate.Register.ServiceRegister()
            });
        }

        public void Dispose()
        {
            // Sets ToolServer's private static invokeLabel back to null through reflection, so the
            // next test instance does not see the value this one left.
            typeof(ToolServer).GetField("invokeLabel", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            ToolServer.ConfigData = null;
            ToolServer.ProductData = null;
            // A missing or locked folder raises an IOException, which is ignored so that the
            // temporary folder below is still deleted.
            try { Directory.Delete(Path.Combine(AppConfig.CurrentDomainDirectory, "pic", ToolCode), true); } catch (IOException) { }
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        /// <summary>
        /// The job: a book page gives the book (title, ISBN, author, price, picture), which becomes a
        /// Taobao item priced by the Taobao defaults and goes into a 淘宝助理 package with its picture.
        /// </summary>
        [Fact]
        public void BookPageBecomesATaobaoItemInThePackage()
        {
            // An 8x8 green JPEG. Its exact bytes are compared later with the picture file in the
            // package.
            byte[] cover = Jpeg();
            int port = FreePort();
            using (HttpListener server = new HttpListener())
            {
                server.Prefixes.Add("http://127.0.0.1:" + port + "/");
                server.Start();
                string baseUrl = "http://127.0.0.1:" + port + "/";
                // The page carries an og:image meta tag pointing at cover.jpg, the title in h1,
                // and a list with author, publisher, ISBN and a price of 50.00.
                string page = "<html><head><meta property=\"og:image\" content=\"" + baseUrl + "cover.jpg\"><title>C#入门-当当网</title></head><body>"
                    + "<h1>C#入门经典</h1><ul><li>作者：张三 著</li><li>出版社：清华大学出版社</li><li>ISBN：9787302123456</li><li>定价：¥50.00</li></ul></body></html>";
                // The state array is laid out as [listener, page bytes, cover bytes], which is the
                // order Serve reads it in.
                server.BeginGetContext(Serve, new object[] { server, Encoding.UTF8.GetBytes(page), cover });
                // One queued book with download state 0, whose detail URL is on the local server
                // and whose Sysid is SystemTypeEnum.DangDang.
                Sp_waitDownloadItem waitItem = new Sp_waitDownloadItem { Onlinekey = "23456", Name = "C#入门经典", Detailurl = baseUrl + "book.html", Sysid = (int)SystemTypeEnum.DangDang, Downloadstate = 0 };
                IDownloadOtherService download = ObjectGetter.GetService<IDownloadOtherService>();
                download.InsertSpWaitDownloadItemList(new List<Sp_waitDownloadItem> { waitItem });
                // Export defaults for Sysid 1. With Pricerise 10 the list price 50.00 becomes
                // 55.00, Nums gives a stock of 5, and Customcode BK is put in front of the ISBN to
                // make the item code.
                ObjectGetter.GetService<IExportTaobaoSetService>().UpdateSp_exprotDefaultValueItemBySysId(
                    new Sp_exportDefaultValueItem { Sysid = 1, Pricerise = 10, Nums = 5, Customcode = "BK" });

                bool downloaded = false;
                // The handler is attached before StartDownload so that the end event cannot be
                // raised before anything listens for it.
                download.downloadEndEventHandler += e => downloaded = true;
                download.StartDownload(download.GetSpwaitDownloadItem(), 0);
                // Runs the WinForms message queue until the end event sets the flag, and fails
                // after 60 seconds.
                Pump(() => downloaded);
                ObjectGetter.GetService<ITransOtherSysToTaobaoService>().TransDetail(download.GetTransDetailItemEntityList());

                IExportTaobaoService export = ObjectGetter.GetService<IExportTaobaoService>();
                Sp_item item = Assert.Single(export.GetList());
                // Traced values: price 50.00 plus 10 percent gives 55.00, Nums gives 5, and the
                // code is "BK" + "9787302123456".
                Assert.Equal(new object[] { "C#入门经典", "9787302123456", "张三", 55.00m, 5, "BK9787302123456" }, new object[] { item.Name, item.ISBN, item.Author, item.Price, item.Nums, item.Code });
                // The export step names the package by the time, inside the export folder (DownloadSet/filePath).
                ObjectGetter.GetPresenter<Renrafen.Tool.BookGather.IPresenter.IExportTaobaoPresenter>().Start(null);
                // The presenter stores the package file and picture folder it chose through
                // SetUserConfig, so the test reads both back from the fake's dictionary.
                string fileName = userConfig["DownloadSet/TaobaofileName"];
                string photoPath = userConfig["DownloadSet/TaobaoiphotoPath"];
                Assert.Equal(folder, Path.GetDirectoryName(fileName));

                // The package is read as UTF-16 (Encoding.Unicode). Four lines are expected, and
                // the item's row is the last one.
                string[] rows = File.ReadAllLines(fileName, Encoding.Unicode);
                Assert.Equal(4, rows.Length);
                Assert.StartsWith("C#入门经典\t", rows[3]);
                // Exactly one .tbi file is expected in the picture folder, byte-equal to the
                // served cover.
                string picture = Assert.Single(Directory.GetFiles(photoPath, "*.tbi"));
                Assert.Equal(cover, File.ReadAllBytes(picture));
                // The item's row refers to that picture by its file name followed by ":1:0:|;".
                Assert.Contains(Path.GetFileNameWithoutExtension(picture) + ":1:0:|;", rows[3]);
            }
        }

        /// <summary>
        /// A new download, and the tool's opening, clear the current user's items with their pictures,
        /// properties, categories and descriptions; another user's items in the same tool database
        /// keep theirs.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ClearingKeepsAnotherUsersItemChildren(bool onOpening)
        {
            Session session = new Session(DbTypeEnum.Sqlite, db);
            // Each of two users gets one item with one row in each child table: pictures,
            // properties, sorts and content.
            foreach (string user in new[] { "alice", "bob" })
            {
                Sp_item item = session.Insert(new Sp_item { Name = user, Sysid = 13, Sszgusername = user });
                session.Insert(new Sp_pictures { Itemid = item.Id, Url = "http://127.0.0.1/" + user + ".jpg" });
                session.Insert(new Sp_property { Itemid = item.Id });
                session.Insert(new Sp_sysSort { Itemid = item.Id });
                session.Insert(new Sp_itemContent { Itemid = item.Id, Content = user });
            }
            // Makes the first user current, so the clearing must remove only that user's rows.
            CurrentLoginUser.UserName = "alice";

            // True takes the tool-opening path (ClearAllData(false)); false takes the new-download
            // path (ClearDownloadData). Both must give the same result.
            if (onOpening)
            {
                ObjectGetter.GetService<IChooseSourcesShopService>().ClearAllData(false);
            }
            else
            {
                ObjectGetter.GetService<IDownloadOtherService>().ClearDownloadData();
            }

            // For each child table this gives the row count and the names of the owning items,
            // found through a left join. "1:bob" means a single child row is left and it belongs
            // to the second user's item.
            Assert.Equal(new[] { "1:bob", "1:bob", "1:bob", "1:bob" }, new[] { "sp_pictures", "sp_property", "sp_sysSort", "sp_itemContent" }.Select(
                t => DataConvert.ToString(session.ExecuteScalar("select count(*) || ':' || ifnull(group_concat(i.name), '') from " + t + " c left join sp_item i on i.id=c.itemId"))));
        }

        /// <summary>
        /// The rule the conversion rests on: a book imported from Excel keeps its own price (with its
        /// discount) and stock instead of the platform's defaults.
        /// </summary>
        [Fact]
        public void ImportedPriceDiscountAndStockWinOverThePlatformDefaults()
        {
            Session session = new Session(DbTypeEnum.Sqlite, db);
            // List price 40, and Sysid and Kcitemid both from SystemTypeEnum.Jingdong, owned by
            // the current user.
            Sp_item book = new Sp_item { Name = "数据库原理", ISBN = "9787040123456", Price = 40m, Sysid = (int)SystemTypeEnum.Jingdong, Kcitemid = (int)SystemTypeEnum.Jingdong, Sszgusername = "tester" };
            session.Insert(book);
            // Import row matched by ISBN, with price 30, discount "8" and stock 12.
            ObjectGetter.GetService<IChooseSourcesShopService>().InsertDeImportData(new List<Sp_importDefaultValueItem>
            {
                new Sp_importDefaultValueItem { Isbn = "9787040123456", Price = 30m, Discount = "8", Stock = 12 }
            });
            // Export defaults for Sysid 2 that the imported values must override: applying a 50
            // percent rise to 40 would give 60.00, and Nums would give 3.
            ObjectGetter.GetService<IExportTaobaoSetService>().UpdateSp_exprotDefaultValueItemBySysId(new Sp_exportDefaultValueItem { Sysid = 2, Pricerise = 50, Nums = 3 });

            ObjectGetter.GetService<ITransOtherSysToPaipaiService>().TransDetail(ObjectGetter.GetService<IDownloadOtherService>().GetTransDetailItemEntityList());

            Sp_item item = session.GetFristEntityByWhere<Sp_item>("sysId=2");
            // 24.00 is the imported 30 multiplied by 8/10 for the discount, and the stock is the
            // imported 12, not the default Nums of 3.
            Assert.Equal(new object[] { 24.00m, 12 }, new object[] { item.Price, item.Nums });
        }

        /// <summary>
        /// The rule the search rests on: the first page sets the default gather sources (当当网, 亚马逊,
        /// 京东商城, 文轩网, in this order) without the source settings being opened first.
        /// </summary>
        [Fact]
        public void TheFirstPageSetsTheDefaultGatherSources()
        {
            // Runs on a fresh database, without the source settings having been opened.
            ObjectGetter.GetPresenter<Renrafen.Tool.BookGather.IPresenter.IChooseSourcesShopPresenter>().RefreshSourceOrder();

            // Sysid values in the expected order: 13, 5, 9, 17.
            Assert.Equal(new[] { 13, 5, 9, 17 }, ObjectGetter.GetService<IDownloadOtherService>().GetSpGatherSourceSetList().Select(s => s.Sysid));
        }

        /// <summary>
        /// The Amazon export with no Amazon export default (no category row for the book): the upload
        /// file is written with the book and an empty browse node, instead of ending the toolbox.
        /// </summary>
        [Fact]
        public void AnAmazonFileIsWrittenWithoutAnExportDefault()
        {
            Session session = new Session(DbTypeEnum.Sqlite, db);
            // Sysid 5 with Kcitemid 0. No export default row is inserted for this book.
            Sp_item book = new Sp_item { Name = "数据库原理", ISBN = "9787040123456", Price = 40m, Nums = 2, Sysid = 5, Kcitemid = 0 };
            // The owner is set through the renrafenUserName value of EntityCustom rather than a
            // Sszgusername property.
            book.EntityCustom.SetValue("renrafenUserName", "tester");
            book = session.Insert(book);
            session.Insert(new Sp_itemContent { Itemid = book.Id, Content = "<p>数据库原理</p>" });

            // Writes the upload file into the folder from DownloadSet/filePath.
            ObjectGetter.GetPresenter<Renrafen.Tool.BookGather.IPresenter.IExportAmazonPresenter>().Start(null);

            string[] rows = File.ReadAllLines(Directory.GetFiles(folder, "亚马逊上传文件*.txt").Single());
            string[] cells = rows[1].Split('\t');
            // Row 0 is the header and row 1 is the book. Cell 1 holds the ISBN, cell 3 the name,
            // and the recommended_browse_nodes1 column, found by its header name, must be empty.
            Assert.Equal(new[] { "9787040123456", "数据库原理", "" }, new[] { cells[1], cells[3], cells[Array.IndexOf(rows[0].Split('\t'), "recommended_browse_nodes1")] });
        }

        /// <summary>
        /// The address page selects its addresses when it is first shown; a later repaint (a window
        /// passing over it) leaves the caret where the user is typing.
        /// </summary>
        [Fact]
        public void ARepaintWhileTypingAddressesKeepsTheCaret()
        {
            // The faked presenter returns one gathered message with a detail URL and does nothing
            // for ClearGatherSavaData.
            Renrafen.Tool.BookGather.IPresenter.IChooseSourcesShopPresenter presenter = Fake<Renrafen.Tool.BookGather.IPresenter.IChooseSourcesShopPresenter>(new Dictionary<string, Func<object[], object>>
            {
                { "GetSpGatherMessage", a => new List<Sp_gatherMessage> { new Sp_gatherMessage { Detailurl = "http://product.dangdang.com/1.html" } } },
                { "ClearGatherSavaData", a => null }
            });
            using (Form form = new Form())
            {
                Renrafen.Tool.BookGather.View.URLGatheUC page = new Renrafen.Tool.BookGather.View.URLGatheUC(presenter);
                form.Controls.Add(page);
                // The form is shown so the page has a handle, which CreateGraphics needs.
                form.Show();
                // OnPaint is protected, so it is called through reflection to paint on demand
                // instead of waiting for the window to be invalidated.
                MethodInfo onPaint = typeof(Control).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance);
                // The first paint, which selects the addresses.
                onPaint.Invoke(page, new object[] { new PaintEventArgs(page.CreateGraphics(), page.ClientRectangle) });
                // The page keeps its text box as the first element of the Control array in its
                // Tag.
                TextBoxBase box = (TextBoxBase)((Control[])page.Tag)[0];
                box.Text += "http://product.dangdang.com/2.html";
                // Appends a URL and puts the caret after it, as typing would.
                box.Select(box.TextLength, 0);
                int caret = box.SelectionStart;

                onPaint.Invoke(page, new object[] { new PaintEventArgs(page.CreateGraphics(), page.ClientRectangle) });

                // After the second paint the caret must be where it was and nothing may be
                // selected.
                Assert.Equal(new[] { caret, 0 }, new[] { box.SelectionStart, box.SelectionLength });
            }
        }

        /// <summary>
        /// Completes the pending request and then queues the next accept, so the cover request that
        /// follows the page request is also answered. When the listener is stopped, EndGetContext
        /// throws and the chain of accepts ends.
        /// </summary>
        private static void Serve(IAsyncResult result)
        {
            object[] state = (object[])result.AsyncState;
            HttpListener server = (HttpListener)state[0];
            HttpListenerContext context;
            try
            {
                context = server.EndGetContext(result);
                server.BeginGetContext(Serve, state);
            }
            catch (Exception)
            {
                return;
            }
            // Any path ending in .jpg gets the cover; every other path gets the page.
            bool isPicture = context.Request.Url.AbsolutePath.EndsWith(".jpg");
            byte[] body = isPicture ? (byte[])state[2] : (byte[])state[1];
            context.Response.ContentType = isPicture ? "image/jpeg" : "text/html; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            // Closing the response sends it to the client.
            context.Response.Close();
        }

        private static byte[] Jpeg()
        {
            using (Bitmap bitmap = new Bitmap(8, 8))
            using (MemoryStream stream = new MemoryStream())
            {
                // The Graphics is disposed before the save, so the cleared bitmap is complete when
                // it is encoded.
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.Green);
                }
                bitmap.Save(stream, ImageFormat.Jpeg);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Binding port 0 lets the OS pick a free loopback port. The listener is stopped so that
        /// HttpListener can take that port.
        /// </summary>
        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static void Pump(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Checks the condition every 20 ms while running queued UI messages, then asserts it,
            // so a timeout fails with "timed out".
            while (!done() && watch.Elapsed < TimeSpan.FromSeconds(60))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done(), "timed out");
        }

        private static T Fake<T>(Dictionary<string, Func<object[], object>> answers)
        {
            // Hands the map of member names to answers on to Fake<T>.Create. Each answer gets the
            // call's arguments as an object array.
            return Renrafen.Tests.Fake<T>.Create(answers);
        }
    }
}
