/*
 * Loads items into batch rows whose CurrentValue is the item's Shipfast as text, validates postage
 * strings, and saves postage back. Both Save overloads turn the rows into Sp_item objects carrying
 * only Id and Shipfast and send them in one UpdateItemList call. One overload sets a single shared
 * amount; the other uses each row's EditedValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    class ShipFastTaobaoService : CommonBaseService, IShipFastTaobaoService
    {
        private IShipFastTaobaoDao _shipFastTaobaoDao;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="shipFastTaobaoDao"></param>
        public ShipFastTaobaoService(IShipFastTaobaoDao shipFastTaobaoDao)
        {
            _shipFastTaobaoDao = shipFastTaobaoDao;
            RegisterDao(_shipFastTaobaoDao);
        }

        /// <summary>
        /// 通过itemId list获取到批量处理视图对象list
        /// </summary>
        /// <param name="itemIds"></param>
        /// <returns></returns>
        public IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds)
        {
            var itemList = _shipFastTaobaoDao.GetItemList(itemIds);
            BatchItemViewEntity batchItemViewEntity = null;
            IList<BatchItemViewEntity> batchItemViewEntityList = new List<BatchItemViewEntity>();
            // A null or empty DAO result returns an empty list rather than null.
            if (itemList == null || itemList.Count <= 0)
            {
                return batchItemViewEntityList;
            }

            foreach (var item in itemList)
            {
                batchItemViewEntity = new BatchItemViewEntity();
                batchItemViewEntity.ItemId = item.Id;
                batchItemViewEntity.ItemName = item.Name;
                batchItemViewEntity.CurrentValue = DataConvert.ToString(item.Shipfast);
                batchItemViewEntity.EditedValue = string.Empty;
                batchItemViewEntity.EditState = EditStateEnum.None;
                batchItemViewEntityList.Add(batchItemViewEntity);

            }
            return batchItemViewEntityList;
        }

        /// <summary>
        /// 判断是否符图要求的邮费
        /// </summary>
        /// <param name="shipFast"></param>
        /// <returns></returns>
        public bool IsRightForShipFast(string shipFast)
        {
            //检测小数位数输入是否正确
            //检测小数点输入格式是否正确
            string numreg = @"^\-?[0-9]*\.?[0-9]*$";


            // This first pass accepts only an optional minus sign, ASCII digits and at most one
            // dot, so letters or a second dot fail early.
            if (!Regex.IsMatch(shipFast.Trim(), numreg))
            {
                return false;
            }
            //检测是否输入全角0
            foreach (char c in shipFast.Trim().ToCharArray())
            {
                // Characters from U+FF01 to U+FF5E are the full-width forms, such as full-width
                // digits, and are refused.
                if (c > 0xFF00 && c < 0xFF5F)
                {
                    return false;
                }
            }

            // The accepted range is 0.01 to 999999 inclusive; "0.005" fails here, as does any
            // negative value.
            double d = DataConvert.ToDouble(shipFast.Trim());
            if (d < 0.01 || d > 999999)
            {
                return false;
            }

            // The last pattern allows at most two decimals and no leading zero on whole numbers:
            // "12.5" and "0.50" pass, while "1.234", "012" and "5." fail.
            string reg = @"^(((0|[1-9]\d{0,})\.\d{1,2})|([1-9]*[1-9][0-9]*))$";
            if (!Regex.IsMatch(shipFast.Trim(), reg))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 统一设置邮费
        /// </summary>
        /// <param name="list"></param>
        /// <param name="shipFast"></param>
        public void Save(IList<BatchItemViewEntity> list, Double shipFast)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }

            Sp_item item = null;
            IList<Sp_item> spitemList = new List<Sp_item>();
            foreach (var batchItemViewEntity in list)
            {
                item = new Sp_item();
                item.Id = batchItemViewEntity.ItemId;
                // Every row receives the same amount.
                item.Shipfast = DataConvert.ToDecimal(shipFast);
                spitemList.Add(item);
            }

            _shipFastTaobaoDao.UpdateItemList(spitemList);
        }

        /// <summary>
        /// 保存编辑
        /// </summary>
        /// <param name="list"></param>
        public void Save(IList<BatchItemViewEntity> list)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }

            Sp_item item = null;
            IList<Sp_item> spitemList = new List<Sp_item>();
            foreach (var batchItemViewEntity in list)
            {
                item = new Sp_item();
                item.Id = batchItemViewEntity.ItemId;
                // EditedValue text is converted row by row with no validation here;
                // IsRightForShipFast is the check this class offers for such text.
                item.Shipfast = DataConvert.ToDecimal(batchItemViewEntity.EditedValue);
                spitemList.Add(item);
            }

             _shipFastTaobaoDao.UpdateItemList(spitemList);
        }
    }
}
