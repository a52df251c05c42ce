using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    /// Service for the bulk surface-mail (平邮) price edit.
    /// </summary>
    internal class ShipSlowPaipaiService : CommonBaseService, IShipSlowPaipaiService
    {
        private IShipSlowPaipaiDao _shipSlowPaipaiDao;

        #region 构造函数
        public ShipSlowPaipaiService(IShipSlowPaipaiDao shipSlowPaipaiDao)
        {
            _shipSlowPaipaiDao = shipSlowPaipaiDao;
            this.RegisterDao(_shipSlowPaipaiDao);
        }
        #endregion

        #region IShipSlowPaipaiService 成员

        public IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds)
        {
            IList<Sp_item> itemList = this._shipSlowPaipaiDao.GetItemList(itemIds);
            BatchItemViewEntity batchItemVE = null;
            IList<BatchItemViewEntity> batchItemViewEntityList = new List<BatchItemViewEntity>();
            if (itemList == null || itemList.Count <= 0)
            {
                return batchItemViewEntityList;
            }
            foreach (Sp_item item in itemList)
            {
                batchItemVE = new BatchItemViewEntity();
                batchItemVE.ItemId = item.Id;
                batchItemVE.ItemName = item.Name;
                // The current price is shown as text; rows start unedited.
                batchItemVE.CurrentValue = DataConvert.ToString(item.Shipslow);
                batchItemVE.EditedValue = string.Empty;
                batchItemVE.EditState = EditStateEnum.None;
                batchItemViewEntityList.Add(batchItemVE);
            }
            return batchItemViewEntityList;
        }

        public bool IsRightForShipSlow(string shipSlow)
        {
            // The first pattern only allows an optional minus, digits and one dot, so letters and
            // separators are rejected before conversion.
            string pattern = @"^\-?[0-9]*\.?[0-9]*$";
            if (!System.Text.RegularExpressions.Regex.IsMatch(shipSlow.Trim(), pattern))
            {
                return false;
            }
            foreach (char c in shipSlow.Trim().ToCharArray())
            {
                // Rejects full-width characters (U+FF01 to U+FF5E) typed with Chinese input
                // methods.
                if (c > 65280 && c < 65375)
                {
                    return false;
                }
            }
            double slow = DataConvert.ToDouble(shipSlow.Trim());
            // Range is 0.01 to 999999 inclusive, matching the error text shown by the dialogs.
            if (slow < 0.01 || slow > 999999)
            {
                return false;
            }
            // At most two decimal places, and whole numbers may not start with 0; "1.5" and "12"
            // pass, "1.234" and "012" fail.
            pattern = @"^(((0|[1-9]\d{0,})\.\d{1,2})|([1-9]*[1-9][0-9]*))$";
            if (!System.Text.RegularExpressions.Regex.IsMatch(shipSlow.Trim(), pattern))
            {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Gives every item the same price.
        /// </summary>
        public void Save(IList<BatchItemViewEntity> list, double shipSlow)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }
            Sp_item item = null;
            IList<Sp_item> itemList = new List<Sp_item>();
            foreach (BatchItemViewEntity batchItemVE in list)
            {
                item = new Sp_item();
                item.Id = batchItemVE.ItemId;
                item.Shipslow = DataConvert.ToDecimal(shipSlow);
                itemList.Add(item);
            }
            this._shipSlowPaipaiDao.UpdateItemList(itemList);
        }

        /// <summary>
        /// Gives each item its own previewed EditedValue, converted to decimal.
        /// </summary>
        public void Save(IList<BatchItemViewEntity> list)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }
            Sp_item item = null;
            IList<Sp_item> itemList = new List<Sp_item>();
            foreach (BatchItemViewEntity batchItemVE in list)
            {
                item = new Sp_item();
                item.Id = batchItemVE.ItemId;
                item.Shipslow = DataConvert.ToDecimal(batchItemVE.EditedValue);
                itemList.Add(item);
            }
            this._shipSlowPaipaiDao.UpdateItemList(itemList);
        }
        #endregion
    }
}
