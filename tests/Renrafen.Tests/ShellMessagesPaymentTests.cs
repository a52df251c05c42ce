/*
 * Drives the toolbox shell's services end to end against a local vendor server process, started on
 * a free port with a private copy of its data folder. Setup order matters. The settings file is
 * written before the container is built, the domains are set and then pointed at the local host,
 * alice signs in, and ToolServer gets the container's config, data and cloud-snatch services. The
 * message, read-mark and user-setting tables are then emptied. Dispose undoes that shared static
 * state, stops the server and deletes the folder, so each test starts alike.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Renrafen.ApiClient.CloudSnatch;
using Renrafen.ApiClient.Service;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// The toolbox shell's messages, settings/exit, payment check, cloud snatch and online
    /// upload window, through the program's own registrations, against the maker's server stand-in
    /// (stubs/VendorServer, a process on a free port with a copy of its data), signed in as alice.
    /// </summary>
    public class ShellMessagesPaymentTests : IDisposable
    {
        /// <summary>
        /// Holds the server's data copy, the settings file, and the files the tests read back (pay,
        /// cloudsnatch, TopStore).
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "shellmessages-" + Guid.NewGuid().ToString("N"));
        private readonly Process _server;
        /// <summary>
        /// Captured before the constructor overrides them, so Dispose can put back whatever address
        /// an earlier test left.
        /// </summary>
        private readonly string _userDomain = Saved(() => UserService.Domain);
        private readonly string _cloudDomain = Saved(() => CloudService.Domain);

        public ShellMessagesPaymentTests()
        {
            // Five levels above the test binary's folder is taken as the root that holds the stubs
            // folder.
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", ".."));
            CopyFolder(Path.Combine(root, "stubs", "VendorServer", "data"), this._dir);
            int port;
            // Start returns the chosen port through out and runs the server on this test's folder,
            // so whatever it writes can be read under _dir.
            this._server = StandIns.Start("VendorServer", out port, this._dir);

            string host = "http://127.0.0.1:" + port;
            string settings = Path.Combine(this._dir, "AppConfig.xml");
            // The file sets the Sop domain to the local server and turns on both cloud-snatch
            // switches.
            File.WriteAllText(settings, "<settings><section name=\"AppConfig\"><group name=\"Domain\"><add key=\"Sop\" value=\"" + host + "/sop\" /></group></section>"
                + "<section name=\"Config\"><add key=\"IsUserCloudSnatch\" value=\"true\" /></section>"
                + "<section name=\"BaseConfig\"><group name=\"CloudSnatchSwitchReadyType\"><add key=\"Value\" value=\"true\" /></group></section></settings>");
            // Set before the container is built and the domains are read, so both use this file.
            AppConfig.ConfigFilePath = settings;
            ObjectGetter.Initial(Renrafen.Program.GetRegisters());
            Renrafen.Program.SetDomains();
            // Set after SetDomains so these two addresses point at the local server whatever
            // SetDomains chose.
            UserService.Domain = host + "/userservice";
            CloudService.Domain = host + "/cloudservice";
            // Every later step acts as alice, so setup stops here if login fails.
            Assert.True(ObjectGetter.GetPresenter<App.Login.Presentation.ILoginPresenter>().LoginUseSequence("alice", MD5Crypt.Encrypt("alice123")));
            // What the start's InitlizeWebService hands the tools (the parts these jobs use).
            ToolServer.Initial(null, null, null, ObjectGetter.Container.Resolve<IConfigData>(), null, null, null, null,
                ObjectGetter.Container.Resolve<IRenrafenData>(), ObjectGetter.Container.Resolve<ICloudSnatch>(), null, null, null, null, null, null, null);

            // Emptying these tables keeps rows from other runs out of the message and exit-setting
            // assertions.
            Session session = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn);
            session.DeleteByWhere<Sys_msg>(null);
            session.DeleteByWhere<Sys_msgRead>(null);
            session.DeleteByWhere<Sys_userConfig>(null);
        }

        public void Dispose()
        {
            // Kill is only called while the server still runs; WaitForExit lets it release the
            // folder before the delete below.
            if (!this._server.HasExited)
            {
                this._server.Kill();
                this._server.WaitForExit();
            }
            // The start's ToolServer is undone: its UI-thread label belongs to this test's thread.
            typeof(ToolServer).GetField("invokeLabel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            // Clears the statics that ToolServer.Initial set, so later tests cannot reach this
            // test's services.
            ToolServer.ConfigData = null;
            ToolServer.RenrafenData = null;
            ToolServer.CloudSnatch = null;
            AppConfig.ConfigFilePath = null;
            UserService.Domain = this._userDomain;
            CloudService.Domain = this._cloudDomain;
            Directory.Delete(this._dir, true);
        }

        /// <summary>
        /// A service address as an earlier test left it; null when none is set (reading it throws then).
        /// </summary>
        private static string Saved(Func<string> domain)
        {
            // Any exception from the getter counts as no address set.
            try
            {
                return domain();
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static void CopyFolder(string from, string to)
        {
            // Recreates the tree: files first, then a recursive call for each subfolder. File.Copy
            // without overwrite throws if a name already exists.
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
            {
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            }
            foreach (string folder in Directory.GetDirectories(from))
            {
                CopyFolder(folder, Path.Combine(to, Path.GetFileName(folder)));
            }
        }

        [Fact]
        public void PolledMessagesReachTheMessageCentreAndAReadMessageStaysRead()
        {
            App.MsgServices.IMessagePoller poller = ObjectGetter.GetService<App.MsgServices.IMessagePoller>();
            IList<Sys_msg> polled = null;
            // polled stays null until the first batch arrives; later batches replace it.
            poller.HaveGetMsg += (msgs, topWindow) => polled = msgs;
            poller.Start();
            // The poller's first pull comes 5 seconds after the start; it hands the batch over on this thread.
            Stopwatch watch = Stopwatch.StartNew();
            // DoEvents pumps this thread's messages so the handover can run; the wait gives up
            // after 20 seconds.
            while (polled == null && watch.Elapsed.TotalSeconds < 20)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
            // Stopped before the assertions so the poller does not keep running after a failure.
            poller.Stop();
            Assert.NotNull(polled);

            App.Message.Service.IMessageService messages = ObjectGetter.GetService<App.Message.Service.IMessageService>();
            // Single fails if the reminder title is missing from the history or appears twice.
            Sys_msg reminder = messages.GetHistotyMsg().Select(v => v.Msg).Single(m => m.Title == "账号提醒");
            Assert.Equal(0, reminder.Isread);
            messages.SetMsgRead(reminder);

            // Re-reading through the service shows Isread 1, and the DAO holds a read record for
            // that message id.
            Assert.Equal(1, messages.GetHistotyMsg().Select(v => v.Msg).Single(m => m.Id == reminder.Id).Isread);
            Assert.Contains(ObjectGetter.GetDao<Messaging.IMessageDao>().GetMsgReads(), r => r.Msgid == reminder.Id);
        }

        [Fact]
        public void AnUnpaidCheckRefusesAndOnlyAPaidStateOpensTheService()
        {
            App.OrderServices.PayServiceBase pay = ObjectGetter.GetService<App.OrderServices.PayServiceBase>();
            Orders.OrderInfo order;

            // With no payment record, the check says payment is needed and the order asks for an
            // operation code.
            Assert.True(pay.NeedPay("Tool_Snatch", "采集", out order));
            Assert.True(order.GetNeedOperateCode());

            Directory.CreateDirectory(Path.Combine(this._dir, "pay"));
            // The server reads pay/paid.json from its data folder; an entry for alice and this
            // service code expiring in 30 days counts as paid.
            File.WriteAllText(Path.Combine(this._dir, "pay", "paid.json"),
                "[{\"UserName\":\"alice\",\"ServiceCode\":\"Tool_Snatch\",\"ExpiryDate\":\"" + DateTime.Now.AddDays(30).ToString("yyyy-MM-dd HH:mm:ss") + "\"}]");
            // The same service object now answers differently, so the state is fetched again on
            // each check.
            Assert.False(pay.NeedPay("Tool_Snatch", "采集", out order));
        }

        [Fact]
        public void ACloudSnatchTaskIsSubmittedToTheCloudServicePolledAndCancelled()
        {
            ICloudSnatch cloud = ToolServer.CloudSnatch;
            // Two item keys and source type 1; the id returned is the local task id.
            int taskId = cloud.SubmitSnatchTask(1, "云采集任务", new string[] { "10001", "10002" }, 0, "", 0);
            Assert.True(taskId > 0);
            // The tools' poll (QrCode's, CreateVideo's, ToAlibaba's): not finished, two items.
            int total, finished, waiting, failed;
            // Just after submission nothing has finished, and total counts both keys.
            Assert.False(cloud.SnatchTaskIsFinish(taskId, out total, out finished, out waiting, out failed));
            Assert.Equal(2, total);

            Session session = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn);
            // The local task keeps source type 1, and one snatch_item row is written per key.
            Snatch_task task = session.GetEntityByKey<Snatch_task>(taskId);
            Assert.Equal(1, task.Fromtype);
            Assert.Equal(2, session.GetCount<Snatch_item>("taskid={0}", taskId));
            // The server logs tasks to cloudsnatch/tasks.json, where TaskId matches the local
            // row's Nettaskid.
            JObject sent = (JObject)JArray.Parse(File.ReadAllText(Path.Combine(this._dir, "cloudsnatch", "tasks.json")))
                .Single(t => (int)t["TaskId"] == task.Nettaskid);
            Assert.Equal(2, ((JArray)sent["Items"]).Count);

            // After cancelling, the poll reports the task finished and the server's record has
            // Cancelled set.
            cloud.CancelSnatchTask(taskId);
            Assert.True(cloud.SnatchTaskIsFinish(taskId, out total, out finished, out waiting, out failed));
            sent = (JObject)JArray.Parse(File.ReadAllText(Path.Combine(this._dir, "cloudsnatch", "tasks.json")))
                .Single(t => (int)t["TaskId"] == task.Nettaskid);
            Assert.True((bool)sent["Cancelled"]);
        }

        [Fact]
        public void AWholeShopCloudTaskIsHandedOutGatheredByTheTaobaoSnatcherAndItsItemsDownloaded()
        {
            // A seller of two items in the TOP stand-in's store.
            Top.Api.TopStore.Folder = Path.Combine(this._dir, "TopStore");
            Directory.CreateDirectory(Path.Combine(Top.Api.TopStore.Folder, "items"));
            // The seller's nick has to match the nick passed to SubmitSnatchTask below.
            File.WriteAllText(Path.Combine(Top.Api.TopStore.Folder, "sellers.json"), "[{\"nick\":\"云店铺\",\"user_id\":1001,\"shop\":{\"sid\":6001,\"title\":\"云店铺的小店\"}}]");
            foreach (long numIid in new long[] { 10000011, 10000012 })
            {
                File.WriteAllText(Path.Combine(Top.Api.TopStore.Folder, "items", numIid + ".json"),
                    "{\"num_iid\":" + numIid + ",\"nick\":\"云店铺\",\"title\":\"商品" + numIid + "\",\"approve_status\":\"onsale\",\"price\":\"9.00\",\"num\":1,\"cid\":1}");
            }
            Session session = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn);
            // Empties the local job table so only this task's jobs are taken.
            session.DeleteByWhere<Snatch_localitem>(null);
            // As MainPresenter.LoadAndOpenTool registers the snatchers of the Snatch tool it opens.
            Renrafen.ToolBox.Tool.CloudSnatch.SnatcherFactory.Initial(1, new Renrafen.Tool.Snatch.Common.TaobaoSnatcher());
            // As QrCode's 抓取整店商品 submits a whole shop.
            int taskId = ToolServer.CloudSnatch.SubmitSnatchTask(1, "QRCODE", new string[] { "0" }, 1, "云店铺", 0);

            // The three cloud-snatch workers MainPresenter starts: hand-out (ItemSnatchWorker), gathering (SnatchWorker), download (TaskSnatchWorker).
            App.Service.Lifecycle.IStartStopService handOut = ObjectGetter.GetService<App.Service.Lifecycle.IStartStopService>();
            Services.Background.IBackgroundService gather = ObjectGetter.GetService<Services.Background.IBackgroundService>();
            ServiceRunner.IServiceRunner download = ObjectGetter.GetService<ServiceRunner.IServiceRunner>();
            // All three workers must run, since each moves the task one stage on; the loop below
            // waits up to 180 seconds for it to finish.
            handOut.Start();
            gather.Start();
            download.Start();
            int total, finished, remain, failed;
            Stopwatch watch = Stopwatch.StartNew();
            while (!ToolServer.CloudSnatch.SnatchTaskIsFinish(taskId, out total, out finished, out remain, out failed) && watch.Elapsed.TotalSeconds < 180)
            {
                Thread.Sleep(1000);
            }
            // Their contracts name only Start; the workers' own Stop ends their loops.
            foreach (object worker in new object[] { handOut, gather, download })
            {
                // Called by reflection because the resolved interfaces expose only Start.
                worker.GetType().GetMethod("Stop").Invoke(worker, null);
            }
            // An empty dictionary removes the registration made above, so it does not carry into
            // other tests.
            typeof(Renrafen.ToolBox.Tool.CloudSnatch.SnatcherFactory).GetField("dicSnatcher", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .SetValue(null, new Dictionary<int, Renrafen.ToolBox.Tool.CloudSnatch.BaseSnatcher>());
            Top.Api.TopStore.Folder = null;

            // The shop's one page, gathered and downloaded, as QrCode reads it.
            Snatch_item page = Assert.Single(ToolServer.CloudSnatch.GetItemNoOperate(taskId));
            Assert.Equal("0-1", page.Itemonlinekey);
            // Resultcontent holds Base64 text of a JSON list of products.
            List<Renrafen.Tool.ComModule.CommOperate.DbEntity.ProductInfo> products = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Renrafen.Tool.ComModule.CommOperate.DbEntity.ProductInfo>>(Base64.FromBase64(page.Resultcontent));
            // Both seller items come back, 10000012 listed first.
            Assert.Equal(new[] { "10000012", "10000011" }, products.Select(p => p.ItemCode));
            Assert.Equal("商品10000012", products[0].Name);
        }

        [Fact]
        public void AGatheringWorkerStoppedAndStartedAgainKeepsOneLoopTakingJobs()
        {
            LocalItemsSeen items = new LocalItemsSeen();
            // A fresh worker on the recording job store, with no container involved.
            CloudSnatchWorkers.SnatchWorker gather = new CloudSnatchWorkers.SnatchWorker(items, null);
            gather.Start();
            Thread.Sleep(500);
            // Stopped and started again while the first loop sleeps between its 2-second passes.
            gather.Stop();
            gather.Start();
            Thread.Sleep(2500);
            // Thread ids seen before and just after the restart are dropped; only threads still
            // asking for jobs later are counted.
            items.Threads.Clear();
            // 4.5 seconds spans at least two 2-second passes, so every live loop records its
            // thread.
            Thread.Sleep(4500);
            gather.Stop();

            // A second key would mean the first loop was still running beside the new one.
            Assert.Single(items.Threads.Keys);
        }

        [Fact]
        public void AFinishedCloudTaskLooksOnlyAtItsOwnItemsForDetailItems()
        {
            Session session = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn);
            // Rows left by an earlier run are removed first so the explicit ids can be inserted.
            session.ExecuteNonQuery("delete from snatch_item where id in (9001, 9002)");
            // Task 901 has an item detail job (snatchType 0); task 902 only a whole-shop page (snatchType 1).
            session.ExecuteNonQuery("insert into snatch_item (id, taskID, snatchType) values (9001, 901, 0)");
            session.ExecuteNonQuery("insert into snatch_item (id, taskID, snatchType) values (9002, 902, 1)");
            App.Contracts.SnatchTasks.ISnatchDao tasks = ObjectGetter.GetDao<App.Contracts.SnatchTasks.ISnatchDao>();
            // Each task is checked only against its own rows: 901 has a snatchType 0 row, 902 only
            // a snatchType 1 row.
            bool first = tasks.IsSnatchItem(901);
            bool second = tasks.IsSnatchItem(902);
            // Cleaned up before the assertions so a failure cannot leave these rows behind.
            session.ExecuteNonQuery("delete from snatch_item where id in (9001, 9002)");

            Assert.True(first);
            Assert.False(second);
        }

        /// <summary>
        /// The local job store of SnatchWorker, empty: it notes which threads ask it for a job.
        /// </summary>
        private class LocalItemsSeen : App.Contracts.LocalItems.ISnatchItemDao
        {
            /// <summary>
            /// Worker threads write here at the same time, so a concurrent dictionary is used,
            /// keyed by managed thread id.
            /// </summary>
            public readonly System.Collections.Concurrent.ConcurrentDictionary<int, bool> Threads = new System.Collections.Concurrent.ConcurrentDictionary<int, bool>();

            public Snatch_localitem GetItem()
            {
                Threads[Thread.CurrentThread.ManagedThreadId] = true;
                // null means no job, so the worker just keeps polling.
                return null;
            }

            public void DeleteTaskNoUse() { }

            public void DeleteLocalItemById(int id) { }

            public void UpdateMyItem(int id, string result) { }
        }

        [Fact]
        public void TheOnlineUploadWindowRunsTheUploadRulesAndClosesWithTheirOutcome()
        {
            // The engine's factories, as the start's InitlizeParam sets them.
            Renrafen.ToolBox.Engine.BaseEngine.Initial(new Renrafen.ToolBox.Tool.Engine.DataOperate.DataOperateFactory(),
                new Renrafen.ToolBox.Tool.Engine.Operater.UploaderFactory(), new Renrafen.ToolBox.Tool.Engine.Operater.GatherFactory());
            UploadEngine.IUploadPresenter presenter = ObjectGetter.GetPresenter<UploadEngine.IUploadPresenter>();
            // The presenter's private view is read by reflection to check the window's
            // DialogResult and Tag after the run.
            Form view = (Form)presenter.GetType().GetField("view", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(presenter);

            // Once the run has ended (the window's Tag holds its outcome) the progress window is hidden, as the
            // window's own timer does when its tick is not held by that modal progress window (under Mono it is).
            System.Windows.Forms.Timer ended = new System.Windows.Forms.Timer();
            ended.Interval = 500;
            ended.Tick += (o, e) =>
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (view.Tag != null && open is Renrafen.ToolBox.Business.View.Shop.UploadOnlineProgessView && open.Visible)
                    {
                        open.Hide();
                    }
                }
            };
            ended.Start();
            // Blocks until the windows close; meanwhile the timer ticks on this thread's message
            // loop.
            EntityCustom result = presenter.Start(Renrafen.ToolBox.Engine.ContentTypeEnum.ShopFxAuth, 5);
            ended.Stop();

            // No upload rules (sys_uploadStep) for the shop-auth content: the window closes with the engine's failure.
            Assert.Equal(DialogResult.Cancel, view.DialogResult);
            Assert.Contains("ShopFxAuth", (string)view.Tag);
            Assert.True(string.IsNullOrEmpty(result.GetString("appkey")));
        }

        [Fact]
        public void TheExitChoiceIsRememberedWhenNotToBeAskedAgain()
        {
            ExitSettings.IExitSettingsService settings = ObjectGetter.GetService<ExitSettings.IExitSettingsService>();
            // Choice 1 with no reminder means Start returns the stored choice without asking.
            settings.SelectOpeWhenExit = 1;
            settings.NoRemindNextTimeWhenExit = true;

            Assert.Equal(1, ObjectGetter.GetPresenter<Presenters.ToolStart.IToolStartPresenter>().Start());
        }

        /// <summary>
        /// Settings (92044): 最小化到系统托盘 is chosen on the first page, then the page Tool is selected in the
        /// side list and the settings saved: the exit choice is kept.
        /// </summary>
        [Fact]
        public void AnExitChoiceIsSavedAfterSwitchingToAnotherSettingsPage()
        {
            ExitSettings.IExitSettingsService settings = ObjectGetter.GetService<ExitSettings.IExitSettingsService>();
            // Starting from 0 means a saved 1 can only have come from the form.
            settings.SelectOpeWhenExit = 0;

            // The settings form is modal on this thread, so the timer ticks while it is open and
            // acts once the form is found.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (o, e) =>
            {
                SettingsDialogs.UseSettingsForm form = Application.OpenForms.OfType<SettingsDialogs.UseSettingsForm>().FirstOrDefault();
                if (form == null)
                {
                    return;
                }
                // Stopped at once so the steps below run a single time.
                timer.Stop();
                Func<Control, IEnumerable<Control>> all = null;
                // Flattens the whole control tree, nested children included, since the wanted
                // controls sit at unknown depths.
                all = c => c.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(all(child)));
                all(form).OfType<SettingsDialogs.ExitBackSettingsControl>().Single().SetExitPrimaryOption(1);
                DevExpress.XtraTreeList.TreeList pages = all(form).OfType<DevExpress.XtraTreeList.TreeList>().Single();
                // Switches to another page after the choice is made; the choice must still be
                // saved.
                pages.SelectedNode = pages.Nodes[3];
                Button save = (Button)typeof(SettingsDialogs.UseSettingsForm).GetField("saveButton", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                // BeginInvoke queues the click after this tick returns, so the page switch is
                // handled before the save runs.
                form.BeginInvoke((MethodInvoker)save.PerformClick);
            };
            timer.Start();
            // Returns once the save closes the form.
            ObjectGetter.GetPresenter<App.ShopEditPresentation.ISettingsPresenter>().Start();
            timer.Stop();

            Assert.Equal(1, settings.SelectOpeWhenExit);
        }
    }
}
