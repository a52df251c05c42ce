using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransLorraroData.IService;
using Renrafen.Tool.ComModule.TransRenrafenData.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;
using HostAlibabaItem = Renrafen.Tool.ComModule.TransLorraroData.DbEntity.Sp_alibabaItem;

namespace Renrafen.Tests
{
    /// <summary>
    /// 029 ComModule.TransLorraroData (导入到易掌柜) through its Register classes and 098's DAO: the
    /// converted items reach the 易掌柜 database the user chose, under the shop, a 1688 item also as
    /// its sp_alibabaItem row.
    /// </summary>
    public class TransLorraroDataTests : IDisposable
    {
        private const string ToolCode = "TRANSLORRAROTEST";
        private readonly string folder = Path.Combine(Path.GetTempPath(), "translorraro-" + Guid.NewGuid().ToString("N"));
        private readonly string db;
        private readonly List<Sys_shopSort> sorts = new List<Sys_shopSort>();

        public TransLorraroDataTests()
        {
            Directory.CreateDirectory(folder);
            db = Path.Combine(folder, "tool.db");
            ToolServer.SetDdConnString(ToolCode, db);
            CurrentLoginUser.UserName = "tester";
            ObjectGetter.Initial(new IRegisterBase[]
            {
                new Renrafen.Tool.ComModule.TransRenrafenData.Register.DaoRegister(),
                new Renrafen.Tool.ComModule.TransRenrafenData.Register.ServiceRegister(),
                new Renrafen.Tool.ComModule.TransLorraroData.Register.DaoRegister(),
                new Renrafen.Tool.ComModule.TransLorraroData.Register.ServiceRegister()
            });
            Sys_shop shop = new Sys_shop { Id = 5, Name = "alice1688", Username = "alice1688", Sysid = 7 };
            ToolServer.ShopData = Fake<IShopData>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetShopById", a => (int)a[0] == shop.Id ? shop : null },
                { "GetShopSortsByShopId", a => sorts },
                { "GetShopShipsByShopId", a => new List<Sys_shopShip>() }
            });
        }

        public void Dispose()
        {
            ToolServer.ShopData = null;
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        [Fact]
        public void ConvertedItemsReachTheChosenDatabaseUnderTheShop()
        {
            Session tool = new Session(DbTypeEnum.Sqlite, db);
            int itemId = tool.Insert(new Sp_item { Name = "移动电源", Price = 59m, Nums = 10, Sysid = 7 }).Id;
            tool.Insert(new Sp_pictures { Itemid = itemId, Localpath = "pic/COPYTO_ALIBABA/a.jpg", Url = "http://pics.example/a.jpg", Picindex = 0 });
            tool.Insert(new Sp_alibabaItem { Itemid = itemId, Offerid = 1234, Priceranges = "1:59" });
            tool.Insert(new Sp_transferRecord { Sourceitemid = 1, Targetitemid = itemId, RenrafenUserName = "tester" });
            // A database file that does not exist yet gets the base schema from the Session.
            string chosen = Path.Combine(folder, "易掌柜", "TOOL", "nsdata.sdf");

            ITransLorraroDataService service = ObjectGetter.GetService<ITransLorraroDataService>();
            service.ToolCode = ToolCode;
            string message = service.StartImportLorraro(chosen, 5, false);

            Assert.Equal(string.Empty, message);
            Session host = new Session(DbTypeEnum.SqlServerCe, chosen);
            Sys_shop hostShop = Assert.Single(host.GetEntityListByWhere<Sys_shop>());
            Assert.Equal(new object[] { "alice1688", 7 }, new object[] { hostShop.Username, hostShop.Sysid });
            Sp_item item = Assert.Single(host.GetEntityListByWhere<Sp_item>());
            Assert.Equal(new object[] { "移动电源", 59m, hostShop.Id }, new object[] { item.Name, item.Price, item.Shopid });
            Assert.Equal("http://pics.example/a.jpg", host.GetFristEntityByWhere<Sp_pictures>("itemId={0}", item.Id).Url);
            HostAlibabaItem alibabaItem = Assert.Single(host.GetEntityListByWhere<HostAlibabaItem>());
            Assert.Equal(new object[] { item.Id, 1234L, "1:59" }, new object[] { alibabaItem.ItemId, alibabaItem.OfferId, alibabaItem.PriceRanges });
        }

        /// <summary>导入到人人发 (098) of one transferred item in the toolbox shop sort 31.</summary>
        private string ImportItemInSort31(string chosen)
        {
            Session tool = new Session(DbTypeEnum.Sqlite, db);
            int itemId = tool.Insert(new Sp_item { Name = "移动电源", Price = 59m, Nums = 10, Sysid = 7, Shopsortids = ",31," }).Id;
            tool.Insert(new Sp_shopSort { Itemid = itemId, Shopsortid = 31, Shopsort = "移动电源" });
            tool.Insert(new Sp_transferRecord { Sourceitemid = 1, Targetitemid = itemId, RenrafenUserName = "tester" });
            ITransRenrafenDataService service = ObjectGetter.GetService<ITransRenrafenDataService>();
            service.ToolCode = ToolCode;
            return service.StartImportRenrafen(chosen, 5);
        }

        [Fact]
        public void AnItemImportedIntoAShopAlreadyThereGetsThatShopsSortOfTheSameKey()
        {
            string chosen = Path.Combine(folder, "NS", "DB", "nsdata.sdf");
            Session host = new Session(DbTypeEnum.SqlServerCe, chosen);
            Sys_shop hostShop = host.Insert(new Sys_shop { Name = "alice1688", Username = "alice1688", Sysid = 7 });
            Sys_shopSort hostSort = host.Insert(new Sys_shopSort { Shopid = hostShop.Id, Keyinshop = "c1", Sortname = "移动电源", Sortlevels = 1 });
            sorts.Add(new Sys_shopSort { Id = 31, Shopid = 5, Keyinshop = "c1", Sortname = "移动电源", Sortlevels = 1 });

            Assert.Equal(string.Empty, ImportItemInSort31(chosen));

            Assert.Equal("," + hostSort.Id + ",", Assert.Single(host.GetEntityListByWhere<Sp_item>()).Shopsortids);
        }

        [Fact]
        public void ANewShopsSecondLevelSortHangsUnderItsNewParent()
        {
            string chosen = Path.Combine(folder, "NS", "DB", "nsdata.sdf");
            sorts.Add(new Sys_shopSort { Id = 31, Shopid = 5, Keyinshop = "c1", Sortname = "数码配件", Sortlevels = 1 });
            sorts.Add(new Sys_shopSort { Id = 32, Shopid = 5, Keyinshop = "c2", Sortname = "移动电源", Sortlevels = 2, Parentid = 31 });

            Assert.Equal(string.Empty, ImportItemInSort31(chosen));

            Session host = new Session(DbTypeEnum.SqlServerCe, chosen);
            Sys_shopSort parent = host.GetFristEntityByWhere<Sys_shopSort>("keyInShop={0}", "c1");
            Assert.Equal(parent.Id, host.GetFristEntityByWhere<Sys_shopSort>("keyInShop={0}", "c2").Parentid);
        }

        [Fact]
        public void AnImportedItemsSortRowNamesTheSortInsertedForTheNewShop()
        {
            string chosen = Path.Combine(folder, "NS", "DB", "nsdata.sdf");
            sorts.Add(new Sys_shopSort { Id = 31, Shopid = 5, Keyinshop = "c1", Sortname = "移动电源", Sortlevels = 1 });

            Assert.Equal(string.Empty, ImportItemInSort31(chosen));

            Session host = new Session(DbTypeEnum.SqlServerCe, chosen);
            Sys_shopSort hostSort = Assert.Single(host.GetEntityListByWhere<Sys_shopSort>());
            Assert.Equal(hostSort.Id, Assert.Single(host.GetEntityListByWhere<Sp_shopSort>()).Shopsortid);
        }
    }
}
