/*
 * Tests the gather and upload engines against flow rows written straight into the engine tables of
 * the main database, using a local HTML file as the page. The constructor creates any missing
 * engine tables, clears rows left by earlier tests and writes the page. Helpers add a data
 * operation type, steps and operates with ids from a reserved range, and Dispose deletes them
 * again. Each test builds a small flow, starts the engine through Run, which pumps Windows
 * messages until ExcFinish fires, and then checks the finish arguments and the gathered DataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Engine;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// The gather/upload engine (Renrafen.ToolBox.Engine): flows configured in the engine tables
    /// of the main database, run in the browser stand-in on a local page.
    /// </summary>
    public class EngineTests : IDisposable
    {
        /// <summary>
        /// The Sysid stamped on every step and operate the tests add, and the one passed to the
        /// operater.
        /// </summary>
        private const int SysId = 9901;
        /// <summary>
        /// The tables that DeleteRows clears of the reserved id range.
        /// </summary>
        private static readonly string[] Tables = { "sys_dataOpeType", "sys_gatherStep", "sys_gatherOperate", "sys_uploadStep", "sys_uploadOperate", "sys_operateContent" };

        /// <summary>
        /// This is the main database from AppConfig, not a temp file, so the tests keep their rows
        /// inside a reserved id range.
        /// </summary>
        private readonly Session session = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn);
        private readonly string pageFile;
        private readonly string pageUrl;
        /// <summary>
        /// Ids are handed out upward from 990001, inside the 990000 to 990999 range that DeleteRows
        /// removes; one instance can add at most 999 rows before it leaves that range.
        /// </summary>
        private int nextId = 990001;

        public EngineTests()
        {
            // Column lists shared by the gather and upload tables: the two operate tables have the
            // same shape, and the two step tables differ only by isend.
            string opeColumns = "[id] int, [sysid] int, [stepid] int, [name] nvarchar(255), [indexnum] int, [operatetype] int, [cssselection] ntext,"
                + " [property] nvarchar(255), [prefix] nvarchar(255), [suffix] nvarchar(255), [pos] int, [maxcount] int, [defaultvalue] ntext,"
                + " [isfinishwhensuc] bit, [isfinishwhenerr] bit, [customerrinfo] ntext, [operatecontentid] int, [del] int";
            string stepColumns = "[id] int, [sysid] int, [contenttype] int, [dataopetype] int, [parentid] int, [indexnum] int, [name] nvarchar(255),"
                + " [url] nvarchar(255), [urlfullmatch] bit, [del] int";
            // IF NOT EXISTS keeps existing tables and their rows; only the reserved range is
            // cleared below.
            session.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS [sys_dataOpeType] ([id] int, [code] nvarchar(255), [contenttype] int, [del] int, [name] nvarchar(255), [operatetype] int, [value] int)");
            session.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS [sys_gatherStep] (" + stepColumns + ")");
            session.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS [sys_uploadStep] (" + stepColumns + ", [isend] bit)");
            session.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS [sys_gatherOperate] (" + opeColumns + ")");
            session.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS [sys_uploadOperate] (" + opeColumns + ")");
            session.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS [sys_operateContent] ([id] int, [code] nvarchar(255), [name] nvarchar(255), [tablename] nvarchar(255),"
                + " [fieldname] nvarchar(255), [iskey] bit, [needspecialope] bit, [needspecialgather] bit, [del] int)");
            // Clears rows left behind by a run that ended before its Dispose.
            DeleteRows();

            pageFile = Path.Combine(Path.GetTempPath(), "EngineTests_" + Guid.NewGuid().ToString("N") + ".html");
            // The page has two span.key elements, one p.secret and an empty input#q, and the
            // selectors in the tests point at these.
            File.WriteAllText(pageFile, "<html><body><div id=\"shop\"><span class=\"key\">K-1</span><span class=\"key\">K-2</span></div>"
                + "<p class=\"secret\">S-9</p><input id=\"q\" value=\"\"/></body></html>");
            // The engines open the page by its file URI.
            pageUrl = new Uri(pageFile).AbsoluteUri;
        }

        public void Dispose()
        {
            DeleteRows();
            File.Delete(pageFile);
        }

        private void DeleteRows()
        {
            foreach (string table in Tables)
            {
                session.ExecuteNonQuery("delete from " + table + " where id between 990000 and 990999");
            }
        }

        private int Insert(string table, Dictionary<string, object> values)
        {
            // Post-increment takes the current id first, so ids never repeat within one instance.
            int id = nextId++;
            // The id is added before the keys are read, so it becomes one of the inserted columns.
            values["id"] = id;
            string[] names = values.Keys.ToArray();
            // Builds the placeholders {0}, {1} and so on from the same names array that gives the
            // columns and, below, the values, so columns and values pair by position whatever
            // order the dictionary yields.
            string sql = "insert into " + table + " (" + string.Join(",", names) + ") values ("
                + string.Join(",", names.Select((n, i) => "{" + i + "}")) + ")";
            session.ExecuteNonQuery(sql, names.Select(n => values[n]).ToArray());
            return id;
        }

        private DataOpeType AddDataOpeType(string code)
        {
            Insert("sys_dataOpeType", new Dictionary<string, object> { { "code", code }, { "contenttype", (int)ContentTypeEnum.Product },
                { "operatetype", (int)OpeTypeEnum.Gather }, { "value", 1 }, { "del", 0 } });
            // Reads the row back through the engine's own getter so the test gets the DataOpeType
            // the engines expect; each test uses its own code, so the lookup finds this row.
            return DataOpeTypeGetter.GetDataOpeTypeByCode(code);
        }

        /// <summary>
        /// A parentId of 0 marks a top-level step, and index orders steps that share a parent.
        /// </summary>
        private int AddStep(string table, DataOpeType dataOpeType, int parentId, int index, string url, bool isEnd)
        {
            Dictionary<string, object> values = new Dictionary<string, object> { { "sysid", SysId }, { "contenttype", (int)ContentTypeEnum.Product },
                { "dataopetype", dataOpeType.Id }, { "parentid", parentId }, { "indexnum", index }, { "url", url }, { "urlfullmatch", 0 }, { "del", 0 } };
            // Only sys_uploadStep has an isend column, so isEnd must stay false for gather steps
            // or the insert names a column that does not exist.
            if (isEnd)
            {
                values["isend"] = 1;
            }
            return Insert(table, values);
        }

        private void AddOperate(string table, int stepId, int index, int opeType, string css, string code, string property = null,
            int pos = 0, int maxCount = 0, bool finishWhenErr = false, string errInfo = null)
        {
            // Each operate gets its own sys_operateContent row, and its code becomes the column
            // name in the gathered table, as the tests check.
            int contentId = Insert("sys_operateContent", new Dictionary<string, object> { { "code", code }, { "name", code }, { "del", 0 } });
            // finishWhenErr together with errInfo makes a failed operate end the run with that
            // text, which the failure test relies on.
            Insert(table, new Dictionary<string, object> { { "sysid", SysId }, { "stepid", stepId }, { "name", code }, { "indexnum", index },
                { "operatetype", opeType }, { "cssselection", css }, { "property", property }, { "pos", pos }, { "maxcount", maxCount },
                { "isfinishwhensuc", 0 }, { "isfinishwhenerr", finishWhenErr ? 1 : 0 }, { "customerrinfo", errInfo },
                { "operatecontentid", contentId }, { "del", 0 } });
        }

        /// <summary>
        /// Starts the run and pumps the UI thread's messages (the operater's timer) until it
        /// reports its finish.
        /// </summary>
        private static ExcFinishEventArgs Run(BaseEngine engine, Action start)
        {
            // Subscribed before start, so a finish raised during start is still caught.
            ExcFinishEventArgs finish = null;
            engine.ExcFinish += delegate(BaseEngine sender, ExcFinishEventArgs e) { finish = e; };
            start();
            DateTime until = DateTime.Now.AddSeconds(30);
            // Polls for up to 30 seconds; DoEvents lets the queued messages run, and the short
            // sleep keeps the loop from spinning.
            while (finish == null && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // A null finish means the deadline passed before the engine reported.
            Assert.NotNull(finish);
            return finish;
        }

        /// <summary>
        /// The operater used by the tests: it carries SysId and supplies upload values without any
        /// data source.
        /// </summary>
        private class TestOperater : BaseOperater
        {
            public TestOperater()
                : base(EngineTests.SysId)
            {
            }

            protected override object GetUploadValue(BaseOperate ope, OperateContent content)
            {
                // Each upload value is the content code prefixed with up:, so the result shows
                // which content supplied it.
                return "up:" + content.Code;
            }
        }

        [Fact]
        public void GatherEngine_RunsStepsChildStepsAndOperatesInOrder_ThenReportsFinish()
        {
            DataOpeType dataOpeType = AddDataOpeType("engine_test_gather");
            // The first top-level step opens the page.
            int first = AddStep("sys_gatherStep", dataOpeType, 0, 1, pageUrl, false);
            // maxCount 2 over the two span.key elements yields K-1 and K-2, which gives two rows.
            AddOperate("sys_gatherOperate", first, 1, 1, "div#shop span.key", "AppKey", maxCount: 2);
            // A child step of the first step, with no URL, so it reads from the page that is
            // already open.
            int child = AddStep("sys_gatherStep", dataOpeType, first, 1, null, false);
            AddOperate("sys_gatherOperate", child, 1, 1, "p.secret", "AppSecret");
            int second = AddStep("sys_gatherStep", dataOpeType, 0, 2, null, false);
            // pos 1 picks the second span.key, which is K-2.
            AddOperate("sys_gatherOperate", second, 1, 1, "span.key", "Third", pos: 1);

            GatherEngine engine = new GatherEngine(new TestOperater());
            // Only the two steps with parentId 0 count as top level; the child step is left out.
            Assert.Equal(2, engine.GetStepOfTopLevel(ContentTypeEnum.Product, dataOpeType).Count);
            ExcFinishEventArgs finish = Run(engine, () => engine.Gather(new MyWebBrowser(), 0, ContentTypeEnum.Product, dataOpeType, null, false));

            Assert.True(finish.IsSuc, finish.ExcRs);
            // The run's result text in this flow is K-1.
            Assert.Equal("K-1", finish.ExcRs);
            Assert.False(engine.InExc);
            DataTable table = engine.GatherData.Tables[0];
            // Columns follow the order the operates run in: the first step, then its child, then
            // the second step.
            Assert.Equal(new[] { "AppKey", "AppSecret", "Third" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());
            // Row 0 joins K-1 with the child's S-9 and the second step's K-2, and the next
            // assertion checks that row 1 holds the second AppKey.
            Assert.Equal(new object[] { "K-1", "S-9", "K-2" }, table.Rows[0].ItemArray);
            Assert.Equal("K-2", table.Rows[1]["AppKey"]);
        }

        [Fact]
        public void UploaderEngine_FillsThePageWithTheOperatersValues()
        {
            DataOpeType dataOpeType = AddDataOpeType("engine_test_upload");
            // A single step, marked as the end of the upload.
            int step = AddStep("sys_uploadStep", dataOpeType, 0, 1, pageUrl, true);
            // Both operates target input#q, and the first one, at index 1, takes the operater's
            // value for Title.
            AddOperate("sys_uploadOperate", step, 1, 3, "input#q", "Title");
            AddOperate("sys_uploadOperate", step, 2, 1, "input#q", "Typed", property: "value");

            UploaderEngine engine = new UploaderEngine(new TestOperater());
            ExcFinishEventArgs finish = Run(engine, () => engine.UploadOnlineBySys(new MyWebBrowser(), SysId, ContentTypeEnum.Product, dataOpeType,
                new EntityCustom("sp_item"), 0));

            Assert.True(finish.IsSuc, finish.ExcRs);
            // The result is the operater's value for Title.
            Assert.Equal("up:Title", finish.ExcRs);
        }

        [Fact]
        public void GatherEngine_FailsWithTheOperatesErrorWhenARequiredElementIsMissing()
        {
            DataOpeType dataOpeType = AddDataOpeType("engine_test_fail");
            int step = AddStep("sys_gatherStep", dataOpeType, 0, 1, pageUrl, false);
            // No element matches #nothing, and finishWhenErr makes that failure end the run with
            // the custom message.
            AddOperate("sys_gatherOperate", step, 1, 1, "#nothing", "Missing", finishWhenErr: true, errInfo: "未找到店铺信息");
            // The operate at index 2 must never run, so AppSecret must not appear.
            AddOperate("sys_gatherOperate", step, 2, 1, "p.secret", "AppSecret");

            GatherEngine engine = new GatherEngine(new TestOperater());
            ExcFinishEventArgs finish = Run(engine, () => engine.Gather(new MyWebBrowser(), 0, ContentTypeEnum.Product, dataOpeType, null, false));

            Assert.False(finish.IsSuc);
            Assert.Equal("未找到店铺信息", finish.ExcRs);
            Assert.IsType<SysEngineException>(finish.Ex);
            // Holds when either no table was made or the table lacks an AppSecret column.
            Assert.False(engine.GatherData.Tables.Count > 0 && engine.GatherData.Tables[0].Columns.Contains("AppSecret"));
        }
    }
}
