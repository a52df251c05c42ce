using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.IService;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.Presenter;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// The item editor (064 ComModule.Item) through its own services, resolved from its Register
    /// part, on a temporary tool database.
    /// </summary>
    public class ItemEditorTests : IDisposable
    {
        private const string ToolCode = "ITEMEDITORTEST";
        private readonly string folder = Path.Combine(Path.GetTempPath(), "itemeditor-" + Guid.NewGuid().ToString("N"));
        private readonly Sys_shop shop = new Sys_shop { Id = 3, Sysid = 1 };
        private readonly Session session;

        public ItemEditorTests()
        {
            Directory.CreateDirectory(folder);
            string db = Path.Combine(folder, "tool.db");
            ToolServer.SetDdConnString(ToolCode, db);
            // A new database file gets the base schema (DB/BaseSchema.sql) from the Session itself.
            session = new Session(DbTypeEnum.Sqlite, db);
            CurrentLoginUser.UserName = "seller";
            ToolServer.ShopData = Fake<IShopData>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetShopById", a => (int)a[0] == shop.Id ? shop : null },
                { "GetShopShipById", a => null }
            });
            ToolServer.ProductData = Fake<IProductData>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetSortById", a => new Sys_sysSort { Id = (int)a[0], Name = "T恤", Path = "女装>>上装" } },
                { "GetPropertyById", a => null },
                { "GetBasicPropertyBySortIdOnlyTopLevel", a => new List<Sys_sysProperty>() },
                { "GetBasicPropertyBySortId", a => new List<Sys_sysProperty>() },
                { "GetSellPropertyBySortId", a => new List<Sys_sysProperty>() }
            });
            ToolServer.BaseData = Fake<IBaseData>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetEnumItemByCode", a => new List<Sys_sysEnumItem>() }
            });
            ToolServer.ConfigData = Fake<IConfigData>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetSysConfig", a => a[3] }
            });
            ObjectGetter.Initial(new IRegisterBase[]
            {
                new Renrafen.Tool.ComModule.Item.Register.ServiceRegister(),
                new Renrafen.Tool.ComModule.ItemCheck.Register.DaoRegister(),
                new Renrafen.Tool.ComModule.ItemCheck.Register.ServiceRegister()
            });
        }

        public void Dispose()
        {
            ToolServer.ShopData = null;
            ToolServer.ProductData = null;
            ToolServer.BaseData = null;
            ToolServer.ConfigData = null;
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        [Fact]
        public void EditedItemIsSavedAndReadBack()
        {
            IItemTaobaoService service = ObjectGetter.GetService<IItemTaobaoService>();
            service.ToolCode = ToolCode;
            int itemId = service.CreateTestItem(Item("纯棉T恤", 59m, 8, Row("颜色:白色", 5, 59m), Row("颜色:黑色", 3, 69m)));
            service.UpdateTestItem(itemId);

            ItemTaobaoViewEntity edit = service.GetItemDetail(itemId);
            edit.BaseInfoTaobaoViewEntity.Sp_item.Name = "纯棉圆领T恤";
            edit.BaseInfoTaobaoViewEntity.Sp_item.Price = 49m;
            edit.Content = "<p>改过的描述</p>";
            edit.PropertyTaobaoViewEntity.PropertyList[0].Value = "阿迪达斯";
            edit.PropertyTaobaoViewEntity.SysSortId = 50000671;
            edit.SellPropertyTaobaoViewEntity.SellPropertyValueList.RemoveAt(1);
            edit.SellPropertyTaobaoViewEntity.SellPropertyValueList[0].Nums = 7;
            service.UpdateItem(edit, itemId);

            ItemTaobaoViewEntity read = service.GetItemDetail(itemId);
            Sp_item item = read.BaseInfoTaobaoViewEntity.Sp_item;
            Assert.Equal(new object[] { "纯棉圆领T恤", 49m, 0, 3, 1, "seller" },
                new object[] { item.Name, item.Price, item.Del, item.Shopid, item.Sysid, item.Sszgusername });
            Assert.Same(shop, read.SysShop);
            Assert.Equal(50000671, read.PropertyTaobaoViewEntity.SysSortId);
            Assert.Equal("<p>改过的描述</p>", read.Content);
            Assert.Equal(new[] { "品牌:阿迪达斯" }, read.PropertyTaobaoViewEntity.PropertyList.Select(p => p.Name + ":" + p.Value).ToArray());
            SellPropertyItem row = Assert.Single(read.SellPropertyTaobaoViewEntity.SellPropertyValueList);
            Assert.Equal(new object[] { "颜色:白色", 7, 59m }, new object[] { row.SellProInfos, row.Nums, row.Price });
            Assert.Equal(1, session.GetCount<Sp_item>(null));
        }

        [Fact]
        public void DescriptionOfAnItemWithoutOneIsSaved()
        {
            // An item written by another tool without a description row.
            Sp_item stored = session.Insert(new Sp_item { Name = "纯棉T恤", Shopid = shop.Id, Sysid = 1, Price = 59m, Nums = 8 });
            session.Insert(new Sp_sysSort { Itemid = stored.Id, Shopid = shop.Id, Sysid = 1, Syssortid = 50000671, Syssortname = "T恤" });
            IItemTaobaoService service = ObjectGetter.GetService<IItemTaobaoService>();
            service.ToolCode = ToolCode;

            ItemTaobaoViewEntity edit = service.GetItemDetail(stored.Id);
            edit.Content = "<p>新写的描述</p>";
            service.UpdateItem(edit, stored.Id);

            Assert.Equal("<p>新写的描述</p>", service.GetItemDetail(stored.Id).Content);
        }

        [Fact]
        public void HealthProductNumberGivenInTheEditorIsSaved()
        {
            IItemTaobaoService service = ObjectGetter.GetService<IItemTaobaoService>();
            service.ToolCode = ToolCode;
            int itemId = service.CreateTestItem(Item("蛋白粉", 159m, 5));
            service.UpdateTestItem(itemId);

            Renrafen.Tool.ComModule.Item.View.EditFoodSecurityView tab = new Renrafen.Tool.ComModule.Item.View.EditFoodSecurityView();
            tab.ShowView(new Sp_foodSecurity { HealthProductNo = "国食健字G20100001" });
            ItemTaobaoViewEntity edit = service.GetItemDetail(itemId);
            edit.FoodSecurity = tab.GetViewEntity();
            service.UpdateItem(edit, itemId);

            Assert.Equal("国食健字G20100001", service.GetItemDetail(itemId).FoodSecurity.HealthProductNo);
        }

        [Fact]
        public void UncheckingAColourBesideATypedColourLeavesNoRowWithoutAColour()
        {
            Sys_sysProperty colour = new Sys_sysProperty { Id = 1, Name = "颜色", Keys = "1627207", Valuetype = 1, Issellpro = true };
            Sys_sysProperty size = new Sys_sysProperty { Id = 2, Name = "尺码", Keys = "20509", Valuetype = 1, Issellpro = true };
            ToolServer.ProductData = Fake<IProductData>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetSortById", a => new Sys_sysSort { Id = (int)a[0], Name = "连衣裙", Path = "女装", IsNewSellPro = true } },
                { "GetSellPropertyBySortId", a => new List<Sys_sysProperty> { colour, size } },
                { "GetPropertyValuesByPropertyId", a => (int)a[0] == 1
                    ? new List<Sys_sysPropertyValue> { new Sys_sysPropertyValue { Id = 11, Propertyid = 1, Name = "红色", Value = "1627207:28326" } }
                    : new List<Sys_sysPropertyValue> { new Sys_sysPropertyValue { Id = 21, Propertyid = 2, Name = "M", Value = "20509:28315" } } }
            });
            Renrafen.Tool.ComModule.Item.View.SellPropertyTaobaoCSView tab = new Renrafen.Tool.ComModule.Item.View.SellPropertyTaobaoCSView();
            tab.SellPropertyTaobaoPresenter = Fake<Renrafen.Tool.ComModule.Item.IPresenter.ISellPropertyTaobaoPresenter>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "OnShowSellPropertyCS", a => { tab.InitSellproperty((int)a[0]); return null; } }
            });
            using (Form form = new Form())
            {
                form.Controls.Add(tab);
                form.Show();
                tab.LoadSellPropertyCS(new SellPropertyTaobaoViewEntity { SysSortId = 2, SellPropertyList = new List<PropertyItem>() });
                Func<Control, IEnumerable<Control>> all = null;
                all = c => c.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(all(child)));
                CheckBox red = all(tab).OfType<CheckBox>().Single(b => b.Text == "红色");
                all(tab).OfType<CheckBox>().Single(b => b.Text == "M").Checked = true;
                all(tab).OfType<Button>().First(b => b.Parent.Tag == colour).PerformClick();
                all(tab).OfType<TextBox>().Single(b => b.Parent.Tag == colour).Text = "藏青";
                red.Checked = true;
                red.Checked = false;

                Assert.Equal(new[] { "1:-1001:藏青|2:28315:M" },
                    tab.GetCSSellPropertyViewEntity().SellPropertyValueList.Select(row => row.SellProInfos).ToArray());
            }
        }

        [Fact]
        public void ColourFamilyChosenForAPaipaiColourGivesThatFamilysValue()
        {
            Sp_customPropertyValue colour = new Sp_customPropertyValue { Id = 1, Custompropertyvalue = "藏青" };
            Renrafen.Tool.ComModule.Item.View.TranColorUCLView view = new Renrafen.Tool.ComModule.Item.View.TranColorUCLView { itemId = 7 };
            view.TranPaipaiSellPropPresenter = Fake<Renrafen.Tool.ComModule.Item.IPresenter.ITranPaipaiSellPropPresenter>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetOldProductColor", a => new List<Sp_customPropertyValue> { colour } },
                { "GetColorValueId", a => (string)a[1] == "蓝色系" ? "1627207:28338" : "0" }
            });
            using (Form form = new Form())
            {
                form.Controls.Add(view);
                form.Show();

                // 藏青 → 蓝色系
                ((ComboBox)view.Controls.Find("cmbColorSystem2", true)[0]).SelectedIndex = 9;

                Sp_customPropertyValue chosen = Assert.Single(view.GetOldColorEntityList());
                Assert.Equal(new[] { "1627207:28338", "藏青" }, new[] { chosen.Custompropertyvalueid, chosen.Custompropertyaliasname });
            }
        }

        [Fact]
        public void SellPropertyRowsWhoseQuantitiesMissTheItemTotalAreRejected()
        {
            ItemTaobaoViewEntity entity = Item("纯棉T恤", 59m, 9, Row("颜色:白色", 3, 59m), Row("颜色:黑色", 5, 69m));
            entity.PropertyTaobaoViewEntity.SysSortId = 50000;
            Dictionary<ValidatorTaobaoEnum, string> shown = null;
            IItemTaobaoView view = Fake<IItemTaobaoView>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "set_ItemTaobaoPresenter", a => null },
                { "GetItemViewEntity", a => entity },
                { "ShowErrMsg", a => { shown = (Dictionary<ValidatorTaobaoEnum, string>)a[0]; return null; } }
            });
            ItemTaobaoPresenter presenter = new ItemTaobaoPresenter(ObjectGetter.GetService<IItemTaobaoService>(), view);
            presenter.ToolCode = ToolCode;
            presenter.SysShop = shop;

            Assert.False(presenter.Insert());
            Assert.Contains("销售属性数量之和与商品总数量不一致", shown[ValidatorTaobaoEnum.CheckSingleNum]);
            // The test item that the check read is deleted again.
            Assert.Equal(0, session.GetCount<Sp_item>(null));
        }

        [Fact]
        public void BuyerPaidFreightWithoutFeesIsRejected()
        {
            ToolServer.BaseData = Fake<IBaseData>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetEnumItemByCode", a => (string)a[1] == "yflx"
                    ? new List<Sys_sysEnumItem> { new Sys_sysEnumItem { Value = "1", Enumitemname = "买家承担" }, new Sys_sysEnumItem { Value = "2", Enumitemname = "卖家承担" } }
                    : new List<Sys_sysEnumItem>() }
            });
            ItemTaobaoViewEntity entity = Item("纯棉T恤", 59m, 8);
            entity.BaseInfoTaobaoViewEntity.Sp_item.Shipway = "1";
            entity.BaseInfoTaobaoViewEntity.Sp_item.Useshiptpl = "false";
            entity.BaseInfoTaobaoViewEntity.Sp_item.Shipfast = 10m;

            Dictionary<ValidatorTaobaoEnum, string> shown = InsertRejected(entity);

            Assert.Equal("输入平邮错误，平邮必须为0.01至999,999元；输入EMS错误，EMS必须为0.01至999,999元", shown[ValidatorTaobaoEnum.CheckPostShipFee]);
        }

        [Fact]
        public void ScheduledListingWithinTheWindowGetsNoMessage()
        {
            ToolServer.BaseData = Fake<IBaseData>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetEnumItemByCode", a => (string)a[1] == "sjsj"
                    ? new List<Sys_sysEnumItem> { new Sys_sysEnumItem { Value = "0", Enumitemname = "立刻" }, new Sys_sysEnumItem { Value = "1", Enumitemname = "设定" } }
                    : new List<Sys_sysEnumItem>() }
            });
            ItemTaobaoViewEntity entity = Item("纯棉T恤", 59m, 8);
            entity.BaseInfoTaobaoViewEntity.Sp_item.Onsell = "1";
            entity.BaseInfoTaobaoViewEntity.Sp_item.Onselldate = DateTime.Today.AddDays(2);
            entity.BaseInfoTaobaoViewEntity.Sp_item.Onsellhour = "12";
            entity.BaseInfoTaobaoViewEntity.Sp_item.Onsellmin = "30";

            Dictionary<ValidatorTaobaoEnum, string> shown = InsertRejected(entity);

            Assert.DoesNotContain(ValidatorTaobaoEnum.CheckOnsellTime, shown.Keys);
        }

        /// <summary>
        /// Saves a new listing through the presenter; the item has no picture, so the save is refused,
        /// and the messages shown are returned.
        /// </summary>
        private Dictionary<ValidatorTaobaoEnum, string> InsertRejected(ItemTaobaoViewEntity entity)
        {
            Dictionary<ValidatorTaobaoEnum, string> shown = null;
            IItemTaobaoView view = Fake<IItemTaobaoView>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "set_ItemTaobaoPresenter", a => null },
                { "GetItemViewEntity", a => entity },
                { "ShowErrMsg", a => { shown = (Dictionary<ValidatorTaobaoEnum, string>)a[0]; return null; } }
            });
            ItemTaobaoPresenter presenter = new ItemTaobaoPresenter(ObjectGetter.GetService<IItemTaobaoService>(), view);
            presenter.ToolCode = ToolCode;
            presenter.SysShop = shop;

            Assert.False(presenter.Insert());
            Assert.Contains("图片不能为空", shown[ValidatorTaobaoEnum.CheckPicture]);
            return shown;
        }

        [Fact]
        public void WatermarkLandsAtTheViewersOffset()
        {
            string picture = Path.Combine(folder, "photo.jpg");
            using (Bitmap bitmap = new Bitmap(300, 200))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                }
                bitmap.Save(picture, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            using (Renrafen.Tool.ComModule.Item.View.UCL.PhotoViewerView viewer = new Renrafen.Tool.ComModule.Item.View.UCL.PhotoViewerView(
                new List<PictureInfo> { new PictureInfo { FullPath = picture, PicIndex = 0 } }, 0, 1))
            {
                viewer.Show();
                viewer.Controls.Find("txtWaterMark", true)[0].Text = "SALE";
                ((Button)viewer.Controls.Find("sbWaterMark", true)[0]).PerformClick();
            }

            // The viewer asks for the text 10 pixels from the left and top edges.
            using (Bitmap marked = new Bitmap(picture))
            {
                int darkest = 255;
                for (int x = 10; x < 60; x++)
                {
                    for (int y = 10; y < 40; y++)
                    {
                        darkest = Math.Min(darkest, marked.GetPixel(x, y).R);
                    }
                }
                Assert.True(darkest < 220, "no watermark near (10,10): darkest red " + darkest);
            }
        }

        private ItemTaobaoViewEntity Item(string name, decimal price, int nums, params SellPropertyItem[] rows)
        {
            return new ItemTaobaoViewEntity
            {
                SysShop = shop,
                BaseInfoTaobaoViewEntity = new BaseInfoTaobaoViewEntity { Sp_item = new Sp_item { Name = name, Price = price, Nums = nums } },
                Content = "<p>描述</p>",
                PropertyTaobaoViewEntity = new PropertyTaobaoViewEntity
                {
                    PropertyList = new List<PropertyItem> { new PropertyItem { PropertyId = 20000, Name = "品牌", Value = "耐克" } }
                },
                SellPropertyTaobaoViewEntity = new SellPropertyTaobaoViewEntity { SellPropertyValueList = rows.ToList() }
            };
        }

        private static SellPropertyItem Row(string sellProInfos, int nums, decimal price)
        {
            return new SellPropertyItem { SellProInfos = sellProInfos, Nums = nums, Price = price, Code = "" };
        }
    }
}
