/*
 * Builds grid rows that show each item's stored sell type name, and writes one chosen sell type,
 * name and optional price rise back to a list of items. GetViewEntityList reads items through the
 * injected DAO and copies Selltypename straight into CurrentValue. Save builds bare Sp_item
 * objects keyed by Id and passes them all to the DAO's UpdateItemList in one call. The constructor
 * passes the DAO to the base class through RegisterDao.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    class SellTypePaipaiService : CommonBaseService, ISellTypePaipaiService
    {
        /// <summary>
        ///拍拍销售类型数据访问接口
        /// </summary>
        private ISellTypePaipaiDao _sellTypePaipaiDao;

        public SellTypePaipaiService(ISellTypePaipaiDao sellTypePaipaiDao)
        {
            this._sellTypePaipaiDao = sellTypePaipaiDao;
            this.RegisterDao(this._sellTypePaipaiDao);
        }

       

        #region 可添加 获取商品与销售类型对应的批量编辑数据显示列表

        /// <summary>
        /// 获取商品与销售类型对应的批量编辑数据显示列表
        /// </summary>
        /// <param name="itemIds">商品编号列表</param>
        /// <returns>商品与销售类型对应的批量编辑数据显示列表</returns>
        public IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds)
        {
            IList<Sp_item> list = _sellTypePaipaiDao.GetItemList(itemIds);
            BatchItemViewEntity viewEntity = null;
            IList<BatchItemViewEntity> viewEntityList = new List<BatchItemViewEntity>();
            if (list == null || list.Count <= 0)
            {
                //为空直接返回
                return viewEntityList;
            }
            foreach (Sp_item item in list)
            {
                viewEntity = new BatchItemViewEntity();
                viewEntity.ItemId = item.Id;
                viewEntity.ItemName = item.Name;
                // The stored name is shown as it is, with no lookup or conversion.
                viewEntity.CurrentValue = item.Selltypename;
                viewEntity.EditedValue = string.Empty;
                viewEntity.EditState = EditStateEnum.None;

                viewEntityList.Add(viewEntity);
            }
            return viewEntityList;
        }

        #endregion

        #region 可添加 保存显示列表到表

        /// <summary>
        /// 保存显示列表到表
        /// </summary>
        /// <param name="list">修改后的批量编辑销售类型的数据列表</param>
        public void Save(IList<BatchItemViewEntity> list,string sellType,string sellTypeName,double priceRise)
        {
            Sp_item item = null;
            IList<Sp_item> itemList = new List<Sp_item>();
            if (list == null || list.Count <= 0)
            {
                return;
            }
            foreach (BatchItemViewEntity viewEntity in list)
            {
                // Each row receives the same sellType, sellTypeName and priceRise arguments. The
                // row's EditedValue is not read.
                item = new Sp_item();
                item.Id = viewEntity.ItemId;
                item.Selltype = sellType;
                item.Selltypename = sellTypeName;
                // Pricerise is assigned only when sellTypeName is not exactly "一口价". Example: with
                // priceRise 5 and the name "一口价", Pricerise stays unassigned on the new entity.
                // With any other name, 5 is stored as a decimal.
                if (!sellTypeName.Equals("一口价"))
                {
                    item.Pricerise = DataConvert.ToDecimal(priceRise);
                }
                itemList.Add(item);
            }
            _sellTypePaipaiDao.UpdateItemList(itemList);
        }

        #endregion
    }
}
