using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.Tool.TransPackage.View;
using Renrafen.Tool.UploadToTB.DbEntity;
using Renrafen.Tool.UploadToTB.IDao;
using Renrafen.Tool.UploadToTB.IService;
using Renrafen.Tool.UploadToTB.Presenter;
using Renrafen.Tool.UploadToTB.Service;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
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
