using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using System.Threading;
using System.Xml;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Import.IService;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.Tool.ComModule.TransDetail.IService;
using Renrafen.Tool.TransPackage.View;
using Renrafen.Tool.UploadToTB.DbEntity;
using Renrafen.Tool.UploadToTB.IDao;
using Renrafen.Tool.UploadToTB.IService;
using Renrafen.Tool.UploadToTB.Presenter;
using Renrafen.Tool.UploadToTB.Service;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Top.Api;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// UploadToTB (010, 017, 191, 192, 233-236): checks a Taobao CSV data package on TransPackage's
    /// pages, imports it and hands its items to the shared upload steps; carries an older version's
    /// saved progress over.
    /// </summary>
    public class UploadToTBTests
    {
        /// <summary>
        /// The job: the tool installed and opened as the toolbox joins it (every register of the program)
        /// shows TransPackage's package page driven by this tool's presenter, and the package check it
        /// registers takes a 淘宝助理 package (version line, English names, Chinese titles, then data,
        /// UTF-16 with tabs) as a Taobao package and refuses a CSV without those titles with its message.
        /// </summary>
        [Fact]
        public void TheToolOpensOnThePackagePageAndItsCheckTakesOnlyATaobaoPackage()
        {
            IUpgradeToolDb upgradeToolDb = ToolServer.UpgradeToolDb;
            string dir = Path.Combine(Path.GetTempPath(), "UploadToTBTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // installed: the tool's version row, which lets the toolbox upgrade the tool's database
                Session main = new Session(DbTypeEnum.Sqlite, AppConfig.SqlServerCe_Conn);
                main.DeleteByWhere<Tool_version>("toolcode={0}", "UPLOADTOTBTEST");
                main.Insert(new Tool_version { Toolcode = "UPLOADTOTBTEST", Curver = "1.0.0.0", Modifytime = DateTime.Now });
                ObjectGetter.Initial(Renrafen.Program.GetRegisters());
                // the program's start makes InvokeLabel on the UI thread: clearing the items runs behind its progress bar
                ToolServer.Initial(null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
                ToolServer.UpgradeToolDb = ObjectGetter.Container.Resolve<IUpgradeToolDb>();
                CurrentLoginUser.UserName = "uploadtotb";
                using (Renrafen.Tool.UploadToTB.View.ToolView view = new Renrafen.Tool.UploadToTB.View.ToolView { Code = "UPLOADTOTBTEST" })
                {
                    IList<ToolBaseDataTypeEnum> baseData;
                    view.InitialTool(out baseData);
                    // its category steps need the platform's categories
                    Assert.Contains(ToolBaseDataTypeEnum.PrdSort, baseData);
                    view.OpenTool();

                    SelectPackageView page = view.Controls.OfType<SelectPackageView>().Single();
                    Assert.IsType<SelectPackagePresenter>(page.Presenter);
                }

                string package = Path.Combine(dir, "items.csv");
                File.WriteAllText(package, "version 1.00\r\ntitle\tcid\tprice\r\n宝贝名称\t宝贝类目\t宝贝价格\r\n连衣裙\t50010850\t99.00\r\n", Encoding.Unicode);
                string other = Path.Combine(dir, "other.csv");
                File.WriteAllText(other, "name,price\r\nabc,1\r\n", Encoding.UTF8);
                ISelectPackageService service = ObjectGetter.GetService<ISelectPackageService>();

                string errMsg;
                SysEnum sysEnum;
                Assert.True(service.CheckFile(package, out errMsg, out sysEnum), errMsg);
                Assert.Equal(SysEnum.淘宝, sysEnum);

                Assert.False(service.CheckFile(other, out errMsg, out sysEnum));
                Assert.Equal("请选择格式正确的淘宝数据包", errMsg);
            }
            finally
            {
                ToolServer.UpgradeToolDb = upgradeToolDb;
                typeof(ToolServer).GetField("invokeLabel", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// The job with sell properties: a 淘宝助理 package's 连衣裙 with 颜色/尺码 SKUs, its category's
        /// properties synced from the maker's server stand-in (stubs/VendorServer/data/netshop) on first
        /// use, is imported by the registered import, gets the record 091 makes for a Taobao shop, is
        /// converted by the service 096 names for that record and uploaded by 099's new-item upload:
        /// the shop's item has each SKU with its quantity, price and code.
        /// </summary>
        [Fact]
        public void ImportedPackageItemReachesTheShopWithItsSkus()
        {
            const string toolCode = "UPLOADTOTBSKUTEST";
            const int shopId = 5;
            string dir = Path.Combine(Path.GetTempPath(), "UploadToTBTests" + Guid.NewGuid().ToString("N"));
            string pictures = Path.Combine(AppConfig.CurrentDomainDirectory, "pic", "uploadtotb-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "netshop"));
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "stubs", "VendorServer", "data", "netshop"), "*.json"))
            {
                File.Copy(file, Path.Combine(dir, "netshop", Path.GetFileName(file)));
            }
            File.WriteAllText(Path.Combine(dir, "sessions.json"), "[{\"Sequence\":\"UPLOADTOTBSKU\",\"UserName\":\"alice\"}]");
            int port;
            Process server = StandIns.Start("VendorServer", out port, dir);
            Session main = new Session(DbTypeEnum.Sqlite, AppConfig.SqlServerCe_Conn);
            Action cleanUp = () =>
            {
                main.ExecuteNonQuery("delete from sys_sysSort where id = 2");
                main.ExecuteNonQuery("delete from sys_sysProperty where id between 1 and 3");
                main.ExecuteNonQuery("delete from sys_sysPropertyValue where propertyid between 1 and 3");
                main.ExecuteNonQuery("delete from sys_downloadPropertyInfo where sortId = 2");
            };
            try
            {
                Renrafen.ApiClient.NetShop.NetShopService.Domain = "http://127.0.0.1:" + port + "/netshopservice";
                CurrentLoginUser.Sequence = "UPLOADTOTBSKU";
                CurrentLoginUser.UserName = "alice";
                cleanUp();
                // the Taobao category 连衣裙 as the sign-in syncs it
                Renrafen.ToolBox.DbEntity.Sys_sysSort dress = new Renrafen.ToolBox.DbEntity.Sys_sysSort { Id = 2, Sysid = 1, Parentid = 1, Name = "连衣裙", Path = "1,2", Keys = "50010850", IsNewSellPro = true };
                dress.EntityCustom.SetValue("del", 0);
                main.Insert(dress);
                string store = Path.Combine(dir, "TopStore");
                Directory.CreateDirectory(Path.Combine(store, "items"));
                File.WriteAllText(Path.Combine(store, "sellers.json"), "[{\"nick\":\"alicetb\",\"user_id\":2001,\"sessions\":[\"sku-session\"],\"picture_categories\":[]}]");
                TopStore.Folder = store;

                ObjectGetter.Initial(Renrafen.Program.GetRegisters());
                ToolServer.Initial(ObjectGetter.Container.Resolve<IBaseData>(), ObjectGetter.Container.Resolve<IProductData>(), null, ObjectGetter.Container.Resolve<IConfigData>(),
                    null, null, null, null, null, null, null, null, null, null, null, null, null);
                // the shop alicetb and its Taobao calls, which run on the TOP client with the shop's session
                ToolServer.ShopData = Answer<IShopData>((name, args) => name == "GetShopById" ? new Sys_shop { Id = shopId, Sysid = 1, Username = "alice", Name = "alicetb" } : null);
                Func<string, object[], object> top = (method, a) => typeof(DefaultTopClient).GetMethods()
                    .Single(m => m.Name == "Execute" && m.GetParameters().Length == 2).MakeGenericMethod(a[0].GetType().BaseType.GetGenericArguments()[0])
                    .Invoke(new DefaultTopClient("http://gw.api.taobao.com/router/rest", "key", "secret"), new object[] { a[0], "sku-session" });
                ToolServer.Taobao = Answer<IAPITaobao>((name, args) => name == "get_Item" ? (object)Answer<IAPITaobaoItem>(top) : Answer<IAPITaobaoPicture>(top));
                ToolServer.SetDdConnString(toolCode, Path.Combine(dir, "tool.db"));
                XmlDocument xml = new XmlDocument();
                xml.LoadXml(Renrafen.Tool.TransPackage.DbEntity.UpdateDbSql.GetUpdateSql());
                Session session = new Session(DbTypeEnum.Sqlite, ToolServer.GetDbConnString(toolCode));
                foreach (XmlNode sql in xml.SelectNodes("root/version/sql"))
                {
                    session.ExecuteNonQuery(sql.InnerText);
                }

                string package = Path.Combine(dir, "items.csv");
                File.WriteAllText(package, "version 1.00\r\ntitle\tcid\r\n宝贝名称\t宝贝类目\t出售方式\t宝贝价格\t宝贝数量\t宝贝描述\t省\t城市\t新图片\t宝贝属性\t销售属性组合\r\n"
                    + "连衣裙\t50010850\t1\t99.00\t7\t<p>连衣裙</p>\t浙江\t杭州\tp1:1:0:|;\t1627207:28326;1627207:28341;20509:28315;\t99.00:3:A-R-M:1627207:28326;20509:28315;109.00:4:A-B-M:1627207:28341;20509:28315;\r\n", Encoding.Unicode);
                using (System.Drawing.Bitmap picture = new System.Drawing.Bitmap(8, 8))
                {
                    picture.Save(Path.Combine(dir, "p1.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
                }
                IImportPackageService import = ObjectGetter.GetService<IImportPackageService>();
                import.ToolCode = toolCode;
                ManualResetEvent imported = new ManualResetEvent(false);
                import.ImportCompleted += (success, failure) => imported.Set();
                // the imported pictures go under the program folder (Sp_pictures.Localpath is relative to it)
                import.StartImport(SysEnum.Taobao, package, dir, pictures);
                Assert.True(imported.WaitOne(TimeSpan.FromSeconds(60)), "import timed out");

                // the shop step's record for alicetb, and the category step's target: the same category
                Renrafen.Tool.ComModule.CommOperate.IService.ICommonService common = ObjectGetter.GetService<Renrafen.Tool.ComModule.CommOperate.IService.ICommonService>();
                common.ToolCode = toolCode;
                bool sameSys;
                List<int> itemIds;
                common.AddTransferRecord(1, shopId, out sameSys, out itemIds);
                Sp_transferRecord record = session.GetFristEntityByWhere<Sp_transferRecord>("renrafenUserName={0}", "alice");
                record.Targetsortid = 2;
                ICommonTransDetailService convert = ObjectGetter.GetServiceByName<ICommonTransDetailService>(record.TransDetailType.ToString());
                convert.ToolCode = toolCode;
                convert.TransDetail(new Renrafen.Tool.ComModule.TransDetail.ViewEntity.TransDetailInfo { TransferRecordList = new List<Sp_transferRecord> { record } });
                int targetId = session.GetEntityByKey<Sp_transferRecord>(record.Id).Targetitemid;

                object upload = ObjectGetter.Container.Resolve(new Renrafen.Tool.ComModule.Upload.UploadTypeInfo().GetUploadTypeEnumByType((int)UploadTypeEnum.NewItem_Taobao).ToString());
                ((ICommonServiceBase)upload).ToolCode = toolCode;
                UploadMessage message = (UploadMessage)upload.GetType().GetMethod("Upload").Invoke(upload, new object[] { new Sp_uploadTaskDetail { Uploadentityid = targetId, Shopid = shopId, Sysid = 1, Uploadtype = (int)UploadTypeEnum.NewItem_Taobao } });

                Assert.True(message.IsOk, message.ErrorMessage);
                JObject online = JObject.Parse(File.ReadAllText(Path.Combine(store, "items", session.GetEntityByKey<Sp_item>(targetId).Onlinekey + ".json")));
                Assert.Equal(new[] { "1627207:28326;20509:28315|3|99|A-R-M", "1627207:28341;20509:28315|4|109|A-B-M" },
                    online["skus"].Select(sku => sku["properties"] + "|" + sku["quantity"] + "|" + sku["price"] + "|" + sku["outer_id"]));
            }
            finally
            {
                cleanUp();
                TopStore.Folder = null;
                ToolServer.ProductData = null;
                ToolServer.BaseData = null;
                ToolServer.ConfigData = null;
                ToolServer.ShopData = null;
                ToolServer.Taobao = null;
                Renrafen.ApiClient.NetShop.NetShopService.Domain = null;
                typeof(ToolServer).GetField("invokeLabel", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                if (!server.HasExited)
                {
                    server.Kill();
                }
                server.Dispose();
                try { Directory.Delete(dir, true); } catch (IOException) { }
                try { Directory.Delete(pictures, true); } catch (IOException) { }
            }
        }

        /// <summary>
        /// The rule: old progress becomes one current step, with steps after 2 shifted by one and the
        /// action taken from the old target system and shop (Taobao with a shop = 4); the old row goes.
        /// </summary>
        [Fact]
        public void CompatibleVersionMovesOldProgressToTheCurrentStep()
        {
            StepDao dao = new StepDao();
            dao.StepInfo = new Self_StepInfo { ProgressStep = 3, Exportsys = 1, ShopId = 12, ShopName = "店", Exportfilename = "a.csv", Exportsuccesscnt = 40, ExportFailureCnt = 2 };

            new CommonService(dao).CompatibleVersion(string.Empty, string.Empty);

            Assert.NotNull(dao.Added);
            Assert.Equal(4, dao.Added.Option);
            Assert.Equal(4, dao.Added.Action);
            Assert.Equal(42, dao.Added.SourceFileRecordCnt);
            Assert.Equal("a.csv", dao.Added.FilePath);
            Assert.True(dao.Deleted);
        }

        private static T Answer<T>(Func<string, object[], object> answer)
        {
            return (T)new AnswerProxy(typeof(T), answer).GetTransparentProxy();
        }

        private class StepDao : ICommonDao
        {
            public Self_StepInfo StepInfo;
            public OperationData Added;
            public bool Deleted;

            public Self_StepInfo GetStepInfo() { return StepInfo; }
            public void DeleteStepInfo() { Deleted = true; }
            public OperationData GetLastStep() { return null; }
            public void AddStep(OperationData oparate) { Added = oparate; }
        }
    }
}
