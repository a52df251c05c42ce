using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Top.Api.Request;
using Top.Api.Response;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// The plug-in API (ToolServer) as the toolbox registers it (jobs.md S13): Taobao calls with a shop's
    /// session, plain and through the maker's gateway, against the TOP stand-in's store; the user's shop
    /// list; the address lookups; the TOP error texts of sys_sysConfig.
    /// </summary>
    public class PluginApiTests : IDisposable
    {
        private const int ShopId = 931001;
        private readonly string store = Path.Combine(Path.GetTempPath(), "pluginapi-" + Guid.NewGuid().ToString("N"));
        private readonly Session session = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn);

        public PluginApiTests()
        {
            Directory.CreateDirectory(Path.Combine(store, "items"));
            File.WriteAllText(Path.Combine(store, "sellers.json"), new JArray(new JObject
            {
                ["nick"] = "h31seller", ["user_id"] = 3101, ["type"] = "C", ["sessions"] = new JArray("h31session"),
                ["shop"] = new JObject { ["sid"] = 3101, ["title"] = "h31" },
                ["seller_cats"] = new JArray(new JObject { ["cid"] = 3111, ["parent_cid"] = 0, ["name"] = "h31 分类" }),
                ["delivery_templates"] = new JArray(new JObject { ["template_id"] = 3121, ["name"] = "h31 运费" })
            }).ToString());
            foreach (long id in new long[] { 931, 932 })
            {
                File.WriteAllText(Path.Combine(store, "items", id + ".json"), new JObject
                {
                    ["num_iid"] = id, ["title"] = "h31 item " + id, ["nick"] = "h31seller", ["price"] = "9.00", ["num"] = 1,
                    ["cid"] = 50010850, ["approve_status"] = "onsale"
                }.ToString());
            }
            Top.Api.TopStore.Folder = store;
            ObjectGetter.Initial(Renrafen.Program.GetRegisters());
            // built from its own class: another test's register hands IShopData over to ToolServer.ShopData
            ToolServer.ShopData = new App.Shops.ShopDataProvider(ObjectGetter.GetService<App.ShopDataServices.ShopRepository>());
            ToolServer.Taobao = ObjectGetter.GetService<IAPITaobao>();
            CurrentLoginUser.UserName = "alice";
            this.CleanUp();
            // an ordinary Taobao shop, as the login's shop sync brings it: its session in Authcode, Awssecret "0,"
            session.Insert(new Sys_shop
            {
                Id = ShopId, Sysid = 1, Username = "h31seller", Name = "h31 shop", Sszgusername = "alice", Isdelete = 0,
                Authcode = RijndaelCrypt.EncryptTo("h31session"), Awssecret = "0,"
            });
        }

        public void Dispose()
        {
            this.CleanUp();
            Top.Api.TopStore.Folder = null;
            ToolServer.ShopData = null;
            ToolServer.Taobao = null;
            Directory.Delete(store, true);
        }

        private void CleanUp()
        {
            foreach (string table in new[] { "sys_shopSort", "sys_shopShip", "sys_pictureCategory" })
            {
                session.ExecuteNonQuery("delete from " + table + " where shopId={0}", ShopId);
            }
            session.ExecuteNonQuery("delete from sys_shop where id={0}", ShopId);
            session.ExecuteNonQuery("delete from sys_sysAddress where parentId={0}", ShopId);
            session.ExecuteNonQuery("delete from sys_sysConfig where sectionGroup={0}", Resources2.StringTable.GetText2(56006));
        }

        [Fact]
        public void ItemCallOfAShopListsItsItemsWithItsSession()
        {
            ItemsOnsaleGetResponse response = ToolServer.Taobao.Item.GetOnsaleItemList(new ItemsOnsaleGetRequest { Fields = "num_iid,title" }, ShopId);

            Assert.False(response.IsError, response.ErrMsg);
            Assert.Equal(new[] { "h31 item 932", "h31 item 931" }, response.Items.Select(i => i.Title));
        }

        [Fact]
        public void GatewayItemCallOfAShopChangesItsItemInTheStore()
        {
            ItemUpdateDelistingResponse response = ToolServer.Taobao.Item.DelistingByBt(new ItemUpdateDelistingRequest { NumIid = 931 }, ShopId);

            Assert.False(response.IsError, response.ErrMsg);
            Assert.Equal("instock", (string)JObject.Parse(File.ReadAllText(Path.Combine(store, "items", "931.json")))["approve_status"]);
        }

        [Fact]
        public void RefreshOfAShopsCategoriesFetchesThemWithItsSession()
        {
            ToolServer.ShopData.RefreshShopSort(ShopId);

            Assert.Equal(new[] { "h31 分类" }, ToolServer.ShopData.GetShopSortsByShopId(ShopId).Select(s => s.Sortname));
        }

        [Fact]
        public void RefreshOfAShopsBaseDataStoresItsDeliveryTemplates()
        {
            ToolServer.ShopData.RefreshShopBaseData(ShopId);

            Assert.Equal(new[] { "h31 运费" }, ToolServer.ShopData.GetShopShipsByShopId(ShopId).Select(s => s.Name));
        }

        [Fact]
        public void ShopListHoldsTheShopsOfTheSignedInUser()
        {
            Assert.Contains(ShopId, ToolServer.ShopData.GetShopsBySys(new[] { 1 }).Select(s => s.Id));
        }

        [Fact]
        public void AddressLookupFindsTheChildrenOfAnAddress()
        {
            session.Insert(new Sys_sysAddress { Id = 931002, Sysid = 1, Parentid = ShopId, Address = "h31 市", Addrcode = "931002", Del = 0 });

            Assert.Equal(new[] { "h31 市" }, ObjectGetter.GetService<IBaseData>().GetAddressBySysIdAndParentId(1, ShopId).Select(a => a.Address));
        }

        [Fact]
        public void TopErrorGetsTheConfiguredText()
        {
            session.Insert(new Sys_sysConfig
            {
                Sectiongroup = Resources2.StringTable.GetText2(56006), Sectionname = Resources2.StringTable.GetText2(32564),
                Configkey = "15", Configvalue = "h31 没有这个店铺", Createdtime = DateTime.Now, Modifytime = DateTime.Now, Del = 0
            });
            ShopApi.ShopClient client = new ShopApi.ShopClient("http://gw.api.taobao.com/router/rest", "key", "secret", null);

            ShopGetResponse response = client.ExecuteWithoutSession(new ShopGetRequest { Fields = "sid,title", Nick = "nobody" });

            Assert.Equal("h31 没有这个店铺", response.SubErrMsg);
        }
    }
}
