/*
 * Fills the container with the register classes of two tools and the shared operations module,
 * then checks that each tool's view and presenter come out of it. The constructor swaps the static
 * ToolServer upgrade and config services for do-nothing implementations, and Dispose puts the
 * earlier ones back. xUnit builds a new instance around every test, so this swap wraps each test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// The Register parts of Snatch (230) and SpacePictureClear (231): with them and CommOperate's
    /// (091) registers in the container, the tools' ToolViews get their IToolPresenter, and opening
    /// Snatch shows its information page in its tab.
    /// </summary>
    public class ToolRegisterTests : IDisposable
    {
        /// <summary>
        /// Field initialisers run before the constructor body, so these capture the services in
        /// place before the constructor replaces them.
        /// </summary>
        private readonly IUpgradeToolDb upgradeToolDb = ToolServer.UpgradeToolDb;
        private readonly IConfigData configData = ToolServer.ConfigData;

        public ToolRegisterTests()
        {
            ToolServer.UpgradeToolDb = new NoUpgrade();
            ToolServer.ConfigData = new DefaultConfig();
            // Dispose does not undo ObjectGetter.Initial, so the container keeps these
            // registrations after the test.
            ObjectGetter.Initial(new IRegisterBase[]
            {
                new Renrafen.Tool.ComModule.CommOperate.Register.DaoRegister(),
                new Renrafen.Tool.ComModule.CommOperate.Register.ServiceRegister(),
                new Renrafen.Tool.Snatch.Register.PresenterRegister(),
                new Renrafen.Tool.SpacePictureClear.Register.DaoRegister(),
                new Renrafen.Tool.SpacePictureClear.Register.ServiceRegister(),
                new Renrafen.Tool.SpacePictureClear.Register.PresenterRegister(),
                new Renrafen.Tool.Snatch.Register.ViewRegister()
            });
        }

        public void Dispose()
        {
            ToolServer.UpgradeToolDb = upgradeToolDb;
            ToolServer.ConfigData = configData;
        }

        [Fact]
        public void ToolViewsOfSnatchAndSpacePictureClearGetTheirRegisteredToolPresenter()
        {
            using (Renrafen.Tool.Snatch.View.ToolView view = new Renrafen.Tool.Snatch.View.ToolView { Code = "HREGSNATCH" })
            {
                IList<ToolBaseDataTypeEnum> baseData;
                // The out list receives the base data types that the tool asks to have refreshed.
                view.InitialTool(out baseData);
                // Opening the tool adds its information page to the view's controls, and the
                // Single check below requires exactly one such page.
                view.OpenTool();

                Assert.Equal(new[] { ToolBaseDataTypeEnum.淘宝类目 }, baseData);
                Renrafen.Tool.Snatch.View.WarningInfoView page = view.Controls.OfType<Renrafen.Tool.Snatch.View.WarningInfoView>().Single();
                Assert.IsType<Renrafen.Tool.Snatch.Presenter.WarningInfoPresenter>(page.Presenter);
            }
            // Resolved straight from the container, because this tool's view is not built in the
            // test.
            Assert.IsType<Renrafen.Tool.SpacePictureClear.Presenter.ToolPresenter>(
                ObjectGetter.GetPresenter<Renrafen.Tool.SpacePictureClear.IPresenter.IToolPresenter>());
        }

        /// <summary>
        /// No saved settings: every setting reads as its default.
        /// </summary>
        private class DefaultConfig : IConfigData
        {
            public string UpdateLaterDir { get { return string.Empty; } }
            /// <summary>
            /// Both reads return the caller's defaultValue, so every setting comes back as whatever
            /// default the calling code passed.
            /// </summary>
            public string GetSysConfig(string sectionGroup, string section, string configKey, string defaultValue) { return defaultValue; }
            public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultValue) { return defaultValue; }
            public Dictionary<string, string> GetUserConfigBySection(string sectionGroup, string section) { return new Dictionary<string, string>(); }
            /// <summary>
            /// Writes are discarded, so a later read still gives the default.
            /// </summary>
            public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue) { }
        }

        private class NoUpgrade : IUpgradeToolDb
        {
            /// <summary>
            /// None of the three members touches a database, and GetToolSqlXmlDic returns an empty
            /// dictionary.
            /// </summary>
            public void UpgardeToolDb(string toolCode, string toolConnString, string toolUpgradeSqlXml) { }
            public void RepaireToolDbSchema(string toolConnString, string toolSqlXml) { }
            public Dictionary<string, string> GetToolSqlXmlDic() { return new Dictionary<string, string>(); }
        }
    }
}
