/*
 * Loads items through the injected DAO and turns each one into a grid row showing its Shipems
 * value. It also checks a typed fee string and writes fees back through the same DAO. The list
 * that GetViewEntityList builds is what both Save overloads later receive: one sets a single fee
 * on every listed item, and the other stores each row's own EditedValue. The constructor passes
 * the DAO to RegisterDao on the base service before any method uses it.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    internal class ShipEMSPaipaiService : CommonBaseService, IShipEMSPaipaiService
    {
        private IShipEMSPaipaiDao _shipEMSPaipaiDao = null;

        public ShipEMSPaipaiService(IShipEMSPaipaiDao shipEMSPaipaiDao)
        {
            this._shipEMSPaipaiDao = shipEMSPaipaiDao;

            this.RegisterDao(this._shipEMSPaipaiDao);
        }

        /// <summary>
        /// Returns an empty list, never null, when the DAO gives null or no rows. Each row starts
        /// with an empty EditedValue and EditState None, so nothing counts as edited until the
        /// caller fills those in.
        /// </summary>
        public IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds)
        {
            IList<Sp_item> itemList = this._shipEMSPaipaiDao.GetItemList(itemIds);

            BatchItemViewEntity itemViewEntity = null;

            IList<BatchItemViewEntity> viewList = new List<BatchItemViewEntity>();

            if (itemList == null || itemList.Count <= 0) { return viewList; }

            foreach (Sp_item item in itemList)
            { 
               itemViewEntity = new BatchItemViewEntity();
               itemViewEntity.ItemId = item.Id;
               itemViewEntity.ItemName = item.Name;
               itemViewEntity.CurrentValue = DataConvert.ToString(item.Shipems);
               itemViewEntity.EditedValue = string.Empty;
               itemViewEntity.EditState = EditStateEnum.None;

               viewList.Add(itemViewEntity);
            }

            return viewList;
        }

        /// <summary>
        /// The trimmed text must pass four checks in turn: a loose numeric shape, no full-width
        /// forms, a numeric range of 0.01 to 999999, and a strict format.
        /// </summary>
        public bool IsRightForShipEMS(string shipEMS)
        {
            string mathPartn = @"^\-?[0-9]*\.?[0-9]*$";

            if (!Regex.IsMatch(shipEMS.Trim(), mathPartn))
            { return false; }

            foreach (char c in shipEMS.Trim().ToCharArray()) 
            {
                // Rejects full-width forms from U+FF01 to U+FF5E; both bounds in the test are
                // exclusive.
                if (c > 0xFF00 && c < 0xFF5F)
                { return false; }
            }

            double dataShipEMS = DataConvert.ToDouble(shipEMS.Trim());
            if (dataShipEMS < 0.01 || dataShipEMS > 999999.00)
            { return false; }

            // Accepts two kinds of text. One is a decimal with one or two fraction digits whose
            // integer part is 0 or has no leading zero, such as "0.5" or "12.34". The other is a
            // whole number starting with 1-9, such as "10". "12.345" and "007" fail here even
            // though their values passed the range check.
            string partn = @"^(((0|[1-9]\d{0,})\.\d{1,2})|([1-9]*[1-9][0-9]*))$";
            if (!Regex.IsMatch(shipEMS.Trim(), partn))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Applies the same fee to every listed item. Each outgoing Sp_item carries only the Id and
        /// the fee, and a null or empty list skips the DAO call.
        /// </summary>
        public void Save(IList<BatchItemViewEntity> list, double shipEMS)
        {
            if (list == null || list.Count <= 0) { return; }

            Sp_item shipEMSItem = null;

            IList<Sp_item> shipEMSItemList = new List<Sp_item>();

            foreach (BatchItemViewEntity item in list)
            { 
              shipEMSItem = new Sp_item();
              shipEMSItem.Id = item.ItemId;
              shipEMSItem.Shipems = DataConvert.ToDecimal(shipEMS);
              shipEMSItemList.Add(shipEMSItem);
            }

            this._shipEMSPaipaiDao.UpdateItemList(shipEMSItemList);
        }

        /// <summary>
        /// Unlike the overload above, each item gets the fee typed into its own EditedValue. That
        /// text goes straight to DataConvert.ToDecimal, and this method does not run the
        /// IsRightForShipEMS checks.
        /// </summary>
        public void Save(IList<BatchItemViewEntity> list)
        {
            if (list == null || list.Count <= 0) { return; }

            Sp_item shipEMSItem = null;

            IList<Sp_item> shipEMSItemList = new List<Sp_item>();

            foreach (BatchItemViewEntity item in list)
            {
                shipEMSItem = new Sp_item();
                shipEMSItem.Id = item.ItemId;
                shipEMSItem.Shipems = DataConvert.ToDecimal(item.EditedValue);
                shipEMSItemList.Add(shipEMSItem);
            }

            this._shipEMSPaipaiDao.UpdateItemList(shipEMSItemList);
        }
    }
}
