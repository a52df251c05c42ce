using System;
using System.IO;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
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

        public ToolViewTests()
        {
            ObjectGetter.Initial(Renrafen.Program.GetRegisters());
        }

        public void Dispose()
        {
            if (Directory.Exists(this._toolDir))
            {
                Directory.Delete(this._toolDir, true);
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
    }
}
