using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ItemFission.Common;
using Renrafen.Tool.ItemFission.IService;
using Renrafen.Tool.ItemFission.Register;
using Renrafen.Tool.ItemFission.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Top.Api;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// The ItemFission tool (013, 015, 059, 066, 104, 105, 188-190) through its own Register classes: an
    /// item of a 淘宝助理5 row is fissioned by brand into a new 淘宝助理5 package. ToolServer's base,
    /// product and settings services are 144's: answered here with nothing (no platform data).
    /// </summary>
    public class ItemFissionTests : IDisposable
    {
        private const string ToolCode = "ITEMFISSIONTEST";
        private readonly string folder = Path.Combine(Path.GetTempPath(), "itemfission-" + Guid.NewGuid().ToString("N"));
        private readonly string package;

        public ItemFissionTests()
        {
            Directory.CreateDirectory(folder);
            package = Path.Combine(folder, "fission.csv");
            ToolServer.SetDdConnString(ToolCode, Path.Combine(folder, "tool.db"));
            CommonData.Initial(ToolCode);
            CurrentLoginUser.UserName = "carol";
            // No UI thread here: a label left by another test's ToolServer.Initial would take the export's events.
            typeof(ToolServer).GetField("invokeLabel", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            ToolServer.BaseData = Answer<IBaseData>(Nothing);
            ToolServer.ProductData = Answer<IProductData>(Nothing);
            ToolServer.ConfigData = Answer<IConfigData>((name, method, args) => args.Length == 4 ? args[3] : null);
            ObjectGetter.Initial(new IRegisterBase[] { new DaoRegister(), new ServiceRegister() });
        }

        public void Dispose()
        {
            ToolServer.BaseData = null;
            ToolServer.ProductData = null;
            ToolServer.ConfigData = null;
            ToolServer.Taobao = null;
            TopStore.Folder = null;
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        [Fact]
        public void EachBrandMakesAnItemOfThePackageTitledWithIt()
        {
            AddItem("纯棉T恤 男款");
            SaveBrands("优衣库", "海澜之家");

            List<Dictionary<string, string>> rows = Export(2);

            Assert.Equal(new[] { "优衣库 纯棉T恤 男款", "海澜之家 纯棉T恤 男款" }, rows.Select(r => r["宝贝名称"]));
            Assert.Equal(new[] { "优衣库", "海澜之家" }, rows.Select(r => r["用户输入名-值对"]));
            Assert.All(rows, r => Assert.Equal("59.00", r["宝贝价格"]));
        }

        [Fact]
        public void TheItemsOwnBrandPropertyGivesWayToTheNewBrand()
        {
            int itemId = AddItem("耐克 运动鞋");
            ObjectGetter.GetDao<Renrafen.Tool.ItemFission.IDao.ISpeedUploadDao>().SaveProList(new List<Sp_property>
            {
                new Sp_property { Itemid = itemId, Sysid = 1, Propertyid = 1, Name = "品牌", Value = "20000:3275069" },
                new Sp_property { Itemid = itemId, Sysid = 1, Propertyid = 2, Name = "颜色", Value = "1627207:28341" }
            });
            SaveBrands("李宁");

            Dictionary<string, string> row = Export(1).Single();

            Assert.Equal("1627207:28341;", row["宝贝属性"]);
            Assert.Equal("20000", row["用户输入ID串"]);
        }

        /// <summary>
        /// An item taken by address keeps the TOP item's description, province and city in the package.
        /// </summary>
        [Fact]
        public void AnItemTakenByAddressKeepsItsDescriptionAndLocation()
        {
            TopStore.Folder = Path.Combine(folder, "TopStore");
            Directory.CreateDirectory(Path.Combine(TopStore.Folder, "items"));
            File.WriteAllText(Path.Combine(TopStore.Folder, "items", "6001.json"), new JObject
            {
                ["num_iid"] = 6001, ["title"] = "羊毛围巾", ["nick"] = "bob", ["price"] = "59.00", ["num"] = 3, ["cid"] = 50010850,
                ["desc"] = "<p>羊毛围巾</p>", ["stuff_status"] = "new", ["location"] = new JObject { ["state"] = "浙江", ["city"] = "杭州" }
            }.ToString());
            ToolServer.Taobao = Answer<IAPITaobao>((name, method, args) => Answer<IAPITaobaoItem>((n, m, a) => Top(m, a[0])));
            Assert.True(ObjectGetter.GetService<ISpeedUploadService>().DownloadItem("https://item.taobao.com/item.htm?id=6001") > 0);
            SaveBrands("李宁");

            Dictionary<string, string> row = Export(1).Single();

            Assert.Equal(new[] { "<p>羊毛围巾</p>", "浙江", "杭州" }, new[] { row["宝贝描述"], row["省"], row["城市"] });
        }

        /// <summary>
        /// A package item's main pictures (新图片) are each kept as a picture of the item, in their order.
        /// </summary>
        [Fact]
        public void EveryMainPictureOfAPackageItemIsKept()
        {
            int itemId = AddItem("三图连衣裙");
            string pictures = Path.Combine(folder, "pictures");
            Directory.CreateDirectory(pictures);
            foreach (string name in new[] { "a", "b", "c" })
            {
                using (System.Drawing.Bitmap picture = new System.Drawing.Bitmap(8, 8))
                {
                    picture.Save(Path.Combine(pictures, name + ".tbi"), System.Drawing.Imaging.ImageFormat.Jpeg);
                }
            }

            ObjectGetter.GetService<IImportParseTaobao5Service>().ConvertAndSavePhoto(new Dictionary<string, string> { ["新图片"] = "a:1:0:|;b:1:1:|;c:1:2:|;" },
                itemId, pictures, Path.Combine(folder, "temp"), new Dictionary<string, string>());

            IList<Sp_pictures> saved = new Renrafen.DataUtil.Session(DbTypeEnum.Sqlite, Path.Combine(folder, "tool.db"))
                .GetEntityListByWhere<Sp_pictures>("itemid={0} order by picindex", itemId);
            Assert.Equal(new[] { 0, 1, 2 }, saved.Select(p => p.Picindex));
        }

        /// <summary>
        /// A variant value that is neither in the category's value table nor mapped from a custom
        /// value (here another custom value is mapped) is left out; the variant row is still saved.
        /// </summary>
        [Fact]
        public void AVariantWithAnUnknownValueIsStillSaved()
        {
            int itemId = AddItem("雪纺连衣裙");
            System.Data.DataTable properties = new System.Data.DataTable();
            properties.Columns.Add("id", typeof(int));
            properties.Columns.Add("sortId", typeof(int));
            properties.Columns.Add("keys", typeof(string));
            properties.Columns.Add("parentPropertyValue", typeof(string));
            properties.Columns.Add("valueType", typeof(int));
            properties.Columns.Add("name", typeof(string));
            properties.Columns.Add("parentId", typeof(int));
            properties.Columns.Add("isSellPro", typeof(int));
            properties.Rows.Add(1, 9, "1627207", "", 2, "颜色", 0, 1);
            properties.Rows.Add(2, 9, "20509", "", 2, "尺码", 0, 1);
            System.Data.DataTable values = new System.Data.DataTable();
            values.Columns.Add("id", typeof(int));
            values.Columns.Add("sortId", typeof(int));
            values.Columns.Add("value", typeof(string));
            values.Columns.Add("name", typeof(string));
            values.Columns.Add("propertyId", typeof(int));
            values.Rows.Add(21, 9, "20509:28315", "M", 2);
            ToolServer.ProductData = Answer<IProductData>((name, method, args) =>
                name == "GetSortBySysIdAndKeys" ? new Renrafen.ToolBox.DbEntity.Sys_sysSort { Id = 9 }
                : name == "GetPropertyDtBySortId" ? properties
                : name == "GetPropertyValueDtBySortId" ? values
                : Nothing(name, method, args));

            ObjectGetter.GetService<IImportParseTaobao5Service>().ConvertAndSaveProperty(SysImportEnum.speed, new Dictionary<string, string>
            {
                ["宝贝类目"] = "50010850", ["自定义属性值"] = "1627207:-1001:酒红", ["销售属性组合"] = "12.50:3:A1:20509:28315;1627207:28341;"
            }, itemId, folder);

            Sp_sellProperty saved = new Renrafen.DataUtil.Session(DbTypeEnum.Sqlite, Path.Combine(folder, "tool.db"))
                .GetEntityListByWhere<Sp_sellProperty>("itemid={0}", itemId).Single();
            Assert.Equal("2:21:尺码:M", saved.Sellproinfos);
        }

        /// <summary>
        /// A row without 新图片 after a row with a sales property picture gets no picture for the same value.
        /// </summary>
        [Fact]
        public void ARowWithoutPicturesGetsNoneOfThePreviousRowsPropertyPictures()
        {
            System.Data.DataTable properties = new System.Data.DataTable();
            properties.Columns.Add("id", typeof(int));
            properties.Columns.Add("sortId", typeof(int));
            properties.Columns.Add("keys", typeof(string));
            properties.Columns.Add("parentPropertyValue", typeof(string));
            properties.Columns.Add("valueType", typeof(int));
            properties.Columns.Add("isSellPro", typeof(int));
            properties.Rows.Add(1, 9, "1627207", "", 2, 1);
            System.Data.DataTable values = new System.Data.DataTable();
            values.Columns.Add("sortId", typeof(int));
            values.Columns.Add("value", typeof(string));
            values.Columns.Add("name", typeof(string));
            values.Columns.Add("propertyId", typeof(int));
            values.Rows.Add(9, "1627207:28320", "红色", 1);
            ToolServer.ProductData = Answer<IProductData>((name, method, args) =>
                name == "GetSortBySysIdAndKeys" ? new Renrafen.ToolBox.DbEntity.Sys_sysSort { Id = 9, IsNewSellPro = true }
                : name == "GetPropertyDtBySortId" ? properties
                : name == "GetPropertyValueDtBySortId" ? values
                : Nothing(name, method, args));
            string pictures = Path.Combine(folder, "pictures");
            Directory.CreateDirectory(pictures);
            using (System.Drawing.Bitmap picture = new System.Drawing.Bitmap(8, 8))
            {
                picture.Save(Path.Combine(pictures, "b.tbi"), System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            IImportParseTaobao5Service service = ObjectGetter.GetService<IImportParseTaobao5Service>();
            int[] itemIds = new[] { AddItem("红色连衣裙"), AddItem("红色短裙") };
            foreach (int itemId in itemIds)
            {
                Dictionary<string, string> row = new Dictionary<string, string>
                {
                    ["宝贝类目"] = "50010850", ["宝贝属性"] = "1627207:28320;", ["新图片"] = itemId == itemIds[0] ? "b:2:0:1627207:28320|" : string.Empty
                };
                service.ConvertAndSavePhoto(row, itemId, pictures, Path.Combine(folder, "temp"), new Dictionary<string, string>());
                service.ConvertAndSaveProperty(SysImportEnum.speed, row, itemId, pictures);
            }

            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.Sqlite, Path.Combine(folder, "tool.db"));
            Assert.NotEmpty(session.GetFristEntityByWhere<Sp_property>("itemid={0}", itemIds[0]).PicUrl);
            Assert.True(string.IsNullOrEmpty(session.GetFristEntityByWhere<Sp_property>("itemid={0}", itemIds[1]).PicUrl));
        }

        /// <summary>
        /// One item as the tool imports a 淘宝助理5 row.
        /// </summary>
        private static int AddItem(string title)
        {
            ISpeedUploadService service = ObjectGetter.GetService<ISpeedUploadService>();
            ProductItemImport product = service.ConvertDicToProduct(new Dictionary<string, string>
            {
                ["宝贝名称"] = title, ["宝贝价格"] = "59", ["宝贝数量"] = "10", ["出售方式"] = "1", ["运费承担"] = "1"
            }, string.Empty);
            int itemId;
            Assert.True(service.AddProductAndDesc(product, out itemId));
            return itemId;
        }

        private static void SaveBrands(params string[] brands)
        {
            ISpeedUploadService service = ObjectGetter.GetService<ISpeedUploadService>();
            service.ClearBand();
            service.Save(brands.Select(b => new Sp_shopSort { Shopsort = b }).ToList());
        }

        /// <summary>
        /// Exports the package and reads its rows back by their Chinese titles (third line).
        /// </summary>
        private List<Dictionary<string, string>> Export(int expectedCount)
        {
            IExportPackageService export = ObjectGetter.GetService<IExportPackageService>();
            ManualResetEvent done = new ManualResetEvent(false);
            int count = -1;
            string error = null;
            export.ExportCompleted += (exportCount, errorInfo) => { count = exportCount; error = errorInfo; done.Set(); };
            export.StartExport(package);
            Assert.True(done.WaitOne(TimeSpan.FromSeconds(30)), "timed out");
            Assert.Equal(string.Empty, error);
            Assert.Equal(expectedCount, count);

            List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
            using (StreamReader reader = new StreamReader(package, Encoding.Unicode))
            {
                Assert.Equal("version 1.00", reader.ReadLine());
                reader.ReadLine();
                using (CsvReader csv = new CsvReader(reader, true, '\t'))
                {
                    string[] headers = csv.GetFieldHeaders();
                    while (csv.ReadNextRecord())
                    {
                        rows.Add(headers.Select((h, i) => new { h, v = csv[i] }).ToDictionary(x => x.h, x => x.v));
                    }
                }
            }
            return rows;
        }

        /// <summary>
        /// An empty answer: an empty list or table, else the type's default.
        /// </summary>
        private static object Nothing(string name, MethodInfo method, object[] args)
        {
            Type type = method.ReturnType;
            if (type.IsGenericType && (type.GetGenericTypeDefinition() == typeof(IList<>) || type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                return Activator.CreateInstance(typeof(List<>).MakeGenericType(type.GetGenericArguments()));
            }
            if (type == typeof(System.Data.DataTable))
            {
                return new System.Data.DataTable();
            }
            return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
        }

        /// <summary>
        /// A call of 144's Taobao services: the request runs on the TOP client.
        /// </summary>
        private static object Top(MethodInfo method, object request)
        {
            DefaultTopClient client = new DefaultTopClient("http://gw.api.taobao.com/router/rest", "key", "secret");
            MethodInfo execute = typeof(DefaultTopClient).GetMethods()
                .Single(m => m.Name == "Execute" && m.GetParameters().Length == 1)
                .MakeGenericMethod(method.ReturnType);
            return execute.Invoke(client, new object[] { request });
        }

        private static T Answer<T>(Func<string, MethodInfo, object[], object> answer)
        {
            return (T)new AnswerProxy(typeof(T), answer).GetTransparentProxy();
        }
    }
}
