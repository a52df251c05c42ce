using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using Autofac.Builder;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.IService;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// 096 ComModule.TransDetail: a gathered Taobao item becomes a Paipai item through the service
    /// that 096's ServiceRegister names for a transfer record of no particular type.
    /// </summary>
    public class TransDetailTests : IDisposable
    {
        private const string ToolCode = "TRANSDETAILTEST";
        private const int TargetShopId = 8;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "transdetail-" + Guid.NewGuid().ToString("N"));
        private readonly Session session;

        public TransDetailTests()
        {
            Directory.CreateDirectory(folder);
            // the program's start makes InvokeLabel on the UI thread: the converting threads report through it
            ToolServer.Initial(null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
            string db = Path.Combine(folder, "tool.db");
            ToolServer.SetDdConnString(ToolCode, db);
            // A new database file gets the base schema from the Session.
            session = new Session(DbTypeEnum.Sqlite, db);
            CurrentLoginUser.UserName = "tester";
            ObjectGetter.Initial(new IRegisterBase[]
            {
                new Renrafen.Tool.ComModule.TransDetail.Register.DaoRegister(),
                new Renrafen.Tool.ComModule.TransDetail.Register.ServiceRegister(),
                new Renrafen.Tool.ComModule.TransDetail.Register.PresenterRegister(),
                new Renrafen.Tool.ComModule.TransDetail.Register.ViewRegister(),
                new Renrafen.Tool.ComModule.CommOperate.Register.DaoRegister(),
                new Renrafen.Tool.ComModule.CommOperate.Register.ServiceRegister(),
                new PaipaiCheckRegister()
            });
            ToolServer.ConfigData = Fake<IConfigData>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetUserConfig", a => a[3] },
                { "GetSysConfig", a => a[3] }
            });
            ToolServer.BaseData = Fake<IBaseData>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "ConvertEnumItemToOtherSys", a => new List<Sys_sysEnumItem>() },
                { "ConvertAddressToOtherSys", a => null }
            });
            ToolServer.ShopData = Fake<IShopData>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetShopSortsByShopId", a => new List<Sys_shopSort>() }
            });
            Sys_sysProperty taobaoMaterial = new Sys_sysProperty { Id = 11, Name = "材质", Keys = "20021", Sysid = 1 };
            Sys_sysProperty paipaiMaterial = new Sys_sysProperty { Id = 21, Name = "面料材质", Keys = "3001", Sysid = 2, Valuetype = 1 };
            ToolServer.ProductData = Fake<IProductData>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetSortById", a => new Sys_sysSort { Id = (int)a[0], Name = "T恤", Path = "服装/T恤", Sysid = (int)a[0] == 500 ? 2 : 1, Keys = "1031920" } },
                { "GetPropertyById", a => (int)a[0] == 11 ? taobaoMaterial : null },
                { "ConvertPropertyToOtherSort", a => (int)a[0] == 11 && (int)a[2] == 500 ? new List<Sys_sysProperty> { paipaiMaterial } : new List<Sys_sysProperty>() },
                { "ConvertPropertyValueToOtherProperty", a => new List<Sys_sysPropertyValue> { new Sys_sysPropertyValue { Id = 31, Name = "纯棉", Value = "300101", Propertyid = 21 } } },
                { "GetPropertyDtBySortId", a => null },
                { "GetSellPropertyBySortId", a => null },
                { "GetPropertyBySortId", a => new List<Sys_sysProperty>() }
            });
        }

        public void Dispose()
        {
            ToolServer.ConfigData = null;
            ToolServer.BaseData = null;
            ToolServer.ShopData = null;
            ToolServer.ProductData = null;
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        [Fact]
        public void GatheredTaobaoItemBecomesAPaipaiItemInTheTargetShop()
        {
            Sp_transferRecord record = AddGatheredItemAndRecord(500);

            Convert(record);

            Sp_transferRecord saved = session.GetEntityByKey<Sp_transferRecord>(record.Id);
            Assert.True(saved.Targetitemid > 0);
            Assert.Equal(1, saved.Integrity);
            Sp_item target = session.GetEntityByKey<Sp_item>(saved.Targetitemid);
            Assert.Equal(new object[] { "纯棉圆领短袖T恤", 2, TargetShopId, 59.9m, 30 }, new object[] { target.Name, target.Sysid, target.Shopid, target.Price, target.Nums });
            Assert.Equal(500, session.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", target.Id).Syssortid);
            Sp_property property = session.GetFristEntityByWhere<Sp_property>("itemId={0}", target.Id);
            Assert.Equal(new object[] { 21, "300101", "纯棉" }, new object[] { property.Propertyid, property.Value, property.Name });
            Assert.Equal("a.jpg", session.GetFristEntityByWhere<Sp_pictures>("itemId={0}", target.Id).Localpath);
            Assert.Contains("纯棉面料", session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", target.Id).Content);
        }

        /// <summary>
        /// A record that 091 makes for a Taobao shop names the conversion to Taobao: the item stays a
        /// Taobao item with its condition, location and sale type.
        /// </summary>
        [Fact]
        public void RecordForATaobaoShopBecomesATaobaoItem()
        {
            Sp_item source = new Sp_item { Name = "纯棉T恤", Sysid = 1, Price = 49m, Nums = 10, Neworold = "5", Province = "浙江", Provincename = "浙江", City = "杭州", Cityname = "杭州", Selltype = "b" };
            source.EntityCustom.SetValue("renrafenUserName", "tester");
            int itemId = session.Insert(source).Id;
            session.Insert(new Sp_sysSort { Itemid = itemId, Syssortid = 50, Sysid = 1 });
            bool sameSys;
            List<int> itemIds;
            new Renrafen.Tool.ComModule.CommOperate.Dao.CommonDao { ToolCode = ToolCode }.AddTransferRecord(1, TargetShopId, out sameSys, out itemIds);
            Sp_transferRecord record = session.GetFristEntityByWhere<Sp_transferRecord>("sourceItemId={0}", itemId);
            record.Targetsortid = 50;

            Convert(record);

            Sp_item target = session.GetEntityByKey<Sp_item>(session.GetEntityByKey<Sp_transferRecord>(record.Id).Targetitemid);
            Assert.Equal(new object[] { 1, TargetShopId, "5", "浙江", "杭州", "b" }, new object[] { target.Sysid, target.Shopid, target.Neworold, target.Province, target.City, target.Selltype });
        }

        [Fact]
        public void ItemWhoseCategoryHasNoMappingIsLeftWaiting()
        {
            Sp_transferRecord record = AddGatheredItemAndRecord(0);

            Convert(record);

            Assert.Equal(0, session.GetEntityByKey<Sp_transferRecord>(record.Id).Targetitemid);
            Assert.Equal(1, session.GetCount<Sp_item>());
        }

        [Fact]
        public void PictureWaterMarkIsDrawnIntoACopyThatTheItemThenUses()
        {
            string picFolder = "pic/" + ToolCode + Guid.NewGuid().ToString("N");
            string picPath = Path.Combine(AppConfig.CurrentDomainDirectory, picFolder, "a.png");
            Directory.CreateDirectory(Path.GetDirectoryName(picPath));
            using (Bitmap picture = new Bitmap(400, 300))
            {
                using (Graphics g = Graphics.FromImage(picture))
                {
                    g.Clear(Color.White);
                }
                picture.Save(picPath, ImageFormat.Png);
            }
            int itemId = session.Insert(new Sp_item { Name = "T恤", Sysid = 2, Photo = picFolder + "/a.png" }).Id;
            session.Insert(new Sp_pictures { Itemid = itemId, Localpath = picFolder + "/a.png", Picindex = 0 });

            IPictureWaterMarkPresenter presenter = ObjectGetter.GetPresenter<IPictureWaterMarkPresenter>();
            presenter.ToolCode = ToolCode;
            using (Bitmap mark = new Bitmap(50, 40))
            {
                using (Graphics g = Graphics.FromImage(mark))
                {
                    g.Clear(Color.Blue);
                }
                presenter.AddPicWaterMark(new List<int> { itemId }, mark, 1f, MarkLocation.右下角, false, CompressSize.不缩小);
            }

            string marked = session.GetFristEntityByWhere<Sp_pictures>("itemId={0}", itemId).Localpath;
            Assert.Equal(picFolder + "/a_wdajtser.png", marked);
            Assert.Equal(marked, session.GetEntityByKey<Sp_item>(itemId).Photo);
            using (Bitmap result = new Bitmap(Path.Combine(AppConfig.CurrentDomainDirectory, marked)))
            {
                Color inMark = result.GetPixel(370, 275);
                Color outside = result.GetPixel(10, 10);
                Assert.True(inMark.B > 200 && inMark.R < 60, inMark.ToString());
                Assert.True(outside.R > 240 && outside.B > 240, outside.ToString());
            }
            try
            {
                Directory.Delete(Path.Combine(AppConfig.CurrentDomainDirectory, "pic", Path.GetFileName(picFolder)), true);
            }
            catch (IOException) { }
        }

        /// <summary>
        /// The quick check of description pictures: a picture ticked for removal leaves the
        /// description, also when its address holds an encoded ampersand as Taobao writes it.
        /// </summary>
        [Fact]
        public void PictureTickedInTheQuickCheckLeavesTheDescription()
        {
            Type presenterType = typeof(Renrafen.Tool.ComModule.TransDetail.Register.PresenterRegister).Assembly.GetType("Renrafen.Tool.ComModule.TransDetail.IPresenter.IQuickCheckPicturePresenter");
            object presenter = typeof(ObjectGetter).GetMethod("GetPresenter").MakeGenericMethod(presenterType).Invoke(null, null);
            string content = "<p>纯棉面料</p><img src=\"http://img.example.com/a.jpg?w=750&amp;h=750\"><img src=\"http://img.example.com/b.jpg\">";
            object[] args = { content, null };
            Dictionary<int, string> pictures = (Dictionary<int, string>)presenterType.GetMethod("GetAllPicUrlByItemContent").Invoke(presenter, args);
            int ticked = pictures.Single(p => p.Value.Contains("a.jpg")).Key;

            string description = (string)presenterType.GetMethod("GetUpdateItemDescription").Invoke(presenter, new object[] { args[1], new List<int> { ticked }, pictures });

            Assert.DoesNotContain("a.jpg", description);
            Assert.Contains("<img src=\"http://img.example.com/b.jpg\">", description);
        }

        /// <summary>
        /// The export of imported items as an Alibaba package: the transfer records 091 makes for the
        /// Alibaba platform (7) name the Taobao-to-Alibaba conversion, which stores the item as an
        /// Alibaba item with the Alibaba row its package line is written from, in the chosen category.
        /// </summary>
        [Fact]
        public void ItemTransferredToAlibabaGetsItsAlibabaRow()
        {
            int itemId = session.Insert(new Sp_item { Name = "京东充电宝", Sysid = 9, Price = 99m, Nums = 35, Sszgusername = "tester" }).Id;
            session.Insert(new Sp_itemContent { Itemid = itemId, Content = "<p>充电宝</p>" });
            Renrafen.Tool.ComModule.CommOperate.IService.ICommonService common = ObjectGetter.GetService<Renrafen.Tool.ComModule.CommOperate.IService.ICommonService>();
            common.ToolCode = ToolCode;
            bool sameSys;
            List<int> itemIds;
            common.AddTransferRecord(7, 0, out sameSys, out itemIds);
            Sp_transferRecord record = session.GetFristEntityByWhere<Sp_transferRecord>("sourceItemId={0}", itemId);
            record.Targetsortid = 700;

            Convert(record);

            Sp_item target = session.GetFristEntityByWhere<Sp_item>("sysId=7");
            Sp_alibabaItem alibaba = session.GetFristEntityByWhere<Sp_alibabaItem>("itemId={0}", target.Id);
            Assert.Equal(new object[] { "京东充电宝", 35, 99m, 1031920 }, new object[] { alibaba.Subject, alibaba.Amountonsale, alibaba.Unitprice, alibaba.Postcategryid });
        }

        /// <summary>
        /// Starting the conversion when there is nothing to convert shows the (empty) result and
        /// tells the step that the conversion has ended.
        /// </summary>
        [Fact]
        public void StartWithNothingToConvertEndsTheConversion()
        {
            ITransDetailPresenter presenter = ObjectGetter.GetPresenter<ITransDetailPresenter>();
            presenter.ToolCode = ToolCode;
            bool ended = false;
            presenter.AutoTransEnd += (s, e) => ended = true;

            presenter.Start(null);

            Assert.True(ended);
        }

        /// <summary>
        /// A record of a conversion that has no service (Taobao to Taobao) is skipped, and the
        /// conversion still ends.
        /// </summary>
        [Fact]
        public void RecordOfAConversionWithNoServiceStillLetsTheConversionEnd()
        {
            Sp_transferRecord record = AddGatheredItemAndRecord(500);
            record.TransDetailType = Sp_transferRecord.TransDetailTypeEnum.TaobaoToTaobao;
            session.UpdateByKey(record);
            ITransDetailPresenter presenter = ObjectGetter.GetPresenter<ITransDetailPresenter>();
            presenter.ToolCode = ToolCode;
            ManualResetEvent ended = new ManualResetEvent(false);
            presenter.AutoTransEnd += (s, e) => ended.Set();

            presenter.Start(null);

            Assert.True(UiThreadTestFramework.Pumped(ended, TimeSpan.FromSeconds(15)));
        }

        /// <summary>
        /// The check before the next step, on a step whose result list has not been shown yet (a
        /// stopped conversion): the converted, complete item counts as valid.
        /// </summary>
        [Fact]
        public void ConvertedItemsAreValidBeforeTheResultIsShown()
        {
            Convert(AddGatheredItemAndRecord(500));
            ITransDetailPresenter presenter = ObjectGetter.GetPresenter<ITransDetailPresenter>();
            presenter.ToolCode = ToolCode;

            Assert.True(presenter.AllItemsValid());
        }

        private void Convert(Sp_transferRecord record)
        {
            ICommonTransDetailService service = ObjectGetter.GetServiceByName<ICommonTransDetailService>(record.TransDetailType.ToString());
            service.ToolCode = ToolCode;
            service.TransDetail(new TransDetailInfo { TransferRecordList = new List<Sp_transferRecord> { record } });
        }

        /// <summary>
        /// A Taobao item as the gatherer stores it, and its transfer record to a Paipai shop.
        /// </summary>
        private Sp_transferRecord AddGatheredItemAndRecord(int targetSortId)
        {
            int itemId = session.Insert(new Sp_item { Name = " 纯棉圆领短袖T恤 ", Sszgusername = "tester", Sysid = 1, Shopid = 3, Price = 59.9m, Nums = 30, Shipway = "1" }).Id;
            session.Insert(new Sp_itemContent { Itemid = itemId, Content = "<p>纯棉面料</p>" });
            session.Insert(new Sp_pictures { Itemid = itemId, Localpath = "a.jpg", Picindex = 0 });
            session.Insert(new Sp_sysSort { Itemid = itemId, Syssortid = 50, Sysid = 1 });
            session.Insert(new Sp_property { Itemid = itemId, Propertyid = 11, Name = "棉", Value = "2002101", Issellpro = 0, Sysid = 1 });
            return session.Insert(new Sp_transferRecord
            {
                RenrafenUserName = "tester", Sourceitemid = itemId, Sourceitemname = "纯棉圆领短袖T恤",
                Targetshopid = TargetShopId, Targetsysid = 2, Targetsortid = targetSortId
            });
        }

        /// <summary>
        /// The Paipai, Alibaba and Taobao item checks (094) are not under test: a check that finds nothing.
        /// </summary>
        private class PaipaiCheckRegister : IRegisterBase
        {
            public void AddRegister(ContainerBuilder builder)
            {
                builder.Register<PassingItemCheck>().As<IItemCheckService>().Named("2");
                builder.Register<PassingItemCheck>().As<IItemCheckService>().Named("7");
                builder.Register<PassingItemCheck>().As<IItemCheckService>().Named("1");
            }
        }

        private class PassingItemCheck : IItemCheckService
        {
            public string ToolCode { get; set; }

            public string CheckItem(int itemId)
            {
                return string.Empty;
            }
        }
    }
}
