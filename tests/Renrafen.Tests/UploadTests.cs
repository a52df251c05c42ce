using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.PicMove.IService;
using Renrafen.Tool.ComModule.PicMove.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Top.Api;
using Xunit;

namespace Renrafen.Tests
{
    /// <summary>
    /// 099 ComModule.Upload and 016 ComModule.PicMove through their own services (resolved from the
    /// container by name, as UploadService and PicMoveService resolve them) against the Taobao SDK
    /// stand-in: a TopStore folder with one seller. ToolServer's Taobao, shop and settings services are
    /// 144's, which is not in the build: the calls are answered here as 144 answers them (a Taobao call
    /// runs on a DefaultTopClient with the shop's session key).
    /// </summary>
    public class UploadTests : IDisposable
    {
        private const string ToolCode = "UPLOADTEST";
        private const int ShopId = 5;
        private const string SessionKey = "upload-test-session";
        private readonly string folder = Path.Combine(Path.GetTempPath(), "upload-" + Guid.NewGuid().ToString("N"));
        private readonly string store;
        private readonly Session session;
        // the item pictures lie in the program folder (Sp_pictures.Localpath is relative to it)
        private readonly string pictures = Path.Combine(AppConfig.CurrentDomainDirectory, "pic", "upload-" + Guid.NewGuid().ToString("N"));

        public UploadTests()
        {
            store = Path.Combine(folder, "TopStore");
            Directory.CreateDirectory(Path.Combine(store, "items"));
            File.WriteAllText(Path.Combine(store, "sellers.json"), new JArray(new JObject
            {
                ["nick"] = "alice", ["user_id"] = 1001, ["type"] = "C", ["sessions"] = new JArray(SessionKey),
                ["picture_categories"] = new JArray()
            }).ToString());
            TopStore.Folder = store;

            string db = Path.Combine(folder, "tool.db");
            ToolServer.SetDdConnString(ToolCode, db);
            session = new Session(DbTypeEnum.Sqlite, db);
            CurrentLoginUser.UserName = "alice";

            ToolServer.Taobao = Answer<IAPITaobao>((name, method, args) =>
                name == "get_Item" ? (object)Answer<IAPITaobaoItem>(Top) : Answer<IAPITaobaoPicture>(Top));
            ToolServer.ShopData = Answer<IShopData>((name, method, args) =>
                name == "GetShopById" && (int)args[0] == ShopId ? new Sys_shop { Id = ShopId, Sysid = 1, Username = "alice", Name = "alice的店" } : null);
            // every setting answers its default; the platform data knows one category and nothing else
            ToolServer.ConfigData = Answer<IConfigData>((name, method, args) => args.Length == 4 ? args[3] : null);
            ToolServer.BaseData = Answer<IBaseData>(Nothing);
            ToolServer.ProductData = Answer<IProductData>((name, method, args) =>
                name == "GetSortById" ? new Sys_sysSort { Id = (int)args[0], Name = "T恤", Sysid = 1 } : Nothing(name, method, args));
            ObjectGetter.Initial(new IRegisterBase[]
            {
                new Renrafen.Tool.ComModule.Upload.Register.DaoRegister(), new Renrafen.Tool.ComModule.Upload.Register.ServiceRegister(),
                new Renrafen.Tool.ComModule.ItemCheck.Register.DaoRegister(), new Renrafen.Tool.ComModule.ItemCheck.Register.ServiceRegister(),
                new Renrafen.Tool.ComModule.PicMove.Register.DaoRegister(), new Renrafen.Tool.ComModule.PicMove.Register.ServiceRegister(),
                new Renrafen.Tool.ComModule.Item.Register.ServiceRegister()
            });
        }

        public void Dispose()
        {
            TopStore.Folder = null;
            ToolServer.Taobao = null;
            ToolServer.ShopData = null;
            ToolServer.ConfigData = null;
            ToolServer.BaseData = null;
            ToolServer.ProductData = null;
            try { Directory.Delete(folder, true); } catch (IOException) { }
            try { Directory.Delete(pictures, true); } catch (IOException) { }
        }

        [Fact]
        public void NewItemUploadPutsTheItemInTheShop()
        {
            int itemId = AddItem("纯棉T恤 男款", null);

            JObject online = UploadNewWithAPicture(itemId);

            Assert.Equal("纯棉T恤 男款", (string)online["title"]);
        }

        /// <summary>
        /// The job with SKUs given in the item editor: its 销售属性 tab offers the 连衣裙's 颜色/尺码 values
        /// of the maker's server stand-in (stubs/VendorServer/data/netshop), 红色, 黑色 and M are ticked, the
        /// editor's service saves the rows (保存), and the new-item upload sends them as the item's SKUs.
        /// </summary>
        [Fact]
        public void SkusGivenInTheItemEditorReachTheShop()
        {
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "stubs", "VendorServer", "data", "netshop");
            List<Sys_sysProperty> properties = JArray.Parse(File.ReadAllText(Path.Combine(data, "Sys_sysProperty.json"))).ToObject<List<Sys_sysProperty>>().Where(p => p.Sortid == 2).ToList();
            List<Sys_sysPropertyValue> values = JArray.Parse(File.ReadAllText(Path.Combine(data, "Sys_sysPropertyValue.json"))).ToObject<List<Sys_sysPropertyValue>>();
            ToolServer.ProductData = Answer<IProductData>((name, method, args) =>
                name == "GetSortById" ? new Sys_sysSort { Id = 2, Name = "连衣裙", Sysid = 1, Keys = "50010850" }
                : name == "GetSellPropertyBySortId" ? properties.Where(p => p.Issellpro).ToList()
                : name == "GetPropertyById" ? properties.FirstOrDefault(p => p.Id == (int)args[0])
                : name == "GetPropertyValuesByPropertyId" ? values.Where(v => v.Propertyid == (int)args[0]).ToList()
                : name == "GetPropertyValueById" ? values.FirstOrDefault(v => v.Id == (int)args[0]) : Nothing(name, method, args));
            int itemId = AddItem("碎花连衣裙", null);

            Renrafen.Tool.ComModule.Item.View.SellPropertyTaobaoCSView tab = new Renrafen.Tool.ComModule.Item.View.SellPropertyTaobaoCSView();
            tab.SellPropertyTaobaoPresenter = Answer<Renrafen.Tool.ComModule.Item.IPresenter.ISellPropertyTaobaoPresenter>((name, method, args) => { tab.InitSellproperty((int)args[0]); return null; });
            tab.LoadSellPropertyCS(new Renrafen.Tool.ComModule.Item.ViewEntity.SellPropertyTaobaoViewEntity { SysSortId = 2, SellPropertyList = new List<Renrafen.Tool.ComModule.Item.ViewEntity.PropertyItem>() });
            Func<Control, IEnumerable<Control>> all = null;
            all = c => c.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(all(child)));
            foreach (CheckBox value in all(tab).OfType<CheckBox>().Where(b => b.Text == "红色" || b.Text == "黑色" || b.Text == "M"))
            {
                value.Checked = true;
            }
            Renrafen.Tool.ComModule.Item.IService.IItemTaobaoService editor = ObjectGetter.GetService<Renrafen.Tool.ComModule.Item.IService.IItemTaobaoService>();
            editor.ToolCode = ToolCode;
            Renrafen.Tool.ComModule.Item.ViewEntity.ItemTaobaoViewEntity edit = editor.GetItemDetail(itemId);
            edit.SellPropertyTaobaoViewEntity = tab.GetCSSellPropertyViewEntity();
            edit.SellPropertyTaobaoViewEntity.SellPropertyValueList.ForEach(row => { row.Price = 59m; row.Nums = 5; });
            editor.UpdateItem(edit, itemId);

            // the item's picture after the save: the editor looks for pictures under Application.StartupPath, the test runner's folder
            JObject online = UploadNewWithAPicture(itemId);

            Assert.Equal(new[] { "1627207:28326;20509:28315|5|59", "1627207:28341;20509:28315|5|59" },
                online["skus"].Select(sku => sku["properties"] + "|" + sku["quantity"] + "|" + sku["price"]).OrderBy(s => s));
        }

        [Fact]
        public void RenameGivesTheOnlineItemItsNewName()
        {
            int itemId = AddItem("新标题 连衣裙", PutStoreItem(2001, "旧标题"));

            UploadMessage message = Upload(UploadTypeEnum.UpdateName_Taobao, itemId);

            Assert.True(message.IsOk, message.ErrorMessage);
            Assert.Equal("新标题 连衣裙", (string)StoreItem("2001")["title"]);
        }

        [Fact]
        public void DeleteTakesTheItemOutOfTheShop()
        {
            int itemId = AddItem("要删除的商品", PutStoreItem(2002, "要删除的商品"));

            UploadMessage message = Upload(UploadTypeEnum.DeleteItem_Taobao, itemId);

            Assert.True(message.IsOk, message.ErrorMessage);
            Assert.False(File.Exists(Path.Combine(store, "items", "2002.json")));
        }

        [Fact]
        public void PictureMovedToTaobaoSpaceIsListedThereAndTheDescriptionPointsAtIt()
        {
            string picture = Path.Combine(folder, "photo.jpg");
            SavePicture(picture);
            string source = new Uri(picture).AbsoluteUri;
            int itemId = AddItem("带图片的商品", null, "<p>说明</p><img src=\"" + source + "\" />");

            IPicMoveBaseService service = ObjectGetter.GetServiceByName<IPicMoveBaseService>(PicMoveViewEntity.PicSpaceTypeEnum.PicMove_TaobaoSpace.ToString());
            service.ToolCode = ToolCode;
            List<Bean> moved = new List<Bean>();
            PicMoveItemViewEntity result = service.PicMove(new KeyValuePair<int, string>(itemId, "带图片的商品"),
                new PicMoveViewEntity { PhotoSpaceType = PicMoveViewEntity.PicSpaceTypeEnum.PicMove_TaobaoSpace, PicCategoryId = "0" }, ref moved);

            Assert.Equal(PicMoveItemViewEntity.MoveStateEnum.AllSuccess, result.MoveState);
            JObject stored = JObject.Parse(File.ReadAllText(Directory.GetFiles(Path.Combine(store, "pictures"), "*.json").Single()));
            string content = session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", itemId).Content;
            Assert.Contains((string)stored["picture_path"], content);
            Assert.DoesNotContain(source, content);
        }

        /// <summary>
        /// Two items of one move (one shared list of moved pictures) show the same picture: the Paipai
        /// album gets it once, and the second item's description points at that copy too.
        /// </summary>
        [Fact]
        public void PictureSharedByTwoItemsMovedToPaipaiIsReplacedInBothDescriptions()
        {
            string picture = Path.Combine(folder, "banner.jpg");
            using (Bitmap bitmap = new Bitmap(120, 90))
            {
                for (int x = 0; x < bitmap.Width; x++)
                {
                    for (int y = 0; y < bitmap.Height; y++)
                    {
                        bitmap.SetPixel(x, y, Color.FromArgb(x * 2, y * 2, (x * y) % 256));
                    }
                }
                bitmap.Save(picture, ImageFormat.Jpeg);
            }
            string source = new Uri(picture).AbsoluteUri;
            int first = AddItem("纯棉T恤 男款", null, "<img src=\"" + source + "\" />");
            int second = AddItem("纯棉T恤 女款", null, "<p>说明</p><img src=\"" + source + "\" />");
            Directory.CreateDirectory(Path.Combine(folder, "PaipaiStore", "users"));
            File.WriteAllText(Path.Combine(folder, "PaipaiStore", "users", "20001.json"), "{\"Uin\":20001,\"Nick\":\"alice\",\"Token\":\"paipai-token\"}");
            Open.Paipai.PaipaiStore.Folder = Path.Combine(folder, "PaipaiStore");
            Open.Paipai.Request.PaiPaiToken token = new Open.Paipai.Request.PaiPaiToken { Uin = 20001, Token = "paipai-token" };
            // the move saves its folder settings; every setting still answers its default
            ToolServer.ConfigData = Answer<IConfigData>((name, method, args) => name == "SetUserConfig" ? Nothing(name, method, args) : args.Length == 4 ? args[3] : null);
            // 144's Paipai picture service uploads into the shop's album under the shop's token
            ToolServer.Paipai = Answer<IAPIPaipai>((name, method, args) => name == "get_Picture" ? Answer<IAPIPaipaiPicture>((n, m, a) =>
                new Open.Paipai.Business.Album().UploadPaiPaiAlbumImage((Open.Paipai.Request.UploadPaiPaiAlbumImageRequest)a[0], token)) : null);
            try
            {
                IPicMoveBaseService service = ObjectGetter.GetServiceByName<IPicMoveBaseService>(PicMoveViewEntity.PicSpaceTypeEnum.PicMove_PaipaiSpace.ToString());
                service.ToolCode = ToolCode;
                List<Bean> moved = new List<Bean>();
                PicMoveViewEntity move = new PicMoveViewEntity { PhotoSpaceType = PicMoveViewEntity.PicSpaceTypeEnum.PicMove_PaipaiSpace, PicCategoryId = "根目录" };
                service.PicMove(new KeyValuePair<int, string>(first, "纯棉T恤 男款"), move, ref moved);
                service.PicMove(new KeyValuePair<int, string>(second, "纯棉T恤 女款"), move, ref moved);

                string copy = moved.Single().Value;
                string content = session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", second).Content;
                Assert.Contains(copy, content);
                Assert.DoesNotContain(source, content);
            }
            finally
            {
                Open.Paipai.PaipaiStore.Folder = null;
                ToolServer.Paipai = null;
            }
        }

        /// <summary>
        /// A Paipai price update sends one stock request per sell property. The shop's item has only
        /// 红色's stock, so the first request (蓝色) gets an error answer and the second one succeeds:
        /// the upload reports the failure.
        /// </summary>
        [Fact]
        public void PaipaiPriceUpdateWithOneFailedSellPropertyIsNotOk()
        {
            Directory.CreateDirectory(Path.Combine(folder, "PaipaiStore", "users"));
            File.WriteAllText(Path.Combine(folder, "PaipaiStore", "users", "20001.json"), "{\"Uin\":20001,\"Nick\":\"alice\",\"Token\":\"paipai-token\"}");
            Open.Paipai.PaipaiStore.Folder = Path.Combine(folder, "PaipaiStore");
            Open.Paipai.Request.PaiPaiToken token = new Open.Paipai.Request.PaiPaiToken { Uin = 20001, Token = "paipai-token" };
            string code = new Open.Paipai.Business.Item().UploadAddItem(new Open.Paipai.Request.UploadAddItemRequest(new Open.Paipai.Request.DTO.AddItemInfoDTO
            {
                SellerUin = 20001, ItemName = "纯棉T恤",
                StockJsonList = new List<Open.Paipai.Request.DTO.StockInfoDTO> { new Open.Paipai.Request.DTO.StockInfoDTO { Attr = "颜色:红色", Price = 5900, Num = 10 } }
            }), token).itemCode;
            ToolServer.ShopData = Answer<IShopData>((name, method, args) => new Sys_shop { Id = ShopId, Sysid = 2, Username = "20001", Name = "alice的拍拍店" });
            ToolServer.RenrafenData = Answer<IRenrafenData>(Nothing);
            // 144's Paipai item service edits the stock under the shop's token
            ToolServer.Paipai = Answer<IAPIPaipai>((name, method, args) => name == "get_Item" ? Answer<IAPIPaipaiItem>((n, m, a) =>
                new Open.Paipai.Business.Item().UploadEditItemStock((Open.Paipai.Request.UploadEditItemStockRequest)a[0], token)) : null);
            int itemId = AddItem("纯棉T恤", code);
            session.Insert(new Sp_sellProperty { Itemid = itemId, Sellproinfos = "1627207:28340:颜色:蓝色", Price = 49, Nums = 3 });
            session.Insert(new Sp_sellProperty { Itemid = itemId, Sellproinfos = "1627207:28326:颜色:红色", Price = 49, Nums = 5 });
            try
            {
                UploadMessage message = Upload(UploadTypeEnum.UpdatePrice_Paipai, itemId);

                Assert.False(message.IsOk);
                Assert.Contains("颜色:蓝色", message.ErrorMessage);
            }
            finally
            {
                Open.Paipai.PaipaiStore.Folder = null;
                ToolServer.Paipai = null;
                ToolServer.RenrafenData = null;
            }
        }

        /// <summary>
        /// A Taobao item of the tool's database in shop ShopId, with its category and description.
        /// </summary>
        private int AddItem(string name, string onlineKey, string content = "<p>好商品</p>")
        {
            Sp_item item = session.Insert(new Sp_item
            {
                Name = name, Shopid = ShopId, Sysid = 1, Price = 59, Nums = 10, Onlinekey = onlineKey,
                Province = "浙江", City = "杭州", Neworold = "5", Selltype = "b", Validdate = "7", Onsell = "0", Shipway = "2"
            });
            session.Insert(new Sp_itemContent { Itemid = item.Id, Content = content });
            session.Insert(new Sp_sysSort { Itemid = item.Id, Shopid = ShopId, Sysid = 1, Syssortid = 50000436, Syssortname = "T恤" });
            return item.Id;
        }

        private static void SavePicture(string path)
        {
            using (Bitmap bitmap = new Bitmap(40, 30))
            {
                bitmap.Save(path, ImageFormat.Jpeg);
            }
        }

        private string PutStoreItem(long numIid, string title)
        {
            File.WriteAllText(Path.Combine(store, "items", numIid + ".json"), new JObject
            {
                ["num_iid"] = numIid, ["title"] = title, ["nick"] = "alice", ["price"] = "59.00", ["num"] = 10,
                ["cid"] = 50000436, ["approve_status"] = "onsale"
            }.ToString());
            return numIid.ToString();
        }

        private JObject StoreItem(string numIid)
        {
            return JObject.Parse(File.ReadAllText(Path.Combine(store, "items", numIid + ".json")));
        }

        /// <summary>
        /// Runs one upload task through the upload service registered for its type, found from the
        /// task's stored number as UploadService finds it.
        /// </summary>
        /// <summary>
        /// Gives the item a local main picture, uploads it as a new Taobao item and returns the shop's item.
        /// </summary>
        private JObject UploadNewWithAPicture(int itemId)
        {
            Directory.CreateDirectory(pictures);
            SavePicture(Path.Combine(pictures, "main.jpg"));
            session.Insert(new Sp_pictures { Itemid = itemId, Picindex = 0, Shopid = ShopId, Localpath = "pic/" + Path.GetFileName(pictures) + "/main.jpg" });
            UploadMessage message = Upload(UploadTypeEnum.NewItem_Taobao, itemId);
            Assert.True(message.IsOk, message.ErrorMessage);
            return StoreItem(session.GetEntityByKey<Sp_item>(itemId).Onlinekey);
        }

        private static UploadMessage Upload(UploadTypeEnum type, int itemId)
        {
            object service = ObjectGetter.Container.Resolve(new Renrafen.Tool.ComModule.Upload.UploadTypeInfo().GetUploadTypeEnumByType((int)type).ToString());
            ((ICommonServiceBase)service).ToolCode = ToolCode;
            Sp_uploadTaskDetail detail = new Sp_uploadTaskDetail { Uploadentityid = itemId, Shopid = ShopId, Sysid = 1, Uploadtype = (int)type };
            return (UploadMessage)service.GetType().GetMethod("Upload").Invoke(service, new object[] { detail });
        }

        /// <summary>
        /// A call of 144's Taobao services: the request runs on the TOP client with the shop's
        /// session key.
        /// </summary>
        private static object Top(string name, MethodInfo method, object[] args)
        {
            DefaultTopClient client = new DefaultTopClient("http://gw.api.taobao.com/router/rest", "key", "secret");
            MethodInfo execute = typeof(DefaultTopClient).GetMethods()
                .Single(m => m.Name == "Execute" && m.GetParameters().Length == 2)
                .MakeGenericMethod(method.ReturnType);
            return execute.Invoke(client, new object[] { args[0], SessionKey });
        }

        /// <summary>
        /// An empty answer: an empty list or table, else the type's default.
        /// </summary>
        private static object Nothing(string name, MethodInfo method, object[] args)
        {
            Type type = method.ReturnType;
            if (type.IsGenericType && (type.GetGenericTypeDefinition() == typeof(IList<>) || type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                return Activator.CreateInstance(typeof(List<>).MakeGenericType(type.GetGenericArguments()));
            }
            if (type == typeof(System.Data.DataTable))
            {
                return new System.Data.DataTable();
            }
            return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
        }

        private static T Answer<T>(Func<string, MethodInfo, object[], object> answer)
        {
            return (T)new AnswerProxy(typeof(T), answer).GetTransparentProxy();
        }
    }
}
