/*
 * Tests the category mapping tools against a database file of their own and a local server
 * process. The constructor adds two transfer records and an in-memory category table. It also
 * replaces ToolServer's product, system and upload services with proxies that answer each call by
 * its method name. The upload proxy posts to _sopUrl, which StartServer sets to the newest server,
 * so a test that saves a mapping must start a server first. NewRun rebuilds the container for each
 * run, so only what the database and the server kept carries over from one run to the next.
 * Dispose kills every server that was started and removes the folder.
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
using Renrafen.ApiClient.Request.SortMapping;
using Renrafen.ApiClient.Response.SortMapping;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransSort.IService;
using Renrafen.Tool.ComModule.TransSort.Register;
using Renrafen.Tool.ComModule.TransSort.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// 097 ComModule.TransSort through its own services: the category pair a seller sets is kept on
    /// the transfer records in the tool's database and uploaded to the maker's server
    /// (stubs/VendorServer, started here as a process on a free port). ToolServer's data services are
    /// 144's, which is not in the build: the calls 097 makes on them are answered here (categories
    /// from a table, the upload sent as 144's RenrafenData sends it).
    /// </summary>
    public class TransSortTests : IDisposable
    {
        private const string ToolCode = "TransSortTest";
        /// <summary>
        /// This value is sent with each upload and list request, and the server's list is read back
        /// by it.
        /// </summary>
        private const string Sequence = "SEQ-transsort";
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "transsort-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// This table holds categories by id. AddSort fills it and the ProductData proxies read it;
        /// for example, GetSortById(201) gives 男装T恤 of platform 2.
        /// </summary>
        private readonly Dictionary<int, Sys_sysSort> _sorts = new Dictionary<int, Sys_sysSort>();
        /// <summary>
        /// Every server that was started is kept here, so Dispose can stop the ones a failing test
        /// leaves running.
        /// </summary>
        private readonly List<Process> _servers = new List<Process>();
        /// <summary>
        /// This is the URL of the newest server. The upload proxy reads it when it is called, so
        /// uploads go to whichever server is running at that moment.
        /// </summary>
        private string _sopUrl;

        public TransSortTests()
        {
            Directory.CreateDirectory(this._dir);
            string db = Path.Combine(this._dir, "tool.db");
            // The database file becomes the tool's connection string; the tests read it back with
            // GetDbConnString.
            ToolServer.SetDdConnString(ToolCode, db);
            // a new database file gets the program's base schema (DB/BaseSchema.sql)
            this.AddRecord(db, 1, 101, "T恤");
            // Item 1 is in category 101 and item 2 in 102. Both are bound for platform 2, shop 5,
            // with target category 0, which means no target yet.
            this.AddRecord(db, 2, 102, "连衣裙");
            CurrentLoginUser.UserName = "alice";
            // The records are saved for alice, and the upload proxy sends this sequence.
            CurrentLoginUser.Sequence = Sequence;

            // Platform 1 holds categories 101 and 102, and platform 2 holds 201; the pair 101→201
            // is the one the first test maps.
            this.AddSort(1, 101, "T恤");
            this.AddSort(1, 102, "连衣裙");
            this.AddSort(2, 201, "男装T恤");
            // GetSortById looks the id up in _sorts and returns null for an unknown id; any other
            // call gets an empty list.
            ToolServer.ProductData = Answer<IProductData>((name, args) =>
                name == "GetSortById" ? (this._sorts.ContainsKey((int)args[0]) ? this._sorts[(int)args[0]] : null)
                : (object)new List<Sys_sysSort>());
            ToolServer.SysData = Answer<ISysData>((name, args) => null);
            // Any RenrafenData call is treated as the upload: args[0] and args[1] are the two
            // category ids. They are sent as strings with the current sequence to _sopUrl, and the
            // server's response is returned.
            ToolServer.RenrafenData = Answer<IRenrafenData>((name, args) =>
            {
                UserSortRelUploadRequest request = new UserSortRelUploadRequest(this._sopUrl);
                request.SortId1 = args[0].ToString();
                request.SortId2 = args[1].ToString();
                request.Sequence = CurrentLoginUser.Sequence;
                return request.GetResponse();
            });
        }

        public void Dispose()
        {
            foreach (Process server in this._servers)
            {
                // Each server is stopped before the folder is deleted, so the server's data files
                // are released.
                StopServer(server);
            }
            try
            {
                // If a file is still held, the IOException is ignored and the folder is left
                // behind.
                Directory.Delete(this._dir, true);
            }
            catch (IOException)
            {
            }
        }

        [Fact]
        public void MappingSetInOneRun_IsFoundInTheNext()
        {
            // The server of the first run receives the upload from Save.
            Process firstRun = this.StartServer();
            // Save maps category 101 to 201 in the first container.
            this.NewRun<ISetSortService>().Save(new Dictionary<int, int> { { 101, 201 } });
            // the pair goes up on a background thread
            for (int i = 0; i < 100 && this.GetUserSortRels().Count == 0; i++)
            {
                // The loop polls every 100 ms, at most 100 times, which is about 10 s, until the
                // server lists the pair.
                Thread.Sleep(100);
            }
            // Both servers use the same data folder, so the second server must serve the pair that
            // the first one stored.
            StopServer(firstRun);

            this.StartServer();
            // A fresh container gets item 1's record mapped to 男装T恤 in the next run, while item 2,
            // in category 102, gets no target.
            IList<AssignSortItemViewEntity> result = this.NewRun<ITransSortService>().GetItemSortTransResult();
            Assert.Equal("男装T恤", result.Single(r => r.ItemId == 1).AfterSortName);
            Assert.True(string.IsNullOrEmpty(result.Single(r => r.ItemId == 2).AfterSortName));

            // The second server must hold exactly one relation, 101→201, so it was not uploaded
            // twice.
            UserSortRelDTO rel = Assert.Single(this.GetUserSortRels());
            Assert.Equal(101, rel.Sortid1);
            Assert.Equal(201, rel.Sortid2);
        }

        /// <summary>
        /// The automatic conversion over records of one category bound for two platforms: each
        /// record gets a category of its own platform.
        /// </summary>
        [Fact]
        public void OneCategoryForTwoPlatforms_EachRecordGetsItsOwnPlatformsCategory()
        {
            string db = ToolServer.GetDbConnString(ToolCode);
            this.AddRecord(db, 3, 101, "T恤");
            // Item 3 is also in category 101 but is retargeted by SQL to platform 1, shop 6, so
            // category 101 is now bound for two platforms.
            new Session(DbTypeEnum.MySql, db).ExecuteNonQuery("update sp_transferRecord set targetSysId = {0}, targetShopId = {1} where sourceItemId = {2}", 1, 6, 3);
            this.AddSort(1, 111, "短袖T恤");
            // ConvertSortToOtherSys reads the target platform from args[1]: platform 2 gets 201
            // and any other platform gets 111. All other calls return null.
            ToolServer.ProductData = Answer<IProductData>((name, args) =>
                name == "ConvertSortToOtherSys" ? new List<Sys_sysSort> { this._sorts[(int)args[1] == 2 ? 201 : 111] } : null);
            // the program's start makes InvokeLabel on the UI thread: the run reports through it
            FieldInfo invokeLabel = typeof(ToolServer).GetField("invokeLabel", BindingFlags.NonPublic | BindingFlags.Static);
            using (Label label = new Label())
            {
                // Reading Handle creates the label's window handle, which Control.Invoke needs
                // before it can marshal calls.
                IntPtr handle = label.Handle;
                invokeLabel.SetValue(null, label);
                try
                {
                    ITransSortService service = this.NewRun<ITransSortService>();
                    bool ended = false;
                    // TransEnded sets the flag, and the loop below waits for it after StartTrans.
                    service.TransEnded += () => ended = true;
                    service.StartTrans();
                    Stopwatch watch = Stopwatch.StartNew();
                    // The loop pumps messages every 20 ms so that invoked reports can run; without
                    // this the run could wait on this thread forever. It fails after 30 s.
                    while (!ended)
                    {
                        Assert.True(watch.Elapsed < TimeSpan.FromSeconds(30), "timed out");
                        Application.DoEvents();
                        Thread.Sleep(20);
                    }

                    IList<AssignSortItemViewEntity> result = service.GetItemSortTransResult();
                    // Item 1, bound for platform 2, gets 201; item 3, bound for platform 1, gets
                    // 111.
                    Assert.Equal("男装T恤", result.Single(r => r.ItemId == 1).AfterSortName);
                    Assert.Equal("短袖T恤", result.Single(r => r.ItemId == 3).AfterSortName);
                }
                finally
                {
                    // The label is cleared in finally, so later code does not invoke onto a
                    // disposed label.
                    invokeLabel.SetValue(null, null);
                }
            }
        }

        [Fact]
        public void UnmappedCategory_IsListedWithNoTarget()
        {
            // Item 1's category 101 gets target 201 directly in the table, which leaves 102 as the
            // only category without a target.
            new Session(DbTypeEnum.MySql, ToolServer.GetDbConnString(ToolCode)).ExecuteNonQuery("update sp_transferRecord set targetSortId = {0}, targetsortname = {1} where sourcesortid = {2}", 201, "男装T恤", 101);

            int targetSysId;
            IList<SetSortViewEntity> rows = this.NewRun<ISetSortService>().GetViewEntityList(out targetSysId);

            // The only row is category 102 (连衣裙), with SortId2 0 and no DtSysSort. The target
            // platform 2 comes from the records.
            SetSortViewEntity row = Assert.Single(rows);
            Assert.Equal(102, row.SortId1);
            Assert.Equal("连衣裙", row.SortName1);
            Assert.Equal(0, row.SortId2);
            Assert.Null(row.DtSysSort);
            Assert.Equal(2, targetSysId);
        }

        /// <summary>
        /// A double-click on an unchecked row while another row is checked: the category picked
        /// goes to the double-clicked row's item, which shows it; the checked row's item keeps none.
        /// </summary>
        [Fact]
        public void DoubleClickedRow_GetsTheCategoryItShows()
        {
            // The picker, SelectPrdSort, always answers 201. GetSortById indexes _sorts directly,
            // so an id not in the table throws KeyNotFoundException.
            ToolServer.ProductData = Answer<IProductData>((name, args) =>
                name == "SelectPrdSort" ? 201 : name == "GetSortById" ? this._sorts[(int)args[0]] : null);
            // This container also registers presenters and views, because the result view is
            // driven here.
            ObjectGetter.Initial(new IRegisterBase[] { new DaoRegister(), new ServiceRegister(), new PresenterRegister(), new ViewRegister() });
            Renrafen.Tool.ComModule.TransSort.IPresenter.ITransSortResultPresenter presenter = ObjectGetter.GetPresenter<Renrafen.Tool.ComModule.TransSort.IPresenter.ITransSortResultPresenter>();
            presenter.ToolCode = ToolCode;
            using (Form form = new Form())
            {
                form.Controls.Add(presenter.TransSortResultVeiw);
                // The view is placed on a shown form before it is filled, so the grid and its
                // controls are created.
                form.Show();
                presenter.ShowTransSortResult(new List<AssignSortItemViewEntity>
                {
                    new AssignSortItemViewEntity { ItemId = 1, ItemName = "商品1", BeforeSortName = "T恤" },
                    new AssignSortItemViewEntity { ItemId = 2, ItemName = "商品2", BeforeSortName = "连衣裙" }
                });
                DataGridView grid = FindGrid(presenter.TransSortResultVeiw);
                // Row 0 is checked; the double-click below goes to row 1, which is unchecked.
                grid.Rows[0].Cells["checkBox"].Value = true;

                // The private handler is invoked for the cell in the ItemName column of row 1, as
                // a double-click on item 2 would invoke it.
                presenter.TransSortResultVeiw.GetType().GetMethod("RenrafenDataGridView_CellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(presenter.TransSortResultVeiw, new object[] { grid, new DataGridViewCellEventArgs(grid.Columns["ItemName"].Index, 1) });

                // The category that was picked shows in the AfterName cell of the double-clicked
                // row.
                Assert.Equal(201, DataConvert.ToInt(grid.Rows[1].Cells["AfterName"].Value));
            }
            // The database is read after the form closes: item 1, the checked row, keeps 0 and
            // item 2 gets 201.
            Assert.Equal(new[] { 0, 201 }, new[] { 1, 2 }.Select(id => new Session(DbTypeEnum.MySql, ToolServer.GetDbConnString(ToolCode))
                .GetFristEntityByWhere<Sp_transferRecord>("sourceItemId={0}", id).Targetsortid).ToArray());
        }

        /// <summary>
        /// This is a depth-first search: it returns the first DataGridView among the children in
        /// order, searching each child's own controls before the next sibling, and returns null
        /// when there is none.
        /// </summary>
        private static DataGridView FindGrid(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                DataGridView grid = child as DataGridView ?? FindGrid(child);
                if (grid != null)
                {
                    return grid;
                }
            }
            return null;
        }

        /// <summary>
        /// A new start of the program: a new container, from which the service is taken.
        /// </summary>
        private T NewRun<T>() where T : ICommonServiceBase
        {
            // A new container with only DAO and service registers stands for a new start of the
            // program, so no state held in memory carries over.
            ObjectGetter.Initial(new IRegisterBase[] { new DaoRegister(), new ServiceRegister() });
            T service = ObjectGetter.GetService<T>();
            // ToolCode is set before the service is returned, because the services filter their
            // records by it.
            service.ToolCode = ToolCode;
            return service;
        }

        private void AddRecord(string db, int itemId, int sortId, string sortName)
        {
            // Every record targets platform 2, shop 5, with target category 0, which means
            // unmapped; tests change these fields afterwards with SQL.
            Sp_transferRecord record = new Sp_transferRecord();
            record.RenrafenUserName = "alice";
            record.Sourceitemid = itemId;
            record.Sourceitemname = "商品" + itemId;
            record.Sourcesortid = sortId;
            record.Sourcesortname = sortName;
            record.Targetsysid = 2;
            record.Targetshopid = 5;
            record.Targetsortid = 0;
            new Session(DbTypeEnum.MySql, db).Insert(record);
        }

        /// <summary>
        /// AddSort fills only the in-memory table, and Path is simply the name.
        /// </summary>
        private void AddSort(int sysId, int id, string name)
        {
            Sys_sysSort sort = new Sys_sysSort();
            sort.Id = id;
            sort.Sysid = sysId;
            sort.Name = name;
            sort.Path = name;
            this._sorts[id] = sort;
        }

        private IList<UserSortRelDTO> GetUserSortRels()
        {
            // This lists the relations stored for Sequence on the newest server; an error response
            // fails the test with the server's message.
            UserSortRelGetListRequest request = new UserSortRelGetListRequest(this._sopUrl);
            request.Sequence = Sequence;
            UserSortRelGetListResponse response = request.GetResponse();
            Assert.False(response.IsError, response.ErrorMessage);
            return response.UserSortRelList;
        }

        /// <summary>
        /// bin/Release/VendorServer.exe (built with the solution) on a free port, data in this test's folder.
        /// </summary>
        private Process StartServer()
        {
            int port;
            // The port comes back through out. Every server uses the same data folder, so a later
            // server sees what an earlier one stored.
            Process server = StandIns.Start("VendorServer", out port, Path.Combine(this._dir, "server"));
            this._servers.Add(server);
            this._sopUrl = "http://127.0.0.1:" + port + "/sop";
            return server;
        }

        private static void StopServer(Process server)
        {
            // A server is killed only if it is still running, and the wait lets its files be
            // released before the folder is deleted.
            if (!server.HasExited)
            {
                server.Kill();
                server.WaitForExit();
            }
        }

        private static T Answer<T>(Func<string, object[], object> answer)
        {
            // This builds a transparent proxy of interface T that hands each call's method name
            // and arguments to answer and returns its result.
            return (T)new AnswerProxy(typeof(T), answer).GetTransparentProxy();
        }
    }
}
