/*
 * Builds the list shown on the conversion result page and passes it to the check-result presenter.
 * Start reads the target shop id from the user config and asks the service for duplicate-check
 * results for that shop. Every listed item that has no check result gets an entry marked 无重复 with
 * state newInsertUpload. Then every entry whose item is known gets its price and category names
 * from the item record.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.Weidian.IPresenter;
using Renrafen.Tool.Weidian.IService;
using Renrafen.Tool.Weidian.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.Weidian.Presenter
{
    /// <summary>
    /// 转换结果：转换后的宝贝经重复铺货检测后，和检测结果一起显示
    /// </summary>
    public class VDTransDetailResultPresenter : IVDTransDetailResultPresenter
    {
        private IVDTransDetailResultService _vdTransDetailResultService;

        public VDTransDetailResultPresenter(IVDTransDetailResultService vdTransDetailResultService)
        {
            _vdTransDetailResultService = vdTransDetailResultService;
        }

        public void Start()
        {
            // The shop id comes from the user config key GetShopId, and defaults to 0 when the key
            // is missing.
            int shopId = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "VDataHandSet", "GetShopId", "0"));
            // The results are copied into a new List, so entries can be appended and searched with
            // Exists without changing the list the service returned.
            List<VDCheckItemResultViewEntity> resultList = new List<VDCheckItemResultViewEntity>(_vdTransDetailResultService.OnCheckItemName(shopId) ?? new List<VDCheckItemResultViewEntity>());
            IDictionary<int, Sp_item> items = new Dictionary<int, Sp_item>();
            foreach (Sp_item item in _vdTransDetailResultService.GetSpItemList() ?? new List<Sp_item>())
            {
                // The indexer overwrites existing keys, so if two items share an Id, the later one
                // wins.
                items[item.Id] = item;
                // Exists scans the whole result list, so this check costs one pass per item.
                if (!resultList.Exists(r => r.ItemId == item.Id))
                {
                    VDCheckItemResultViewEntity viewEntity = new VDCheckItemResultViewEntity();
                    viewEntity.ItemId = item.Id;
                    viewEntity.SysId = item.Sysid;
                    viewEntity.ShopId = item.Shopid;
                    viewEntity.PhotoUrl = item.Photo;
                    viewEntity.SourceItemName = item.Name;
                    viewEntity.SourceItemCode = item.Code;
                    viewEntity.CheckReuslt = "无重复";
                    viewEntity.VDCheckItemState = VDCheckItemStateEnum.newInsertUpload;
                    resultList.Add(viewEntity);
                }
            }
            foreach (VDCheckItemResultViewEntity viewEntity in resultList)
            {
                if (items.ContainsKey(viewEntity.ItemId))
                {
                    // Entries produced by the check also get their price and categories here.
                    // Entries whose ItemId is not in the item list keep the values the service
                    // gave them.
                    viewEntity.Price = items[viewEntity.ItemId].Price;
                    viewEntity.ShopSortNames = items[viewEntity.ItemId].Shopsortnames;
                }
            }
            ObjectGetter.GetPresenter<IVDCheckItemResultPresenter>().Start(resultList);
        }
    }
}
