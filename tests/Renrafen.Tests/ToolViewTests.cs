using System;
using System.IO;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// A plug-in tool that had only a ToolPresenter now has the ToolView the shell opens: the
    /// program's loader finds it among the tool's assemblies installed in &lt;app&gt;/Tools/&lt;code&gt;/.
    /// </summary>
    public class ToolViewTests : IDisposable
    {
        private readonly string _toolDir = Path.Combine(Path.Combine(AppConfig.CurrentDomainDirectory, "Tools"), "HTVDEL");
        private readonly string _relDir = Path.Combine(Path.Combine(AppConfig.CurrentDomainDirectory, "Tools"), "HTVREL");

        public ToolViewTests()
        {
            ObjectGetter.Initial(Renrafen.Program.GetRegisters());
        }

        public void Dispose()
        {
            foreach (string dir in new[] { this._toolDir, this._relDir })
            {
                if (Directory.Exists(dir))
                {
                    Directory.Delete(dir, true);
                }
            }
        }

        [Fact]
        public void LoaderOpensTheToolViewOfAnInstalledDeleteShopItemTool()
        {
            // The tool as installed: all its parts (Common, Dao, …, View) in Tools/<code>/.
            Directory.CreateDirectory(this._toolDir);
            foreach (string file in Directory.GetFiles(AppConfig.CurrentDomainDirectory, "Renrafen.Tool.DeleteShopItem.*.dll"))
            {
                File.Copy(file, Path.Combine(this._toolDir, Path.GetFileName(file)));
            }
            global::Presenters.ToolView.IToolViewPresenter loader = ObjectGetter.GetPresenter<global::Presenters.ToolView.IToolViewPresenter>();

            ToolViewBase view = loader.GetToolView("HTVDEL");

            Assert.Equal("Renrafen.Tool.DeleteShopItem.View.ToolView", view.GetType().FullName);
        }

        [Fact]
        public void LoaderLoadsTheToolsAToolDependsOnFirst()
        {
            // ToAlibaba's views use Snatch's SelectSnatchSys: the catalogue relates it to Snatch, installed in its own folder
            Session session = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn);
            session.DeleteByWhere<Tool_rel>("toolCode={0}", "HTVDEL");
            Tool_rel rel = new Tool_rel();
            rel.Toolcode = "HTVDEL";
            rel.Reltoolcode = "HTVREL";
            session.Insert(rel);
            Directory.CreateDirectory(this._relDir);
            File.Copy(Path.Combine(AppConfig.CurrentDomainDirectory, "Renrafen.Tool.Snatch.View.dll"), Path.Combine(this._relDir, "Renrafen.Tool.Snatch.View.dll"));
            global::Presenters.ToolView.IToolViewPresenter loader = ObjectGetter.GetPresenter<global::Presenters.ToolView.IToolViewPresenter>();

            loader.GetToolView("HTVDEL");

            Assert.True(loader.IsLoaded("HTVREL"));
            session.DeleteByWhere<Tool_rel>("toolCode={0}", "HTVDEL");
        }
    }
}
