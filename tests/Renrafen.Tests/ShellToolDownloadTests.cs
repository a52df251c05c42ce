using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Renrafen.ApiClient.Upgrade;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;
using DomainSetting = Renrafen.ToolBox.Business.IService.DomainSetting;
using Tool_productsInfo = Renrafen.ToolBox.DbEntity.Tool_productsInfo;

namespace Renrafen.Tests
{
    /// <summary>
    /// The shell's tool download and upgrade, base-data sync, tool database upgrade and error report,
    /// through the program's own registrations, against the maker's server stand-in
    /// (stubs/VendorServer, a process on a free port). The tool the stand-in offers is QrCode: its
    /// built dlls (this test's bin output) are put into the stand-in's upgrade/&lt;code&gt;/&lt;version&gt;/.
    /// </summary>
    public class ShellToolDownloadTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "shelldownload-" + Guid.NewGuid().ToString("N"));
        private readonly string _code = "QrCode" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly Process _server;
        private readonly int _port;
        private readonly string _sopUrl = DomainSetting.SopUrl;

        public ShellToolDownloadTests()
        {
            // the download queue is static and its thread, started by an earlier test's manager, runs a round after
            // its last finish: a tool queued meanwhile would be taken up by it and finish on that test's presenter
            Wait(() => !(bool)typeof(App.ToolDownloading.ToolDownloadManager).GetField("isProcessing", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
            Directory.CreateDirectory(this._dir);
            File.WriteAllText(Path.Combine(this._dir, "users.json"),
                "[{\"UserName\":\"alice\",\"Password\":\"alice123\",\"RealName\":\"Alice\",\"UserLevel\":3,\"UsefulLife\":\"2030-12-31T00:00:00\"}]");
            this._server = StandIns.Start("VendorServer", out this._port, this._dir);

            string settings = Path.Combine(this._dir, "AppConfig.xml");
            File.WriteAllText(settings, "<settings><section name=\"AppConfig\"><group name=\"Domain\"><add key=\"Sop\" value=\"http://127.0.0.1:"
                + this._port + "/sop\" /></group></section></settings>");
            AppConfig.ConfigFilePath = settings;
            UpgradeService.Domain = "http://127.0.0.1:" + this._port + "/upgrade";
            ObjectGetter.Initial(Renrafen.Program.GetRegisters());
            Renrafen.Program.SetDomains();
            // the start makes InvokeLabel on the UI thread; the download and sync threads report through it
            ToolServer.Initial(null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }

        public void Dispose()
        {
            if (!this._server.HasExited)
            {
                this._server.Kill();
                this._server.WaitForExit();
            }
            Session session = MainDb();
            session.DeleteByWhere<Tool_productsInfo>("code={0}", this._code);
            session.DeleteByWhere<Tool_version>("toolCode={0}", this._code);
            string tool = Path.Combine(Path.Combine(AppConfig.CurrentDomainDirectory, "Tools"), this._code);
            if (Directory.Exists(tool))
            {
                Directory.Delete(tool, true);
            }
            AppConfig.ConfigFilePath = null;
            DomainSetting.SopUrl = this._sopUrl;
            Directory.Delete(this._dir, true);
        }

        [Fact]
        public void ToolNotInstalledIsDownloadedWithProgressInstalledAndOpens()
        {
            // the toolbox started before the tool was installed: its registers are not in the container
            ObjectGetter.Initial(Renrafen.Program.GetRegisters().Where(r => !r.GetType().Namespace.StartsWith("Renrafen.Tool.QrCode")));
            this.OfferTool("1.0.0.1");
            Presenters.ToolDownload.IToolDownloadPresenter download = ObjectGetter.GetPresenter<Presenters.ToolDownload.IToolDownloadPresenter>();

            Assert.True(this.DownloadOrUpgrade(download));

            Assert.True(File.Exists(Path.Combine(AppConfig.CurrentDomainDirectory, "Tools", this._code, "Renrafen.Tool.QrCode.View.dll")));
            Assert.Equal("1.0.0.1", this.InstalledVersion());
            // the progress page's bar of the tool ran through its files, and the tool's view comes from its installed
            // folder with its presenter (registered when its assemblies were loaded)
            ProgressBar bar = download.DownOrUpgradeToolView.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<ProgressBar>()).Single();
            Assert.Equal(9, bar.Maximum);
            Assert.Equal(9, bar.Value);
            ToolViewBase view = ObjectGetter.GetPresenter<Presenters.ToolView.IToolViewPresenter>().GetToolView(this._code);
            Assert.Equal("Renrafen.Tool.QrCode.View", view.GetType().Assembly.GetName().Name);
        }

        [Fact]
        public void OnlyAVersionOlderThanTheServersIsUpgraded()
        {
            this.OfferTool("1.0.0.1");
            Presenters.ToolDownload.IToolDownloadPresenter download = ObjectGetter.GetPresenter<Presenters.ToolDownload.IToolDownloadPresenter>();
            Assert.True(this.DownloadOrUpgrade(download));
            IList<FileBean> files;
            string version;
            Assert.False(download.NeedDownloadOrUpgrade(this._code, out files, out version));

            // the server gets 1.0.0.10 (newer than 1.0.0.9 and 1.0.0.1, as numbers) with a changed dll
            this.PutVersion("1.0.0.9");
            string latest = this.PutVersion("1.0.0.10");
            File.AppendAllText(Path.Combine(latest, "Renrafen.Tool.QrCode.Common.dll"), "changed");
            Assert.True(this.DownloadOrUpgrade(download));

            Assert.Equal("1.0.0.10", this.InstalledVersion());
            Assert.Equal(File.ReadAllBytes(Path.Combine(latest, "Renrafen.Tool.QrCode.Common.dll")),
                File.ReadAllBytes(Path.Combine(AppConfig.CurrentDomainDirectory, "Tools", this._code, "Renrafen.Tool.QrCode.Common.dll")));
            Assert.False(download.NeedDownloadOrUpgrade(this._code, out files, out version));
        }

        [Fact]
        public void SecondBaseDataSyncChangesOnlyWhatTheServerChanged()
        {
            Directory.CreateDirectory(Path.Combine(this._dir, "basedata"));
            string addresses = Path.Combine(this._dir, "basedata", "Address.json");
            File.WriteAllText(addresses, new JArray(Address(880001, "省甲", "2024-01-01T00:00:00"), Address(880002, "省乙", "2024-01-01T00:00:00")).ToString());
            Session session = MainDb();
            session.DeleteByWhere<Sys_address>("id in (880001, 880002)");
            session.DeleteByWhere<Sys_dataUpdateInfo>("tablename={0}", "Sys_address");
            Assert.True(ObjectGetter.GetPresenter<App.Login.Presentation.ILoginPresenter>().LoginUseSequence("alice", MD5Crypt.Encrypt("alice123")));

            this.Sync();
            Assert.Equal("省甲", session.GetEntityByKey<Sys_address>(880001).Address);
            // a local change of a row the server leaves alone, and a server change of the other row
            session.ExecuteNonQuery("update sys_address set address={0} where id=880002", "本地乙");
            File.WriteAllText(addresses, new JArray(Address(880001, "省甲改", DateTime.Now.AddMinutes(1).ToString("yyyy-MM-ddTHH:mm:ss")),
                Address(880002, "省乙", "2024-01-01T00:00:00")).ToString());
            this.Sync();

            Assert.Equal("省甲改", session.GetEntityByKey<Sys_address>(880001).Address);
            Assert.Equal("本地乙", session.GetEntityByKey<Sys_address>(880002).Address);
            session.DeleteByWhere<Sys_address>("id in (880001, 880002)");
        }

        [Fact]
        public void ToolDatabaseIsUpgradedFromItsUpdateDbSqlScript()
        {
            string db = Path.Combine(this._dir, "tool.db");
            ObjectGetter.Container.Resolve<App.Contracts.ToolVersions.IToolVersionDao>().InsertOrUpdateToolVersion(this._code, "1.0.0.1");
            IUpgradeToolDb upgrade = ObjectGetter.Container.Resolve<IUpgradeToolDb>();

            upgrade.UpgardeToolDb(this._code, db, Renrafen.Tool.QrCode.DbEntity.UpdateDbSql.GetUpdateSql());

            Session tool = new Session(DbTypeEnum.Sqlite, db);
            Assert.True(tool.GetDataTable("select * from sp_qrcode where 1=0").Columns.Contains("qrpic"));
            // kept for the repair of the tool's database after an error
            Assert.Equal(Renrafen.Tool.QrCode.DbEntity.UpdateDbSql.GetUpdateSql(), upgrade.GetToolSqlXmlDic()[this._code]);
        }

        [Fact]
        public void ErrorTheUserSendsIsReportedToTheServer()
        {
            Assert.True(ObjectGetter.GetPresenter<App.Login.Presentation.ILoginPresenter>().LoginUseSequence("alice", MD5Crypt.Encrypt("alice123")));
            App.ConfirmDialogs.BackgroundPresenter errors = ObjectGetter.GetPresenter<App.ConfirmDialogs.BackgroundPresenter>();

            errors.OnConfirm(true, new InvalidOperationException("工具出错" + this._code), "用户说明");

            string reported = File.ReadAllText(Path.Combine(this._dir, "errorinfo", "errors.json"));
            Assert.Contains("工具出错" + this._code, reported);
            Assert.Contains("用户说明", reported);
        }

        private static Session MainDb()
        {
            return new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn);
        }

        private static JObject Address(int id, string name, string modifytime)
        {
            return new JObject { ["Id"] = id, ["Parentid"] = 0, ["Parent"] = "", ["Addrcode"] = id.ToString(), ["Address"] = name,
                ["Levels"] = 1, ["Modifytime"] = modifytime, ["Orders"] = 1, ["Del"] = 0 };
        }

        /// <summary>
        /// The catalogue row of the tool (a plug-in) and its files on the server in one version.
        /// </summary>
        private void OfferTool(string version)
        {
            Tool_productsInfo tool = new Tool_productsInfo();
            tool.Code = this._code;
            tool.Name = "商品二维码";
            tool.Types = 0;
            tool.Newver = version;
            tool.Del = 0;
            MainDb().Insert(tool);
            this.PutVersion(version);
        }

        private string PutVersion(string version)
        {
            string folder = Path.Combine(this._dir, "upgrade", this._code, version);
            Directory.CreateDirectory(folder);
            foreach (string dll in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "Renrafen.Tool.QrCode.*.dll"))
            {
                File.Copy(dll, Path.Combine(folder, Path.GetFileName(dll)));
            }
            return folder;
        }

        /// <summary>
        /// As the main window does: asks whether the tool needs a download or upgrade and starts it;
        /// true when it finished with success.
        /// </summary>
        private bool DownloadOrUpgrade(Presenters.ToolDownload.IToolDownloadPresenter download)
        {
            IList<FileBean> files;
            string version;
            Assert.True(download.NeedDownloadOrUpgrade(this._code, out files, out version));
            bool? success = null;
            Renrafen.ToolBox.IPresenter.DownloadOrUpgradeFinishEventHandler finished = (ok, code, name) =>
            {
                if (code == this._code)
                {
                    success = ok;
                }
            };
            download.DownloadOrUpgradeFinish += finished;
            download.DownloadOrUpgradeTool(this._code, version, files);
            Wait(() => success != null);
            download.DownloadOrUpgradeFinish -= finished;
            return success.Value;
        }

        private string InstalledVersion()
        {
            return MainDb().GetFristEntityByWhere<Tool_version>("toolCode={0}", this._code).Curver;
        }

        private void Sync()
        {
            App.SysDataUpdating.ISyncTask sync = ObjectGetter.GetService<App.SysDataUpdating.ISyncTask>();
            bool? success = null;
            sync.SysBaseDataProgressFinish += (ok, message) => success = ok;
            sync.StartUpdate();
            Wait(() => success != null);
            Assert.True(success.Value);
        }

        /// <summary>
        /// Runs the UI thread's queue (the workers report through InvokeLabel) until the condition holds.
        /// </summary>
        private static void Wait(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(60), "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
