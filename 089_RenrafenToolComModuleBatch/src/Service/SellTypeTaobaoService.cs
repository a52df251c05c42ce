/*
 * Builds batch-edit rows showing each item's sell type and saves one sell type, with its name and
 * price rise, to every selected item. GetViewEntityList loads the items through the DAO and shows
 * Selltypename as the current value. Each row starts with an empty edited value and EditState
 * None. Save creates a bare Sp_item per row holding the id and sell type fields, then sends the
 * list to the DAO's UpdateItemList in a single call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    /// 修改出售方式
    /// </summary>
    class SellTypeTaobaoService : CommonBaseService, ISellTypeTaobaoService
    {
        /// <summary>
        /// 修改出售方式数据访问类
        /// </summary>
        private ISellTypeTaobaoDao _sellTypeTaobaoDao;
        public SellTypeTaobaoService(ISellTypeTaobaoDao sellTypeTaobaoDao)
        {
            _sellTypeTaobaoDao = sellTypeTaobaoDao;
            // The DAO is stored for later calls and registered with the base class through
            // RegisterDao.
            this.RegisterDao(_sellTypeTaobaoDao);
        }

        #region ISellTypeTaobaoService 成员

        /// <summary>
        /// 根据宝贝id集合，获取宝贝批量编辑信息类集合
        /// </summary>
        /// <param name="itemIds">宝贝id集合</param>
        /// <returns></returns>
        public IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds)
        {
            IList<Sp_item> itemList = _sellTypeTaobaoDao.GetItemList(itemIds);

            BatchItemViewEntity viewEntity = null;
            IList<BatchItemViewEntity> viewEntityList = new List<BatchItemViewEntity>();
            // A null or empty DAO result gives an empty list, never null.
            if (itemList == null || itemList.Count <= 0)
            {
                return viewEntityList;
            }
            foreach (Sp_item item in itemList)
            {
                viewEntity = new BatchItemViewEntity();
                viewEntity.ItemId = item.Id;
                viewEntity.ItemName = item.Name;
                viewEntity.CurrentValue = item.Selltypename;
                viewEntity.EditedValue = string.Empty;
                viewEntity.EditState = EditStateEnum.None;//默认为未修改
                viewEntityList.Add(viewEntity);
            }

            return viewEntityList;
        }


        /// <summary>
        /// 保存出售方式
        /// </summary>
        /// <param name="list">视图辨识类集合</param>
        /// <param name="sellType">出售方式</param>
        /// <param name="sellTypeName">出售方式名称</param>
        /// <param name="priceRise">加价幅度</param>
        public void Save(IList<BatchItemViewEntity> list,string sellType,string sellTypeName,double priceRise)
        {
            Sp_item item = null;
            IList<Sp_item> itemList = new List<Sp_item>();
            // Nothing is saved for a null or empty list.
            if (list == null || list.Count <= 0)
            {
                return;
            }
            foreach (BatchItemViewEntity viewEntity in list)
            {
                item = new Sp_item();
                item.Id = viewEntity.ItemId;
                item.Selltype = sellType;
                item.Selltypename = sellTypeName;
                // Pricerise is set only when the name is not "一口价". With sellTypeName "一口价" and
                // priceRise 2.5, Pricerise keeps the default of a new Sp_item; any other name
                // stores 2.5 converted to decimal.
                if (!sellTypeName.Equals("一口价"))
                {
                    item.Pricerise = DataConvert.ToDecimal(priceRise);
                }
                itemList.Add(item);
            }
            // Every row goes to the DAO together, so the whole batch is handed over in one
            // UpdateItemList call.
            _sellTypeTaobaoDao.UpdateItemList(itemList);


        }

        #endregion
    }
}
