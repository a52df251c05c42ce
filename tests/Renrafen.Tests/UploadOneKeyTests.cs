/*
 * Runs the one-key upload tool through its Register classes against a SQLite file in a per-test
 * temporary folder. The constructor registers the tool and common operate modules. The second test
 * registers again with the download and shared upload modules added, plus a PagesRegister that
 * supplies the data-set page and a recording result presenter. Dispose clears the static
 * ToolServer members and TopStore.Folder that a test set.
 */
using System;
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Renrafen.DataUtil;
using Autofac.Builder;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.CommOperate.View;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.Tool.UploadOneKey.Common;
using Renrafen.Tool.UploadOneKey.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Top.Api;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// UploadOneKey (027, 048, 051, 138, 196-198) through its Register classes: item addresses are
    /// taken for download, and downloaded Taobao items reach the shared upload (091, 099) with their
    /// category and the chosen shop.
    /// </summary>
    public class UploadOneKeyTests : IDisposable
    {
        private const string ToolCode = "UPLOADONEKEYTEST";
        /// <summary>
        /// A fresh folder for each test instance, so every test gets its own database file.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "uploadonekey-" + Guid.NewGuid().ToString("N"));
        private readonly string db;

        public UploadOneKeyTests()
        {
            Directory.CreateDirectory(folder);
            db = Path.Combine(folder, "tool.db");
            // Ties the tool code to the database file in the folder, so the services resolved
            // below work on it.
            ToolServer.SetDdConnString(ToolCode, db);
            CurrentLoginUser.UserName = "tester";
            CommonData.Initial(ToolCode);
            // Registers the tool's dao, service, presenter and view modules with the common
            // operate dao and service modules.
            ObjectGetter.Initial(new IRegisterBase[]
            {
                new Renrafen.Tool.UploadOneKey.Register.DaoRegister(), new Renrafen.Tool.UploadOneKey.Register.ServiceRegister(),
                new Renrafen.Tool.UploadOneKey.Register.PresenterRegister(), new Renrafen.Tool.UploadOneKey.Register.ViewRegister(),
                new Renrafen.Tool.ComModule.CommOperate.Register.DaoRegister(), new Renrafen.Tool.ComModule.CommOperate.Register.ServiceRegister()
            });
        }

        public void Dispose()
        {
            // These members are static, so they are cleared before the next test.
            TopStore.Folder = null;
            ToolServer.Taobao = null;
            ToolServer.ProductData = null;
            ToolServer.ShopData = null;
            ToolServer.ConfigData = null;
            // Deletion errors are swallowed so a file still in use cannot fail the test.
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        /// <summary>
        /// The job's first steps: Taobao and JD item addresses go into the wait-download list (an
        /// unknown address is handed back), and the next step records the download step.
        /// </summary>
        [Fact]
        public void ItemAddressesAreTakenForDownload()
        {
            IChooseItemPresenter presenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();
            List<Sp_waitDownloadItem> chosen = new List<Sp_waitDownloadItem>();
            // OnReturn receives the list that OnNextStep later gets; it starts empty.
            presenter.OnReturn(chosen);

            // Returns the addresses it could not take; here only the address that is neither a
            // Taobao nor a JD item address.
            IList<string> unknown = presenter.OnAddItemUrls(new[] { "https://item.taobao.com/item.htm?id=520001", "https://item.jd.com/100200.html", "https://example.com/x" });
            // OnNextStep must return true for the step to count as taken.
            Assert.True(presenter.OnNextStep(chosen));

            Assert.Equal(new[] { "https://example.com/x" }, unknown);
            ISpWaitDownloadItemService waitService = ObjectGetter.GetService<ISpWaitDownloadItemService>();
            // ToolCode is set before GetList so the service reads this tool's rows.
            waitService.ToolCode = ToolCode;
            IList<Sp_waitDownloadItem> waiting = waitService.GetList("tester");
            // Each waiting row pairs the id from its address with its Sysid. Sorting makes the
            // check independent of insertion order.
            Assert.Equal(new[] { "100200:7", "520001:2" }, waiting.Select(w => w.Onlinekey + ":" + w.Sysid).OrderBy(s => s).ToArray());
            IOperateService operate = ObjectGetter.GetService<IOperateService>();
            operate.ToolCode = ToolCode;
            // The last recorded step must have Option 2.
            Assert.Equal(2, operate.GetLastStep().Option);
        }

        /// <summary>
        /// The job: a Taobao address of another seller is downloaded (from the TOP store, category
        /// T恤 cid 50000671), 下一步 leads to the shared upload page, and 开始上传 with shop 5 starts the
        /// upload, which reads each item's shop and category; the shop is kept as the tool's ShopId
        /// setting, where the result page's 图片存放分类设置 reads it.
        /// </summary>
        [Fact]
        public void DownloadedItemsReachTheUploadWithTheirCategoryAndTheChosenShop()
        {
            Directory.CreateDirectory(Path.Combine(folder, "TopStore", "items"));
            // A store file for item 530001 in category 50000671; TopStore.Folder is pointed at its
            // folder below.
            File.WriteAllText(Path.Combine(folder, "TopStore", "items", "530001.json"),
                "{\"num_iid\":530001,\"title\":\"纯棉T恤\",\"nick\":\"carol\",\"price\":\"39.00\",\"num\":5,\"cid\":50000671}");
            TopStore.Folder = Path.Combine(folder, "TopStore");
            ToolServer.Taobao = DownloadTests.TopCalls<IAPITaobao>.Create();
            // The category lookup answers only for Sysid 1 with keys 50000671, giving sort Id 3;
            // any other call gets null.
            ToolServer.ProductData = DeleteShopItemTests.Answer<IProductData>((name, method, args) =>
                name == "GetSortBySysIdAndKeys" && (int)args[0] == 1 && (string)args[1] == "50000671" ? new Sys_sysSort { Id = 3, Name = "T恤", Path = "1,3" } : null);
            // The shop list offers one shop, whose value is 5.
            ToolServer.ShopData = DeleteShopItemTests.Answer<IShopData>((name, method, args) =>
                name == "GetShopBeanImgsBySys" ? new List<BeanWithImg> { new BeanWithImg("alicetb", "5", null) } : null);
            List<string> settings = new List<string>();
            // SetUserConfig calls are recorded as their arguments joined by '/'. Other calls with
            // four arguments get their fourth back, and the rest get null.
            ToolServer.ConfigData = DeleteShopItemTests.Answer<IConfigData>((name, method, args) =>
            {
                if (name == "SetUserConfig")
                {
                    settings.Add(string.Join("/", args));
                    return null;
                }
                return args.Length == 4 ? args[3] : null;
            });
            // Created here so the test can click it; PagesRegister hands this same instance to the
            // container.
            NewUploadDataSetView page = new NewUploadDataSetView();
            List<string> upload = new List<string>();
            // Registers again with the operate presenter, download and shared upload modules
            // added, so the chain from download to upload can be resolved.
            ObjectGetter.Initial(new IRegisterBase[]
            {
                new Renrafen.Tool.UploadOneKey.Register.DaoRegister(), new Renrafen.Tool.UploadOneKey.Register.ServiceRegister(),
                new Renrafen.Tool.UploadOneKey.Register.PresenterRegister(), new Renrafen.Tool.UploadOneKey.Register.ViewRegister(),
                new Renrafen.Tool.ComModule.CommOperate.Register.DaoRegister(), new Renrafen.Tool.ComModule.CommOperate.Register.ServiceRegister(),
                new Renrafen.Tool.ComModule.CommOperate.Register.PresenterRegister(), new Renrafen.Tool.ComModule.Download.Register.ServiceRegister(),
                new Renrafen.Tool.ComModule.Upload.Register.DaoRegister(), new Renrafen.Tool.ComModule.Upload.Register.ServiceRegister(),
                new PagesRegister(page, DeleteShopItemTests.Answer<INewUploadResultPresenter>((name, method, args) => { upload.Add(name); return null; }))
            });

            IChooseItemPresenter choose = ObjectGetter.GetPresenter<IChooseItemPresenter>();
            List<Sp_waitDownloadItem> chosen = new List<Sp_waitDownloadItem>();
            choose.OnReturn(chosen);
            choose.OnAddItemUrls(new[] { "https://item.taobao.com/item.htm?id=530001" });
            choose.OnNextStep(chosen);
            ISpWaitDownloadItemService waitService = ObjectGetter.GetService<ISpWaitDownloadItemService>();
            waitService.ToolCode = ToolCode;
            // Waits until every waiting row for the user has Downloadstate 1.
            DeleteShopItemTests.Wait(() => waitService.GetList("tester").All(w => w.Downloadstate == 1));
            // NextStep on the downloaded list leads on to the upload page.
            ObjectGetter.GetPresenter<IShowDownloadItemsPresenter>().NextStep();
            // btnNext_Click is private, so the click is made by reflection with a null sender.
            typeof(NewUploadDataSetView).GetMethod("btnNext_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, EventArgs.Empty });

            Assert.Contains("Start", upload);
            // The chosen shop 5 must be saved as the tool's ShopId user setting.
            Assert.Contains("AppConfig/" + ToolCode + "/ShopId/5", settings);
            INewUploadResultService uploadService = ObjectGetter.GetService<INewUploadResultService>();
            uploadService.ToolCode = ToolCode;
            NewUploadSpItem item = uploadService.GetSpItemList().Single();
            // Name, shop 5, and sort 3 from the category lookup. The ?. turns a missing sort into
            // an empty last part, so the failure message shows which value is wrong.
            Assert.Equal("纯棉T恤:5:3", item.Name + ":" + item.Shopid + ":" + uploadService.GetSpSysSort(item.Id)?.Syssortid);
        }

        private class PagesRegister : IRegisterBase
        {
            private readonly INewUploadDataSetView page;
            private readonly INewUploadResultPresenter resultPage;

            /// <summary>
            /// Keeps the page and result presenter that the test holds.
            /// </summary>
            public PagesRegister(INewUploadDataSetView page, INewUploadResultPresenter resultPage)
            {
                this.page = page;
                this.resultPage = resultPage;
            }

            public void AddRegister(ContainerBuilder builder)
            {
                // Each lambda returns the held instance, so every resolve yields that same object.
                // IShopData is read from ToolServer when it is resolved.
                builder.Register<INewUploadDataSetView>(c => this.page).As<INewUploadDataSetView>();
                builder.Register<INewUploadResultPresenter>(c => this.resultPage).As<INewUploadResultPresenter>();
                builder.Register<IShopData>(c => ToolServer.ShopData).As<IShopData>();
            }
        }

        /// <summary>
        /// The rule: a run saved as finished is not offered for resuming; its items are cleared and
        /// item selection starts afresh with no saved step.
        /// </summary>
    }
}
