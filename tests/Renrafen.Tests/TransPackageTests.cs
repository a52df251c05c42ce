using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using System.Threading;
using System.Xml;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Import.IService;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.Tool.TransPackage.Common;
using Renrafen.Tool.TransPackage.DbEntity;
using Renrafen.Tool.TransPackage.IDao;
using Renrafen.Tool.TransPackage.IPresenter;
using Renrafen.Tool.TransPackage.IService;
using Renrafen.Tool.TransPackage.IView;
using Renrafen.Tool.TransPackage.Presenter;
using Renrafen.Tool.TransPackage.Register;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// TransPackage (014, 042, 065, 134, 135, 201-203): converts Taobao or Alibaba CSV packages.
    /// </summary>
    public class TransPackageTests : IDisposable
    {
        private const string ToolCode = "TRANSPACKAGETEST";
        private readonly string folder = Path.Combine(Path.GetTempPath(), "transpackage-" + Guid.NewGuid().ToString("N"));

        public TransPackageTests()
        {
            Directory.CreateDirectory(folder);
            string db = Path.Combine(folder, "tool.db");
            ToolServer.SetDdConnString(ToolCode, db);
            CommonData.Initial(ToolCode);
            CurrentLoginUser.UserName = "seller";
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(UpdateDbSql.GetUpdateSql());
            Session session = new Session(DbTypeEnum.Sqlite, db);
            foreach (XmlNode sql in xml.SelectNodes("root/version/sql"))
            {
                session.ExecuteNonQuery(sql.InnerText);
            }
            ObjectGetter.Initial(new IRegisterBase[] { new DaoRegister(), new ServiceRegister() });
        }

        public void Dispose()
        {
            try
            {
                Directory.Delete(folder, true);
            }
            catch (IOException)
            {
            }
        }

        private string Package(string name, params string[] lines)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllLines(path, lines, new UTF8Encoding(true));
            return path;
        }

        /// <summary>
        /// The job's first step: the chosen CSV package is recognised as a Taobao or an Alibaba
        /// package (the format the import then reads), and an empty one is refused.
        /// </summary>
        [Fact]
        public void ThePackageFormatIsRecognisedFromItsHeader()
        {
            ISelectPackageService service = ObjectGetter.GetService<ISelectPackageService>();
            string taobao = Package("tb.csv", "宝贝名称,宝贝类目,店铺类目,新旧程度,出售方式,宝贝价格,宝贝数量,宝贝描述", "连衣裙,50010850,,5,b,99.00,10,<p>描述</p>");
            string ali = Package("ali.csv", "version:5.2.4.4059,阿里助理", "说明", "产品名称,类目,单位,产品图片,价格,数量,描述,产品属性", "围巾,1031910,条,a.jpg,20,100,<p>x</p>,");
            string empty = Package("empty.csv", "宝贝名称,宝贝类目,出售方式,宝贝价格,宝贝数量,宝贝描述");

            string msg;
            SysEnum sys;
            Assert.True(service.CheckFile(taobao, out msg, out sys), msg);
            Assert.Equal(SysEnum.Taobao, sys);
            Assert.True(service.CheckFile(ali, out msg, out sys), msg);
            Assert.Equal(SysEnum.Ali, sys);
            Assert.False(service.CheckFile(empty, out msg, out sys));
            Assert.Equal("数据包不能为空，请重新选择", msg);
        }

        /// <summary>
        /// The job's import: an Alibaba package is imported as Alibaba when the last step names its
        /// platform (SysId 7), a JD package with its banner line reads its rows below the header, and a
        /// 淘宝助理 package goes through ItemFission's 淘宝助手导入解析; each gives its two items.
        /// </summary>
        [Fact]
        public void PackagesOfAlibabaJdAndTaobaoAreImportedWithTheirItems()
        {
            typeof(ToolServer).GetField("invokeLabel", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            ToolServer.BaseData = Answer<IBaseData>();
            ToolServer.ProductData = Answer<IProductData>();
            ObjectGetter.Initial(new IRegisterBase[]
            {
                new DaoRegister(), new ServiceRegister(),
                new Renrafen.Tool.ComModule.CommOperate.Register.DaoRegister(), new Renrafen.Tool.ComModule.CommOperate.Register.ServiceRegister(),
                new Renrafen.Tool.ComModule.Import.Register.DaoRegister(), new Renrafen.Tool.ComModule.Import.Register.ServiceRegister(),
                new Renrafen.Tool.ItemFission.Register.DaoRegister(), new Renrafen.Tool.ItemFission.Register.ServiceRegister()
            });
            try
            {
                IImportPackageService import = ObjectGetter.GetService<IImportPackageService>();
                import.ToolCode = ToolCode;
                Renrafen.Tool.ComModule.CommOperate.IService.IOperateService operate = ObjectGetter.GetService<Renrafen.Tool.ComModule.CommOperate.IService.IOperateService>();
                operate.ToolCode = ToolCode;
                operate.AddStep(new OperationData { SysId = 7, RenrafenUserName = CurrentLoginUser.UserName });
                RecordingImport recording = new RecordingImport();
                new ImportProgressPresenter(new NoProgressView(), recording, ObjectGetter.GetService<ICommonService>(), ObjectGetter.GetService<ISelectPackageService>())
                    .Start(Package("ali.csv", "version:5.2.4.4059", "说明", "产品ID\t标题\t类目\t价格区间\t可售数量\t是否支持网上交易\t是否支持混批\t是否SKU信息\t是否规格报价\t是否加工定制\t是否图片授权\t是否价格授权\t产品属性\tSKU属性",
                        "5001\t毛巾\t1031910\t10:8.5\t500\t1\t1\t0\t0\t0\t0\t0\t\t", "5002\t浴巾\t1031910\t10:25\t300\t1\t1\t0\t0\t0\t0\t0\t\t"), folder);
                Assert.Equal(SysEnum.Alibaba, recording.Sys);

                Assert.Equal(new[] { 2, 0 }, Import(import, SysEnum.Alibaba, Path.Combine(folder, "ali.csv")));
                Assert.Equal(new[] { 2, 0 }, Import(import, SysEnum.Jingdong, Package("jd.csv", "京东商品", "name", "商品名称\t商品编号\t京东分类\tsku编号\tsku信息\t[包装]长\t[包装]宽\t[包装]高\t市场价\t京东价",
                    "耳机\t7001\t655\tS1\t\t10\t8\t4\t199\t159", "充电宝\t7002\t655\tS2\t\t12\t7\t2\t129\t99")));
                using (System.Drawing.Bitmap picture = new System.Drawing.Bitmap(8, 8))
                {
                    picture.Save(Path.Combine(folder, "p1.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
                }
                Assert.Equal(new[] { 2, 0 }, Import(import, SysEnum.Taobao, Package("tb.csv", "version 1.00", "title\tprice", "宝贝名称\t宝贝类目\t出售方式\t宝贝价格\t宝贝数量\t运费承担\t宝贝描述\t省\t城市\t新图片",
                    "连衣裙\t50010850\tb\t99.00\t10\t1\t<p>裙</p>\t\t\t", "T恤\t50000671\tb\t39.00\t20\t1\t<p>T恤</p>\t浙江\t杭州\tp1:1:0:|;")));

                Session session = new Session(DbTypeEnum.Sqlite, ToolServer.GetDbConnString(ToolCode));
                Assert.Equal(new[] { "毛巾", "浴巾", "耳机", "充电宝", "连衣裙", "T恤" }, session.GetEntityListByWhere<Sp_item>("1=1 order by id", null).Select(i => i.Name));
                // the Taobao item keeps its location and sale type, and its picture from the package's folder
                Sp_item shirt = session.GetFristEntityByWhere<Sp_item>("name={0}", "T恤");
                Assert.Equal(new object[] { "浙江", "杭州", "b" }, new object[] { shirt.Province, shirt.City, shirt.Selltype });
                Assert.True(File.Exists(shirt.Photo), shirt.Photo);
            }
            finally
            {
                ToolServer.BaseData = null;
                ToolServer.ProductData = null;
            }
        }

        /// <summary>
        /// The job's export of a Taobao package: 092 takes for the Taobao format ItemFission's 淘宝助理5
        /// export (registered by ItemFission): a version line, the English and the Chinese column names,
        /// then a line for each item.
        /// </summary>
        [Fact]
        public void ItemsAreExportedAsATaobaoPackage()
        {
            typeof(ToolServer).GetField("invokeLabel", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            ToolServer.BaseData = Answer<IBaseData>();
            ToolServer.ProductData = Answer<IProductData>();
            ObjectGetter.Initial(new IRegisterBase[]
            {
                new Renrafen.Tool.ComModule.Export.Presenter.DaoRegister(), new Renrafen.Tool.ComModule.Export.Presenter.ServiceRegister(),
                new Renrafen.Tool.ItemFission.Register.DaoRegister(), new Renrafen.Tool.ItemFission.Register.ServiceRegister()
            });
            try
            {
                Session session = new Session(DbTypeEnum.Sqlite, ToolServer.GetDbConnString(ToolCode));
                int[] itemIds = { session.Insert(new Sp_item { Name = "耳机", Sysid = 9, Price = 159m, Nums = 20 }).Id, session.Insert(new Sp_item { Name = "充电宝", Sysid = 9, Price = 99m, Nums = 35 }).Id };
                Renrafen.Tool.ComModule.Export.IService.IExportPackageService export = ObjectGetter.GetService<Renrafen.Tool.ComModule.Export.IService.IExportPackageService>();
                export.ToolCode = ToolCode;
                int[] counts = null;
                ManualResetEvent done = new ManualResetEvent(false);
                export.IExportCompleted += (success, failure) => { counts = new[] { success, failure }; done.Set(); };
                string package = Path.Combine(folder, "tb.csv");

                export.StartExport(Renrafen.Tool.ComModule.Export.ViewEntity.SysEnum.Taobao, itemIds, package, Path.Combine(folder, "tb"), true);

                Assert.True(UiThreadTestFramework.Pumped(done, TimeSpan.FromSeconds(30)), "timed out");
                Assert.Equal(new[] { 2, 0 }, counts);
                string[] lines = File.ReadAllLines(package);
                int price = Array.IndexOf(lines[2].Split('\t'), "宝贝价格");
                Assert.Equal(new[] { "version 1.00", "title", "宝贝名称" }, lines.Take(3).Select(l => l.Split('\t')[0]));
                Assert.Equal(new[] { "耳机 159.00", "充电宝 99.00" }, lines.Skip(3).Select(l => l.Split('\t')[0] + " " + l.Split('\t')[price]));
            }
            finally
            {
                ToolServer.BaseData = null;
                ToolServer.ProductData = null;
            }
        }

        /// <summary>
        /// The job as the tool joins its steps: a 淘宝助理5 package's pictures are copied into the tool's
        /// picture folder (SelectPackageService.TempFolder) on import, and the Taobao export copies them
        /// beside the package it writes, each row naming its picture.
        /// </summary>
        [Fact]
        public void AnImportedPackageIsExportedToTaobaoWithItsPictures()
        {
            typeof(ToolServer).GetField("invokeLabel", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            ToolServer.BaseData = Answer<IBaseData>();
            ToolServer.ProductData = Answer<IProductData>();
            ObjectGetter.Initial(new IRegisterBase[]
            {
                new DaoRegister(), new ServiceRegister(),
                new Renrafen.Tool.ComModule.CommOperate.Register.DaoRegister(), new Renrafen.Tool.ComModule.CommOperate.Register.ServiceRegister(),
                new Renrafen.Tool.ComModule.Import.Register.DaoRegister(), new Renrafen.Tool.ComModule.Import.Register.ServiceRegister(),
                new Renrafen.Tool.ComModule.Export.Presenter.DaoRegister(), new Renrafen.Tool.ComModule.Export.Presenter.ServiceRegister(),
                new Renrafen.Tool.ItemFission.Register.DaoRegister(), new Renrafen.Tool.ItemFission.Register.ServiceRegister()
            });
            try
            {
                foreach (string name in new[] { "p1", "p2" })
                {
                    using (System.Drawing.Bitmap picture = new System.Drawing.Bitmap(8, 8))
                    {
                        picture.Save(Path.Combine(folder, name + ".jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                }
                IImportPackageService import = ObjectGetter.GetService<IImportPackageService>();
                import.ToolCode = ToolCode;
                ManualResetEvent importDone = new ManualResetEvent(false);
                import.ImportCompleted += (success, failure) => importDone.Set();
                import.StartImport(SysEnum.Taobao, Package("tb.csv", "version 1.00", "title\tprice", "宝贝名称\t宝贝类目\t出售方式\t宝贝价格\t宝贝数量\t宝贝描述\t新图片",
                    "连衣裙\t50010850\tb\t99.00\t10\t<p>裙</p>\tp1:1:0:|;", "T恤\t50000671\tb\t39.00\t20\t<p>T恤</p>\tp2:1:0:|;"), folder, ObjectGetter.GetService<ISelectPackageService>().TempFolder);
                Assert.True(importDone.WaitOne(TimeSpan.FromSeconds(30)), "timed out");

                Session session = new Session(DbTypeEnum.Sqlite, ToolServer.GetDbConnString(ToolCode));
                Renrafen.Tool.ComModule.Export.IService.IExportPackageService export = ObjectGetter.GetService<Renrafen.Tool.ComModule.Export.IService.IExportPackageService>();
                export.ToolCode = ToolCode;
                ManualResetEvent exportDone = new ManualResetEvent(false);
                export.IExportCompleted += (success, failure) => exportDone.Set();
                string package = Path.Combine(folder, "out", "tb.csv");
                Directory.CreateDirectory(Path.Combine(folder, "out", "tb"));
                export.StartExport(Renrafen.Tool.ComModule.Export.ViewEntity.SysEnum.Taobao, session.GetIdListByWhere<Sp_item>("1=1"), package, Path.Combine(folder, "out", "tb"), true);
                Assert.True(UiThreadTestFramework.Pumped(exportDone, TimeSpan.FromSeconds(30)), "timed out");

                string[] lines = File.ReadAllLines(package);
                int pictures = Array.IndexOf(lines[2].Split('\t'), "新图片");
                string[] names = lines.Skip(3).Select(l => l.Split('\t')[pictures].Split(':')[0]).ToArray();
                Assert.Equal(2, names.Length);
                Assert.All(names, name => Assert.True(File.Exists(Path.Combine(folder, "out", "tb", name + ".tbi")), name));
            }
            finally
            {
                ToolServer.BaseData = null;
                ToolServer.ProductData = null;
            }
        }

        /// <summary>
        /// A JD package's picture entry of a sales property value ("name:2:0:pid:vid|url" in 商品图片)
        /// becomes that value's picture; the item's pictures are its other entries. A user-input value
        /// with a quote (Levi's) is kept. The next item, without pictures, gets none of them.
        /// </summary>
        [Fact]
        public void AJdPackagesSalesPropertyPictureIsGivenToItsValue()
        {
            typeof(ToolServer).GetField("invokeLabel", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            System.Data.DataTable properties = new System.Data.DataTable();
            properties.Columns.Add("id", typeof(int));
            properties.Columns.Add("isSellPro", typeof(int));
            properties.Columns.Add("keys", typeof(string));
            properties.Columns.Add("valueType", typeof(int));
            properties.Columns.Add("parentId", typeof(int));
            properties.Columns.Add("parentPropertyValue", typeof(string));
            properties.Columns.Add("name", typeof(string));
            properties.Rows.Add(1, 1, "1627207", 1, 0, "", "颜色");
            properties.Rows.Add(2, 0, "20000", 2, 0, "", "品牌");
            System.Data.DataTable values = new System.Data.DataTable();
            values.Columns.Add("sortId", typeof(int));
            values.Columns.Add("value", typeof(string));
            values.Columns.Add("name", typeof(string));
            values.Columns.Add("propertyId", typeof(int));
            values.Rows.Add(9, "1627207:28320", "颜色", 1);
            ToolServer.ProductData = Answer<IProductData>(name => name == "GetSortBySysIdAndKeys" ? new Renrafen.ToolBox.DbEntity.Sys_sysSort { Id = 9 }
                : name == "GetPropertyDtBySortId" ? properties : name == "GetPropertyValueDtBySortId" ? values : null);
            ObjectGetter.Initial(new IRegisterBase[] { new Renrafen.Tool.ComModule.Import.Register.DaoRegister(), new Renrafen.Tool.ComModule.Import.Register.ServiceRegister() });
            byte[] jpg;
            using (System.Drawing.Bitmap picture = new System.Drawing.Bitmap(8, 8))
            using (MemoryStream stream = new MemoryStream())
            {
                picture.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
                jpg = stream.ToArray();
            }
            System.Net.Sockets.TcpListener free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            free.Start();
            string site = "http://127.0.0.1:" + ((System.Net.IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            System.Net.HttpListener listener = new System.Net.HttpListener();
            listener.Prefixes.Add(site);
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try
                    {
                        System.Net.HttpListenerContext context = listener.GetContext();
                        context.Response.OutputStream.Write(jpg, 0, jpg.Length);
                        context.Response.Close();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                }
            }) { IsBackground = true }.Start();
            try
            {
                IImportPackageService import = ObjectGetter.GetService<IImportPackageService>();
                import.ToolCode = ToolCode;
                Assert.Equal(new[] { 2, 0 }, Import(import, SysEnum.Jingdong, Package("jd.csv", "京东商品", "name", "商品名称\t商品编号\t京东分类\tsku编号\tsku信息\t[包装]长\t[包装]宽\t[包装]高\t市场价\t宝贝类目\t商品属性\t用户输入ID串\t用户输入名-值对\t商品图片",
                    "围巾\t7003\t655\tS3\t\t10\t8\t4\t99\t50010850\t1627207:28320\t20000\tLevi's;型号;501\ta:1:0:|" + site + "a.jpg;b:2:0:1627207:28320|" + site + "b.jpg;",
                    "短裙\t7004\t655\tS4\t\t10\t8\t4\t99\t50010850\t1627207:28320\t\t\t")));

                Session session = new Session(DbTypeEnum.Sqlite, ToolServer.GetDbConnString(ToolCode));
                int itemId = session.GetFristEntityByWhere<Sp_item>("name={0}", "围巾").Id;
                Assert.EndsWith("b.jpg", session.GetFristEntityByWhere<Sp_property>("itemId={0} and value={1}", itemId, "1627207:28320").PicUrl);
                Assert.Equal(new[] { "a.jpg" }, session.GetEntityListByWhere<Sp_pictures>("itemId={0}", itemId).Select(p => Path.GetFileName(p.Localpath)));
                Assert.NotNull(session.GetFristEntityByWhere<Sp_property>("itemId={0} and name={1}", itemId, "Levi's"));
                int nextId = session.GetFristEntityByWhere<Sp_item>("name={0}", "短裙").Id;
                Assert.Equal(string.Empty, session.GetFristEntityByWhere<Sp_property>("itemId={0} and value={1}", nextId, "1627207:28320").PicUrl);
            }
            finally
            {
                listener.Close();
                ToolServer.ProductData = null;
                try { Directory.Delete(Path.Combine(System.Windows.Forms.Application.StartupPath, "pic", "TRANSPACKAGE", "7003"), true); } catch (IOException) { }
            }
        }

        private int[] Import(IImportPackageService import, SysEnum sys, string package)
        {
            int[] counts = null;
            ManualResetEvent done = new ManualResetEvent(false);
            ImportCompletedEventHandler completed = (success, failure) => { counts = new[] { success, failure }; done.Set(); };
            import.ImportCompleted += completed;
            import.StartImport(sys, package, folder, folder);
            Assert.True(done.WaitOne(TimeSpan.FromSeconds(30)), "timed out");
            import.ImportCompleted -= completed;
            return counts;
        }

        /// <summary>
        /// The import service as the progress page sees it: records the platform the page asks for.
        /// </summary>
        private sealed class RecordingImport : IImportPackageService
        {
            public SysEnum Sys;
            public string ToolCode { get; set; }
            public bool InExc { get { return false; } }
            public event ProgressChangedEventHandler ProgressChanged { add { } remove { } }
            public event ImportCompletedEventHandler ImportCompleted { add { } remove { } }
            public void StartImport(SysEnum sysEnum, string sourcefileName, string sourcePhotoFolder, string tempPhotoFolder) { Sys = sysEnum; }
            public void Stop() { }
        }

        private sealed class NoProgressView : IImportProgressView
        {
            public IImportProgressPresenter Presenter { get; set; }
            public string ToolCode { get; set; }
            public void InitialAndShow(ProgressBarViewEntity viewEntity) { }
            public void ShowCurrentProgress(ProgressBarViewEntity viewEntity) { }
        }

        /// <summary>
        /// An interface whose calls all answer null (an empty list where a list is asked for).
        /// </summary>
        private static T Answer<T>(Func<string, object> byName = null)
        {
            return (T)new AnswerProxy(typeof(T), byName).GetTransparentProxy();
        }

        private sealed class AnswerProxy : RealProxy
        {
            private readonly Func<string, object> byName;

            public AnswerProxy(Type type, Func<string, object> byName) : base(type)
            {
                this.byName = byName;
            }

            public override IMessage Invoke(IMessage msg)
            {
                IMethodCallMessage call = (IMethodCallMessage)msg;
                Type returns = ((MethodInfo)call.MethodBase).ReturnType;
                object answer = byName != null && byName(call.MethodName) != null ? byName(call.MethodName) : returns.IsGenericType && returns.GetGenericTypeDefinition() == typeof(System.Collections.Generic.IList<>)
                    ? Activator.CreateInstance(typeof(System.Collections.Generic.List<>).MakeGenericType(returns.GetGenericArguments())) : null;
                return new ReturnMessage(answer, null, 0, call.LogicalCallContext, call);
            }
        }

        /// <summary>
        /// The rule of resuming an old version's work: its saved progress row becomes the
        /// operation step (steps after 2 move up by one; a Taobao export with a shop is action 4)
        /// and the old row is removed.
        /// </summary>
        [Fact]
        public void AnOldProgressRowBecomesTheLastStep()
        {
            ICommonDao dao = ObjectGetter.GetDao<ICommonDao>();
            dao.AddEmpty();
            Self_StepInfo old = dao.GetStepInfo();
            old.ProgressStep = 3;
            old.Exportsys = 1;
            old.ShopId = 12;
            old.ShopName = "小店";
            old.Exportsuccesscnt = 8;
            old.ExportFailureCnt = 2;
            dao.Update(old);

            ObjectGetter.GetService<ICommonService>().CompatibleVersion(ToolServer.GetDbConnString(ToolCode), UpdateDbSql.GetUpdateSql());

            OperationData step = dao.GetLastStep();
            Assert.Equal(4, step.Option);
            Assert.Equal(4, step.Action);
            Assert.Equal(10, step.SourceFileRecordCnt);
            Assert.Equal("小店", step.ShopName);
            Assert.Null(dao.GetLastSelfStepInfo());
        }
    }
}
