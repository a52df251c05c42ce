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
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SnatchPicture.Common;
using Renrafen.Tool.SnatchPicture.DbEntity;
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.Tool.SnatchPicture.IService;
using Renrafen.Tool.SnatchPicture.View;
using Renrafen.Tool.SnatchPicture.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// SnatchPicture (003, 058, 070, 125-127, 179-181): the item pictures are gathered from the
    /// item pages and downloaded, through the tool's Register classes (and 091's for the shared
    /// services) on a temporary tool database with the tool's UpdateDbSql applied.
    /// </summary>
    public class SnatchPictureTests : IDisposable
    {
        private const string ToolCode = "SNATCHPICTEST";
        private readonly string folder = Path.Combine(Path.GetTempPath(), "snatchpicture-" + Guid.NewGuid().ToString("N"));
        private readonly string db;

        public SnatchPictureTests()
        {
            Directory.CreateDirectory(folder);
            db = Path.Combine(folder, "tool.db");
            ToolServer.SetDdConnString(ToolCode, db);
            CommonData.Initial(ToolCode);
            CurrentLoginUser.UserName = "tester";
            Session session = new Session(DbTypeEnum.Sqlite, db);
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(UpdateDbSql.GetUpdateSql());
            foreach (XmlNode sql in xml.SelectNodes("//sql"))
            {
                session.ExecuteNonQuery(sql.InnerText);
            }
            // The toolbox's start: settings (every picture kind and format wanted; the Taobao
            // item-code pattern), the site list and the UI-thread label the download threads report to.
            ToolServer.Initial(null, null, null, Fake<IConfigData>(new Dictionary<string, Func<object[], object>>
                {
                    { "GetUserConfig", a => (string)a[1] == "SnatchOptions" || (string)a[1] == "SnatchPicType" ? "true" : a[3] },
                    { "GetSysConfig", a => (string)a[1] == "Taobao" && (string)a[2] == "ItemIdAnAlysis" ? @"[?&]id=(?<itemCode>\d+)" : a[3] },
                    { "SetUserConfig", a => null }
                }), Fake<ISysData>(new Dictionary<string, Func<object[], object>>
                {
                    { "GetSysInfos", a => new List<Sys_sysInfo> { new Sys_sysInfo { Id = 1, Code = "Taobao", Name = "淘宝" }, new Sys_sysInfo { Id = 9, Code = "Jingdong", Name = "京东" } } }
                }), null, null, null, null, null, null, null, null, null, null, null, null);
            ObjectGetter.Initial(new IRegisterBase[]
            {
                new Renrafen.Tool.SnatchPicture.Register.DaoRegister(), new Renrafen.Tool.SnatchPicture.Register.ServiceRegister(),
                new Renrafen.Tool.SnatchPicture.Register.PresenterRegister(), new Renrafen.Tool.SnatchPicture.Register.ViewRegister(),
                new Renrafen.Tool.ComModule.CommOperate.Register.DaoRegister(), new Renrafen.Tool.ComModule.CommOperate.Register.ServiceRegister()
            });
        }

        public void Dispose()
        {
            typeof(ToolServer).GetField("invokeLabel", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            ToolServer.ConfigData = null;
            ToolServer.SysData = null;
            // The pictures go to pic/<tool code>/ beside the program.
            try { Directory.Delete(Path.Combine(AppConfig.CurrentDomainDirectory, "pic", ToolCode), true); } catch (IOException) { }
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        /// <summary>
        /// The job: the body of an item page that the browser loaded (what 127's GetItemContentByWebView
        /// hands on: no title, no og:image) gives the item's name and its picture addresses (the first
        /// picture the main picture, the others the description), then the pictures are downloaded
        /// and recorded with their local files under pic/&lt;tool code&gt;/.
        /// </summary>
        [Fact]
        public void ItemPageGivesTheItemWhosePicturesAreDownloaded()
        {
            byte[] mainJpg = Jpeg(Color.Red), descJpg = Jpeg(Color.Blue);
            int port = FreePort();
            using (HttpListener server = new HttpListener())
            {
                server.Prefixes.Add("http://127.0.0.1:" + port + "/");
                server.Start();
                server.BeginGetContext(Serve, new object[] { server, mainJpg, descJpg });
                string picBase = "http://127.0.0.1:" + port + "/";
                Sp_waitDownloadItem waitItem = new Sp_waitDownloadItem { Onlinekey = "100001", Sysid = 9, Detailurl = "https://item.jd.com/100001.html", Downloadstate = 0 };
                waitItem.EntityCustom.SetValue("renrafenUserName", "tester");
                new Session(DbTypeEnum.Sqlite, db).Insert(waitItem);
                string page = "<div><h3 class=\"tb-main-title\">测试商品</h3></div><img src=\"" + picBase + "main.jpg\">"
                    + "<div><img data-lazyload=\"" + picBase + "desc.jpg\" src=\"blank.gif\"></div>";

                IDwonloadDetailPicService details = ObjectGetter.GetServiceByName<IDwonloadDetailPicService>(DownloadDetailPicEnum.Other.ToString());
                bool detailsEnd = false;
                details.DownloadEnd += e => detailsEnd = true;
                details.StartDowndload(new List<Sp_waitDownloadItem> { waitItem }, new Dictionary<string, string> { { "100001", page } }, 9);
                Pump(() => detailsEnd);

                IDownloadPicItemsService pictures = ObjectGetter.GetService<IDownloadPicItemsService>();
                Sp_item item = Assert.Single(pictures.GetSpItemList());
                Assert.Equal("测试商品", item.Name);
                bool picturesEnd = false;
                pictures.InitialViewPic += e => { };
                pictures.DownloadSinglePicEnd += e => picturesEnd = true;
                pictures.StartDownload(pictures.GetSpnewpicturesList(item.Id));
                Pump(() => picturesEnd);

                IList<Sp_newpictures> saved = pictures.GetSpnewpicturesList(item.Id);
                Assert.Equal(new[] { picBase + "main.jpg", picBase + "desc.jpg" }, saved.Select(p => p.Url));
                Assert.Equal(new[] { (int)PicTypeEnum.Main, (int)PicTypeEnum.Content }, saved.Select(p => p.PicType));
                Assert.Equal(Path.Combine("pic", ToolCode), Path.GetDirectoryName(saved[0].Localpath));
                Assert.Equal(mainJpg, File.ReadAllBytes(Path.Combine(AppConfig.CurrentDomainDirectory, saved[0].Localpath)));
                Assert.Equal(descJpg, File.ReadAllBytes(Path.Combine(AppConfig.CurrentDomainDirectory, saved[1].Localpath)));
                Assert.Equal(1, new Session(DbTypeEnum.Sqlite, db).GetFristEntityByWhere<Sp_waitDownloadItem>("onlineKey={0}", "100001").Downloadstate);
            }
        }

        /// <summary>
        /// A resumed Paipai run whose waiting items were all downloaded before still ends, with
        /// them counted as done.
        /// </summary>
        [Fact]
        public void ResumedPaipaiRunWithEveryItemDoneEnds()
        {
            Sp_waitDownloadItem waitItem = new Sp_waitDownloadItem { Onlinekey = "200001", Sysid = 2, Downloadstate = 1 };
            IDwonloadDetailPicService details = ObjectGetter.GetServiceByName<IDwonloadDetailPicService>(DownloadDetailPicEnum.Paipai.ToString());
            ProgressBarViewEntity end = null;
            details.DownloadEnd += e => end = e;

            details.StartDowndload(new List<Sp_waitDownloadItem> { waitItem }, new Dictionary<string, string>(), 2);
            Pump(() => end != null);

            Assert.Equal(1, end.SuccessCount);
            Assert.Equal(0, end.FailCount);
        }

        /// <summary>
        /// A 1688 item whose page data cannot be read (the script sets it with a closing ";", which is
        /// not JSON) is counted failed and its waiting row marked failed; no item without a code is stored.
        /// </summary>
        [Fact]
        public void AlibabaItemWhosePageCannotBeReadIsMarkedFailed()
        {
            int port = FreePort();
            using (HttpListener server = new HttpListener())
            {
                server.Prefixes.Add("http://127.0.0.1:" + port + "/");
                server.Start();
                server.BeginGetContext(ServePage, server);
                // The 1688 pages come from the local server.
                LocalPages.Port = port;
                WebRequest.RegisterPrefix("https://detail.1688.com/", new LocalPages());
                WebRequest.RegisterPrefix("http://m.1688.com/", new LocalPages());
                try
                {
                    Sp_waitDownloadItem waitItem = new Sp_waitDownloadItem { Onlinekey = "600003", Sysid = 7, Downloadstate = 0 };
                    waitItem.EntityCustom.SetValue("renrafenUserName", "tester");
                    new Session(DbTypeEnum.Sqlite, db).Insert(waitItem);
                    IDwonloadDetailPicService details = ObjectGetter.GetServiceByName<IDwonloadDetailPicService>(DownloadDetailPicEnum.Alibaba.ToString());
                    ProgressBarViewEntity end = null;
                    details.DownloadEnd += e => end = e;

                    details.StartDowndload(new List<Sp_waitDownloadItem> { waitItem }, null, 7);
                    Pump(() => end != null);

                    Assert.Equal(0, end.SuccessCount);
                    Assert.Equal(1, end.FailCount);
                    Assert.Empty(ObjectGetter.GetService<IDownloadPicItemsService>().GetSpItemList());
                    Assert.Equal(2, new Session(DbTypeEnum.Sqlite, db).GetFristEntityByWhere<Sp_waitDownloadItem>("onlineKey={0}", "600003").Downloadstate);
                }
                finally
                {
                    LocalPages.Port = 0;
                }
            }
        }

        /// <summary>
        /// Sends the requests of the registered addresses to the local server (while Port is set).
        /// </summary>
        private class LocalPages : IWebRequestCreate
        {
            public static int Port;

            public WebRequest Create(Uri uri)
            {
                return WebRequest.CreateDefault(Port > 0 ? new Uri("http://127.0.0.1:" + Port + uri.PathAndQuery) : uri);
            }
        }

        private static void ServePage(IAsyncResult result)
        {
            HttpListener server = (HttpListener)result.AsyncState;
            HttpListenerContext context;
            try
            {
                context = server.EndGetContext(result);
                server.BeginGetContext(ServePage, server);
            }
            catch (Exception)
            {
                return;
            }
            byte[] body = System.Text.Encoding.UTF8.GetBytes("<html lang=\"zh-CN\"><script>window.wingxViewData[0]={\"offerId\":\"600003\",\"companyName\":\"c\",\"subject\":\"bag\"};</script></html>");
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        /// <summary>
        /// The rule the item choice rests on: an address of a known site becomes a waiting item
        /// with the site's id and the item code the site's pattern picks out, once; other
        /// addresses are handed back.
        /// </summary>
        [Fact]
        public void ItemAddressOfAKnownSiteBecomesAWaitingItemOnce()
        {
            IChooseItemPresenter presenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();
            IList<string> fail;

            IList<Sp_waitDownloadItem> added = presenter.OnAddItemUrls("https://item.taobao.com/item.htm?spm=a1&id=5201314\r\nhttp://www.example.com/goods/7.html", out fail);

            Sp_waitDownloadItem item = Assert.Single(added);
            Assert.Equal("5201314", item.Onlinekey);
            Assert.Equal(1, item.Sysid);
            Assert.Equal(new[] { "http://www.example.com/goods/7.html" }, fail);
            presenter.OnAddItemUrls("https://detail.tmall.com/item.htm?id=5201314", out fail);
            Assert.Single(fail);
            Assert.Equal(1, new Session(DbTypeEnum.Sqlite, db).GetCount<Sp_waitDownloadItem>("renrafenUserName={0}", "tester"));
        }

        /// <summary>
        /// Sys id 9 (JD HK) item pages that are slow to load: each key gets the body of its own
        /// page, not the page shown before it.
        /// </summary>
        [Fact]
        public void SlowJdHkItemPagesAreEachReadOnceLoaded()
        {
            int port = FreePort();
            string itemUrl = "http://127.0.0.1:" + port + "/{0}.html";
            ToolServer.ConfigData = Fake<IConfigData>(new Dictionary<string, Func<object[], object>>
            {
                { "GetSysConfig", a => (string)a[1] == "Jingdong" && (string)a[2] == "ItemShowUrl" ? itemUrl : a[3] }
            });
            using (HttpListener server = new HttpListener())
            {
                server.Prefixes.Add("http://127.0.0.1:" + port + "/");
                server.Start();
                new Thread(() =>
                {
                    while (server.IsListening)
                    {
                        HttpListenerContext context;
                        try { context = server.GetContext(); } catch (Exception) { return; }
                        // Each page takes 2.5 s, longer than the form's 1 s tick.
                        new Thread(() =>
                        {
                            Thread.Sleep(2500);
                            byte[] body = System.Text.Encoding.UTF8.GetBytes("<html><body><p>page " + context.Request.Url.AbsolutePath + "</p></body></html>");
                            try
                            {
                                context.Response.ContentType = "text/html; charset=utf-8";
                                context.Response.OutputStream.Write(body, 0, body.Length);
                                context.Response.Close();
                            }
                            catch (Exception)
                            {
                            }
                        }) { IsBackground = true }.Start();
                    }
                }) { IsBackground = true }.Start();

                Dictionary<string, string> urls = new Dictionary<string, string> { { "1", string.Format(itemUrl, "1") }, { "2", string.Format(itemUrl, "2") } };
                using (GetItemContentByWebView form = new GetItemContentByWebView(new List<string> { "1", "2" }, 9, urls))
                {
                    form.ShowDialog();

                    Assert.Contains("page /1.html", form._dicOnlineKeyAndWebBady["1"]);
                    Assert.Contains("page /2.html", form._dicOnlineKeyAndWebBady["2"]);
                }
            }
        }

        /// <summary>
        /// A picture file that is not a readable image (a page saved under a picture's name) still
        /// gets its tile in the picture editor.
        /// </summary>
        [Fact]
        public void AFileThatIsNotAnImageStillGetsItsPictureTile()
        {
            string file = Path.Combine(folder, "page.jpg");
            File.WriteAllText(file, "<html><body>404</body></html>");
            using (PictureBoxAndDel tile = new PictureBoxAndDel { PicType = (int)PicTypeEnum.Main })
            {
                tile.PicUrl = file;

                Assert.Equal(file, tile.PicUrl);
            }
        }

        /// <summary>
        /// Options changed and saved, the download paused and the settings shown again: Next with
        /// no further change resumes the download instead of clearing and rebuilding its queue.
        /// </summary>
        [Fact]
        public void NextAfterAPauseWithTheSavedOptionsResumesTheDownload()
        {
            List<string> calls = new List<string>();
            using (ConditionsSettingView view = new ConditionsSettingView())
            {
                view.ConditionsSettingPresenter = Fake<IConditionsSettingPresenter>(new Dictionary<string, Func<object[], object>>
                {
                    { "ClearAll", a => { calls.Add("ClearAll"); return null; } },
                    { "UpdateWaitDownloadItem", a => { calls.Add("UpdateWaitDownloadItem"); return null; } },
                    { "NextStep", a => { calls.Add("NextStep"); return null; } }
                });
                typeof(ConditionsSettingView).GetField("_pictureHandlePresenter", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(view,
                    Fake<IPictureHandlePresenter>(new Dictionary<string, Func<object[], object>> { { "Start", a => { calls.Add("Start"); return null; } } }));
                MethodInfo next = typeof(ConditionsSettingView).GetMethod("btnNext_Click", BindingFlags.NonPublic | BindingFlags.Instance);
                ((CheckBox)view.Controls.Find("ckbGif", true).Single()).Checked = false;

                next.Invoke(view, new object[] { null, EventArgs.Empty });
                view.ReShowView();
                next.Invoke(view, new object[] { null, EventArgs.Empty });
            }

            Assert.Equal(new[] { "ClearAll", "UpdateWaitDownloadItem", "NextStep", "Start" }, calls);
        }

        /// <summary>
        /// A click on the header of the picture editor's check box column leaves the products as
        /// they are.
        /// </summary>
        [Fact]
        public void ClickingTheHeaderOfTheProductsCheckBoxColumnDoesNothing()
        {
            using (EditPictureInfoView view = new EditPictureInfoView())
            {
                typeof(EditPictureInfoView).GetMethod("dgvItemInfo_CellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(view, new object[] { null, new DataGridViewCellEventArgs(0, -1) });
            }
        }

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
            byte[] body = context.Request.Url.AbsolutePath.EndsWith("main.jpg") ? (byte[])state[1] : (byte[])state[2];
            context.Response.ContentType = "image/jpeg";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        private static byte[] Jpeg(Color color)
        {
            using (Bitmap bitmap = new Bitmap(8, 8))
            using (MemoryStream stream = new MemoryStream())
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(color);
                }
                bitmap.Save(stream, ImageFormat.Jpeg);
                return stream.ToArray();
            }
        }

        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Runs the UI thread's messages (the download threads report through it) until done.
        /// </summary>
        private static void Pump(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed < TimeSpan.FromSeconds(60))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done(), "timed out");
            // The download threads end right after their last report (they still read InvokeLabel).
            watch.Restart();
            while (watch.Elapsed < TimeSpan.FromMilliseconds(500))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static T Fake<T>(Dictionary<string, Func<object[], object>> answers)
        {
            return Renrafen.Tests.Fake<T>.Create(answers);
        }
    }
}
