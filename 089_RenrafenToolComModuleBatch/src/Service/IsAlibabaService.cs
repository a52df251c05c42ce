/*
 * Builds the rows of batch-edit grids for four per-product settings and hands edited rows back for
 * saving: mixed-batch support, member-only pictures or prices, minimum order quantity per sell
 * property, and price tiers. Each Get method reads the products and their stored settings through
 * the injected DAO and indexes the settings by item id in a dictionary. It then makes one row per
 * product, holding the current value and EditState None. The Save methods pass the rows straight
 * to the DAO, which reports problems through errorInfo.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using System.Text.RegularExpressions;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.Batch.IDao;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    /// 支持散批和1688认证服务
    /// </summary>
    class IsAlibabaService : CommonBaseService, IIsAlibabaService
    {
        /// <summary>
        /// Every read and write in this service goes through this DAO.
        /// </summary>
        private IIsAlibabaDao _isAlibabaDao;

        public IsAlibabaService(IIsAlibabaDao isAlibabaDao)
            : base()
        {
            _isAlibabaDao = isAlibabaDao;
            // The DAO is also handed to the base service.
            base.RegisterDao(_isAlibabaDao);
        }

        #region 批量设置散批支持属性(未审核)
        public IList<BatchItemViewEntity> GetSourceViewEntityListBySupport(IList<int> itemIdList)
        {
            ///查询出产品列表
            var spItemList = _isAlibabaDao.GetSpItemList(itemIdList);
            ///查询出数据库中原支持散批属性
            var spItemSupportList = _isAlibabaDao.GetSpAlibabaItemList(itemIdList);
            // Keyed by item id; if an item has several stored rows, the last one read wins because
            // the indexer overwrites.
            Dictionary<int, bool> supportDic = new Dictionary<int, bool>();
            foreach (var item in spItemSupportList)
            {
                supportDic[item.Itemid] = item.Issupportmix;
            }

            IList<BatchItemViewEntity> sourceViewEntityList = new List<BatchItemViewEntity>();
            // Rows are made only for products that were found, so settings of missing products are
            // ignored.
            if (spItemList == null || spItemList.Count <= 0)
            {
                return sourceViewEntityList;
            }
            BatchItemViewEntity viewEntity = null;
            foreach (var item in spItemList)
            {
                viewEntity = new BatchItemViewEntity();
                viewEntity.ItemId = item.Id;
                viewEntity.ItemName = item.Name;
                // A product with no stored row is shown as not supporting mixed batches ("不支持混批").
                if (supportDic.ContainsKey(item.Id))
                {
                    viewEntity.CurrentValue = supportDic[item.Id] ? "支持混批" : "不支持混批";
                }
                else
                {
                    viewEntity.CurrentValue = "不支持混批";
                }
                // An empty EditedValue and EditState None mark the row as untouched until the user
                // edits it.
                viewEntity.EditedValue = string.Empty;
                viewEntity.EditState = EditStateEnum.None;
                sourceViewEntityList.Add(viewEntity);
            }
            return sourceViewEntityList;
        }

        public void SaveSupportResult(IList<BatchItemViewEntity> sourceViewEntityList, bool isSupport, out string errorInfo)
        {
            // The DAO does the saving and fills errorInfo.
            _isAlibabaDao.SaveSupportResult(sourceViewEntityList, isSupport, out errorInfo);
        }
        #endregion

        #region 批量设置私密
        public IList<BatchItemViewEntity> GetSourceViewEntityListByAuthOffer(IList<int> itemIdList)
        {
            ///查询出产品列表
            var spItemList = _isAlibabaDao.GetSpItemList(itemIdList);
            ///查询出数据库中属性
            var spItemSupportList = _isAlibabaDao.GetSpAlibabaItemList(itemIdList);
            Dictionary<int, string> supportDic = new Dictionary<int, string>();
            foreach (var item in spItemSupportList)
            {
                // The combined case is tested first; otherwise one of the single-flag branches
                // below would take it and show only half the state.
                if (item.Ispicauthoffer && item.Ispriceauthoffer)
                {
                    supportDic[item.Itemid] = "图片、价格仅会员可见";
                }
                else if (item.Ispicauthoffer)
                {
                    supportDic[item.Itemid] = "图片仅会员可见";
                }
                else if (item.Ispriceauthoffer)
                {
                    supportDic[item.Itemid] = "价格仅会员可见";
                }
                else
                {
                    supportDic[item.Itemid] = "图片、价格未设置私密";
                }
            }

            IList<BatchItemViewEntity> sourceViewEntityList = new List<BatchItemViewEntity>();
            if (spItemList == null || spItemList.Count <= 0)
            {
                return sourceViewEntityList;
            }
            BatchItemViewEntity viewEntity = null;
            foreach (var item in spItemList)
            {
                viewEntity = new BatchItemViewEntity();
                viewEntity.ItemId = item.Id;
                viewEntity.ItemName = item.Name;
                if (supportDic.ContainsKey(item.Id))
                {
                    // The label was already chosen while the dictionary was built, so it is copied
                    // as is.
                    viewEntity.CurrentValue = supportDic[item.Id];
                }
                else
                {
                    // A product with no stored row counts as having neither pictures nor prices
                    // private.
                    viewEntity.CurrentValue = "图片、价格未设置私密";
                }
                viewEntity.EditedValue = string.Empty;
                viewEntity.EditState = EditStateEnum.None;
                sourceViewEntityList.Add(viewEntity);
            }
            return sourceViewEntityList;
        }

        public void SaveAuthOfferResult(IList<BatchItemViewEntity> sourceViewEntityList, bool isPicAuthOffer,
            bool isPriceAuthOffer, out string errorInfo)
        {
            // Both flags are passed through, and the DAO decides how they are stored.
            _isAlibabaDao.SaveAuthOfferResult(sourceViewEntityList, isPicAuthOffer, isPriceAuthOffer, out errorInfo);
        }
        #endregion

        #region 批量设置最小起批量
        public IList<AlibabaViewEntity> GetAlibabaNumsViewEntityList(IList<int> itemIdList)
        {
            ///查询出产品列表
            var spItemList = _isAlibabaDao.GetSpItemList(itemIdList);
            ///查询出数据库中属性
            var spItemSpecList = _isAlibabaDao.GetSp_sellPropertyList(itemIdList);
            // Groups the sell properties of each item in the order the DAO returned them.
            Dictionary<int, List<Sp_sellProperty>> sellPropertyDic = new Dictionary<int, List<Sp_sellProperty>>();
            foreach (var item in spItemSpecList)
            {
                if (!sellPropertyDic.ContainsKey(item.Itemid))
                {
                    sellPropertyDic[item.Itemid] = new List<Sp_sellProperty>() { item };
                }
                else
                {
                    sellPropertyDic[item.Itemid].Add(item);
                }
            }

            IList<AlibabaViewEntity> sourceViewEntityList = new List<AlibabaViewEntity>();
            if (spItemList == null || spItemList.Count <= 0)
            {
                return sourceViewEntityList;
            }
            AlibabaViewEntity viewEntity = null;
            string showName = string.Empty;
            foreach (var item in spItemList)
            {
                viewEntity = new AlibabaViewEntity();
                viewEntity.ItemId = item.Id;
                viewEntity.ItemName = item.Name;
                if (sellPropertyDic.ContainsKey(item.Id))
                {
                    List<Sp_sellProperty> sellPropertys = sellPropertyDic[item.Id];
                    // One entry per sell property of this product, each edited on its own.
                    List<NeedEditEntity> needEditEntityList = new List<NeedEditEntity>();//属性集合
                    NeedEditEntity needEntity = null;//属性实体
                    foreach (var itemSellProperty in sellPropertys)
                    {
                        needEntity = new NeedEditEntity();
                        if (!string.IsNullOrEmpty(itemSellProperty.Sellproinfos))//套餐信息不为空
                        {
                            showName = string.Empty;
                            // The pattern below needs a closing "|" after every segment, so one is
                            // added when missing; without it the last segment would never match.
                            string sellproinfos = itemSellProperty.Sellproinfos.EndsWith("|") ? itemSellProperty.Sellproinfos : itemSellProperty.Sellproinfos + "|";///这种格式 “张三：17：套餐一|张三：17：套餐二 ”
                            // Group 1 is the text before the first ':', then come digits, a ':'
                            // and group 2 up to the '|'. For "A:17:X|A:17:Y" the result is two
                            // matches, X and Y.
                            MatchCollection results = Regex.Matches(sellproinfos, @"([^|]*?):\d*?:([^|]*?)\|");
                            if (results!=null && results.Count>0)
                            {
                                foreach (Match item1 in results)
                                {
                                    if (item1.Success && !string.IsNullOrEmpty(item1.Groups[2].Value))//匹配的套餐信息不为空
                                    {
                                        // Each name is followed by a space, so "X|Y" segments give
                                        // "X Y " with a trailing space.
                                        showName = showName + item1.Groups[2].Value + " ";//需要展示给用户的信息
                                    }
                                }
                            }
                            // If no segment matches, the name shown is an empty string.
                            needEntity.ShowName = showName;
                        }
                        else
                        {
                            // Null or empty sell-property info is copied unchanged.
                            needEntity.ShowName = itemSellProperty.Sellproinfos;
                        }
                        // CurrentValue and EditedValue start from the same Nums value, so an entry
                        // still holds equal values until it is edited.
                        needEntity.CurrentValue = DataConvert.ToString(itemSellProperty.Nums);
                        // Here KeyId is the sell property's own id, unlike the price tiers, where
                        // it is the item id.
                        needEntity.KeyId = itemSellProperty.Id;
                        needEntity.EditedValue = DataConvert.ToString(itemSellProperty.Nums);
                        needEditEntityList.Add(needEntity);
                    }
                    viewEntity.NeedEditEntityList = needEditEntityList;
                }
                else
                {
                    // A product without sell properties gets a null list, not an empty one.
                    viewEntity.NeedEditEntityList = null;
                }
                viewEntity.EditState = EditStateEnum.None;
                sourceViewEntityList.Add(viewEntity);
            }
            return sourceViewEntityList;
        }

        public void SaveNumsResult(IList<AlibabaViewEntity> targetViewEntityList, out string errorInfo)
        {
            // The DAO writes the edited quantities and fills errorInfo.
            _isAlibabaDao.SaveNumsResult(targetViewEntityList, out errorInfo);
        }
        #endregion

        #region 批量设置价格区间
        public IList<AlibabaViewEntity> GetAlibabaPriceViewEntityList(IList<int> itemIdList)
        {
            ///查询出产品列表
            var spItemList = _isAlibabaDao.GetSpItemList(itemIdList);
            ///查询出数据库中属性
            var spAlibabaItem = _isAlibabaDao.GetSpAlibabaItemList(itemIdList);
            // Maps item id to its parsed price tiers; products with empty Priceranges never get an
            // entry.
            Dictionary<int, List<NeedEditEntity>> alibabaItemDic = new Dictionary<int, List<NeedEditEntity>>();
            List<NeedEditEntity> needEntitys = null;
            NeedEditEntity needEntity = null;
            foreach (var item in spAlibabaItem)
            {
                // A fresh list for each stored row, so tiers of different items are never mixed.
                needEntitys = new List<NeedEditEntity>();
                if (!string.IsNullOrEmpty(item.Priceranges))
                {
                    string[] sArray = item.Priceranges.Split('`');
                    if (sArray.Length > 0)
                    {
                        // Each tier except the last is shown as "current~next", from its own
                        // quantity to the next pair's.
                        for (int i = 0; i < sArray.Length; i++)
                        {
                            string t = sArray[i];
                            string[] sArray1 = t.Split(':');
                            // Pairs that do not split into exactly two parts are skipped.
                            if (sArray1.Length == 2)
                            {
                                needEntity = new NeedEditEntity();
                                // Every tier of one item carries the same KeyId, the item id, so
                                // tiers differ only by their position in the list.
                                needEntity.KeyId = item.Itemid;
                                // Example: "10:5`50:4" shows "10~50" at 5 and "≥50" at 4.
                                if (i == sArray.Length - 1)
                                {
                                    needEntity.ShowName = "≥" + sArray1[0];
                                }
                                else
                                {
                                    // The upper bound is the text before the first ':' of the next
                                    // pair, or the whole next pair if it has no ':'.
                                    needEntity.ShowName = sArray1[0] + "~" + sArray[i + 1].Split(':')[0];
                                }
                                // Tier prices are kept as strings, exactly as stored.
                                needEntity.CurrentValue = sArray1[1];
                                needEntity.EditedValue = sArray1[1];
                                needEntitys.Add(needEntity);
                            }
                        }
                    }
                    // A later stored row for the same item replaces the tiers of an earlier one.
                    alibabaItemDic[item.Itemid] = needEntitys;
                }
            }

            IList<AlibabaViewEntity> sourceViewEntityList = new List<AlibabaViewEntity>();
            if (spItemList == null || spItemList.Count <= 0)
            {
                return sourceViewEntityList;
            }
            AlibabaViewEntity viewEntity = null;
            foreach (var item in spItemList)
            {
                viewEntity = new AlibabaViewEntity();
                viewEntity.ItemId = item.Id;
                viewEntity.ItemName = item.Name;
                if (alibabaItemDic.ContainsKey(item.Id))
                {
                    // The row uses the same list object that is held in the dictionary.
                    viewEntity.NeedEditEntityList = alibabaItemDic[item.Id];
                }
                else
                {
                    // A product without stored tiers gets a null list, as in the minimum-quantity
                    // grid.
                    viewEntity.NeedEditEntityList = null;
                }
                viewEntity.EditState = EditStateEnum.None;
                sourceViewEntityList.Add(viewEntity);
            }
            return sourceViewEntityList;
        }

        public void SavePriceResult(IList<AlibabaViewEntity> targetViewEntityList, out string errorInfo)
        {
            // The DAO writes the edited tiers and fills errorInfo.
            _isAlibabaDao.SavePriceResult(targetViewEntityList, out errorInfo);
        }
        #endregion

    }
}
