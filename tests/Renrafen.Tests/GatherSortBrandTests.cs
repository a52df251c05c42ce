using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Windows.Forms;
using Autofac;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.GatherSortBrand.Common;
using Renrafen.Tool.GatherSortBrand.IService;
using Renrafen.Tool.GatherSortBrand.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// GatherSortBrand (067, 077, 080, 082, 102, 103, 166-168): brand words of the chosen Taobao
    /// categories, taken from the synced category properties, through the tool's Register classes.
    /// </summary>
    public class GatherSortBrandTests : IDisposable
    {
        private const string ToolCode = "GATHERSORTBRANDTEST";
        private readonly string folder = Path.Combine(Path.GetTempPath(), "gathersortbrand-" + Guid.NewGuid().ToString("N"));
        private readonly string db;

        public GatherSortBrandTests()
        {
            Directory.CreateDirectory(folder);
            db = Path.Combine(folder, "tool.db");
            CurrentLoginUser.UserName = "tester";
            ObjectGetter.Initial(new IRegisterBase[]
            {
                new Renrafen.Tool.GatherSortBrand.Register.DaoRegister(), new Renrafen.Tool.GatherSortBrand.Register.ServiceRegister(),
                new Renrafen.Tool.GatherSortBrand.Register.PresenterRegister(), new Renrafen.Tool.GatherSortBrand.Register.ViewRegister(),
                new Renrafen.Tool.ComModule.CommOperate.Register.DaoRegister(), new Renrafen.Tool.ComModule.CommOperate.Register.ServiceRegister()
            });
        }

        public void Dispose()
        {
            // The toolbox sets these once at start; other tests run without them.
            typeof(ToolServer).GetField("invokeLabel", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            ToolServer.ProductData = null;
            ToolServer.ConfigData = null;
            ToolServer.RenrafenData = null;
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        /// <summary>
        /// The job: open the tool, find the categories, gather; each category's brand words
        /// (the values of its Taobao 品牌 property, once each) are stored and listed.
        /// </summary>
        [Fact]
        public void GatheredBrandWordsOfFoundCategoriesAreListed()
        {
            // The toolbox's start: services and the UI-thread label the gather threads report to.
            ToolServer.Initial(null, Fake<IProductData>(new Dictionary<string, Func<object[], object>>
                {
                    { "GetSortDtBySysId", a => Sorts() },
                    { "GetPropertyBySortId", a => new List<Sys_sysProperty>
                        {
                            new Sys_sysProperty { Id = (int)a[0] * 10 + 1, Name = "材质", Valuetype = 0, Sysid = 1 },
                            new Sys_sysProperty { Id = (int)a[0] * 10, Name = "品牌", Valuetype = 0, Sysid = 1 }
                        } },
                    { "GetPropertyValuesByPropertyId", a => (int)a[0] == 110
                        ? Values("耐克", "阿迪达斯", "耐克") : (int)a[0] == 120 ? Values("李宁") : Values("纯棉") }
                }), null, Fake<IConfigData>(new Dictionary<string, Func<object[], object>>
                {
                    { "GetUserConfig", a => (string)a[2] == "Agree" ? "true" : a[3] },
                    { "SetUserConfig", a => null }
                }), null, null, null, null, Fake<IRenrafenData>(new Dictionary<string, Func<object[], object>>
                {
                    { "ServiceIsOrder", a => true }
                }), null, null, null, null, null, null, null, null);

            using (Form form = new Form())
            {
                ToolView toolView = new ToolView { Code = ToolCode, Caption = "类目品牌词挖掘", Dock = DockStyle.Fill };
                form.Controls.Add(toolView);
                form.Show();
                // What ToolPresenter.OnInitialTool does, with a database of the test's own.
                ToolInfo.Intial(toolView, db, new SnatchOperate());
                CommonData.Initial(ToolCode);

                toolView.OpenTool();

                MainGatherSortBrandView view = Assert.IsType<MainGatherSortBrandView>(toolView.GetCurrentDisplayView());
                view.Controls.Find("txtSearch", true)[0].Text = "鞋";
                ((Button)view.Controls.Find("btnSearch", true)[0]).PerformClick();
                Button gather = (Button)view.Controls.Find("btnGather", true)[0];
                gather.PerformClick();
                ListView brands = (ListView)view.Controls.Find("lvBrand", true)[0];
                Stopwatch watch = Stopwatch.StartNew();
                while ((brands.Items.Count < 2 || !gather.Enabled) && watch.Elapsed < TimeSpan.FromSeconds(30))
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                // The gather thread ends right after its completion report (it still reads InvokeLabel).
                watch.Restart();
                while (watch.Elapsed < TimeSpan.FromMilliseconds(500))
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }

                // The categories are gathered on parallel threads, so the rows come in either order.
                Dictionary<string, string> listed = new Dictionary<string, string>();
                foreach (ListViewItem item in brands.Items)
                {
                    listed.Add(item.Text, item.SubItems[1].Text);
                }
                Assert.Equal(new Dictionary<string, string> { { "运动鞋>跑步鞋", "耐克,阿迪达斯" }, { "运动鞋>篮球鞋", "李宁" } }, listed);
            }
        }

        /// <summary>
        /// Choosing 重新开始 on the last-work page opens the gather page without the brand words
        /// gathered before.
        /// </summary>
        [Fact]
        public void RestartingOpensTheGatherPageWithoutTheEarlierBrandWords()
        {
            ToolServer.Initial(null, Fake<IProductData>(new Dictionary<string, Func<object[], object>>
                {
                    { "GetSortDtBySysId", a => Sorts() }
                }), null, Fake<IConfigData>(new Dictionary<string, Func<object[], object>>
                {
                    { "GetUserConfig", a => a[3] }
                }), null, null, null, null, null, null, null, null, null, null, null, null, null);

            using (Form form = new Form())
            {
                ToolView toolView = new ToolView { Code = ToolCode, Caption = "类目品牌词挖掘", Dock = DockStyle.Fill };
                form.Controls.Add(toolView);
                form.Show();
                ToolInfo.Intial(toolView, db, new SnatchOperate());
                CommonData.Initial(ToolCode);
                // a brand word gathered in the earlier work
                new Renrafen.DataUtil.Session(Renrafen.CommonUtil.DbTypeEnum.Sqlite, db).Insert(new Renrafen.Tool.ComModule.DbEntity.Sp_itemContent { Itemid = 1001, Uploadfailmsg = "11", Content = "耐克" });

                ObjectGetter.GetPresenter<Renrafen.Tool.GatherSortBrand.IPresenter.ILastOpePresenter>().Start();
                LastOpeView lastOpeView = Assert.IsType<LastOpeView>(toolView.GetCurrentDisplayView());
                ((Button)lastOpeView.Controls.Find("btnRestart", true)[0]).PerformClick();

                MainGatherSortBrandView view = Assert.IsType<MainGatherSortBrandView>(toolView.GetCurrentDisplayView());
                Assert.Empty(((ListView)view.Controls.Find("lvBrand", true)[0]).Items);
            }
        }

        /// <summary>
        /// The rule of the category search: name or path holds the text, wildcards in it match
        /// only themselves, and a top-level category without a path is left out.
        /// </summary>
        [Fact]
        public void CategorySearchMatchesTheTextLiterallyBelowTheTopLevel()
        {
            IGSBService service = ObjectGetter.GetService<IGSBService>();

            Assert.Equal(new Dictionary<int, int> { { 11, 1 }, { 12, 1 } }, service.GetUserNewGatherSortLst(Sorts(), "鞋"));
            Assert.Equal(new Dictionary<int, int> { { 21, 2 } }, service.GetUserNewGatherSortLst(Sorts(), "100%"));
        }

        private static DataTable Sorts()
        {
            DataTable table = new DataTable();
            foreach (string column in new[] { "id", "keys", "name", "parentKey", "parentId", "levels", "path" })
            {
                table.Columns.Add(column, column == "id" || column == "parentId" || column == "levels" ? typeof(int) : typeof(string));
            }
            table.Rows.Add(1, "1", "鞋", "0", 0, 1, "");
            table.Rows.Add(11, "11", "跑步鞋", "1", 1, 2, "运动鞋>跑步鞋");
            table.Rows.Add(12, "12", "篮球鞋", "1", 1, 2, "运动鞋>篮球鞋");
            table.Rows.Add(2, "2", "服装", "0", 0, 1, "服装");
            table.Rows.Add(21, "21", "100%纯棉", "2", 2, 2, "服装>100%纯棉");
            table.Rows.Add(22, "22", "1000支纯棉", "2", 2, 2, "服装>1000支纯棉");
            return table;
        }

        private static List<Sys_sysPropertyValue> Values(params string[] names)
        {
            List<Sys_sysPropertyValue> values = new List<Sys_sysPropertyValue>();
            foreach (string name in names)
            {
                values.Add(new Sys_sysPropertyValue { Name = name });
            }
            return values;
        }

        private static T Fake<T>(Dictionary<string, Func<object[], object>> answers)
        {
            return Renrafen.Tests.Fake<T>.Create(answers);
        }
    }

    /// <summary>
    /// GatherSortBrand's base data through the toolbox's own registrations: the kind of base data the
    /// tool asks for brings the Taobao categories from the maker's server stand-in (NetShop, its data
    /// files of stubs/VendorServer/data/netshop), and a category's properties come on first use.
    /// </summary>
    public class GatherSortBrandBaseDataTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "gathersortbrand-data-" + Guid.NewGuid().ToString("N"));
        private readonly Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(Renrafen.CommonUtil.AppConfig.DbType, Renrafen.CommonUtil.AppConfig.SqlServerCe_Conn);
        private readonly Process server;

        public GatherSortBrandBaseDataTests()
        {
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "stubs", "VendorServer", "data", "netshop");
            Directory.CreateDirectory(Path.Combine(folder, "netshop"));
            foreach (string file in Directory.GetFiles(data, "*.json"))
            {
                File.Copy(file, Path.Combine(folder, "netshop", Path.GetFileName(file)));
            }
            File.WriteAllText(Path.Combine(folder, "sessions.json"), "[{\"Sequence\":\"GSBDATA\",\"UserName\":\"alice\"}]");
            int port;
            server = StandIns.Start("VendorServer", out port, folder);
            Renrafen.ApiClient.NetShop.NetShopService.Domain = "http://127.0.0.1:" + port + "/netshopservice";
            CurrentLoginUser.Sequence = "GSBDATA";
            CleanUp();
        }

        public void Dispose()
        {
            CleanUp();
            typeof(ToolServer).GetField("invokeLabel", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            ToolServer.ProductData = null;
            ToolServer.ConfigData = null;
            Renrafen.ApiClient.NetShop.NetShopService.Domain = null;
            if (!server.HasExited)
            {
                server.Kill();
            }
            server.Dispose();
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        private void CleanUp()
        {
            session.ExecuteNonQuery("delete from sys_sysSort where id between 1 and 5");
            session.ExecuteNonQuery("delete from sys_sysProperty where id between 1 and 3");
            session.ExecuteNonQuery("delete from sys_sysPropertyValue where propertyid between 1 and 3");
            session.ExecuteNonQuery("delete from sys_downloadPropertyInfo where sortId between 1 and 5");
            session.ExecuteNonQuery("delete from sys_dataUpdateInfo where tableName in ('sys_sysSort', 'sys_prdSortRel')");
        }

        /// <summary>
        /// The job's data: opening the tool updates the kind of base data it asks for, which brings the
        /// categories with the columns the tool reads; the found category's 品牌 property and its
        /// values are the brand words the tool gathers.
        /// </summary>
        [Fact]
        public void TheCategoriesTheToolAsksForAreSyncedWithTheirBrandProperty()
        {
            ObjectGetter.Initial(Renrafen.Program.GetRegisters());
            ToolServer.Initial(null, ObjectGetter.Container.Resolve<IProductData>(), null, ObjectGetter.Container.Resolve<IConfigData>(),
                null, null, null, null, null, null, null, null, null, null, null, null, null);
            App.ToolBase.Update.IToolBaseDataService sync = ObjectGetter.GetService<App.ToolBase.Update.IToolBaseDataService>();
            bool finished = false;
            sync.ToolBaseDataProgressFinish += (success, message) => finished = true;
            // the kind of base data GatherSortBrand's ToolPresenter asks for when the tool opens
            sync.StartUpdate(new List<ToolBaseDataTypeEnum> { ToolBaseDataTypeEnum.SzgMeasure });
            Stopwatch watch = Stopwatch.StartNew();
            while (!finished && watch.Elapsed < TimeSpan.FromSeconds(30))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }

            IGSBService gsb = ObjectGetter.GetService<IGSBService>();
            Assert.Equal(new Dictionary<int, int> { { 4, 0 }, { 5, 4 } }, gsb.GetUserNewGatherSortLst(gsb.GetSortDataTable(), "手机"));
            Sys_sysProperty brand = Assert.Single(ToolServer.ProductData.GetPropertyBySortId(5));
            Assert.Equal(new object[] { "品牌", 0, 1 }, new object[] { brand.Name, brand.Valuetype, brand.Sysid });
            Assert.Equal("示例品牌", Assert.Single(ToolServer.ProductData.GetPropertyValuesByPropertyId(brand.Id)).Name);
        }

        /// <summary>
        /// The rows of a base-data reply, as the category sync parses them: a reply that ends with the
        /// record separator brings no empty row.
        /// </summary>
        [Fact]
        public void ABaseDataReplyEndingWithTheRecordSeparatorGivesOnlyItsRows()
        {
            IList<Renrafen.CommonUtil.BaseEntity> rows = new List<Renrafen.CommonUtil.BaseEntity>();
            Renrafen.ToolBox.Business.Service.CommonUpdateDataService.OperateUpdateData("sys_sysSort", new[] { "id", "name" }, "4|鞋;5|手机;", ref rows);

            Assert.Equal(new[] { "鞋", "手机" }, rows.Select(r => ((Sys_sysSort)r).Name));
        }

        /// <summary>
        /// The server answers a property's 是否销售属性 as the text True/False: the category's 颜色 and
        /// 尺码 read back as its sell properties (the item editor's 销售属性 tab).
        /// </summary>
        [Fact]
        public void TheSellPropertiesOfACategoryReadBackAsSuch()
        {
            ObjectGetter.Initial(Renrafen.Program.GetRegisters());
            ToolServer.Initial(null, ObjectGetter.Container.Resolve<IProductData>(), null, ObjectGetter.Container.Resolve<IConfigData>(),
                null, null, null, null, null, null, null, null, null, null, null, null, null);

            IList<Sys_sysProperty> sell = ToolServer.ProductData.GetSellPropertyBySortId(2);

            Assert.Equal(new[] { "颜色", "尺码" }, sell.Select(p => p.Name));
        }
    }
}
