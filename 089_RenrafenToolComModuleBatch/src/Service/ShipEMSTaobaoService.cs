/*
 * Lists items with their stored Shipems amount for batch editing, checks whether typed text is an
 * acceptable amount, and writes amounts back. GetViewEntityList shows Shipems as text in
 * CurrentValue. IsRightForShipEMS runs a chain of checks on the trimmed text and fails at the
 * first one that does not hold. The two Save overloads build bare Sp_item objects keyed by Id and
 * send them to the DAO's UpdateItemList in one call. One overload gives every row the same amount,
 * and the other takes each row's own EditedValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.CommonUtil;
using System.Text.RegularExpressions;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    class ShipEMSTaobaoService : CommonBaseService, IShipEMSTaobaoService
    {
        /// <summary>
        ///商品运费数据访问接口
        /// </summary>
        private IShipEMSTaobaoDao _shipEMSTaobaoDao;

        public ShipEMSTaobaoService(IShipEMSTaobaoDao shipEMSTaobaoDao)
        {
            this._shipEMSTaobaoDao = shipEMSTaobaoDao;
            this.RegisterDao(this._shipEMSTaobaoDao);
        }
        
        #region 可添加 获取商品与EMS运费对应的批量编辑数据显示列表

        /// <summary>
        /// 获取商品与EMS运费对应的批量编辑数据显示列表
        /// </summary>
        /// <param name="itemIds">商品编号列表</param>
        /// <returns>商品与EMS运费对应的批量编辑数据显示列表</returns>
        public IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds)
        {
            IList<Sp_item> itemList = _shipEMSTaobaoDao.GetItemList(itemIds);
            BatchItemViewEntity viewEntity = null;
            IList<BatchItemViewEntity> viewEntityList = new List<BatchItemViewEntity>();
            if (itemList == null || itemList.Count <= 0)
            {
                //为空直接返回
                return viewEntityList;
            }
            foreach (Sp_item item in itemList)
            {
                viewEntity = new BatchItemViewEntity();
                viewEntity.ItemId = item.Id;
                viewEntity.ItemName = item.Name;
                // The decimal is turned into display text through DataConvert.ToString, so the
                // grid compares and edits text, not numbers.
                viewEntity.CurrentValue = DataConvert.ToString(item.Shipems);
                viewEntity.EditedValue = string.Empty;
                viewEntity.EditState = EditStateEnum.None;

                viewEntityList.Add(viewEntity);
            }
            return viewEntityList;
        }

        #endregion

        #region 可添加 判断是否是符合商品邮费的值

        /// <summary>
        /// 判断是否是符合商品EMS邮费的值
        /// </summary>
        /// <param name="shipEMS">EMS邮费</param>
        /// <returns>是否为符合的EMS邮费</returns>
        public bool IsRightForShipEMS(string shipEMS)
        {
            // This pattern allows only an optional leading minus, ASCII digits and at most one
            // dot. It also matches "-" or ".", so it only narrows the set of characters. The final
            // pattern is the one that requires real digits.
            if (!Regex.IsMatch(shipEMS.Trim(), "^\\-?[0-9]*\\.?[0-9]*$"))
            {
                return false;
            }
            char[] enChar = shipEMS.Trim().ToCharArray();
            foreach (char item in enChar)
            {
                if (item > 0xFF00 && item < 0xFF5F)// 全角
                {
                    return false;
                }
            }
            // Range check: values below 0.01 or above 999999 fail here. Example: "-5" and "0" pass
            // the first pattern but are rejected here, and so is "1000000".
            double price = DataConvert.ToDouble(shipEMS.Trim());
            if (price < 0.01 || price > 999999)
            {
                return false;
            }
            //淘宝的前端运费格式，可以是0.1 0.01  但是正则存在问题，验证不出这种格式
            string regexStr = "^(((0|[1-9]\\d{0,})\\.\\d{1,2})|([1-9]*[1-9][0-9]*))$";
            if (!Regex.IsMatch(shipEMS.Trim(), regexStr))
            {
                return false;
            }
            return true;
        }

        #endregion

        #region 可添加 保存显示列表到表

        /// <summary>
        /// 保存显示列表到表
        /// </summary>
        /// <param name="list">修改后的批量编辑EMS运费的数据列表</param>
        public void Save(IList<BatchItemViewEntity> list,double shipEMS)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }
            Sp_item item = null;
            IList<Sp_item> itemList = new List<Sp_item>();
            foreach (BatchItemViewEntity viewEntity in list)
            {
                item = new Sp_item();
                item.Id = viewEntity.ItemId;   
                // Every row gets the same shipEMS amount, converted from double to decimal, and
                // the row's EditedValue is ignored.
                item.Shipems = DataConvert.ToDecimal(shipEMS);              
                itemList.Add(item);
            }
            _shipEMSTaobaoDao.UpdateItemList(itemList);
        }

        /// <summary>
        /// 保存显示列表到表
        /// </summary>
        /// <param name="list">修改后的批量编辑EMS运费的数据列表</param>
        public void Save(IList<BatchItemViewEntity> list)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }
            Sp_item item = null;
            IList<Sp_item> itemList = new List<Sp_item>();
            foreach (BatchItemViewEntity viewEntity in list)
            {
                item = new Sp_item();
                item.Id = viewEntity.ItemId;
                // Unlike the other overload, each row supplies its own amount from its EditedValue
                // text, converted with DataConvert.ToDecimal.
                item.Shipems = DataConvert.ToDecimal(viewEntity.EditedValue); 
                itemList.Add(item);
            }
            _shipEMSTaobaoDao.UpdateItemList(itemList);
        }

        #endregion
    }
}
