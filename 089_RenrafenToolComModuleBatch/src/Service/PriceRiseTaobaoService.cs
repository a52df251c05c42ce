/*
 * Backs the Taobao price-rise batch edit. GetViewEntityList turns item rows into view rows holding
 * the current Pricerise, and IsRightForPriceRise checks the user's text. Both Save overloads build
 * minimal Sp_item entities carrying only Id and Pricerise and pass them to the DAO's
 * UpdateItemList. One overload applies a single value to every row, and the other uses each row's
 * own EditedValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IDao;
using DbEntity = Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    /// 功能描述：设置淘宝元素首页建议加价区间Service
    /// 创建日期：2013年3月7日
    /// </summary>
    internal class PriceRiseTaobaoService : CommonBaseService, IPriceRiseTaobaoService
    {
        /// <summary>
        /// 功能描述：类型 字段
        /// </summary>
        private IPriceRiseTaobaoDao _priceRiseTaobaoDao;

        /// <summary>
        /// 功能描述：构造函数，通过依赖注入
        /// </summary>
        /// <param name="priceRiseTaobaoDao">依赖注入参数</param>
        public PriceRiseTaobaoService(IPriceRiseTaobaoDao priceRiseTaobaoDao)
        {
            _priceRiseTaobaoDao = priceRiseTaobaoDao;
            this.RegisterDao(_priceRiseTaobaoDao);
        }

        /// <summary>
        /// 功能描述：取得编辑视图实体
        /// 创建日期：2013年3月7日
        /// </summary>
        /// <param name="itemIds">商品编号</param>
        /// <returns>编辑视图实体</returns>
        public IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds)
        {
            IList<BatchItemViewEntity> viewEntityList = new List<BatchItemViewEntity>();
            if (itemIds == null || itemIds.Count <= 0)
            {
                return viewEntityList;
            }

            // An empty or null DAO result yields an empty list rather than null.
            IList<DbEntity.Sp_item> itemList = _priceRiseTaobaoDao.GetItemList(itemIds);
            if (itemList == null || itemList.Count <= 0)
            {
                return viewEntityList;
            }
            BatchItemViewEntity viewEntity;
            foreach (DbEntity.Sp_item item in itemList)
            {
                viewEntity = new BatchItemViewEntity();

                viewEntity.ItemId = item.Id;
                viewEntity.ItemName = item.Name;
                // Rows start with the current price rise as text, an empty edited value and no
                // edit state.
                viewEntity.CurrentValue = DataConvert.ToString(item.Pricerise);
                viewEntity.EditedValue = string.Empty;
                viewEntity.EditState = EditStateEnum.None;
                viewEntityList.Add(viewEntity);
            }

            return viewEntityList;
        }

        /// <summary>
        /// 功能描述：判断价格是否合法
        /// 创建日期：2013年3月7日
        /// </summary>
        /// <param name="priceRise">加价价格</param>
        /// <returns>true:合法;false:不合法</returns>
        public bool IsRightForPriceRise(string priceRise)
        {
            bool rightFlag = true;

            //小数
            string decPatrn = @"^\-?[0-9]*\.?[0-9]*$";
            // The pattern accepts an optional minus, digits and at most one dot, so "12.5" passes
            // and "1a" fails. Because a leading minus is allowed, "-3" passes here and is rejected
            // only by the next check.
            if (!Regex.IsMatch(priceRise, decPatrn))
            {
                rightFlag = false;
            }

            // Both checks always run, and either one can clear the flag; the value must convert to
            // a number above zero.
            if (DataConvert.ToDouble(priceRise) <= 0)
            {
                rightFlag = false;
            }

            return rightFlag;
        }

        /// <summary>
        /// 功能描述：保存批量修改
        /// 创建日期：2013年3月7日
        /// </summary>
        /// <param name="list">编辑视图实体</param>
        /// <param name="priceRise">加价</param>
        public void Save(IList<BatchItemViewEntity> list, double priceRise)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }


            DbEntity.Sp_item item = null;

            IList<DbEntity.Sp_item> itemList = new List<DbEntity.Sp_item>();

            foreach (BatchItemViewEntity viewEntity in list)
            {
                // Each entity is new with only Id and Pricerise assigned, and every row gets the
                // same priceRise.
                item = new DbEntity.Sp_item();

                item.Id = viewEntity.ItemId;

                item.Pricerise = DataConvert.ToDecimal(priceRise);

                itemList.Add(item);
            }


            // The whole list goes to the DAO in a single call.
            _priceRiseTaobaoDao.UpdateItemList(itemList);
        }

        /// <summary>
        /// 功能描述：保存批量修改
        /// 创建日期：2013年3月7日
        /// </summary>
        /// <param name="list">编辑视图实体</param>
        public void Save(IList<BatchItemViewEntity> list)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }


            DbEntity.Sp_item item = null;

            IList<DbEntity.Sp_item> itemList = new List<DbEntity.Sp_item>();

            foreach (BatchItemViewEntity viewEntity in list)
            {
                item = new DbEntity.Sp_item();

                item.Id = viewEntity.ItemId;

                // Each row's EditedValue must be numeric text, since Convert.ToDecimal throws
                // FormatException otherwise, for example on an empty string. A null value converts
                // to zero.
                item.Pricerise = Convert.ToDecimal(viewEntity.EditedValue);

                itemList.Add(item);
            }


            _priceRiseTaobaoDao.UpdateItemList(itemList);
        }
    }
}
