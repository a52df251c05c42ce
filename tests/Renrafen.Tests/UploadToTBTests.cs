using System;
using System.IO;
using System.Text;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.Tool.UploadToTB.DbEntity;
using Renrafen.Tool.UploadToTB.IDao;
using Renrafen.Tool.UploadToTB.Service;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// UploadToTB (010, 017, 191, 192): checks a Taobao CSV data package and carries an older
    /// version's saved progress over. The tool has no Register, views or presenters in the first commit.
    /// </summary>
    public class UploadToTBTests
    {
        /// <summary>
        /// The job: a 淘宝助理 package (version line, English names, Chinese titles, then data,
        /// UTF-16 with tabs) is accepted as a Taobao package; a CSV without those titles is not.
        /// </summary>
        [Fact]
        public void CheckFileAcceptsATaobaoPackage()
        {
            string dir = Path.Combine(Path.GetTempPath(), "UploadToTBTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string package = Path.Combine(dir, "items.csv");
                File.WriteAllText(package, "version 1.00\r\ntitle\tcid\tprice\r\n宝贝名称\t宝贝类目\t宝贝价格\r\n连衣裙\t50010850\t99.00\r\n", Encoding.Unicode);
                string other = Path.Combine(dir, "other.csv");
                File.WriteAllText(other, "name,price\r\nabc,1\r\n", Encoding.UTF8);
                SelectPackageService service = new SelectPackageService(null);

                string errMsg;
                SysEnum sysEnum;
                Assert.True(service.CheckFile(package, out errMsg, out sysEnum), errMsg);
                Assert.Equal(SysEnum.淘宝, sysEnum);

                Assert.False(service.CheckFile(other, out errMsg, out sysEnum));
                Assert.Equal("请选择格式正确的淘宝数据包", errMsg);
            }
            finally
            {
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
