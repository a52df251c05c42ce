/*
 * Reads and batch-updates item weight and size. GetViewEntityList loads the items for the given
 * ids and renders each one's current weight and size as a single text value with EditState None.
 * Save turns each row into a new Sp_item holding only the Id and whichever of weight and size was
 * supplied. It then passes the whole list to the DAO in one update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    internal class WeightOrSizeTaobaoService : CommonBaseService, IWeightOrSizeTaobaoService
    {
        private IWeightOrSizeTaobaoDao _weightOrSizeTaobaoDao;

        public WeightOrSizeTaobaoService(IWeightOrSizeTaobaoDao weightOrSizeTaobaoDao)
        {
            _weightOrSizeTaobaoDao = weightOrSizeTaobaoDao;
            RegisterDao(_weightOrSizeTaobaoDao);
        }

        /// <summary>
        /// Null or empty ids return an empty list without calling the DAO, and a null or empty DAO
        /// result gives the same.
        /// </summary>
        public IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds)
        {
            IList<BatchItemViewEntity> result = new List<BatchItemViewEntity>();
            if (itemIds == null || itemIds.Count <= 0)
            {
                return result;
            }
            IList<Sp_item> list = _weightOrSizeTaobaoDao.GetItemList(itemIds);
            if (list == null || list.Count <= 0)
            {
                return result;
            }
            BatchItemViewEntity viewEntity = null;
            foreach (Sp_item entity in list)
            {
                viewEntity= new BatchItemViewEntity();
                viewEntity.ItemId = entity.Id;
                viewEntity.ItemName = entity.Name;
                viewEntity.EditedValue = null;
                viewEntity.EditState = EditStateEnum.None;
                viewEntity.ShopId = entity.Shopid;
                viewEntity.CurrentValue = "重量:" + entity.Weight + ";体积:" + entity.Size;
                result.Add(viewEntity);
            }
            return result;
        }

        public void Save(IList<BatchItemViewEntity> list, decimal itemWeight, string itemSize)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }
            Sp_item entity = null;
            IList<Sp_item> spItemList = new List<Sp_item>();
            foreach (BatchItemViewEntity viewEntity in list)
            {
                entity = new Sp_item();
                entity.Id = viewEntity.ItemId;
                // A weight of 0 and a null or empty size count as not supplied and stay at the new
                // entity's defaults, so one call can change the weight alone, the size alone or
                // both.
                if (itemWeight != 0)
                {
                    entity.Weight = itemWeight;
                }
                if (!string.IsNullOrEmpty(itemSize))
                {
                    entity.Size = itemSize;
                }
                spItemList.Add(entity);
            }
            _weightOrSizeTaobaoDao.UpdateItemList(spItemList);
        }
    }
}
