/*
 * Runs the shared module services end to end against a fresh SQLite file, one per test, since
 * xUnit builds a new instance of the class for every test. The constructor binds the tool code to
 * that file, opens a Session on it, sets the login user and fills the ObjectGetter container from
 * the register pairs. Each test then resolves a service, sets its ToolCode so it reads and writes
 * the same file, and checks the rows or the result it gives back. ToolServer.ProductData and
 * RenrafenData are replaced by Fake proxies that answer only the methods named in their
 * dictionaries, and Dispose clears them again. Export and import run in the background and are
 * awaited through Run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Export.IService;
using Renrafen.Tool.ComModule.Import.IService;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.Tool.ComModule.ItemFilter.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// The shared ComModule steps through their own classes, resolved from their Register parts:
    /// keyword filter (095), item check (094), package export and import (092/093).
    /// </summary>
    public class ComModuleTests : IDisposable
    {
        /// <summary>
        /// The key that SetDdConnString binds to the test database; every service gets the same
        /// ToolCode so that it sees the rows the Session inserts.
        /// </summary>
        private const string ToolCode = "COMMODULETEST";
        /// <summary>
        /// A GUID suffix gives each test instance its own folder, so no two runs share a database,
        /// package or picture folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "commodule-" + Guid.NewGuid().ToString("N"));
        private readonly Session session;

        public ComModuleTests()
        {
            Directory.CreateDirectory(folder);
            string db = Path.Combine(folder, "tool.db");
            // Bound before the Session and the services are created, because the services reach
            // the database only through this tool code.
            ToolServer.SetDdConnString(ToolCode, db);
            // A new database file gets the base schema (DB/BaseSchema.sql) from the Session.
            session = new Session(DbTypeEnum.Sqlite, db);
            // CurrentLoginUser is static and is set before any service runs, so rows that are tied
            // to the user all carry the same name.
            CurrentLoginUser.UserName = "tester";
            // Each DaoRegister/ServiceRegister pair supplies the data access and the service of
            // one step; GetService in the tests resolves from what is registered here.
            ObjectGetter.Initial(new IRegisterBase[]
            {
                new Renrafen.Tool.ComModule.ItemFilter.Register.DaoRegister(), new Renrafen.Tool.ComModule.ItemFilter.Register.ServiceRegister(),
                new Renrafen.Tool.ComModule.ItemCheck.Register.DaoRegister(), new Renrafen.Tool.ComModule.ItemCheck.Register.ServiceRegister(),
                new Renrafen.Tool.ComModule.Export.Presenter.DaoRegister(), new Renrafen.Tool.ComModule.Export.Presenter.ServiceRegister(),
                new Renrafen.Tool.ComModule.Import.Register.DaoRegister(), new Renrafen.Tool.ComModule.Import.Register.ServiceRegister()
            });
        }

        public void Dispose()
        {
            // These are static, so a fake left in place would answer calls made by later tests;
            // Dispose sets both back to null.
            ToolServer.ProductData = null;
            ToolServer.RenrafenData = null;
            // Deleting can throw while a file in the folder is still open; the IOException is
            // swallowed so that cleanup never turns a passing test into a failure.
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        [Fact]
        public void KeywordFilterDropsItemsWithASelectedKeywordInTitleOrProperty()
        {
            // The fake answers only GetUserKeyWordList, with two selected keywords and one
            // unselected one, all with SysId 1.
            ToolServer.RenrafenData = Fake<IRenrafenData>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetUserKeyWordList", a => new List<User_keyWord> { KeyWord("nike", true), KeyWord("阿迪达斯", true), KeyWord("短裤", false) } }
            });
            // The title holds "NIKE" and the selected keyword is "nike", so this item is dropped
            // only if the title match ignores case.
            int byTitle = AddItem("NIKE 跑步鞋");
            // The title holds no keyword; the selected keyword appears only in a property with
            // Issellpro 0.
            int byProperty = AddItem("帆布鞋", "阿迪达斯", 0);
            // The keyword appears only in a property with Issellpro 1, and the expected result
            // keeps this item, so sell properties are not matched.
            int bySellProperty = AddItem("纯棉T恤", "Nike", 1);
            // Its title contains 短裤, but that keyword is not selected, so the item stays.
            int unselectedWord = AddItem("运动短裤");

            ISetKeyWordFilterItemService service = ObjectGetter.GetService<ISetKeyWordFilterItemService>();
            service.ToolCode = ToolCode;
            IList<int> filtered = service.StartItemFilterByKeyWord(new List<int> { byTitle, byProperty, bySellProperty, unselectedWord }, 1);

            // The result lists the dropped items in input order: the title match first, then the
            // plain property match.
            Assert.Equal(new[] { byTitle, byProperty }, filtered);
        }

        [Fact]
        public void AlibabaItemCheckAcceptsGoodItemAndNamesMissingRequiredProperty()
        {
            // A required top-level property (Allownull false), returned by the fake as the only
            // basic property of every sort.
            Sys_sysProperty brand = new Sys_sysProperty { Id = 3, Keys = "品牌", Name = "品牌", Allownull = false };
            // GetSortById echoes back the requested id, so the Syssortid 50 of each checked item
            // resolves to a sort; sell properties come back empty.
            ToolServer.ProductData = Fake<IProductData>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetSortById", a => new Sys_sysSort { Id = (int)a[0] } },
                { "GetBasicPropertyBySortIdOnlyTopLevel", a => new List<Sys_sysProperty> { brand } },
                { "GetSellPropertyBySortId", a => new List<Sys_sysProperty>() }
            });
            // A unique name, because the picture goes into the program folder and not into the
            // per-test temp folder.
            string picture = "commodule-check-" + Guid.NewGuid().ToString("N") + ".jpg";
            // CheckAlibabaService reads a picture at CurrentDomainDirectory + Localpath.
            string picturePath = Path.Combine(AppConfig.CurrentDomainDirectory, picture);
            // A plain 20 by 20 JPEG is enough to give the check a readable picture file.
            using (Bitmap bitmap = new Bitmap(20, 20))
            {
                bitmap.Save(picturePath, ImageFormat.Jpeg);
            }
            try
            {
                // The two items match in title, content and picture; only the feature JSON
                // differs, and only the first one holds the required 品牌 key.
                int good = AddCheckedItem("纯棉圆领T恤男款", picture, "{\"品牌\":\"耐克\"}");
                int bad = AddCheckedItem("纯棉圆领T恤男款", picture, "{\"材质\":\"纯棉\"}");

                ICheckAlibabaService service = ObjectGetter.GetService<ICheckAlibabaService>();
                service.ToolCode = ToolCode;

                // An item that passes every check gives an empty fault dictionary.
                Assert.Empty(service.CheckItemAlibaba(good).GetResult());
                Dictionary<ValidatorAlibabaEnum, string> faults = service.CheckItemAlibaba(bad).GetResult();
                // The missing property is the only fault reported, under the 属性 key, and its
                // message names the property.
                Assert.Equal(new[] { ValidatorAlibabaEnum.属性 }, faults.Keys.ToArray());
                Assert.Contains("品牌", faults[ValidatorAlibabaEnum.属性]);
            }
            finally
            {
                // Dispose only removes the temp folder, so the picture in the program folder has
                // to be deleted here, even when an assert fails.
                File.Delete(picturePath);
            }
        }

        [Fact]
        public void ExportedAlibabaPackageImportsBackToTheSameItem()
        {
            // GetSortBySysIdAndKeys always answers null, so the import finds no sort for any key
            // it looks up.
            ToolServer.ProductData = Fake<IProductData>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetSortBySysIdAndKeys", a => null }
            });
            // The content below holds a comma, quotes and HTML tags, which the CSV package has to
            // carry through unchanged.
            int itemId = session.Insert(new Sp_item { Name = "纯棉T恤", Sysid = 7 }).Id;
            session.Insert(new Sp_itemContent { Itemid = itemId, Content = "<p>纯棉, \"舒适\"</p><img src=\"a.jpg\">" });
            // These are the fields compared after the round trip; Issupportmix and Ispicauthoffer
            // keep their defaults, so false flags are compared as well.
            session.Insert(new Sp_alibabaItem
            {
                Itemid = itemId, Offerid = 523456789012, Subject = "纯棉T恤 男款", Postcategryid = 1031910, Termofferprocess = 90,
                Productunitweight = 2, Amount = 500, Amountonsale = 300, Priceranges = "1:25.5", Unitprice = 25.5m,
                Isoffersupportonlinetrade = true, Isprocessingoffer = true, Ispriceauthoffer = true
            });
            // A downloaded picture: its Localpath is relative to the program folder, with the system's separator.
            string picture = Path.Combine("pic", ToolCode, "export" + Guid.NewGuid().ToString("N") + ".jpg");
            // Save does not create folders, so the pic folder under the program folder is made
            // first.
            Directory.CreateDirectory(Path.Combine(AppConfig.CurrentDomainDirectory, "pic", ToolCode));
            using (Bitmap bitmap = new Bitmap(20, 20))
            {
                bitmap.Save(Path.Combine(AppConfig.CurrentDomainDirectory, picture), ImageFormat.Jpeg);
            }
            session.Insert(new Sp_pictures { Itemid = itemId, Localpath = picture, Url = "http://127.0.0.1/p.jpg" });

            // Export writes this file and import then reads the same file back.
            string package = Path.Combine(folder, "ali.csv");
            IExportPackageService export = ObjectGetter.GetService<IExportPackageService>();
            export.ToolCode = ToolCode;
            // Run subscribes to IExportCompleted before StartExport is called, so a completion
            // that fires early is still caught.
            int[] exported = Run(done => export.IExportCompleted += (s, f) => done(s, f),
                () => export.StartExport(Renrafen.Tool.ComModule.Export.ViewEntity.SysEnum.Alibaba, new List<int> { itemId }, package, Path.Combine(folder, "pic"), 0));
            IImportPackageService import = ObjectGetter.GetService<IImportPackageService>();
            import.ToolCode = ToolCode;
            int[] imported = Run(done => import.ImportCompleted += (s, f) => done(s, f),
                () => import.StartImport(Renrafen.Tool.ComModule.Import.ViewEntity.SysEnum.Alibaba, package, Path.Combine(folder, "pic"), Path.Combine(folder, "tmp")));

            // One item was exported and none failed.
            Assert.Equal(new[] { 1, 0 }, exported);
            // The exported picture lands in the given picture folder under its original base name
            // with the .ali extension.
            Assert.True(File.Exists(Path.Combine(folder, "pic", Path.GetFileNameWithoutExtension(picture) + ".ali")));
            Assert.Equal(new[] { 1, 0 }, imported);
            // Before the import the table held only the source row, so the imported copy is the
            // only row with a different item id.
            Sp_alibabaItem source = session.GetFristEntityByWhere<Sp_alibabaItem>("itemId={0}", itemId);
            Sp_alibabaItem copy = session.GetFristEntityByWhere<Sp_alibabaItem>("itemId<>{0}", itemId);
            Assert.Equal(
                new object[] { source.Offerid, source.Subject, source.Postcategryid, source.Termofferprocess, source.Productunitweight, source.Amount, source.Amountonsale, source.Priceranges, source.Unitprice, source.Isoffersupportonlinetrade, source.Issupportmix, source.Isprocessingoffer, source.Ispicauthoffer, source.Ispriceauthoffer },
                new object[] { copy.Offerid, copy.Subject, copy.Postcategryid, copy.Termofferprocess, copy.Productunitweight, copy.Amount, copy.Amountonsale, copy.Priceranges, copy.Unitprice, copy.Isoffersupportonlinetrade, copy.Issupportmix, copy.Isprocessingoffer, copy.Ispicauthoffer, copy.Ispriceauthoffer });
            // The new item takes its name from the package's Subject ("纯棉T恤 男款"), not from the
            // source item's Name "纯棉T恤".
            Assert.Equal("纯棉T恤 男款", session.GetEntityByKey<Sp_item>(copy.Itemid).Name);
            // The content, with its comma, quotes and tags, has to come back exactly as it was
            // written.
            Assert.Equal(session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", itemId).Content,
                session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", copy.Itemid).Content);
        }

        /// <summary>
        /// A 1688 package read by its column names: 是否价格授权 and 是否图片授权 go to their own flags,
        /// and a SKU of three spec pairs keeps a "|" between every two of them.
        /// </summary>
        [Fact]
        public void ImportedAlibabaPackageKeepsEachAuthorisationFlagAndEverySkuPair()
        {
            // With no sort found, the category column only fills Postcategryid and maps to no
            // local sort.
            ToolServer.ProductData = Fake<IProductData>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetSortBySysIdAndKeys", a => null }
            });
            // The import is given this picture folder, so the folder exists before the import
            // starts.
            Directory.CreateDirectory(Path.Combine(folder, "pic"));
            string package = Path.Combine(folder, "ali.csv");
            // A tab-separated header of column names and one data row. 是否价格授权 is 1 and 是否图片授权 is
            // 0, so the assert below would catch the two being swapped. The SKU JSON holds three
            // spec pairs.
            File.WriteAllText(package, "产品ID\t标题\t类目\t价格区间\t可售数量\t是否支持网上交易\t是否支持混批\t是否SKU信息\t是否规格报价\t是否加工定制\t是否价格授权\t是否图片授权\t产品属性\tSKU属性\r\n"
                + "5001\t纯棉T恤\t1031910\t1:25.5\t100\t1\t0\t1\t1\t0\t1\t0\t\t[{\"specAttributes\":{\"颜色\":\"红色\",\"尺码\":\"L\",\"款式\":\"圆领\"},\"price\":\"25.50\",\"amountOnSale\":\"100\"}]\r\n", System.Text.Encoding.UTF8);
            IImportPackageService import = ObjectGetter.GetService<IImportPackageService>();
            import.ToolCode = ToolCode;

            int[] imported = Run(done => import.ImportCompleted += (s, f) => done(s, f),
                () => import.StartImport(Renrafen.Tool.ComModule.Import.ViewEntity.SysEnum.Alibaba, package, Path.Combine(folder, "pic"), Path.Combine(folder, "tmp")));

            Assert.Equal(new[] { 1, 0 }, imported);
            // Single fails if the import wrote anything other than exactly one Alibaba row.
            Sp_alibabaItem item = session.GetEntityListByWhere<Sp_alibabaItem>(null).Single();
            Assert.Equal(new[] { true, false }, new[] { item.Ispriceauthoffer, item.Ispicauthoffer });
            // Each spec pair becomes name_value:name:value, and the pairs keep their JSON order;
            // three pairs are joined by two "|" separators.
            Assert.Equal("颜色_红色:颜色:红色|尺码_L:尺码:L|款式_圆领:款式:圆领", session.GetFristEntityByWhere<Sp_sellProperty>("itemId={0}", item.Itemid).Sellproinfos);
        }

        private static User_keyWord KeyWord(string name, bool selected)
        {
            // Every keyword gets SysId 1, the same as the other keywords of the filter test.
            return new User_keyWord { Name = name, Selected = selected, SysId = 1 };
        }

        /// <summary>
        /// Inserts an item and, when a property name is given, one property row whose Issellpro
        /// marks it as a sell property (1) or not (0). Returns the new item id.
        /// </summary>
        private int AddItem(string name, string propertyName = null, int isSellPro = 0)
        {
            int id = session.Insert(new Sp_item { Name = name }).Id;
            if (propertyName != null)
            {
                session.Insert(new Sp_property { Itemid = id, Name = propertyName, Issellpro = isSellPro });
            }
            return id;
        }

        /// <summary>
        /// Builds an item with every part the Alibaba check reads: content, one picture at index 0,
        /// sort 50 and an Alibaba row that holds the given feature JSON.
        /// </summary>
        private int AddCheckedItem(string name, string picture, string featureJson)
        {
            int id = session.Insert(new Sp_item { Name = name }).Id;
            session.Insert(new Sp_itemContent { Itemid = id, Content = "<p>纯棉面料</p>" });
            session.Insert(new Sp_pictures { Itemid = id, Localpath = picture, Picindex = 0 });
            session.Insert(new Sp_sysSort { Itemid = id, Syssortid = 50 });
            session.Insert(new Sp_alibabaItem { Itemid = id, Productfeaturelist = featureJson });
            return id;
        }

        /// <summary>
        /// Starts a background job and waits for its completion event's (success, failure) counts.
        /// </summary>
        private static int[] Run(Action<Action<int, int>> subscribe, Action start)
        {
            int[] result = null;
            ManualResetEvent finished = new ManualResetEvent(false);
            // The handler stores the two counts before it sets the event, so result is filled by
            // the time the wait returns.
            subscribe((s, f) => { result = new[] { s, f }; finished.Set(); });
            // Called only after subscribing, so a job that finishes at once still reaches the
            // handler.
            start();
            // Waits up to 60 seconds; if the event never fires, the assert fails the test instead
            // of letting it hang.
            Assert.True(UiThreadTestFramework.Pumped(finished, TimeSpan.FromSeconds(60)));
            return result;
        }
    }
}
