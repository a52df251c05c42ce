using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.NoFlowDelete.Common;
using Renrafen.Tool.NoFlowDelete.DbEntity;
using Renrafen.Tool.NoFlowDelete.IPresenter;
using Renrafen.Tool.NoFlowDelete.IService;
using Renrafen.Tool.NoFlowDelete.Presenter;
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

        /// <summary>
        /// The job 清理图片空间 → 获取商品使用的图片: the registered page reads each item on sale from Taobao's mobile
        /// detail addresses (the settings, here the platform stand-in answering from the TOP stand-in's store) and
        /// keeps every picture the item uses, main, other and description pictures, for 导出使用中的图片.
        /// </summary>
        [Fact]
        public void GatheringThePicturesOfTheItemsOnSaleKeepsEveryPictureTheyUse()
        {
            string items = Path.Combine(folder, "TopStore", "items");
            Directory.CreateDirectory(items);
            File.WriteAllText(Path.Combine(items, "20000001.json"), new JObject
            {
                ["num_iid"] = 20000001, ["title"] = "连衣裙", ["cid"] = 50010850, ["pic_url"] = "http://127.0.0.1/p/dress.jpg",
                ["item_imgs"] = new JArray(new JObject { ["url"] = "http://127.0.0.1/p/dress.jpg", ["position"] = 0 }, new JObject { ["url"] = "http://127.0.0.1/p/back.jpg", ["position"] = 1 }),
                ["desc"] = "<p>细节</p><img src=\"http://127.0.0.1/p/detail.jpg\">"
            }.ToString());
            File.WriteAllText(Path.Combine(items, "20000002.json"), new JObject { ["num_iid"] = 20000002, ["title"] = "帽子", ["pic_url"] = "http://127.0.0.1/p/hat.jpg" }.ToString());
            int port;
            Process server = StandIns.Start("PlatformServer", out port, folder, Path.Combine(folder, "TopStore"));
            string oldConfig = AppConfig.ConfigFilePath;
            string config = Path.Combine(folder, "AppConfig.xml");
            File.WriteAllText(config, "<settings><section name=\"AppConfig\"><group name=\"Domain\"><add key=\"TaobaoMobileDetail\" value=\"http://127.0.0.1:" + port
                + "/mtaobao\" /><add key=\"TaobaoMtop\" value=\"http://127.0.0.1:" + port + "/mtaobao\" /></group></section></settings>");
            using (server)
            {
                try
                {
                    AppConfig.ConfigFilePath = config;
                    // the program's start makes InvokeLabel on the UI thread: the gathering reports through it
                    ToolServer.Initial(null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
                    ObjectGetter.Initial(new IRegisterBase[] { new DaoRegister(), new ServiceRegister(), new PresenterRegister(), new ViewRegister() });
                    IDeletePictureSpacePresenter page = ObjectGetter.GetPresenter<IDeletePictureSpacePresenter>();
                    page.AddSpItemList(new[] { "20000001", "20000002" }.Select(k => new Sp_itemList { Sysid = 2, Onlinekey = k }).ToList());
                    int[] counts = null;
                    ((DeletePictureSpacePresenter)page).GetProductPicInfoService.GatherProductPicCompleted += (success, failure) => counts = new[] { success, failure };
                    string error;

                    page.GetShopItemPicByOnlinekey(page.GetSpItemList().Select(i => i.Onlinekey).ToList(), out error);
                    DeleteShopItemTests.Wait(() => counts != null);

                    Assert.Equal(new[] { 2, 0 }, counts);
                    Assert.Equal(new[] { "20000001=127.0.0.1/p/dress;127.0.0.1/p/back;127.0.0.1/p/detail", "20000002=127.0.0.1/p/hat" },
                        page.GetSpItemContentLst().Select(c => c.Faultreason + "=" + c.Content).OrderBy(c => c));
                }
                finally
                {
                    AppConfig.ConfigFilePath = oldConfig;
                    typeof(ToolServer).GetField("invokeLabel", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                    server.Kill();
                }
            }
        }

        /// <summary>
        /// 获取商品使用的图片 listed twice (the list of items on sale is paged, so an item can come twice): the
        /// gathering ends, with the item's pictures kept once.
        /// </summary>
        [Fact]
        public void GatheringAnItemListedTwiceEnds()
        {
            int[] counts;
            Assert.Equal(new[] { "20000002=127.0.0.1/p/hat" }, Gather("mtaobao", out counts, "20000002", "20000002"));
            Assert.Equal(new[] { 1, 0 }, counts);
        }

        /// <summary>
        /// The mobile detail address answers Taobao's access-limited page: the gathering takes the item's
        /// pictures from the other detail address rather than counting it failed.
        /// </summary>
        [Fact]
        public void AnItemWhoseDetailPageIsAccessLimitedIsGatheredFromTheOtherAddress()
        {
            string pages = Path.Combine(folder, "pages", "hws.m.taobao.com", "cache");
            Directory.CreateDirectory(Path.Combine(pages, "wdetail", "5.0"));
            Directory.CreateDirectory(Path.Combine(pages, "wdesc"));
            Directory.CreateDirectory(Path.Combine(pages, "mdesc"));
            File.WriteAllText(Path.Combine(pages, "wdetail", "5.0", "?id=20000002&ttid=2013@taobao_h5_1.0.0"), "<html><body>访问受限了</body></html>");
            File.WriteAllText(Path.Combine(pages, "wdesc", "5.0?id=20000002"), "var wdescData = {tfsContent:'',itemId:'20000002'};");
            File.WriteAllText(Path.Combine(pages, "mdesc", "5.0?id=20000002"), "{}");
            int[] counts;
            Assert.Equal(new[] { "20000002=127.0.0.1/p/hat" }, Gather("hws.m.taobao.com", out counts, "20000002"));
            Assert.Equal(new[] { 1, 0 }, counts);
        }

        /// <summary>
        /// 获取商品使用的图片 over the given keys, the item 20000002 in the TOP stand-in's store, the mobile detail
        /// address (TaobaoMobileDetail) at the given path of the platform stand-in; the content rows kept.
        /// </summary>
        private string[] Gather(string mobileDetail, out int[] counts, params string[] keys)
        {
            string items = Path.Combine(folder, "TopStore", "items");
            Directory.CreateDirectory(items);
            File.WriteAllText(Path.Combine(items, "20000002.json"), new JObject { ["num_iid"] = 20000002, ["title"] = "帽子", ["pic_url"] = "http://127.0.0.1/p/hat.jpg" }.ToString());
            int port;
            Process server = StandIns.Start("PlatformServer", out port, folder, Path.Combine(folder, "TopStore"));
            string oldConfig = AppConfig.ConfigFilePath;
            string config = Path.Combine(folder, "AppConfig.xml");
            File.WriteAllText(config, "<settings><section name=\"AppConfig\"><group name=\"Domain\"><add key=\"TaobaoMobileDetail\" value=\"http://127.0.0.1:" + port
                + "/" + mobileDetail + "\" /><add key=\"TaobaoMtop\" value=\"http://127.0.0.1:" + port + "/mtaobao\" /></group></section></settings>");
            using (server)
            {
                try
                {
                    AppConfig.ConfigFilePath = config;
                    ToolServer.Initial(null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
                    ObjectGetter.Initial(new IRegisterBase[] { new DaoRegister(), new ServiceRegister(), new PresenterRegister(), new ViewRegister() });
                    IDeletePictureSpacePresenter page = ObjectGetter.GetPresenter<IDeletePictureSpacePresenter>();
                    page.AddSpItemList(keys.Select(k => new Sp_itemList { Sysid = 2, Onlinekey = k }).ToList());
                    int[] done = null;
                    ((DeletePictureSpacePresenter)page).GetProductPicInfoService.GatherProductPicCompleted += (success, failure) => done = new[] { success, failure };
                    string error;

                    page.GetShopItemPicByOnlinekey(page.GetSpItemList().Select(i => i.Onlinekey).ToList(), out error);
                    DeleteShopItemTests.Wait(() => done != null);

                    counts = done;
                    return page.GetSpItemContentLst().Select(c => c.Faultreason + "=" + c.Content).ToArray();
                }
                finally
                {
                    AppConfig.ConfigFilePath = oldConfig;
                    typeof(ToolServer).GetField("invokeLabel", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                    server.Kill();
                }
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
