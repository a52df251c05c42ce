/*
 * Prepares and saves batch shipping-method changes for Taobao items. GetViewEntityList turns
 * stored items into grid rows showing each item's current ship-way name, and IsRightForBuyer
 * checks a fee string typed by the user. The three Save overloads build item entities that carry
 * only the id and shipping fields, then pass them to the dao's UpdateItemList. The overloads
 * differ in the shipping mode they record: no template with zero fees, explicit slow, fast and EMS
 * fees, or a shipping template id.
 */
using System.Collections;
using System.Collections.Generic;

using Renrafen.CommonUtil;
using Renrafen.DataUtil;

using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using System.Text.RegularExpressions;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    class ShipWayTaobaoService : CommonBaseService, IShipWayTaobaoService
    {
        /// <summary>
        /// 发货方式数据库操作接口
        /// </summary>
        IShipWayTaobaoDao _shipWayTaobaoDao;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="shipWayTaobaoDao">发货方式数据库操作接口</param>
        public ShipWayTaobaoService(IShipWayTaobaoDao shipWayTaobaoDao)
        {
            _shipWayTaobaoDao = shipWayTaobaoDao;
            // The dao is also handed to the base service.
            this.RegisterDao(_shipWayTaobaoDao);
        }

        #region IShipWayTaobaoService 成员

        /// <summary>
        /// 获取viewEntity
        /// </summary>
        /// <param name="itemIds">商品Id</param>
        /// <returns>viewEntity</returns>
        public IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds)
        {
            IList<BatchItemViewEntity> viewEntitys = new List<BatchItemViewEntity>();

            // Null or empty ids, or finding no items, both give an empty list.
            if ((itemIds == null) || (itemIds.Count <= 0))
            {
                return viewEntitys;
            }

            IList<Sp_item> sp_items = _shipWayTaobaoDao.GetItemList(itemIds);
            if ((sp_items == null) || (sp_items.Count <= 0))
            {
                return viewEntitys;
            }
            BatchItemViewEntity viewEntity = null;

            foreach (Sp_item sp_item in sp_items)
            {
                viewEntity = new BatchItemViewEntity();

                viewEntity.ItemId = sp_item.Id;
                viewEntity.ItemName = sp_item.Name;
                // The grid shows the current ship-way name. EditedValue starts null and EditState
                // starts at None, before any edit.
                viewEntity.CurrentValue = sp_item.Shipwayname;
                viewEntity.EditedValue = null;
                viewEntity.EditState = EditStateEnum.None;
                viewEntity.ShopId = sp_item.Shopid;

                viewEntitys.Add(viewEntity);
            }

            return viewEntitys;
        }

        /// <summary>
        /// 判断邮费是否正确
        /// </summary>
        /// <param name="shipPrice">邮费</param>
        /// <returns>判断结果</returns>
        public bool IsRightForBuyer(string shipPrice)
        {
            // First pass: only an optional minus sign, digits and at most one dot are allowed, as
            // in 12.5 or -3.
            string pattern = @"^\-?[0-9]*\.?[0-9]*$";

            if (!Regex.IsMatch(shipPrice.Trim(), pattern))
            {
                return false;
            }

            foreach (char qj in shipPrice.Trim().ToCharArray())
            {
                if (qj > 65280 && qj < 65375)
                {
                    return false;
                }
            }

            double temp = DataConvert.ToDouble(shipPrice.Trim());

            // Range check on the numeric value: "0.001" and "-5" fail here, as does anything above
            // 999999.
            if (temp < 0.01 || temp > 999999)
            {
                return false;
            }

            // Second pass on the text: either an integer with no leading zero, or 0 or such an
            // integer followed by a dot and one or two decimals. "12.5" and "10" pass; "12.345",
            // "007" and "5." fail.
            pattern = @"^(((0|[1-9]\d{0,})\.\d{1,2})|([1-9]*[1-9][0-9]*))$";
            if (!Regex.IsMatch(shipPrice.Trim(), pattern))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 保存修改结果
        /// </summary>
        /// <param name="list">修改项列表</param>
        public void Save(IList<BatchItemViewEntity> list, string shipWay, string shipWayName)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }

            Sp_item sp_item = null;
            IList<Sp_item> sp_items = new List<Sp_item>();

            foreach (BatchItemViewEntity viewEntity in list)
            {
                // A fresh entity holds just the id and the shipping fields, so no other item data
                // goes into the update.
                sp_item = new Sp_item();
                sp_item.Id = viewEntity.ItemId;
                sp_item.Shipway = shipWay;
                sp_item.Shipwayname = shipWayName;
                // Plain ship-way mode: the template is cleared (id 0, flag "false") and all three
                // fees are set to zero.
                sp_item.Shiptplid = 0;
                sp_item.Useshiptpl = "false";
                sp_item.Shipslow = 0;
                sp_item.Shipfast = 0;
                sp_item.Shipems = 0;
                sp_items.Add(sp_item);
            }

            _shipWayTaobaoDao.UpdateItemList(sp_items);
        }

        /// <summary>
        /// 保存修改结果
        /// </summary>
        /// <param name="list">修改项列表</param>
        /// <param name="shipSlow">平邮运费</param>
        /// <param name="shipFast">快递运费</param>
        /// <param name="shipEMS">EMS运费</param>
        public void Save(IList<BatchItemViewEntity> list, string shipWay, string shipWayName, double shipSlow, double shipFast, double shipEMS)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }

            Sp_item sp_item = null;
            IList<Sp_item> sp_items = new List<Sp_item>();

            foreach (BatchItemViewEntity viewEntity in list)
            {
                sp_item = new Sp_item();
                sp_item.Id = viewEntity.ItemId;
                sp_item.Shipway = shipWay;
                sp_item.Shipwayname = shipWayName;
                // The double fees are converted to decimal for the entity, and the template is
                // cleared as in the plain mode.
                sp_item.Shipslow = DataConvert.ToDecimal(shipSlow);
                sp_item.Shipfast = DataConvert.ToDecimal(shipFast);
                sp_item.Shipems = DataConvert.ToDecimal(shipEMS);
                sp_item.Shiptplid = 0;
                sp_item.Useshiptpl = "false";
                sp_items.Add(sp_item);
            }

            _shipWayTaobaoDao.UpdateItemList(sp_items);
        }

        /// <summary>
        /// 保存修改结果
        /// </summary>
        /// <param name="list">修改项列表</param>
        /// <param name="shipTplId">模板Id</param>
        public void Save(IList<BatchItemViewEntity> list, string shipWay, string shipWayName, int shipTplId, string useShipTpl)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }

            Sp_item sp_item = null;
            IList<Sp_item> sp_items = new List<Sp_item>();

            foreach (BatchItemViewEntity viewEntity in list)
            {
                sp_item = new Sp_item();
                sp_item.Id = viewEntity.ItemId;
                sp_item.Shipway = shipWay;
                sp_item.Shipwayname = shipWayName;
                // Template mode: the template id is stored, the flag is set to "true" and the
                // explicit fees are set to zero, so no fixed fee is recorded alongside the
                // template.
                sp_item.Shiptplid = shipTplId;
                sp_item.Useshiptpl = "true";
                sp_item.Shipslow = 0;
                sp_item.Shipfast = 0;
                sp_item.Shipems = 0;
                sp_items.Add(sp_item);
            }

            _shipWayTaobaoDao.UpdateItemList(sp_items);
        }

        #endregion
    }
}
