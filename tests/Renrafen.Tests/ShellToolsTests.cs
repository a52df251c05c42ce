/*
 * Exercises the toolbox's catalogue search, per-user tool limits, main-window tabs, often-used
 * tools and plug-in loading against the program's main database and its real registrations. The
 * constructor points AppConfig at a temporary settings file whose main sort is h17root, logs in as
 * alice, then seeds three tools with their categories and platform ids. Every seeded row uses an
 * H17 or h17 code, so ClearCatalogue can remove it both before seeding and in Dispose. Static
 * state that tests change, such as the user name and AllowUserDic, is put back in a finally block,
 * and rows a test adds itself are deleted by that test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;
using Xunit;
using ToolFilter = ToolFilters.ToolFilter;
using ToolItem = ToolItems.ToolItem;

namespace Renrafen.Tests
{
    /// <summary>
    /// The toolbox's tool pages through the program's own registrations: the Find Tool
    /// page's catalogue search, the main window opening a built-in tool page in a tab, and the plug-in
    /// loader finding an installed tool's view in &lt;app&gt;/Tools/&lt;code&gt;/.
    /// </summary>
    public class ShellToolsTests : IDisposable
    {
        /// <summary>
        /// Scratch folder that holds only the settings file; Dispose deletes it.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "shelltools-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The Tools folder beside the program, where the plug-in loader looks for installed tools;
        /// Dispose deletes all of it, including the H17QR copy made by the loader test.
        /// </summary>
        private readonly string _toolsDir = Path.Combine(AppConfig.CurrentDomainDirectory, "Tools");
        /// <summary>
        /// One session on the main database, used for seeding, for the tests' own rows and for
        /// cleanup.
        /// </summary>
        private readonly Session _session = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn);

        public ShellToolsTests()
        {
            Directory.CreateDirectory(this._dir);
            string settings = Path.Combine(this._dir, "AppConfig.xml");
            // MainSort h17root is the parent that both seeded categories hang under, so the
            // category list contains only them.
            File.WriteAllText(settings, "<settings><section name=\"AppConfig\"><group name=\"Basic\"><add key=\"MainSort\" value=\"h17root\" /></group></section></settings>");
            AppConfig.ConfigFilePath = settings;
            // The user the DAOs filter by; CanUseCode and the often-tool tests depend on it being
            // alice.
            CurrentLoginUser.UserName = "alice";
            ObjectGetter.Initial(Renrafen.Program.GetRegisters());
            // Set after ObjectGetter.Initial so the settings service comes from the container just
            // built.
            ToolServer.ConfigData = ObjectGetter.Container.Resolve<IConfigData>();
            // Runs before seeding so rows left by an interrupted earlier run do not cause
            // duplicates.
            this.ClearCatalogue();

            // The catalogue as the base-data sync stores it: two categories under the main sort, a
            // plug-in on Taobao (1), a web tool for every platform (-1) and an external program.
            this.AddTool("H17PLUG", "插件工具", 0, "h17a", 1);
            this.AddTool("H17WEB", "网页工具", 1, "h17b", -1);
            this.AddTool("H17EXE", "外部程序", 2, "h17b", 7);
            // Both categories are children of h17root, the main sort named in the settings file.
            this._session.Insert(new Tool_sort { Code = "h17a", Name = "甲类", Parentcode = "h17root", Del = 0 });
            this._session.Insert(new Tool_sort { Code = "h17b", Name = "乙类", Parentcode = "h17root", Del = 0 });
        }

        public void Dispose()
        {
            this.ClearCatalogue();
            if (Directory.Exists(this._toolsDir))
            {
                Directory.Delete(this._toolsDir, true);
            }
            AppConfig.ConfigFilePath = null;
            Directory.Delete(this._dir, true);
        }

        /// <summary>
        /// Inserts the three rows the search reads: the product with its Types (0 plug-in, 1 web, 2
        /// external program), its link to a category and its platform id.
        /// </summary>
        private void AddTool(string code, string name, int types, string sortCode, int sysId)
        {
            this._session.Insert(new Tool_productsInfo { Code = code, Name = name, Types = types, Ispub = true, Del = 0, Chargemode = "免费", Summary = name, Pubtime = DateTime.Now });
            this._session.Insert(new Tool_productSort { Productcode = code, Sortcode = sortCode, Del = 0 });
            this._session.Insert(new Tool_SysInfo { Toolcode = code, Sysid = sysId });
        }

        private void ClearCatalogue()
        {
            // The LIKE prefixes cover every seeded code: H17 for tools and h17 for categories.
            this._session.DeleteByWhere<Tool_productsInfo>("code like {0}", "H17%");
            this._session.DeleteByWhere<Tool_productSort>("productCode like {0}", "H17%");
            this._session.DeleteByWhere<Tool_SysInfo>("toolCode like {0}", "H17%");
            this._session.DeleteByWhere<Tool_sort>("code like {0}", "h17%");
        }

        /// <summary>
        /// Builds one search condition; FindTool takes a list of them.
        /// </summary>
        private static ToolFilter Filter(ConditionTypeEnum type, string value)
        {
            ToolFilter filter = new ToolFilter();
            filter.SetConType(type);
            filter.SetConValue(value);
            return filter;
        }

        private static string[] Codes(IList<ToolItem> tools)
        {
            // Sorted so the assertions do not depend on the order the search returns tools in.
            return tools.Select(t => t.GetCode()).OrderBy(c => c).ToArray();
        }

        [Fact]
        public void FindToolListsTheMainSortsCategoriesAndFiltersByCategoryAndPlatform()
        {
            global::ToolSearch.IToolSearchService search = ObjectGetter.GetService<global::ToolSearch.IToolSearchService>();
            Bean all;
            // Category h17a comes before h17b, with one extra entry ahead of them.
            Assert.Equal(new[] { "", "h17a", "h17b" }, search.GetToolSortList(out all).Select(b => b.Value).ToArray());

            int pages;
            // h17b holds H17WEB and H17EXE; two tools fit on page 1, so there is one page.
            Assert.Equal(new[] { "H17EXE", "H17WEB" }, Codes(search.FindTool(new List<ToolFilter> { Filter(ConditionTypeEnum.ToolSort, "h17b") }, ToolSortTypeEnum.Hot, 1, out pages)));
            Assert.Equal(1, pages);
            // Taobao: the tool made for it and the one for every platform, not the Alibaba one.
            Assert.Equal(new[] { "H17PLUG", "H17WEB" }, Codes(search.FindTool(new List<ToolFilter> { Filter(ConditionTypeEnum.SysType, "1") }, ToolSortTypeEnum.Hot, 1, out pages)));
        }

        [Fact]
        public void FindToolCountsOnlyTheToolsTheUserMayUse()
        {
            // H17EXE is published for bob alone, so alice's count and pages leave it out.
            Renrafen.ToolBox.Dao.SysBaseDataDao.AllowUserDic["H17EXE"] = new List<string> { "bob" };
            try
            {
                global::Dao.ToolSort.IToolSortDao findTool = ObjectGetter.GetDao<global::Dao.ToolSort.IToolSortDao>();
                int pages;
                // h17b has two tools, and H17EXE is left out for alice, so the count is 1.
                Assert.Equal(1, findTool.FindToolCount(null, 0, "h17b", out pages));
                // Three seeded tools minus H17EXE gives 2.
                Assert.Equal(2, findTool.FindAllToolCount(out pages));
            }
            finally
            {
                Renrafen.ToolBox.Dao.SysBaseDataDao.AllowUserDic.Remove("H17EXE");
            }
        }

        [Fact]
        public void CanUseCodeRefusesToolsOnlyToTheListedUsersWhateverTheCase()
        {
            // The accounts refused the tools: "malice" holds alice's name, "Bob" is bob in capitals.
            this._session.Insert(new Sys_sysConfig { Sectiongroup = "AppConfig", Sectionname = "ToolBox", Configkey = "CanUseCode", Configvalue = "malice,Bob", Del = 0 });
            // The finally block removes the CanUseCode row so the other tests still see every
            // tool.
            try
            {
                global::Tools.IToolDao startPage = ObjectGetter.GetDao<global::Tools.IToolDao>();
                global::Dao.ToolSort.IToolSortDao findTool = ObjectGetter.GetDao<global::Dao.ToolSort.IToolSortDao>();
                int pages;
                // alice is not refused even though "malice" contains her name, so names are
                // matched whole.
                Assert.Contains("H17PLUG", startPage.GetToolBoxTools().Select(t => t.Code));
                // Both h17b tools stay counted for alice.
                Assert.Equal(2, findTool.FindToolCount(null, 0, "h17b", out pages));

                // bob matches "Bob" only if case is ignored; the next asserts show that it is.
                CurrentLoginUser.UserName = "bob";
                Assert.DoesNotContain("H17PLUG", startPage.GetToolBoxTools().Select(t => t.Code));
                // For a refused user every tool is dropped, so the h17b count falls from 2 to 0.
                Assert.Equal(0, findTool.FindToolCount(null, 0, "h17b", out pages));
            }
            finally
            {
                // Restores the user the constructor set, for the tests that follow.
                CurrentLoginUser.UserName = "alice";
                this._session.DeleteByWhere<Sys_sysConfig>("configKey={0}", "CanUseCode");
            }
        }

        [Fact]
        public void MainPresenterOpensABuiltInToolPageInATabOfTheMainWindowAndTheTabCloses()
        {
            App.Main.Presentation.IMainPresenter main = ObjectGetter.GetPresenter<App.Main.Presentation.IMainPresenter>();
            // The main window the presenter was built with (ToolBoxMainWindow.MainForm).
            global::ToolViewHost.IToolViewHost host = (global::ToolViewHost.IToolViewHost)main.GetType()
                .GetField("_View", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(main);
            // Built-in tool pages are identified by the enum member's name.
            string code = SysToolEnum.Tool_FindTool.ToString();

            main.OpenTool(code, "查找工具", null);

            // The page is found in the host under the same code it was opened with.
            Assert.IsType<global::FindTool.FindToolView>(host.GetToolView(code, null));

            // Closing logs the tool's use first, with the usage account's hidden entries (ConfigTextStore).
            // The download page stays open, so the start page (which the last closed tab brings back) is not opened.
            main.OpenTool(SysToolEnum.Tool_DownOrUpgrade.ToString(), "下载", null);
            // Closing the tab takes the page out of the host.
            host.CloseToolView(code);

            Assert.Null(host.GetToolView(code, null));
        }

        [Fact]
        public void MainPresenterOpensAWebToolInTheBrowserNotInATab()
        {
            App.Main.Presentation.IMainPresenter main = ObjectGetter.GetPresenter<App.Main.Presentation.IMainPresenter>();
            global::ToolViewHost.IToolViewHost host = (global::ToolViewHost.IToolViewHost)main.GetType()
                .GetField("_View", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(main);

            // Types 1 goes to the browser branch, which needs the tool's index URL (H17WEB has none).
            Exception error = Record.Exception(() => main.OpenTool("H17WEB", null, null));

            // The error names the tool by its catalogue name.
            Assert.Contains("网页工具", error.Message);
            // The failed browser open adds no tab.
            Assert.Null(host.GetToolView("H17WEB", null));
        }

        [Fact]
        public void OftenToolsAreAddedMovedAndDeletedForTheStartPage()
        {
            // Starts from no often tools so the order checks see only the two saved here.
            this._session.DeleteByWhere<Tool_Often>("renrafenUserName={0}", "alice");
            global::OftenToolsService.IOftenToolService often = ObjectGetter.GetService<global::OftenToolsService.IOftenToolService>();
            App.OftenTools.ISortEditorPresenter editor = ObjectGetter.GetPresenter<App.OftenTools.ISortEditorPresenter>();
            // The start page reads the often tools through StartPageDao (by renrafenUserName).
            global::Tools.IToolDao startPage = ObjectGetter.GetDao<global::Tools.IToolDao>();
            // Reads the codes back in the order the start page shows them.
            Func<string> order = () => string.Join(",", startPage.GetOftenTools().Select(t => t.Toolcode));

            often.SaveOftenTools(new ToolItem { Code = "H17PLUG", Index = 1 });
            often.SaveOftenTools(new ToolItem { Code = "H17WEB", Index = 2 });
            Assert.Equal("H17PLUG,H17WEB", order());
            // Moving H17PLUG right swaps it with H17WEB, its right neighbour.
            editor.MoveRightOftenTool("H17PLUG");
            Assert.Equal("H17WEB,H17PLUG", order());
            // Deleting H17WEB leaves only H17PLUG.
            editor.DelOftenTool("H17WEB");
            Assert.Equal("H17PLUG", order());
            this._session.DeleteByWhere<Tool_Often>("renrafenUserName={0}", "alice");
        }

        [Fact]
        public void OftenToolMovedRightOverTheUserColumnSwapsWithItsRightNeighbour()
        {
            // Clears alice's rows first, as in the test above.
            this._session.DeleteByWhere<Tool_Often>("renrafenUserName={0}", "alice");
            // The often-tools service over the DAO that keys rows by Sszgusername.
            global::OftenTools.OftenToolService often = new global::OftenTools.OftenToolService(new global::OftenToolData.OftenToolDao());
            global::Tools.IToolDao startPage = ObjectGetter.GetDao<global::Tools.IToolDao>();
            // Indexes 1 and 2 set the starting order H17PLUG, H17WEB.
            often.SaveOftenTools(new ToolItem { Code = "H17PLUG", Index = 1 });
            often.SaveOftenTools(new ToolItem { Code = "H17WEB", Index = 2 });

            often.MoveRightOftenTool("H17PLUG");

            // The swap is read back through the start page's DAO, which finds rows by
            // renrafenUserName.
            Assert.Equal("H17WEB,H17PLUG", string.Join(",", startPage.GetOftenTools().Select(t => t.Toolcode)));
            this._session.DeleteByWhere<Tool_Often>("renrafenUserName={0}", "alice");
        }

        [Fact]
        public void LoaderFindsTheViewOfAToolInstalledInTheToolsFolder()
        {
            // An installed tool: its view assembly in Tools/<code>/ (its other parts lie beside the program).
            string toolDir = Path.Combine(this._toolsDir, "H17QR");
            Directory.CreateDirectory(toolDir);
            // Only the view assembly is copied into the tool's folder.
            File.Copy(Path.Combine(AppConfig.CurrentDomainDirectory, "Renrafen.Tool.QrCode.View.dll"), Path.Combine(toolDir, "Renrafen.Tool.QrCode.View.dll"));
            global::Presenters.ToolView.IToolViewPresenter loader = ObjectGetter.GetPresenter<global::Presenters.ToolView.IToolViewPresenter>();

            // The loader finds the tool by its code alone, from the folder name.
            ToolViewBase view = loader.GetToolView("H17QR");

            Assert.Equal("Renrafen.Tool.QrCode.View.ToolView", view.GetType().FullName);
            // The tool counts as loaded once its view has been found.
            Assert.True(loader.IsLoaded("H17QR"));
            // A code with no folder under Tools gives null rather than an exception.
            Assert.Null(loader.GetToolView("H17NONE"));
        }
    }
}
