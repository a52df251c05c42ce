/*
 * Finds local product items (Sp_item) that already exist in a Vdian shop, and passes the other
 * item queries and deletes straight to the DAO. OnCheckItemName reads a user setting that picks
 * either item names or item codes as the key. It maps each local item Id to that key, then pages
 * through the shop's products 100 at a time through ToolServer.VDianItem. Any local item whose key
 * equals a shop item's name or merchant code is reported. A matched item is removed from the map,
 * so it is reported at most once, and paging stops once the map is empty.
 */
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.Weidian.IDao;
using Renrafen.Tool.Weidian.IService;
using Renrafen.Tool.Weidian.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;

namespace Renrafen.Tool.Weidian.Service
{
    public class VDTransDetailResultService : IVDTransDetailResultService, IServiceBase
    {
        /// <summary>
        /// Set once by the constructor. Every database read and the delete go through it.
        /// </summary>
        IVDTransDetailResultDao _vdTransDetailResultDao;
        public VDTransDetailResultService(IVDTransDetailResultDao vdTransDetailResultDao)
        {
            this._vdTransDetailResultDao = vdTransDetailResultDao;
        }

        /// <summary>
        /// 获取所有宝贝
        /// </summary>
        /// <returns></returns>
        public IList<Sp_item> GetSpItemList()
        {
            return _vdTransDetailResultDao.GetSpItemList();
        }

        /// <summary>
        /// 删除宝贝
        /// </summary>
        /// <param name="id"></param>
        public void OnDeleteItem(int id)
        {
            // The delete is left entirely to the DAO. Nothing here checks that the id exists.
            _vdTransDetailResultDao.OnDeleteItem(id);
        }

        /// <summary>
        /// 重复铺货检测
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public IList<VDCheckItemResultViewEntity> OnCheckItemName(int shopId)
        {
            // The list stays null when shopId is zero or negative, and the early returns below
            // hand that null back.
            IList<VDCheckItemResultViewEntity> list = null;
            if (shopId > 0)
            {
                list = new List<VDCheckItemResultViewEntity>();
            }

            // Loaded once. Later it is cast to List<Sp_item> to find every local item behind a
            // matched key.
            var sourceList = _vdTransDetailResultDao.GetSpitem(string.Empty);
            var keys = new Dictionary<int, string>();

            // The setting is tested by substring with string.Empty as its default. "CancelCheck"
            // anywhere in it skips the check and returns an empty or null list.
            var checkedTypeStr = ToolServer.ConfigData.GetUserConfig("AppConfig",
                    "VDataHandSet", "IsCheckItemName", string.Empty);
            if (checkedTypeStr.Contains("CancelCheck"))
            {
                return list;
            }

            foreach (var spitem in sourceList)
            {
                // Name takes precedence when both markers are present. If neither is present, keys
                // stays empty and the method returns below.
                if (checkedTypeStr.Contains("CheckItemName"))//类型是名称
                {
                    // The indexer is used rather than Add, so a repeated Id overwrites its entry
                    // instead of throwing. Two items with the same name keep separate entries.
                    keys[spitem.Id] = spitem.Name;
                }
                else if (checkedTypeStr.Contains("CheckItemCode"))//类型是编码
                {
                    keys[spitem.Id] = spitem.Code;
                }
            }

            if(keys==null||keys.Count<=0)
            {
                return list;
            }

            try
            {
                // This first call asks for a single item only to read the shop's total_num. The
                // real paging below reuses this request object.
                var request = new VdianSdk.Request.Product.VGetProductItemListRequest
                {
                    ApiVersion = "1.0",
                    Orderby = 1,
                    PageNum = "1",
                    PageSize = 1,
                    Status = 1
                };
                //获取微店所有宝贝
                var response = ToolServer.VDianItem.GetProductAllItem(request, shopId);
                if (response != null && !string.IsNullOrEmpty(response.Body))
                {
                    // total_num is pulled from the raw response body by regex, matching lazily up
                    // to the next comma, rather than from a parsed field.
                    var regex = new System.Text.RegularExpressions.Regex(@"(?is)""total_num"":(?<totalNum>.*?),",
                        System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    var m = regex.Match(response.Body);
                    var totalNum = 0;
                    var pageSum = 0;
                    if (m != null && m.Success && !string.IsNullOrEmpty(m.Groups["totalNum"].Value))
                    {
                        totalNum = m.Groups["totalNum"].Value.ToInt();
                    }

                    // This is a ceiling division by the page size of 100. For example, 250 gives 2
                    // with remainder 50, so 3 pages, while 200 gives exactly 2. A zero or negative
                    // total leaves pageSum at 0, and no page is fetched.
                    if (totalNum % 100 == 0)
                    {
                        pageSum = totalNum / 100;
                    }
                    else if (totalNum % 100 > 0)
                    {
                        pageSum = totalNum / 100 + 1;
                    }
                    for (var i = 1; i <= pageSum; i++)
                    {
                        // Every local item has already been reported, so further pages cannot add
                        // results.
                        if (keys != null && keys.Count == 0) { break; }
                        request.PageNum = i.ToString();
                        // PageSize must stay 100 to match the divisor used for pageSum. Otherwise
                        // pages would be skipped or repeated.
                        request.PageSize = 100;

                        response = ToolServer.VDianItem.GetProductAllItem(request, shopId);

                        if (response != null && response.ShopProductItem.Items.Count > 0)
                        {
                            var viewEntity = default(VDCheckItemResultViewEntity);
                            foreach (var shopItem in response.ShopProductItem.Items)
                            {
                                if (keys != null && keys.Count == 0) { break; }
                                // ContainsValue is a cheap pre-check before the FindAll scan.
                                // Because keys holds only names or only codes, the matching
                                // comparison is the right one.
                                if (checkedTypeStr.Contains("CheckItemName")&&keys.ContainsValue(shopItem.ItemName))//类型是名称 存在点击编码
                                {
                                    // Only local items still in keys whose name equals the shop
                                    // name are reported, so none is reported twice.
                                    var reList = (sourceList as List<Sp_item>).FindAll(x => keys.ContainsKey(x.Id) && keys[x.Id] == shopItem.ItemName);
                                    if (reList != null && reList.Count > 0)
                                    {
                                        foreach (var r in reList)
                                        {
                                            viewEntity = new VDCheckItemResultViewEntity();
                                            viewEntity.ItemId = r.Id;
                                            viewEntity.SysId = r.Sysid;
                                            viewEntity.ShopId = r.Shopid;
                                            viewEntity.PhotoUrl = r.Photo;
                                            viewEntity.CheckReuslt = "名称重复";
                                            viewEntity.SourceItemName = r.Name;
                                            viewEntity.SourceItemCode = r.Code;
                                            viewEntity.ShopItemName = shopItem.ItemName;
                                            viewEntity.ShopItemCode = shopItem.MerchantCode;
                                            viewEntity.ShopItemId = shopItem.ItemId;
                                            viewEntity.VDCheckItemState = default(VDCheckItemStateEnum);
                                            list.Add(viewEntity);
                                            // Removal makes later ContainsValue checks ignore this
                                            // item and lets the loops end early once keys is
                                            // empty.
                                            keys.Remove(r.Id);
                                        }
                                    }
                                }
                                else if(checkedTypeStr.Contains("CheckItemCode") && !string.IsNullOrEmpty(shopItem.MerchantCode) && keys.ContainsValue(shopItem.MerchantCode))//类型是编码 存在点击编码
                                {
                                    // Same rule as the name check, applied to the merchant code.
                                    // A shop item without a code is skipped.
                                    var reList = (sourceList as List<Sp_item>).FindAll(x => keys.ContainsKey(x.Id) && keys[x.Id] == shopItem.MerchantCode);
                                    if (reList != null && reList.Count > 0)
                                    {
                                        foreach (var r in reList)
                                        {
                                            viewEntity = new VDCheckItemResultViewEntity();
                                            viewEntity.ItemId = r.Id;
                                            viewEntity.SysId = r.Sysid;
                                            viewEntity.ShopId = r.Shopid;
                                            viewEntity.PhotoUrl = r.Photo;
                                            viewEntity.CheckReuslt = "编码重复";
                                            viewEntity.SourceItemName = r.Name;
                                            viewEntity.SourceItemCode = r.Code;
                                            viewEntity.ShopItemName = shopItem.ItemName;
                                            viewEntity.ShopItemCode = shopItem.MerchantCode;
                                            viewEntity.ShopItemId = shopItem.ItemId;
                                            viewEntity.VDCheckItemState = default(VDCheckItemStateEnum);
                                            list.Add(viewEntity);
                                            keys.Remove(r.Id);
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
            }
            catch(Exception ex)
            {
                // Any failure, including a failed page request, is logged and not rethrown. The
                // results gathered before the failure are still returned.
                CommonUtil.Log.WriteLog("重复铺货检测出现异常！" + ex);
            }
            return list;
        }

        /// <summary>
        /// 获取查询内容
        /// </summary>
        /// <param name="searchName"></param>
        /// <param name="integrity"></param>
        /// <returns></returns>
        public IList<Sp_item> GetSpitem(string searchName, int integrity)
        {
            // The filtering by searchName and integrity is done entirely by the DAO.
            return _vdTransDetailResultDao.GetSpitem(searchName, integrity);
        }

        /// <summary>
        /// 获取查询内容
        /// </summary>
        /// <param name="searchName"></param>
        /// <returns></returns>
        public IList<Sp_item> GetSpitem(string searchName)
        {
            // OnCheckItemName uses this overload with an empty search name to load its local
            // items.
            return _vdTransDetailResultDao.GetSpitem(searchName);
        }
    }
}
