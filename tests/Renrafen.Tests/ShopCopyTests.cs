/*
 * Runs the ShopCopy tool's steps from start to finish without the program's shell, inside a temp
 * folder that holds a TOP store and a SQLite database built from the tool's own update script. The
 * constructor initialises ToolInfo and CommonData under a test tool code and fills ToolServer's
 * Taobao, config, base and product slots with proxies built by Answer, whose results come from
 * lambdas. Taobao requests go to DefaultTopClient while TopStore.Folder points at the temp store.
 * The container holds only the ShopCopy, CommOperate, export and ItemFission registers. The
 * downloads and the export are awaited by polling with Wait, and Dispose resets every static that
 * was set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ShopCopy.Common;
using Renrafen.Tool.ShopCopy.IPresenter;
using Renrafen.Tool.ShopCopy.IView;
using Renrafen.Tool.ShopCopy.Presenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Top.Api;
using Xunit;
using CommOperateRegister = Renrafen.Tool.ComModule.CommOperate.Register;
using ShopCopyRegister = Renrafen.Tool.ShopCopy.Register;

namespace Renrafen.Tests
{
    /// <summary>
    /// The ShopCopy tool (005, 023, 025, 047, 050, 122, 215, 216) through its own Register classes and
    /// CommOperate's: a Taobao seller's shop in the TOP stand-in is chosen as the source, its items are
    /// listed, the chosen ones are downloaded into the tool's item tables and exported through the shared steps.
    /// </summary>
    public class ShopCopyTests : IDisposable
    {
        /// <summary>
        /// One code shared by ToolInfo, CommonData, the services' ToolCode and the pic folder that
        /// Dispose deletes.
        /// </summary>
        private const string ToolCode = "SHOPCOPYTEST";
        private readonly string folder = Path.Combine(Path.GetTempPath(), "shopcopy-" + Guid.NewGuid().ToString("N"));
        private readonly string store;
        private readonly string db;
        /// <summary>
        /// Tool view the steps place their pages on; the tests look for step views among its
        /// Controls.
        /// </summary>
        private readonly Host host = new Host();

        /// <summary>
        /// Has no base data to update, does nothing on open, and never cancels a close.
        /// </summary>
        private class Host : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
            {
                needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            }

            public override void OpenTool()
            {
            }

            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms)
            {
                cancelClose = false;
            }
        }

        public ShopCopyTests()
        {
            store = Path.Combine(folder, "TopStore");
            // PutStoreItem writes one JSON file per item into the items folder.
            Directory.CreateDirectory(Path.Combine(store, "items"));
            // carol is the only seller in the store, so any other nick, such as the one the
            // refusal test uses, matches no seller.
            File.WriteAllText(Path.Combine(store, "sellers.json"), new JArray(new JObject
            {
                ["nick"] = "carol", ["user_id"] = 3001, ["type"] = "C", ["sessions"] = new JArray("carol-session"),
                ["shop"] = new JObject { ["sid"] = 88, ["cid"] = 1, ["title"] = "carol的店" }
            }).ToString());
            TopStore.Folder = store;

            db = Path.Combine(folder, "tool.db");
            XmlDocument xml = new XmlDocument();
            // Each sql node of the tool's update script runs as its own statement, and an error in
            // one is ignored so that the rest still run.
            xml.LoadXml(Renrafen.Tool.ShopCopy.DbEntity.UpdateDbSql.GetUpdateSql());
            Session session = new Session(DbTypeEnum.Sqlite, db);
            foreach (XmlNode sql in xml.SelectNodes("root/version/sql"))
            {
                try { session.ExecuteNonQuery(sql.InnerText); } catch (Exception) { }
            }
            // Set first, so the host already carries the test tool code when it is handed to
            // ToolInfo.
            host.Code = ToolCode;
            ToolInfo.Intial(host, db, new ShopCopyOperate());
            CommonData.Initial(ToolCode);
            CurrentLoginUser.UserName = "bob";

            // the program's start makes InvokeLabel on the UI thread
            ToolServer.Initial(null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
            // IAPITaobao calls go to Top with the proxied method and its first argument, the
            // request; its Item getter returns a second proxy that does the same for item calls.
            ToolServer.Taobao = Answer<IAPITaobao>((name, method, args) =>
                name == "get_Item" ? Answer<IAPITaobaoItem>((n, m, a) => Top(m, a[0])) : Top(method, args[0]));
            // Config reads that take four arguments are answered with their fourth argument; every
            // other call gets null.
            ToolServer.ConfigData = Answer<IConfigData>((name, method, args) => args.Length == 4 ? args[3] : null);
            ToolServer.BaseData = Answer<IBaseData>((name, method, args) => null);
            // the Taobao category 连衣裙 with its sell properties 颜色/尺码, as the sign-in and the vendor's data give them
            Sys_sysSort dress = new Sys_sysSort { Id = 2, Sysid = 1, Name = "连衣裙", Path = "1,2", Keys = "50010850" };
            List<Sys_sysProperty> properties = new List<Sys_sysProperty> { new Sys_sysProperty { Id = 1, Name = "颜色", Issellpro = true }, new Sys_sysProperty { Id = 2, Name = "尺码", Issellpro = true } };
            Sys_sysPropertyValue[] values = { new Sys_sysPropertyValue { Id = 1, Propertyid = 1, Name = "红色", Value = "1627207:28326" },
                new Sys_sysPropertyValue { Id = 2, Propertyid = 1, Name = "黑色", Value = "1627207:28341" }, new Sys_sysPropertyValue { Id = 3, Propertyid = 2, Name = "M", Value = "20509:28315" } };
            // Sort lookups return the dress category, the property lookup returns both sell
            // properties, value lists are filtered by property id, and GetPropertyValueById finds
            // a value by its id; any other name makes the FirstOrDefault predicate false, so that
            // call gets null.
            ToolServer.ProductData = Answer<IProductData>((name, method, args) => name == "GetSortBySysIdAndKeys" || name == "GetSortById" ? dress
                : name == "GetPropertyBySortId" ? properties : name == "GetPropertyValuesByPropertyId" ? values.Where(v => v.Propertyid == (int)args[0]).ToList()
                : (object)values.FirstOrDefault(v => name == "GetPropertyValueById" && v.Id == (int)args[0]));
            // Only these registers are loaded, so everything the tests resolve comes from the
            // tool, CommOperate, export or ItemFission.
            ObjectGetter.Initial(new IRegisterBase[]
            {
                new CommOperateRegister.DaoRegister(), new CommOperateRegister.ServiceRegister(),
                new CommOperateRegister.PresenterRegister(), new CommOperateRegister.ViewRegister(),
                new ShopCopyRegister.DaoRegister(), new ShopCopyRegister.ServiceRegister(),
                new ShopCopyRegister.PresenterRegister(), new ShopCopyRegister.ViewRegister(),
                new Renrafen.Tool.ComModule.Export.Presenter.DaoRegister(), new Renrafen.Tool.ComModule.Export.Presenter.ServiceRegister(),
                new Renrafen.Tool.ItemFission.Register.DaoRegister(), new Renrafen.Tool.ItemFission.Register.ServiceRegister()
            });
        }

        /// <summary>
        /// Resets ToolServer's slots, the invokeLabel field and the TOP store folder for later
        /// tests in the process; an IOException in either folder delete is ignored.
        /// </summary>
        public void Dispose()
        {
            TopStore.Folder = null;
            ToolServer.Taobao = null;
            ToolServer.ConfigData = null;
            ToolServer.ProductData = null;
            ToolServer.BaseData = null;
            typeof(ToolServer).GetField("invokeLabel", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            host.Dispose();
            try { Directory.Delete(folder, true); } catch (IOException) { }
            // Downloaded pictures are kept under pic/<tool code> in the application directory,
            // outside the temp folder.
            try { Directory.Delete(Path.Combine(AppConfig.CurrentDomainDirectory, "pic", ToolCode), true); } catch (IOException) { }
        }

        /// <summary>
        /// The job: the source shop's items are listed on the item page, and only the chosen one is
        /// downloaded, with its price, picture (kept locally), description, condition and location.
        /// </summary>
        [Fact]
        public void ChosenItemsOfTheSourceShopAreDownloaded()
        {
            // Two items at different prices, of which only 5002 is chosen below.
            PutStoreItem(5001, "羊毛围巾", "59.00");
            PutStoreItem(5002, "真丝睡衣", "199.00");

            ObjectGetter.GetPresenter<IChooseSourcesShopPresenter>().Start();
            Assert.Single(host.Controls.OfType<IChooseSourcesShopView>());
            // The call with 1 and the nick carol moves the host to the item step, and the source
            // shop's items are listed in the wait-download table.
            ObjectGetter.GetPresenter<IChooseSourcesShopPresenter>().OnNextStep(1, "carol");

            Assert.Single(host.Controls.OfType<IChooseItemView>());
            IList<Sp_waitDownloadItem> listed = ObjectGetter.GetService<Renrafen.Tool.ShopCopy.IService.ISpItemListService>().GetWaitDownLoadList();
            Assert.Equal(new[] { "5001", "5002" }, listed.Select(i => i.Onlinekey).OrderBy(k => k));

            // Only 5002 is passed on; the test then polls until its wait-download row reaches
            // downloadstate 1.
            ObjectGetter.GetPresenter<IChooseItemPresenter>().OnNextStep(listed.Where(i => i.Onlinekey == "5002").ToList());
            // A second session on the tool's SQLite file reads what the tool wrote.
            Session session = new Session(DbTypeEnum.Sqlite, db);
            Wait(() => session.GetEntityListByWhere<Sp_waitDownloadItem>("downloadstate=1").Count == 1);
            // the page's 下一步 opens when the download has ended
            Control page = (Control)host.Controls.OfType<IDownloadDetailsView>().Single();
            Wait(() => page.Controls.OfType<Control>().Any(c => c.Text == "下一步" && c.Enabled));

            // Single also shows that 5001 was not downloaded.
            Sp_item item = session.GetEntityListByWhere<Sp_item>(null).Single();
            Assert.Equal("真丝睡衣", item.Name);
            Assert.Equal(199m, item.Price);
            // The item's stuff_status and its location's state and city come through as these
            // three columns.
            Assert.Equal(new[] { "6", "广东", "深圳" }, new[] { item.Neworold, item.Province, item.City });
            Sp_pictures picture = session.GetEntityListByWhere<Sp_pictures>("itemid={0}", item.Id).Single();
            // The picture keeps its source URL, the file URI of the jpg that PutStoreItem wrote,
            // and a local copy whose path is relative to the application directory.
            Assert.Equal(new Uri(Path.Combine(folder, "5002.jpg")).AbsoluteUri, picture.Url);
            Assert.True(File.Exists(Path.Combine(AppConfig.CurrentDomainDirectory, picture.Localpath)));
            Assert.Equal("<p>真丝睡衣</p>", session.GetEntityListByWhere<Sp_itemContent>("itemid={0}", item.Id).Single().Content);
        }

        /// <summary>
        /// The job's export: a copied item keeps its category, props and SKUs, so 导出淘宝数据包 (no shop)
        /// finds it converted on the detail step, and the package holds its 宝贝属性 and 销售属性组合.
        /// </summary>
        [Fact]
        public void ACopiedItemIsExportedToATaobaoPackageWithItsPropsAndSkus()
        {
            // Every pair in props and in the SKUs' properties is one of the three property values
            // that ToolServer.ProductData answers with.
            PutStoreItem(5001, "碎花连衣裙", "99.00", new JObject
            {
                ["props"] = "1627207:28326;1627207:28341;20509:28315",
                ["skus"] = new JArray(new JObject { ["sku_id"] = 1, ["properties"] = "1627207:28326;20509:28315", ["quantity"] = 3, ["price"] = "99.00", ["outer_id"] = "D-R-M" },
                    new JObject { ["sku_id"] = 2, ["properties"] = "1627207:28341;20509:28315", ["quantity"] = 4, ["price"] = "109.00", ["outer_id"] = "D-B-M" })
            });
            ObjectGetter.GetPresenter<IChooseSourcesShopPresenter>().Start();
            ObjectGetter.GetPresenter<IChooseSourcesShopPresenter>().OnNextStep(1, "carol");
            // Downloads every listed item, which here is only 5001.
            ObjectGetter.GetPresenter<IChooseItemPresenter>().OnNextStep(ObjectGetter.GetService<Renrafen.Tool.ShopCopy.IService.ISpItemListService>().GetWaitDownLoadList());
            Session session = new Session(DbTypeEnum.Sqlite, db);
            Wait(() => session.GetEntityListByWhere<Sp_waitDownloadItem>("downloadstate=1").Count == 1);

            // the shop step's 导出淘宝数据包 (no shop): the detail step opens with the items found converted
            Renrafen.Tool.ComModule.CommOperate.IService.ICommonService common = ObjectGetter.GetService<Renrafen.Tool.ComModule.CommOperate.IService.ICommonService>();
            // ToolCode is set on the shared services so that they work on this tool's tables.
            common.ToolCode = ToolCode;
            bool converted;
            List<int> itemIds;
            // Both out values are checked: converted must be true, and itemIds must hold exactly
            // the one downloaded item.
            common.AddTransferRecord(1, 0, out converted, out itemIds);
            Assert.True(converted);
            Assert.Single(itemIds);
            Renrafen.Tool.ComModule.Export.IService.IExportPackageService export = ObjectGetter.GetService<Renrafen.Tool.ComModule.Export.IService.IExportPackageService>();
            export.ToolCode = ToolCode;
            ManualResetEvent done = new ManualResetEvent(false);
            // The completion event only sets a handle, and Wait polls that handle with a zero
            // timeout so messages keep being pumped.
            export.IExportCompleted += (success, failure) => done.Set();
            string package = Path.Combine(folder, "tb.csv");
            export.StartExport(Renrafen.Tool.ComModule.Export.ViewEntity.SysEnum.Taobao, itemIds, package, Path.Combine(folder, "tb"), true);
            Wait(() => done.WaitOne(0));
            string[] lines = File.ReadAllLines(package);
            // The third line holds tab-separated column titles and the fourth the item, so each
            // column is found by its title; the props keep their source order with a trailing
            // semicolon, and each SKU becomes price:quantity:outer_id:properties followed by a
            // semicolon.
            string[] titles = lines[2].Split('\t'), row = lines[3].Split('\t');
            Assert.Equal("1627207:28326;1627207:28341;20509:28315;", row[Array.IndexOf(titles, "宝贝属性")]);
            Assert.Equal("99.00:3:D-R-M:1627207:28326;20509:28315;109.00:4:D-B-M:1627207:28341;20509:28315;", row[Array.IndexOf(titles, "销售属性组合")]);
        }

        /// <summary>
        /// The rule it rests on: an account that is no Taobao seller is refused on the first page.
        /// </summary>
        [Fact]
        public void AnUnknownSourceShopIsRefused()
        {
            // Start runs first so that the real first-step view is on the host; that view is kept
            // to check later that it is still there.
            ObjectGetter.GetPresenter<IChooseSourcesShopPresenter>().Start();
            IChooseSourcesShopView view = host.Controls.OfType<IChooseSourcesShopView>().Single();
            string message = null;
            // A view that records what ShowMessage receives and answers every call with null.
            IChooseSourcesShopView recording = Answer<IChooseSourcesShopView>((name, method, args) =>
            {
                if (name == "ShowMessage") { message = (string)args[0]; }
                return null;
            });
            // The presenter is built by hand from the container's services and the recording view,
            // so that its message can be read; the nick nobody matches no seller in the store.
            new ChooseSourcesShopPresenter(ObjectGetter.GetService<Renrafen.Tool.ShopCopy.IService.IChooseSourcesShopService>(),
                ObjectGetter.GetService<Renrafen.Tool.ShopCopy.IService.IShopCopyCommonService>(), recording,
                ObjectGetter.GetService<Renrafen.Tool.ComModule.CommOperate.IService.ISpItemService>(),
                ObjectGetter.GetService<Renrafen.Tool.ComModule.CommOperate.IService.ISpWaitDownloadItemService>()).OnNextStep(1, "nobody");

            Assert.Equal("淘宝店铺账号无效", message);
            // The host still shows the same first-step view, so the refused shop did not move the
            // tool on.
            Assert.Same(view, host.Controls.OfType<IChooseSourcesShopView>().Single());
        }

        /// <summary>
        /// Writes a picture file and the item's JSON into the store; the item's pic_url is that
        /// file's URI, and more, when given, is merged over these fields.
        /// </summary>
        private void PutStoreItem(long numIid, string title, string price, JObject more = null)
        {
            File.WriteAllBytes(Path.Combine(folder, numIid + ".jpg"), new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 });
            JObject item = new JObject
            {
                ["num_iid"] = numIid, ["title"] = title, ["nick"] = "carol", ["price"] = price, ["num"] = 3,
                ["cid"] = 50010850, ["approve_status"] = "onsale", ["pic_url"] = new Uri(Path.Combine(folder, numIid + ".jpg")).AbsoluteUri,
                ["desc"] = "<p>" + title + "</p>", ["stuff_status"] = "second",
                ["location"] = new JObject { ["state"] = "广东", ["city"] = "深圳" }
            };
            item.Merge(more);
            File.WriteAllText(Path.Combine(store, "items", numIid + ".json"), item.ToString());
        }

        /// <summary>
        /// Polls every 20 ms and fails with timed out after 30 seconds; DoEvents between checks
        /// lets work posted to this thread's message loop, such as the page updates, run while the
        /// test waits.
        /// </summary>
        private static void Wait(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(30), "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// A call of 144's Taobao services: the request runs on the TOP client.
        /// </summary>
        private static object Top(MethodInfo method, object request)
        {
            // The gateway URL, key and secret are fixed; the one-parameter Execute is made generic
            // on the proxied method's return type, so the response comes back as the type the
            // interface declares.
            DefaultTopClient client = new DefaultTopClient("http://gw.api.taobao.com/router/rest", "key", "secret");
            MethodInfo execute = typeof(DefaultTopClient).GetMethods()
                .Single(m => m.Name == "Execute" && m.GetParameters().Length == 1)
                .MakeGenericMethod(method.ReturnType);
            return execute.Invoke(client, new object[] { request });
        }

        /// <summary>
        /// Casts AnswerProxy's transparent proxy to T; the lambdas in this file receive the member
        /// name, its MethodInfo and the arguments of each call, and their result is the call's
        /// result.
        /// </summary>
        private static T Answer<T>(Func<string, MethodInfo, object[], object> answer)
        {
            return (T)new AnswerProxy(typeof(T), answer).GetTransparentProxy();
        }
    }
}
