/*
 * Sets the shipping fee for a batch of items. GetViewEntityList shows each item's stored fee as
 * text, and IsRightForShipFast checks a typed fee. The two Save overloads write either one fee to
 * every row or each row's own EditedValue. Both build bare items holding only Id and Shipfast and
 * pass them to the DAO in one update call.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    internal class ShipFastPaipaiService : CommonBaseService,IShipFastPaipaiService
    {
        #region 内部变量
        private IShipFastPaipaiDao _shipFastPaipaiDao;
        #endregion

        #region 构造函数
        public ShipFastPaipaiService(IShipFastPaipaiDao shipFastPaipaiDao)
        {
            _shipFastPaipaiDao = shipFastPaipaiDao;
            RegisterDao(_shipFastPaipaiDao);
        }
        #endregion

        #region 得到源数据，批量修改前
        /// <summary>
        /// 得到源数据，批量修改前
        /// </summary>
        /// <param name="itemIds">拍品id</param>
        /// <returns></returns>
        public IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds)
        {
            // Ids go to the DAO without a check here. A null or empty result gives an empty list.
            IList<Sp_item> dbList = _shipFastPaipaiDao.GetItemList(itemIds);
            BatchItemViewEntity viewEntity = null;
            IList<BatchItemViewEntity> viewList = new List<BatchItemViewEntity>();
            if (null == dbList || 0 >= dbList.Count)
            {
                return viewList;
            }
            foreach (Sp_item dbItem in dbList)
            {
                viewEntity = new BatchItemViewEntity();
                viewEntity.ItemId = dbItem.Id;
                viewEntity.ItemName = dbItem.Name;
                // The fee is shown as text in CurrentValue, while EditedValue starts empty and
                // EditState at None.
                viewEntity.CurrentValue = DataConvert.ToString(dbItem.Shipfast);
                viewEntity.EditedValue = string.Empty;
                viewEntity.EditState = EditStateEnum.None;
                viewList.Add(viewEntity);
            }
            return viewList;
        }
        #endregion

        #region 是否符合运费的规范
        /// <summary>
        /// 是否符合运费的规范
        /// </summary>
        /// <param name="shipFast">运费</param>
        /// <returns></returns>
        public bool IsRightForShipFast(string shipFast)
        {
            //先判断是否全部为数字
            string vaule = @"^\-?[0-9]*\.?[0-9]*$";
            // Every check works on the trimmed text, so surrounding spaces are accepted. This
            // pattern also matches "", "-" and ".", which the later checks reject.
            if (!System.Text.RegularExpressions.Regex.IsMatch(shipFast.Trim(), vaule))
            {
                return false;
            }
             //判断有没有输入全角数字
            foreach (char item in shipFast.Trim().ToCharArray())
            {
                 // Rejects characters strictly between U+FF00 and U+FF5F, the full-width forms
                 // range.
                 if (item>0XFF00&&item<0XFF5F)
                {
                    return false;
                }
            }
            //判断数值是否在0.01-999999之间
            double value = DataConvert.ToDouble(shipFast.Trim());
            // Zero and negative fees fail here, such as "0" or "-5". The accepted range is 0.01 to
            // 999999, so "999999.99" fails even though it passes the next pattern.
            if (value < 0.01 || value > 999999)
            {
                return false;
            }
            //判断是不是货币表达式
            string
                currencyFormat
                =
                    @"^(((0|[1-9]\d{0,})\.\d{1,2})|([1-9]*[1-9][0-9]*))$";
            // Accepted forms are a number with one or two decimals whose integer part is 0 or has
            // no leading zero, or a whole number with no leading zero. For example, "12.5", "0.05"
            // and "300" pass, while "12.345", "012" and "12." fail.
            if (!System.Text.RegularExpressions.Regex.IsMatch(shipFast.Trim(),currencyFormat))
            {
                return false;
            }
            return true;
        }
        #endregion

        #region 批量修改运费
        /// <summary>
        /// 批量修改运费
        /// </summary>
        /// <param name="list"></param>
        /// <param name="shipFast"></param>
        public void Save(IList<BatchItemViewEntity> list, double shipFast)
        {
            if (null == list || 0 >= list.Count)
            {
                return;
            }
            Sp_item item = null;
            IList<Sp_item> itemList = new List<Sp_item>();
            foreach (BatchItemViewEntity viewItem in list)
            {
                item = new Sp_item();
                item.Id = viewItem.ItemId;
                // Every row gets the same fee passed in, and the rows' own values are ignored.
                item.Shipfast = DataConvert.ToDecimal(shipFast);
                itemList.Add(item);
            }
            _shipFastPaipaiDao.UpdateItemList(itemList);
        }

        /// <summary>
        /// 批量修改运费
        /// </summary>
        /// <param name="list"></param>
        public void Save(IList<BatchItemViewEntity> list)
        {
            if (null == list || 0 >= list.Count)
            {
                return;
            }
            Sp_item item = null;
            IList<Sp_item> itemList = new List<Sp_item>();
            foreach (BatchItemViewEntity viewItem in list)
            {
                item = new Sp_item();
                item.Id = viewItem.ItemId;
                // Each row's EditedValue is converted separately, so rows can get different fees.
                // This overload does not run IsRightForShipFast.
                item.Shipfast = DataConvert.ToDecimal(viewItem.EditedValue);
                itemList.Add(item);
            }
            // Only Id and Shipfast are set on each item passed to the single update call.
            _shipFastPaipaiDao.UpdateItemList(itemList);
        }
        #endregion
    }
}
