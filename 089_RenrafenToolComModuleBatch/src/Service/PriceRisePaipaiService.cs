/*
 * Supports batch editing of Paipai price rise values. It maps stored items to rows showing their
 * current Pricerise, validates a candidate value, and writes new values back. Writes use either
 * one shared value for every row or each row's own EditedValue. In both cases the rows become item
 * entities carrying only Id and Pricerise, sent to the Dao's UpdateItemList in one call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.DataUtil;
using System.Text.RegularExpressions;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    internal class PriceRisePaipaiService : CommonBaseService, IPriceRisePaipaiService
    {
        /// <summary>
        /// 批量修改价格浮动拍拍Dao
        /// </summary>
        private IPriceRisePaipaiDao _priceRisePaipaiDao;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="priceRisePaipaiDao"></param>
        public PriceRisePaipaiService(IPriceRisePaipaiDao priceRisePaipaiDao)
        {
            _priceRisePaipaiDao = priceRisePaipaiDao;
            RegisterDao(_priceRisePaipaiDao);
        }
        
        /// <summary>
        /// 批量获取商品列表
        /// </summary>
        /// <param name="itemIds"></param>
        /// <returns></returns>
        public IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds)
        {
            // An empty list, not null, is returned for null or empty ids and when the Dao finds no
            // items, so callers can test Count alone.
            IList<BatchItemViewEntity> viewEntityList = new List<BatchItemViewEntity>();
            if (itemIds == null || itemIds.Count <= 0)
            {
                return viewEntityList;
            }

            IList<Sp_item> itemList = _priceRisePaipaiDao.GetItemList(itemIds);
            if (itemList == null || itemList.Count <= 0)
            {
                return viewEntityList;
            }

            BatchItemViewEntity viewEntity;
            foreach (Sp_item item in itemList)
            {
                viewEntity = new BatchItemViewEntity();
                viewEntity.ItemId = item.Id;
                viewEntity.ItemName = item.Name;
                // The current price rise becomes text for display. Each row starts with no edited
                // value and the None state.
                viewEntity.CurrentValue = DataConvert.ToString(item.Pricerise);
                viewEntity.EditedValue = string.Empty;
                viewEntity.EditState = EditStateEnum.None;

                viewEntityList.Add(viewEntity);
            }

            return viewEntityList;
        }

        /// <summary>
        /// 批量修改价格浮动时，判断浮动价格是否正确
        /// </summary>
        /// <param name="priceRise"></param>
        /// <returns></returns>
        public bool IsRightForPriceRise(string priceRise)
        {
            bool successFlag = true;

            // The pattern allows an optional minus sign, digits, at most one dot, and more digits.
            // It also matches "-2" and ".5", so the positivity check below decides those.
            // Regex.IsMatch throws ArgumentNullException for a null value.
            string patter = @"^\-?[0-9]*\.?[0-9]*$";
            if (!Regex.IsMatch(priceRise, patter))
            {
                successFlag = false;
            }

            // Both checks always run, and either one can set the result to false. For example,
            // "1.5" passes both, "-2" passes the pattern but fails here, and "abc" fails the
            // pattern.
            if (DataConvert.ToDouble(priceRise) <= 0)
            {
                successFlag = false;
            }

            return successFlag;
        }

        /// <summary>
        /// Every row receives the same price rise, converted to decimal once for each item entity.
        /// </summary>
        public void Save(IList<BatchItemViewEntity> list, double priceRise)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }

            Sp_item paipaiItem = null;
            IList<Sp_item> paipaiItemList = new List<Sp_item>();
            foreach (BatchItemViewEntity viewEntity in list)
            {
                paipaiItem = new Sp_item();
                paipaiItem.Id = viewEntity.ItemId;
                paipaiItem.Pricerise = DataConvert.ToDecimal(priceRise);
                paipaiItemList.Add(paipaiItem);
            }
            
            _priceRisePaipaiDao.UpdateItemList(paipaiItemList);
        }

        /// <summary>
        /// Each row's own EditedValue is used here. Convert.ToDecimal throws for text that is not a
        /// number, so every row passed in needs a numeric EditedValue.
        /// </summary>
        public void Save(IList<BatchItemViewEntity> list)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }

            Sp_item paipaiItem = null;
            IList<Sp_item> paipaiItemList = new List<Sp_item>();
            foreach (BatchItemViewEntity viewEntity in list)
            {
                paipaiItem = new Sp_item();
                paipaiItem.Id = viewEntity.ItemId;
                paipaiItem.Pricerise = Convert.ToDecimal(viewEntity.EditedValue);
                paipaiItemList.Add(paipaiItem);
            }

            _priceRisePaipaiDao.UpdateItemList(paipaiItemList);
        }
    }
}
