using System;
using System.IO;
using System.Text;
using System.Xml;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.Tool.TransPackage.Common;
using Renrafen.Tool.TransPackage.DbEntity;
using Renrafen.Tool.TransPackage.IDao;
using Renrafen.Tool.TransPackage.IService;
using Renrafen.Tool.TransPackage.Register;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// TransPackage (014, 042, 065, 134, 135, 201-203): converts Taobao or Alibaba CSV packages.
    /// </summary>
    public class TransPackageTests : IDisposable
    {
        private const string ToolCode = "TRANSPACKAGETEST";
        private readonly string folder = Path.Combine(Path.GetTempPath(), "transpackage-" + Guid.NewGuid().ToString("N"));

        public TransPackageTests()
        {
            Directory.CreateDirectory(folder);
            string db = Path.Combine(folder, "tool.db");
            ToolServer.SetDdConnString(ToolCode, db);
            CommonData.Initial(ToolCode);
            CurrentLoginUser.UserName = "seller";
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(UpdateDbSql.GetUpdateSql());
            Session session = new Session(DbTypeEnum.Sqlite, db);
            foreach (XmlNode sql in xml.SelectNodes("root/version/sql"))
            {
                session.ExecuteNonQuery(sql.InnerText);
            }
            ObjectGetter.Initial(new IRegisterBase[] { new DaoRegister(), new ServiceRegister() });
        }

        public void Dispose()
        {
            try
            {
                Directory.Delete(folder, true);
            }
            catch (IOException)
            {
            }
        }

        private string Package(string name, params string[] lines)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllLines(path, lines, new UTF8Encoding(true));
            return path;
        }

        /// <summary>
        /// The job's first step: the chosen CSV package is recognised as a Taobao or an Alibaba
        /// package (the format the import then reads), and an empty one is refused.
        /// </summary>
        [Fact]
        public void ThePackageFormatIsRecognisedFromItsHeader()
        {
            ISelectPackageService service = ObjectGetter.GetService<ISelectPackageService>();
            string taobao = Package("tb.csv", "宝贝名称,宝贝类目,店铺类目,新旧程度,出售方式,宝贝价格,宝贝数量,宝贝描述", "连衣裙,50010850,,5,b,99.00,10,<p>描述</p>");
            string ali = Package("ali.csv", "version:5.2.4.4059,阿里助理", "说明", "产品名称,类目,单位,产品图片,价格,数量,描述,产品属性", "围巾,1031910,条,a.jpg,20,100,<p>x</p>,");
            string empty = Package("empty.csv", "宝贝名称,宝贝类目,出售方式,宝贝价格,宝贝数量,宝贝描述");

            string msg;
            SysEnum sys;
            Assert.True(service.CheckFile(taobao, out msg, out sys), msg);
            Assert.Equal(SysEnum.Taobao, sys);
            Assert.True(service.CheckFile(ali, out msg, out sys), msg);
            Assert.Equal(SysEnum.Ali, sys);
            Assert.False(service.CheckFile(empty, out msg, out sys));
            Assert.Equal("数据包不能为空，请重新选择", msg);
        }

        /// <summary>
        /// The rule of resuming an old version's work: its saved progress row becomes the
        /// operation step (steps after 2 move up by one; a Taobao export with a shop is action 4)
        /// and the old row is removed.
        /// </summary>
        [Fact]
        public void AnOldProgressRowBecomesTheLastStep()
        {
            ICommonDao dao = ObjectGetter.GetDao<ICommonDao>();
            dao.AddEmpty();
            Self_StepInfo old = dao.GetStepInfo();
            old.ProgressStep = 3;
            old.Exportsys = 1;
            old.ShopId = 12;
            old.ShopName = "小店";
            old.Exportsuccesscnt = 8;
            old.ExportFailureCnt = 2;
            dao.Update(old);

            ObjectGetter.GetService<ICommonService>().CompatibleVersion(ToolServer.GetDbConnString(ToolCode), UpdateDbSql.GetUpdateSql());

            OperationData step = dao.GetLastStep();
            Assert.Equal(4, step.Option);
            Assert.Equal(4, step.Action);
            Assert.Equal(10, step.SourceFileRecordCnt);
            Assert.Equal("小店", step.ShopName);
            Assert.Null(dao.GetLastSelfStepInfo());
        }
    }
}
