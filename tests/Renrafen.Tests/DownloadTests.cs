/*
 * Runs the item download services end to end against a throwaway tool database and a local HTTP
 * server. The constructor points ToolCode at a fresh SQLite file, picks a free loopback port,
 * starts an HttpListener with a background Serve loop, and registers the download services so each
 * test can resolve one by its enum name. Each test seeds Sp_waitDownloadItem rows, starts a
 * download, waits for DownloadEnd and then checks the stored rows. xUnit builds a new instance for
 * each test, so every test gets its own folder, database and port. Dispose closes the listener,
 * which ends Serve.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Download.IService;
using Renrafen.Tool.ComModule.Download.Register;
using Renrafen.Tool.ComModule.Download.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Top.Api;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// 162's download services, looked up by the names the tools use: a third-party item page is
    /// read into sp_item/sp_pictures; an address that is gone is marked on the wait list; the events
    /// come through the context of the thread that started the download.
    /// </summary>
    public class DownloadTests : IDisposable
    {
        /// <summary>
        /// Key under which the tool's connection string is registered; it also names the picture
        /// folder that Dispose removes.
        /// </summary>
        private const string ToolCode = "DOWNLOADTEST";
        /// <summary>
        /// A temp folder for each instance, holding the database and the picture files, so repeated
        /// runs never share one.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "download-" + Guid.NewGuid().ToString("N"));
        private readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Base address of the local server, ending in a slash so that paths like item/1001 can be
        /// appended directly.
        /// </summary>
        private readonly string site;

        public DownloadTests()
        {
            Directory.CreateDirectory(folder);
            // Registers the SQLite file for ToolCode; services given ToolCode and the Sessions
            // opened in the tests both reach the same file through this string.
            ToolServer.SetDdConnString(ToolCode, Path.Combine(folder, "tool.db"));
            // The seeded wait rows and the stored items are matched on this user name.
            CurrentLoginUser.UserName = "seller";
            // Binding to port 0 lets the OS choose a free port; the port is read and the
            // TcpListener is stopped so the HttpListener can take it.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            site = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            listener.Prefixes.Add(site);
            // The listener must be started before Serve runs, because Serve's loop ends as soon as
            // IsListening is false.
            listener.Start();
            // A background thread, so the test process can exit even while Serve is blocked in
            // GetContext.
            new Thread(Serve) { IsBackground = true }.Start();
            // Registers the download services that GetServiceByName resolves in the tests.
            ObjectGetter.Initial(new IRegisterBase[] { new ServiceRegister() });
        }

        public void Dispose()
        {
            // Closing makes the pending GetContext throw, which ends the Serve thread.
            listener.Close();
            try { Directory.Delete(folder, true); } catch (IOException) { }
            // Downloaded pictures are written under the application's pic folder for each tool
            // code, outside the temp folder; an IOException is swallowed so cleanup never fails a
            // test.
            try { Directory.Delete(Path.Combine(AppConfig.CurrentDomainDirectory, "pic", ToolCode), true); } catch (IOException) { }
        }

        [Fact]
        public void ThirdPartyPageIsStoredAndAGoneAddressIsMarked()
        {
            // Opens the same SQLite file the service writes to, for seeding and for checking.
            Session session = new Session(DbTypeEnum.Sqlite, ToolServer.GetDbConnString(ToolCode));
            // Item 1001 is the only path that Serve answers with a page.
            session.Insert(new Sp_waitDownloadItem { Onlinekey = "1001", Detailurl = site + "item/1001", Sysid = 9, Sszgusername = "seller", Downloadfailmsg = string.Empty, Modifytime = DateTime.Now });
            // Item 1002 gets a 404 from Serve and stands for an address that is gone.
            session.Insert(new Sp_waitDownloadItem { Onlinekey = "1002", Detailurl = site + "item/1002", Sysid = 9, Sszgusername = "seller", Downloadfailmsg = string.Empty, Modifytime = DateTime.Now });

            IDownloadDetailService service = ObjectGetter.GetServiceByName<IDownloadDetailService>(DownloadDetailEnum.Service_ThirdPartyItem.ToString());
            service.ToolCode = ToolCode;
            DownloadEndViewEntity end = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // The handler keeps the end arguments before it signals, so end is already set when
            // the wait returns.
            service.DownloadEnd += e => { end = e; done.Set(); };
            service.StartDownload(new DownloadItemInfoViewEntity { SourceShop = new Sys_shop { Sysid = 9 } });
            // Waits up to 30 seconds for done; a false result fails the test as a timeout.
            Assert.True(UiThreadTestFramework.Pumped(done, TimeSpan.FromSeconds(30)), "timed out");

            // One page read and one 404: 1001 counts as a success and 1002 as a failure.
            Assert.Equal(1, end.SuccessCount);
            Assert.Equal(1, end.FailCount);
            Sp_item item = session.GetEntityListByWhere<Sp_item>("renrafenUserName={0}", "seller").Single();
            Assert.Equal("1001", item.Onlinekey);
            // The name comes from og:title, and the price 12.5 comes from the ¥12.50 text in the
            // span of the served page.
            Assert.Equal("Blue Mug", item.Name);
            Assert.Equal(12.5m, item.Price);
            // The relative og:image /img/1001.jpg is stored as an absolute URL on the local site.
            Assert.Equal(site + "img/1001.jpg", session.GetEntityListByWhere<Sp_pictures>("itemId={0}", item.Id).Single().Url);
            // The gone address is marked on its own wait row through Downloadfailmsg; it is never
            // stored as an item, as the Single above shows.
            Assert.Equal("地址已失效", session.GetFristEntityByWhere<Sp_waitDownloadItem>("onlineKey={0}", "1002").Downloadfailmsg);
        }

        /// <summary>
        /// Snatch's download of a Taobao address (TmallDownloadService, from the TOP store): the item keeps
        /// its condition and location and its picture is kept locally, which the Taobao check and upload need.
        /// </summary>
        [Fact]
        public void TaobaoItemKeepsConditionLocationAndALocalPicture()
        {
            string picture = Path.Combine(folder, "5001.jpg");
            // A few bytes are written as the local picture, and its file URI goes into pic_url, so
            // the picture is read from disk.
            File.WriteAllBytes(picture, new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 });
            Directory.CreateDirectory(Path.Combine(folder, "TopStore", "items"));
            // The item record is written under TopStore/items and named after its num_iid 5001,
            // which matches the Onlinekey of the seeded wait row.
            File.WriteAllText(Path.Combine(folder, "TopStore", "items", "5001.json"), "{\"num_iid\":5001,\"title\":\"真丝围巾\",\"nick\":\"carol\",\"price\":\"59.00\",\"num\":5,"
                + "\"pic_url\":\"" + new Uri(picture).AbsoluteUri + "\",\"stuff_status\":\"new\",\"location\":{\"state\":\"浙江\",\"city\":\"杭州\"}}");
            // These are static settings for the whole process, so the finally block clears all
            // three to keep them from later tests.
            TopStore.Folder = Path.Combine(folder, "TopStore");
            // Taobao calls go through the TopCalls proxy, which runs each request on a
            // DefaultTopClient.
            ToolServer.Taobao = TopCalls<IAPITaobao>.Create();
            // The lambda answers every IProductData call with null.
            ToolServer.ProductData = DeleteShopItemTests.Answer<IProductData>((name, method, args) => null);
            Session session = new Session(DbTypeEnum.Sqlite, ToolServer.GetDbConnString(ToolCode));
            session.Insert(new Sp_waitDownloadItem { Onlinekey = "5001", Sysid = 1, Sszgusername = "seller", Downloadfailmsg = string.Empty, Modifytime = DateTime.Now });
            IDownloadDetailService service = ObjectGetter.GetServiceByName<IDownloadDetailService>(DownloadDetailEnum.TmallDownloadService.ToString());
            service.ToolCode = ToolCode;
            ManualResetEvent done = new ManualResetEvent(false);
            service.DownloadEnd += e => done.Set();
            try
            {
                service.StartDownload(new DownloadItemInfoViewEntity { SourceShop = new Sys_shop { Sysid = 1 } });
                Assert.True(UiThreadTestFramework.Pumped(done, TimeSpan.FromSeconds(30)), "timed out");

                Sp_item item = session.GetEntityListByWhere<Sp_item>("renrafenUserName={0}", "seller").Single();
                // Joining the three fields lets one comparison check condition, province and city
                // together.
                Assert.Equal("5|浙江|杭州", item.Neworold + "|" + item.Provincename + "|" + item.Cityname);
                Sp_pictures stored = session.GetEntityListByWhere<Sp_pictures>("itemId={0}", item.Id).Single();
                // Localpath is relative to the application directory, and the file must exist
                // there after the download.
                Assert.True(File.Exists(Path.Combine(AppConfig.CurrentDomainDirectory, stored.Localpath)), stored.Localpath);
            }
            finally
            {
                TopStore.Folder = null;
                ToolServer.Taobao = null;
                ToolServer.ProductData = null;
            }
        }

        [Fact]
        public void EventsAreRaisedOnTheContextOfTheStartingThread()
        {
            // Only the gone address is seeded; the assertion at the end expects exactly one
            // progress event and one end event.
            new Session(DbTypeEnum.Sqlite, ToolServer.GetDbConnString(ToolCode)).Insert(new Sp_waitDownloadItem { Onlinekey = "1002", Detailurl = site + "item/1002", Sysid = 9, Sszgusername = "seller", Downloadfailmsg = string.Empty, Modifytime = DateTime.Now });
            IDownloadDetailService service = ObjectGetter.GetServiceByName<IDownloadDetailService>(DownloadDetailEnum.Service_ThirdPartyItem.ToString());
            service.ToolCode = ToolCode;
            // Records the id of the thread that each handler runs on.
            List<int> threads = new List<int>();
            bool ended = false;
            service.DownloadItemInfoProgressChanged += p => threads.Add(Thread.CurrentThread.ManagedThreadId);
            service.DownloadEnd += e => { threads.Add(Thread.CurrentThread.ManagedThreadId); ended = true; };
            QueueContext context = new QueueContext();
            SynchronizationContext old = SynchronizationContext.Current;
            // Installed before StartDownload, so this queue is the starting thread's context when
            // the download begins.
            SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                service.StartDownload(new DownloadItemInfoViewEntity { SourceShop = new Sys_shop { Sysid = 9 } });
                Action posted;
                // Runs the posted callbacks on this thread until the end handler sets ended;
                // TryTake returns false after 30 seconds with nothing posted, which leaves the
                // loop with ended still false.
                while (!ended && context.Posted.TryTake(out posted, TimeSpan.FromSeconds(30)))
                {
                    posted();
                }
            }
            finally
            {
                // Restores the previous context so the queue context does not leak into other
                // tests on this thread.
                SynchronizationContext.SetSynchronizationContext(old);
            }

            Assert.True(ended, "the end event was not raised through the starting thread's context");
            // Both the progress handler and the end handler must have run on the test thread, that
            // is, through the posted queue.
            Assert.Equal(new[] { Thread.CurrentThread.ManagedThreadId, Thread.CurrentThread.ManagedThreadId }, threads);
        }

        /// <summary>
        /// A UI thread's context in miniature: what is posted runs when the starting thread takes it.
        /// </summary>
        private class QueueContext : SynchronizationContext
        {
            /// <summary>
            /// A blocking collection, so the test thread can wait in TryTake while the download
            /// thread adds work.
            /// </summary>
            public readonly BlockingCollection<Action> Posted = new BlockingCollection<Action>();

            /// <summary>
            /// Only Post is overridden: posted work is queued and does not run until the test
            /// thread takes it; Send keeps the base behaviour.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state)
            {
                Posted.Add(() => d(state));
            }
        }

        /// <summary>
        /// ToolServer.Taobao as the shell answers it: each call runs on a DefaultTopClient (the TOP store).
        /// </summary>
        internal class TopCalls<T> : RealProxy
        {
            /// <summary>
            /// Private, so instances come only from Create, which hands out the transparent proxy
            /// typed as T.
            /// </summary>
            private TopCalls() : base(typeof(T)) { }

            public static T Create()
            {
                return (T)new TopCalls<T>().GetTransparentProxy();
            }

            /// <summary>
            /// Every call made on the proxy arrives here as a message.
            /// </summary>
            public override IMessage Invoke(IMessage msg)
            {
                IMethodCallMessage call = (IMethodCallMessage)msg;
                MethodInfo method = (MethodInfo)call.MethodBase;
                // A get_Item call, the getter of an Item property, is answered with a nested proxy
                // for IAPITaobaoItem, so calls made through Item also land here; any other call
                // runs DefaultTopClient's one-parameter Execute, made generic on the called
                // method's return type, with the call's first argument as the request.
                object answer = call.MethodName == "get_Item" ? (object)TopCalls<IAPITaobaoItem>.Create()
                    : typeof(DefaultTopClient).GetMethods().Single(m => m.Name == "Execute" && m.GetParameters().Length == 1).MakeGenericMethod(method.ReturnType)
                        .Invoke(new DefaultTopClient("http://gw.api.taobao.com/router/rest", "key", "secret"), new[] { call.Args[0] });
                // Returns the result as the method's return value, with no out arguments.
                return new ReturnMessage(answer, null, 0, call.LogicalCallContext, call);
            }
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                // GetContext throws once Dispose closes the listener, and returning then ends the
                // thread.
                try { context = listener.GetContext(); } catch (Exception) { return; }
                // Only /item/1001 gets a page; every other path, including /item/1002 and the
                // picture /img/1001.jpg, gets a 404 with the body gone.
                bool found = context.Request.Url.AbsolutePath == "/item/1001";
                byte[] body = Encoding.UTF8.GetBytes(found
                    ? "<html><head><meta property=\"og:title\" content=\"Blue Mug\"/><meta property=\"og:image\" content=\"/img/1001.jpg\"/></head><body><h1>x</h1><span>价格 ¥12.50</span></body></html>"
                    : "gone");
                context.Response.StatusCode = found ? 200 : 404;
                context.Response.OutputStream.Write(body, 0, body.Length);
                // Close sends the response and releases the connection before the next request is
                // taken.
                context.Response.Close();
            }
        }
    }
}
