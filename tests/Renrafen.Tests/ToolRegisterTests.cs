using System;
using System.Collections.Generic;
using Autofac.Builder;
using Renrafen.Tool.Snatch.IPresenter;
using Renrafen.Tool.Snatch.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// The Register parts of Snatch (230) and SpacePictureClear (231): with them and CommOperate's
    /// (091) registers in the container, the tools' ToolViews get their IToolPresenter. Snatch has
    /// no views of its own: its information page is a recording double here.
    /// </summary>
    public class ToolRegisterTests : IDisposable
    {
        private readonly WarningInfoView warningInfoView = new WarningInfoView();
        private readonly IUpgradeToolDb upgradeToolDb = ToolServer.UpgradeToolDb;

        public ToolRegisterTests()
        {
            ToolServer.UpgradeToolDb = new NoUpgrade();
            ObjectGetter.Initial(new IRegisterBase[]
            {
                new Renrafen.Tool.ComModule.CommOperate.Register.DaoRegister(),
                new Renrafen.Tool.ComModule.CommOperate.Register.ServiceRegister(),
                new Renrafen.Tool.Snatch.Register.PresenterRegister(),
                new Renrafen.Tool.SpacePictureClear.Register.DaoRegister(),
                new Renrafen.Tool.SpacePictureClear.Register.ServiceRegister(),
                new Renrafen.Tool.SpacePictureClear.Register.PresenterRegister(),
                new PagesRegister(warningInfoView)
            });
        }

        public void Dispose()
        {
            ToolServer.UpgradeToolDb = upgradeToolDb;
        }

        [Fact]
        public void ToolViewsOfSnatchAndSpacePictureClearGetTheirRegisteredToolPresenter()
        {
            using (Renrafen.Tool.Snatch.View.ToolView view = new Renrafen.Tool.Snatch.View.ToolView { Code = "HREGSNATCH" })
            {
                IList<ToolBaseDataTypeEnum> baseData;
                view.InitialTool(out baseData);
                view.OpenTool();

                Assert.Equal(new[] { ToolBaseDataTypeEnum.淘宝类目 }, baseData);
                Assert.Equal(1, warningInfoView.Shown);
                Assert.IsType<Renrafen.Tool.Snatch.Presenter.WarningInfoPresenter>(warningInfoView.Presenter);
            }
            Assert.IsType<Renrafen.Tool.SpacePictureClear.Presenter.ToolPresenter>(
                ObjectGetter.GetPresenter<Renrafen.Tool.SpacePictureClear.IPresenter.IToolPresenter>());
        }

        private class PagesRegister : IRegisterBase
        {
            private readonly WarningInfoView warningInfoView;

            public PagesRegister(WarningInfoView warningInfoView)
            {
                this.warningInfoView = warningInfoView;
            }

            public void AddRegister(ContainerBuilder builder)
            {
                builder.Register<IWarningInfoView>(c => this.warningInfoView).As<IWarningInfoView>();
            }
        }

        private class WarningInfoView : IWarningInfoView
        {
            public IWarningInfoPresenter Presenter { get; set; }
            public int Shown { get; private set; }
            public void ShowView() { this.Shown++; }
        }

        private class NoUpgrade : IUpgradeToolDb
        {
            public void UpgardeToolDb(string toolCode, string toolConnString, string toolUpgradeSqlXml) { }
            public void RepaireToolDbSchema(string toolConnString, string toolSqlXml) { }
            public Dictionary<string, string> GetToolSqlXmlDic() { return new Dictionary<string, string>(); }
        }
    }
}
