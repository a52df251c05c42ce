/*
 * Sets one stock quantity across a batch of items. CheckUserOpt validates the typed quantity
 * through IsNum and IsPositiveInteger, and GetSourceViewEntityList shows each item's current
 * quantity. SaveChange writes the quantity to every sell property of an item, or to the item
 * itself when it has none. It then sends the items and the sell properties to the DAO in a single
 * call.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using System.Text.RegularExpressions;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    internal class NumsTaobaoService : CommonBaseService, INumsTaobaoService
    {

        #region 内部变量
        private INumsTaobaoDao _numsTaobaoDao;

        #endregion

        #region 构造函数
        public NumsTaobaoService(INumsTaobaoDao numsTaobaoDao)
        {
            _numsTaobaoDao = numsTaobaoDao;
            RegisterDao(_numsTaobaoDao);
        }
        #endregion

        #region 检测用户操作
        /// <summary>
        /// 检测用户操作
        /// </summary>
        /// <param name="nums"></param>
        /// <returns>错误提示</returns>
        public string CheckUserOpt(string nums)
        {
            string info = string.Empty;

            if (string.IsNullOrEmpty(nums))
            {
                info = "请输入商品数量";
            }
            else if (!IsNum(nums))
            {
                info = "输入商品数量错误，数量必须为0至1,000,000之间的整数 (如果有库存配置，请在库存配置中修改数量)";
            }
            else if (nums != "0" && !IsPositiveInteger(nums))
            {
                info = "输入商品数量错误，数量必须为0至1,000,000之间的整数 (如果有库存配置，请在库存配置中修改数量)";
            }
            else
            {
                long value = DataConvert.ToLong(nums);
                // Rejecting 1,000,000 and above makes the accepted range 0 to 999,999.
                if (value >= 1000000)
                {
                    info = "输入商品数量错误，数量必须为0至1,000,000之间的整数 (如果有库存配置，请在库存配置中修改数量)";
                }
            }
            return info;
        }
        #endregion

        #region 得到源拍品列表
        /// <summary>
        /// 得到源拍品列表
        /// </summary>
        /// <param name="itemIdList">拍品列表</param>
        /// <returns></returns>
        public IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList)
        {
            IList<BatchItemViewEntity> entityList = new List<BatchItemViewEntity>();
            // Ids are checked for null or empty before the DAO is called.
            if (null == itemIdList || 0 >= itemIdList.Count)
            {
                return entityList;
            }
            IList<Sp_item> itemList = _numsTaobaoDao.GetSpItemList(itemIdList);
            if (null == itemList || 0 >= itemList.Count)
            {
                return entityList;
            }
            BatchItemViewEntity entity;
            foreach (Sp_item item in itemList)
            {
                entity = new BatchItemViewEntity();
                entity.ItemId = item.Id;
                entity.ItemName = item.Name;
                // Only ItemId, ItemName and CurrentValue are set; EditedValue and EditState keep
                // their defaults.
                entity.CurrentValue = DataConvert.ToString(item.Nums);
                entityList.Add(entity);
            }
            return entityList;
        }
        #endregion

        #region 得到在售商品数量
        /// <summary>
        /// 得到在售商品数量
        /// </summary>
        /// <param name="itemId">主商品ID</param>
        /// <returns></returns>
        public int GetSellProCount(int itemId)
        {
            return _numsTaobaoDao.GetSellProCount(itemId);
        }
        #endregion

        #region 保存更改
        /// <summary>
        /// 保存更改
        /// </summary>
        /// <param name="viewEntity"></param>
        public void SaveChange(NumsTaobaoViewEntity viewEntity)
        {
            if (null == viewEntity || null == viewEntity.SourceViewEntityList || 0 >= viewEntity.SourceViewEntityList.Count)
            {
                return;
            }
            IList<Sp_item> itemList = new List<Sp_item>();
            Sp_item item = null;
            // The quantity text is converted as it stands; the checks for it live in CheckUserOpt.
            int nums = DataConvert.ToInt(viewEntity.Nums);
            IList<Sp_sellProperty> sellProList = new List<Sp_sellProperty>();
            IList<Sp_sellProperty> sourceSellProList = null;
            foreach (BatchItemViewEntity entity in viewEntity.SourceViewEntityList)
            {
                item = new Sp_item();
                item.Id = entity.ItemId;
                // This makes one DAO read per item, to fetch that item's sell properties.
                sourceSellProList = _numsTaobaoDao.GetSellProList(entity.ItemId);
                if (null == sourceSellProList || 0 >= sourceSellProList.Count)
                {
                    item.Nums = nums;
                }
                else
                {
                    foreach (Sp_sellProperty sellProItem in sourceSellProList)
                    {
                        // The fetched sell property objects are changed in place and gathered for
                        // the single save at the end.
                        sellProItem.Nums = nums;
                        sellProList.Add(sellProItem);
                    }
                    // The item total is the per-property quantity times the number of properties.
                    // For example, 5 with 3 properties stores 15 on the item and 5 on each
                    // property.
                    item.Nums = (nums * sourceSellProList.Count);
                }
                itemList.Add(item);
            }
            // Items carry only Id and Nums, and both lists go to one DAO call.
            _numsTaobaoDao.SaveChange(itemList, sellProList);
        }
        #endregion

        #region 辅助函数

        /// <summary>
        /// 验证为数字
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool IsNum(string value)
        {
            // Every part of the pattern is optional, so an empty string also matches.
            string vaule = @"^\-?[0-9]*\.?[0-9]*$";
            return Regex.IsMatch(value, vaule);
        }
        /// <summary>
        /// 验证是否为正整数
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool IsPositiveInteger(string value)
        {
            if (value.StartsWith("-"))
            {
                return false;
            }
            // The pattern needs a first digit from 1 to 9 followed by any digits, so "10" passes
            // while "0" and "01" fail. A leading minus is already turned away by the check above.
            string vaule = @"^[1-9]*[1-9][0-9]*$";
            return Regex.IsMatch(value, vaule);
        }
        #endregion

    }
}
