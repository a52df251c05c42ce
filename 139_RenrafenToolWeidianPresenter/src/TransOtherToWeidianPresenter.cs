/*
 * Converts every downloaded non-Weidian item into a new Weidian item for one shop. Start clears
 * earlier conversion data, filters the source items, prepares the progress bar and passes the list
 * to a background thread. TransDetail builds one TransRule from the user's settings and the shop
 * categories. For each item it builds an item, picture, property, SKU and detail bundle, saves it
 * and counts failures. Progress updates run on the UI thread through Invoke, and the result page
 * opens there after the last item.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.Weidian.Common;
using Renrafen.Tool.Weidian.IPresenter;
using Renrafen.Tool.Weidian.IService;
using Renrafen.Tool.Weidian.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.Weidian.Presenter
{
    /// <summary>
    /// 转换其他货源宝贝至微店：按数据设置的价格公式、货号、主图范围和所属分类，每个已下载宝贝转成所选店铺的微店宝贝
    /// </summary>
    public class TransOtherToWeidianPresenter : ITransOtherToWeidianPresenter
    {
        /// <summary>
        /// 微店单个商品最多支持的sku数
        /// </summary>
        private const int MaxSkuCount = 30;

        private ITransOtherToWeidianServer _transOtherToWeidianServer;
        private IItemVDService _itemVDService;
        private IVDProgressBarPresenter _vdProgressBarPresenter;
        /// <summary>
        /// Written by Start and read on the worker thread, where it becomes the Shopid of every new
        /// item.
        /// </summary>
        private int _shopId;

        public TransOtherToWeidianPresenter(ITransOtherToWeidianServer transOtherToWeidianServer, IItemVDService itemVDService, IVDProgressBarPresenter vdProgressBarPresenter)
        {
            _transOtherToWeidianServer = transOtherToWeidianServer;
            _itemVDService = itemVDService;
            _vdProgressBarPresenter = vdProgressBarPresenter;
        }

        /// <summary>
        /// 开始转换到该店铺：清除上次转换的微店宝贝，在后台线程中逐个转换，结束后显示转换结果
        /// </summary>
        public void Start(int shopId)
        {
            _shopId = shopId;
            _transOtherToWeidianServer.ClearTransData();
            List<Sp_item> spItemList = new List<Sp_item>();
            foreach (Sp_item item in _transOtherToWeidianServer.GetSpItemList() ?? new List<Sp_item>())
            {
                // Converted items carry the WeiDian Sysid, so results of earlier conversions are
                // excluded and never converted a second time.
                if (item.Sysid != (int)ProductSysEnum.WeiDian)
                {
                    spItemList.Add(item);
                }
            }
            _vdProgressBarPresenter.ShowView();
            // The bar's maximum equals the item count. Each iteration reports i+1, so the bar
            // reaches its maximum after the last item.
            _vdProgressBarPresenter.InitialProgressBar(spItemList.Count, "正在转换宝贝");
            Thread thread = new Thread(TransDetail);
            thread.IsBackground = true;
            // Runs as a background thread, so it does not keep the process alive when the
            // application exits. TransDetail casts the list parameter back.
            thread.Start(spItemList);
        }

        private void TransDetail(object obj)
        {
            IList<Sp_item> spItemList = obj as IList<Sp_item>;
            // The rule is built once per run, so setting changes made during a conversion do not
            // affect it.
            TransRule rule = new TransRule(_itemVDService.GetShopSortList());
            int failCount = 0;
            for (int i = 0; i < spItemList.Count; i++)
            {
                try
                {
                    // A Save result of zero or less counts as a failure, and so does an exception.
                    // In both cases the loop goes on to the next item.
                    if (_transOtherToWeidianServer.Save(GetTransDetailViewInfo(spItemList[i], rule)) <= 0)
                    {
                        failCount++;
                    }
                }
                catch (Exception ex)
                {
                    failCount++;
                    Log.WriteLog(ex);
                }
                VDProgressBarViewEntity viewEntity = new VDProgressBarViewEntity();
                viewEntity.CurValue = i + 1;
                // With 10 items, after the third item and one failure, the text reads
                // 共10条宝贝，已转换3条，失败1条. The converted count includes failed items.
                viewEntity.ProgressInfo = "共" + spItemList.Count + "条宝贝，已转换" + (i + 1) + "条，失败" + failCount + "条";
                Invoke(new Action<VDProgressBarViewEntity>(_vdProgressBarPresenter.ShowCurrentProgress), viewEntity);
            }
            try
            {
                // Errors while opening the result page are logged and not rethrown, because an
                // unhandled exception on a background thread would end the process.
                Invoke(new Action(ShowTransDetailResult));
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// 显示转换结果
        /// </summary>
        private void ShowTransDetailResult()
        {
            ObjectGetter.GetPresenter<IVDTransDetailResultPresenter>().Start();
        }

        /// <summary>
        /// 在界面线程上执行
        /// </summary>
        private static void Invoke(Delegate method, params object[] args)
        {
            // InvokeLabel serves only to reach the UI thread. Control.Invoke is synchronous, so
            // the worker waits for each update to finish. Without the label, or when already on
            // the UI thread, the delegate runs directly.
            if (ToolServer.InvokeLabel != null && ToolServer.InvokeLabel.InvokeRequired)
            {
                ToolServer.InvokeLabel.Invoke(method, args);
            }
            else
            {
                method.DynamicInvoke(args);
            }
        }

        /// <summary>
        /// 一个宝贝转换后的宝贝、图片、属性、sku和详情
        /// </summary>
        private TransDetailViewInfo GetTransDetailViewInfo(Sp_item source, TransRule rule)
        {
            Sp_item item = new Sp_item();
            item.Name = source.Name;
            // The price formula applies only when IsPrice is set. Otherwise the source price is
            // kept.
            item.Price = rule.GetPrice(source.Price);
            item.Nums = source.Nums;
            // The source item code is copied only when the user enabled code filling.
            item.Code = rule.IsFillCode ? source.Code : string.Empty;
            item.Onlinekey = source.Onlinekey;
            item.Showurl = source.Showurl;
            item.Detailurl = source.Detailurl;
            item.Photo = source.Photo;
            // Kcitemid links the new item back to the Id of the source item.
            item.Kcitemid = source.Id;
            item.Shopid = _shopId;
            // This Sysid is what the source-item filters check, so the new item never appears
            // among the items to convert.
            item.Sysid = (int)ProductSysEnum.WeiDian;
            item.Shopsortids = rule.ShopSortIds;
            item.Shopsortnames = rule.ShopSortNames;
            item.Sszgusername = CurrentLoginUser.UserName;
            item.Crtdate = DateTime.Now;
            item.Modifydate = DateTime.Now;

            TransDetailViewInfo viewInfo = new TransDetailViewInfo();
            viewInfo.SpItem = item;
            viewInfo.SpPicList = new List<VDSp_pictures>();
            IList<VDSp_pictures> pictures = _transOtherToWeidianServer.GetSpPicturesList(source.Id) ?? new List<VDSp_pictures>();
            // PicStart and PicEnd are zero-based. With the defaults textStart 1 and textEnd 5,
            // indexes 0 to 4 are copied, or fewer when the item has fewer pictures. A textEnd of 0
            // gives PicEnd -1, so no picture is copied. A negative start is clamped to 0.
            for (int i = Math.Max(rule.PicStart, 0); i <= rule.PicEnd && i < pictures.Count; i++)
            {
                VDSp_pictures picture = new VDSp_pictures();
                picture.Localpath = pictures[i].Localpath;
                viewInfo.SpPicList.Add(picture);
                // Each copied picture also gets a cache row with its source URL and its local
                // path.
                _transOtherToWeidianServer.InsertPictureCache(new Sp_picturesCache { Sourceurl = pictures[i].Url, Localpath = pictures[i].Localpath, Modifytime = DateTime.Now });
            }
            viewInfo.SpPropertyList = _transOtherToWeidianServer.GetSpPropertyList(source.Id) ?? new List<Sp_property>();
            foreach (Sp_property property in viewInfo.SpPropertyList)
            {
                // The fetched properties are changed in place: the Id is reset to 0 and the Sysid
                // is switched to Weidian before they go into the bundle for the new item.
                property.Id = 0;
                property.Sysid = item.Sysid;
            }
            viewInfo.SpSellProList = new List<Sp_sellProperty>();
            foreach (Sp_sellProperty sellProperty in _transOtherToWeidianServer.GetSellPropertyList(source.Id) ?? new List<Sp_sellProperty>())
            {
                // Only the first MaxSkuCount sell properties are kept and the rest are skipped.
                // The price formula also applies to each kept SKU price.
                if (viewInfo.SpSellProList.Count < MaxSkuCount)
                {
                    sellProperty.Id = 0;
                    sellProperty.Sysid = item.Sysid;
                    sellProperty.Price = rule.GetPrice(sellProperty.Price);
                    viewInfo.SpSellProList.Add(sellProperty);
                }
            }
            // The detail HTML is copied unchanged from the source item.
            viewInfo.SpItemContent = new Sp_itemContent { Content = _transOtherToWeidianServer.GetContent(source.Id), Modifydate = DateTime.Now };
            return viewInfo;
        }

        /// <summary>
        /// 数据设置页面保存的转换规则
        /// </summary>
        private class TransRule
        {
            public bool IsPrice;
            public decimal Ride;
            public decimal Add;
            public bool IsFillCode;
            public int PicStart;
            public int PicEnd;
            public string ShopSortIds = string.Empty;
            public string ShopSortNames = string.Empty;

            public TransRule(IList<Sp_shopSort> shopSortList)
            {
                // Defaults: price formula off, multiplier 1, addend 0, item code not filled.
                IsPrice = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "VDataHandSet", "IsPrice", "false"));
                Ride = DataConvert.ToDecimal(ToolServer.ConfigData.GetUserConfig("AppConfig", "VDataHandSet", "Ride", "1"));
                Add = DataConvert.ToDecimal(ToolServer.ConfigData.GetUserConfig("AppConfig", "VDataHandSet", "Add", "0"));
                IsFillCode = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "VDataHandSet", "IsFillCode", "false"));
                // 抓取主图范围：第textStart张到第textEnd张，输入0表示不抓取主图
                PicStart = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultConfig", "textStart", "1")) - 1;
                PicEnd = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultConfig", "textEnd", "5")) - 1;
                // 所属分类：数据设置页面勾选的店铺分类（itemId为1）
                foreach (Sp_shopSort shopSort in shopSortList ?? new List<Sp_shopSort>())
                {
                    if (shopSort.Itemid == 1)
                    {
                        // For example, two ticked categories with ids 11 and 12 give ShopSortIds
                        // "11,12", and their names are joined in the same order.
                        ShopSortIds += (ShopSortIds.Length > 0 ? "," : string.Empty) + shopSort.Shopsortid;
                        ShopSortNames += (ShopSortNames.Length > 0 ? "," : string.Empty) + shopSort.Shopsort;
                    }
                }
            }

            /// <summary>
            /// 销售价=原价×倍数+加价（使用价格公式时）
            /// </summary>
            public decimal GetPrice(decimal price)
            {
                // For example, price 10.00 with Ride 1.5 and Add 2 gives 17.00. Math.Round rounds
                // midpoints to even by default, so 12.345 becomes 12.34.
                return IsPrice ? Math.Round(price * Ride + Add, 2) : price;
            }
        }
    }
}
