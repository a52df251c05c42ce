using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.NoFlowDelete.Common;
using Renrafen.Tool.NoFlowDelete.DbEntity;
using Renrafen.Tool.NoFlowDelete.IService;
using Renrafen.Tool.NoFlowDelete.Register;
using Renrafen.Tool.NoFlowDelete.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// The NoFlowDelete tool (034, 045, 112, 169–173) through its own Register classes on a
    /// temporary tool database with the tool's UpdateDbSql applied.
    /// </summary>
    public class NoFlowDeleteTests : IDisposable
    {
        private const string ToolCode = "NOFLOWDELETETEST";
        private readonly string folder = Path.Combine(Path.GetTempPath(), "noflow-" + Guid.NewGuid().ToString("N"));

        public NoFlowDeleteTests()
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
                try
                {
                    session.ExecuteNonQuery(sql.InnerText);
                }
                catch (Exception)
                {
                    // allowFail statements: the columns that CREATE TABLE already made.
                }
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

        private static Sp_itemList Row(ItemSycmViewEntity item, int sysid)
        {
            return new Sp_itemList { Sysid = sysid, Onlinekey = item.ItemId, Name = item.Title, Code = item.Code, Status = (int)NoFlowItemStateEnum.未处理 };
        }

        [Fact]
        public void ItemsWithoutVisitorsAreKeptAndTheirDelistingIsRecorded()
        {
            string report = Path.Combine(folder, "商品效果.csv");
            File.WriteAllText(report, "商品ID,商品名称,浏览量,访客数\r\n1001,热卖T恤,\"1,200\",350\r\n1002,冷门袜子,3,0\r\n", Encoding.UTF8);
            List<ItemSycmViewEntity> onsale = new List<ItemSycmViewEntity>
            {
                new ItemSycmViewEntity { ItemId = "1001", Title = "热卖T恤", Code = "A1" },
                new ItemSycmViewEntity { ItemId = "1002", Title = "冷门袜子", Code = "A2" },
                new ItemSycmViewEntity { ItemId = "1003", Title = "没人看的帽子", Code = "A3" }
            };
            List<ItemSycmViewEntity> noFlow = SycmReport.FindNoFlowItems(onsale, SycmReport.Read(report), 0);
            INoFlowDeleteService finder = ObjectGetter.GetService<INoFlowDeleteService>();
            finder.AddSpItemList(noFlow.Select(i => Row(i, 1)).ToList());

            INoFlowResultService result = ObjectGetter.GetService<INoFlowResultService>();
            result.UpdateStateSpItemList("1003", (int)NoFlowItemStateEnum.已下架);

            Assert.Equal(new[] { "1002", "1003" }, finder.GetSpItemList().Select(i => i.Onlinekey).OrderBy(k => k));
            Assert.Equal("A3", result.GetSpItemList((int)NoFlowItemStateEnum.已下架).Single().Code);
            Assert.Equal("1002", result.GetSpItemList((int)NoFlowItemStateEnum.未处理).Single().Onlinekey);
        }

        [Fact]
        public void ThePictureSpaceListAndTheNoTrafficListDoNotTouchEachOther()
        {
            ItemSycmViewEntity item = new ItemSycmViewEntity { ItemId = "2001", Title = "商品", Code = "B1" };
            INoFlowDeleteService finder = ObjectGetter.GetService<INoFlowDeleteService>();
            IDeletePictureSpaceService pictureSpace = ObjectGetter.GetService<IDeletePictureSpaceService>();
            finder.AddSpItemList(new List<Sp_itemList> { Row(item, 1) });
            pictureSpace.AddSpItemList(new List<Sp_itemList> { Row(item, 2) });

            pictureSpace.DeleteSpItemList();

            Assert.Empty(pictureSpace.GetSpItemList());
            Assert.Equal("2001", finder.GetSpItemList().Single().Onlinekey);
        }
    }
}
