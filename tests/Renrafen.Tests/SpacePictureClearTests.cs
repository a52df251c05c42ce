/*
 * Drives the picture-space clearing tool end to end through its real presenter, views and
 * services. Each test gets a fresh temp folder that holds a SQLite tool database and a JSON-file
 * picture store. The constructor binds the tool code to that database and builds the container
 * from the Register classes. Each test then replaces the ToolServer data services with reflection
 * proxies that answer by method name. The picture service's calls go through a DefaultTopClient,
 * and the assertions read the store folder afterwards. Dispose nulls every static a test may set,
 * so no proxy carries into the next test.
 */
using System;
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
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SpacePictureClear.Common;
using Renrafen.Tool.SpacePictureClear.IPresenter;
using Renrafen.Tool.SpacePictureClear.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Top.Api;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// SpacePictureClear (035, 128-130, 163-165, 231) through its Register classes: the pictures
    /// of a shop's picture space (the TOP stand-in's) that no item uses are listed and cleared.
    /// </summary>
    public class SpacePictureClearTests : IDisposable
    {
        private const string ToolCode = "SPACEPICTURECLEARTEST";
        private const string SessionKey = "clear-test-session";
        /// <summary>
        /// A new Guid per test instance keeps repeated or parallel runs from sharing a database or
        /// a picture store.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "spacepictureclear-" + Guid.NewGuid().ToString("N"));
        private readonly IMainSpacePictureClearPresenter presenter;

        public SpacePictureClearTests()
        {
            Directory.CreateDirectory(folder);
            // Binds the tool code to the SQLite file in the temp folder; the clear record that the
            // presenter saves and reads lives there.
            ToolServer.SetDdConnString(ToolCode, Path.Combine(folder, "tool.db"));
            CommonData.Initial(ToolCode);
            // The presenter resolved below comes from this container, so these registrations must
            // be in place first; CommOperate's DAO and service registrations supply the shared
            // operations the tool's own classes depend on.
            ObjectGetter.Initial(new IRegisterBase[]
            {
                new Renrafen.Tool.SpacePictureClear.Register.DaoRegister(), new Renrafen.Tool.SpacePictureClear.Register.ServiceRegister(),
                new Renrafen.Tool.SpacePictureClear.Register.PresenterRegister(), new Renrafen.Tool.SpacePictureClear.Register.ViewRegister(),
                new Renrafen.Tool.ComModule.CommOperate.Register.DaoRegister(), new Renrafen.Tool.ComModule.CommOperate.Register.ServiceRegister()
            });
            presenter = ObjectGetter.GetPresenter<IMainSpacePictureClearPresenter>();
        }

        public void Dispose()
        {
            // These statics are process-wide; leaving a test's proxies or store path set would
            // hand them to the next test.
            TopStore.Folder = null;
            ToolServer.Taobao = null;
            ToolServer.ShopData = null;
            ToolServer.ConfigData = null;
            ToolServer.RenrafenData = null;
            // A failed delete is ignored so that cleanup never fails a test that has already
            // passed.
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        /// <summary>
        /// The job: open the tool, choose the shop, find the pictures no item uses and clear
        /// them; the picture an item's description shows stays in the picture space.
        /// </summary>
        [Fact]
        public void PicturesThatNoItemUsesAreListedAndCleared()
        {
            // The store keeps one JSON array of sellers, each with its session keys and picture
            // categories, plus one JSON file per item in the items folder.
            string store = Path.Combine(folder, "TopStore");
            Directory.CreateDirectory(Path.Combine(store, "items"));
            File.WriteAllText(Path.Combine(store, "sellers.json"), new JArray(new JObject
            {
                ["nick"] = "bob", ["sessions"] = new JArray(SessionKey),
                ["picture_categories"] = new JArray(new JObject { ["picture_category_id"] = 5, ["picture_category_name"] = "宝贝图片" })
            }).ToString());
            TopStore.Folder = store;
            // The used picture's path is put into item 3001's description as an img src; the
            // unused one is referenced nowhere, so it should be the only picture listed.
            string used = PutPicture(store, 1000001);
            string unused = PutPicture(store, 1000002);
            File.WriteAllText(Path.Combine(store, "items", "3001.json"), new JObject
            {
                ["num_iid"] = 3001, ["nick"] = "bob", ["approve_status"] = "onsale", ["desc"] = "<img src=\"" + used + "\">"
            }.ToString());

            Sys_shop shop = new Sys_shop { Id = 7, Sysid = 1, Name = "bob的店" };
            Dictionary<string, string> settings = new Dictionary<string, string> { { "Agree", "true" } };
            // SetUserConfig stores args[3] under key args[2]; any other four-argument call returns
            // the stored value or falls back to args[3]. For example, asking for "Agree" gives
            // "true", while an unknown key with default "0" gives "0".
            ToolServer.ConfigData = Answer<IConfigData>((name, method, args) =>
            {
                if (name == "SetUserConfig")
                {
                    settings[(string)args[2]] = (string)args[3];
                    return null;
                }
                return args.Length == 4 ? (settings.ContainsKey((string)args[2]) ? settings[(string)args[2]] : args[3]) : null;
            });
            // GetShopsBySys always yields the single shop; GetShopById yields it only for id 7,
            // and every other call gets null.
            ToolServer.ShopData = Answer<IShopData>((name, method, args) => name == "GetShopsBySys" ? new List<Sys_shop> { shop } : name == "GetShopById" && (int)args[0] == 7 ? shop : null);
            // Every call on this service answers true.
            ToolServer.RenrafenData = Answer<IRenrafenData>((name, method, args) => true);
            // Reading the Picture property (its getter is get_Picture) returns a second proxy
            // whose calls run through Top; every other member returns null.
            ToolServer.Taobao = Answer<IAPITaobao>((name, method, args) => name == "get_Picture" ? Answer<IAPITaobaoPicture>(Top) : null);

            // The form is shown so that the controls are created and visible; Button.PerformClick
            // raises Click only on a button that can be selected.
            using (Form form = new Form())
            {
                ToolView toolView = new ToolView { Code = ToolCode, Dock = DockStyle.Fill };
                form.Controls.Add(toolView);
                form.Show();
                // Binds the shown tool view and the database path to the operate object; OpenTool
                // after it puts up the first view.
                ToolInfo.Intial(toolView, Path.Combine(folder, "tool.db"), new SnatchOperate());

                toolView.OpenTool();
                // The first view is the shop choice; index 0 selects the only shop that
                // GetShopsBySys returned.
                ChooseClearSpaceView choose = Assert.IsType<ChooseClearSpaceView>(toolView.GetCurrentDisplayView());
                ((ComboBox)choose.Controls.Find("cboShop", true)[0]).SelectedIndex = 0;
                ((Button)choose.Controls.Find("btnNext", true)[0]).PerformClick();

                SpacePictureClearView view = Assert.IsType<SpacePictureClearView>(toolView.GetCurrentDisplayView());
                ((Button)view.Controls.Find("btnFind", true)[0]).PerformClick();
                ListView pictures = (ListView)view.Controls.Find("lvPicture", true)[0];
                // Only 1000002 is listed, because 1000001's path appears in item 3001's
                // description.
                Assert.Equal(new[] { "1000002" }, pictures.Items.Cast<ListViewItem>().Select(i => i.Text));

                // The clear opens modal boxes, so PerformClick does not return until they close;
                // this WinForms timer ticks inside their message loops every 200 ms and answers OK
                // on every open form except the test's own.
                using (System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    // the confirmation and the closing message: OK
                    answer.Tick += (sender, e) => { foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList()) { box.DialogResult = DialogResult.OK; } };
                    answer.Start();
                    ((Button)view.Controls.Find("btnClear", true)[0]).PerformClick();
                }
                // Rows for pictures that were cleared are removed from the list.
                Assert.Empty(pictures.Items);
            }
            // The clear deletes the unused picture's file and its JSON record, and leaves both of
            // 1000001's files in place.
            Assert.True(File.Exists(new Uri(used).LocalPath));
            Assert.False(File.Exists(new Uri(unused).LocalPath));
            Assert.Equal(new[] { "1000001.jpg", "1000001.json" }, Directory.GetFiles(Path.Combine(store, "pictures")).Select(Path.GetFileName).OrderBy(n => n));
            // The saved record's Content holds the name of category 5, the category the cleared
            // picture belonged to.
            Assert.Equal("宝贝图片", presenter.GetHistoryRecordInfo().Content);
        }

        /// <summary>
        /// The job: the item page's notice decides the item's state (pages in gb2312 on 127.0.0.1).
        /// </summary>
        [Fact]
        public void ItemPageNoticeDecidesWhetherItsPicturesMayBeRemoved()
        {
            using (PageServer server = new PageServer())
            {
                // Each path ending selects the page notice the server returns; the presenter maps
                // delisted, deleted and on-sale pages to three different answers.
                Assert.Equal("仓库宝贝", presenter.GetItemInfoByOnlinekey(server.Url + "off"));
                Assert.Equal("宝贝已删除", presenter.GetItemInfoByOnlinekey(server.Url + "gone"));
                Assert.Equal("禁止删除", presenter.GetItemInfoByOnlinekey(server.Url + "sale"));
            }
        }

        /// <summary>
        /// The rule of the clear record: only the latest run is kept, and clearing it leaves none.
        /// </summary>
        [Fact]
        public void SavingAClearRecordReplacesThePreviousOne()
        {
            // Both saves go through the same record, so the second overwrites the first instead of
            // adding a row.
            presenter.SaveHistoryRecordInfo("宝贝图片", "旧店铺", "2020-01-01 10:00");
            presenter.SaveHistoryRecordInfo("宝贝图片,店铺装修", "新店铺", "2020-02-02 11:00");

            Sp_itemContent record = presenter.GetHistoryRecordInfo();
            // The presenter stores the shop name in Faultreason and the time in Wirelessdesc.
            Assert.Equal("新店铺", record.Faultreason);
            Assert.Equal("宝贝图片,店铺装修", record.Content);
            Assert.Equal("2020-02-02 11:00", record.Wirelessdesc);

            // After the delete, reading the record gives null rather than an empty entry.
            presenter.DelHistoryRecordInfo();
            Assert.Null(presenter.GetHistoryRecordInfo());
        }

        /// <summary>
        /// A picture of bob's in category 5 of the store; returns its picture_path.
        /// </summary>
        private static string PutPicture(string store, long id)
        {
            // Writes a four-byte .jpg and a JSON record beside it in category 5. The returned
            // picture_path is the file's URI, which the test later turns back into a local path
            // with Uri.LocalPath.
            string pictures = Path.Combine(store, "pictures");
            Directory.CreateDirectory(pictures);
            string file = Path.Combine(pictures, id + ".jpg");
            File.WriteAllBytes(file, new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 });
            string path = new Uri(file).AbsoluteUri;
            File.WriteAllText(Path.Combine(pictures, id + ".json"), new JObject
            {
                ["picture_id"] = id, ["picture_category_id"] = 5, ["picture_path"] = path, ["title"] = id + ".jpg", ["nick"] = "bob"
            }.ToString());
            return path;
        }

        /// <summary>
        /// A call of 144's Taobao picture service: the request runs on the TOP client with the shop's session key.
        /// </summary>
        private static object Top(string name, MethodInfo method, object[] args)
        {
            // A new client is built for every call.
            DefaultTopClient client = new DefaultTopClient("http://gw.api.taobao.com/router/rest", "key", "secret");
            // Picks DefaultTopClient's two-parameter Execute (request and session key) and closes
            // it over the interface method's return type, so the response comes back as the type
            // the picture service method declares; args[0] is that request.
            MethodInfo execute = typeof(DefaultTopClient).GetMethods()
                .Single(m => m.Name == "Execute" && m.GetParameters().Length == 2)
                .MakeGenericMethod(method.ReturnType);
            return execute.Invoke(client, new object[] { args[0], SessionKey });
        }

        /// <summary>
        /// Wraps the delegate in an AnswerProxy for T and returns its transparent proxy cast to T;
        /// the lambdas above receive each call as the method name, its MethodInfo and its
        /// arguments.
        /// </summary>
        private static T Answer<T>(Func<string, MethodInfo, object[], object> answer)
        {
            return (T)new AnswerProxy(typeof(T), answer).GetTransparentProxy();
        }

        /// <summary>
        /// Item pages in gb2312: "off" is delisted, "gone" deleted, anything else on sale.
        /// </summary>
        private sealed class PageServer : IDisposable
        {
            private readonly HttpListener listener = new HttpListener();
            public string Url { get; private set; }

            public PageServer()
            {
                // Binding to port 0 lets the operating system choose a free port; the probe is
                // stopped so that HttpListener can take the same port.
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Url = "http://127.0.0.1:" + port + "/";
                listener.Prefixes.Add(Url);
                listener.Start();
                // A background thread does not keep the test process alive.
                new Thread(Serve) { IsBackground = true }.Start();
            }

            private void Serve()
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    // Once Dispose closes the listener, GetContext throws and the serving thread
                    // ends.
                    try { context = listener.GetContext(); } catch (Exception) { return; }
                    string path = context.Request.Url.AbsolutePath;
                    // The page body depends only on how the path ends: "off" gives the delisted
                    // notice, "gone" the deleted notice, and anything else a normal item title.
                    string body = path.EndsWith("off") ? "<div class=\"error-notice-hd\">此宝贝已下架，去看看其他宝贝吧</div>"
                        : path.EndsWith("gone") ? "<p class=\"tb-hint\">很抱歉，该商品已删除</p>"
                        : "<div class=\"tb-detail-hd\"><h1>纯棉T恤</h1></div>";
                    // Encoding the body in gb2312 and declaring that charset in the header means
                    // the presenter has to decode the page correctly before it can match the
                    // Chinese notices.
                    byte[] data = Encoding.GetEncoding("gb2312").GetBytes("<html><body>" + body + "</body></html>");
                    context.Response.ContentType = "text/html; charset=gb2312";
                    context.Response.OutputStream.Write(data, 0, data.Length);
                    context.Response.Close();
                }
            }

            public void Dispose()
            {
                // Close stops the listener, which in turn ends the Serve loop.
                listener.Close();
            }
        }
    }
}
