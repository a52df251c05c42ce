/*
 * Builds the grid rows for a batch edit of item location and saves one province/city choice to
 * every selected item. GetViewEntityList asks the DAO for the items by id. Each item becomes a
 * BatchItemViewEntity that shows its current city name, with EditedValue empty and EditState None.
 * Save goes the other way: it builds a bare Sp_item per row holding only the id and the four
 * address fields. The whole list then goes to the DAO's UpdateItemList in one call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    /// 二手交易批量修改地址服务类
    /// </summary>
    class AddressTaobaoService : CommonBaseService, IAddressTaobaoService
    {
        /// <summary>
        /// 二手交易批量修改地址数据访问类
        /// </summary>
        private IAddressTaobaoDao _addressTaobaoDao;
        public AddressTaobaoService(IAddressTaobaoDao addressTaobaoDao)
        {
            // The DAO is kept for the calls below and also handed to the base class through
            // RegisterDao.
            _addressTaobaoDao = addressTaobaoDao;
            this.RegisterDao(_addressTaobaoDao);
        }

        #region IAddressTaobaoService 成员
        /// <summary>
        /// 根据宝贝id集合，获取宝贝批量编辑信息类集合
        /// </summary>
        /// <param name="itemIds">宝贝id集合</param>
        /// <returns></returns>
        public IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds)
        {
            IList<Sp_item> itemList = _addressTaobaoDao.GetItemList(itemIds);

            BatchItemViewEntity viewEntity = null;
            IList<BatchItemViewEntity> viewEntityList = new List<BatchItemViewEntity>();
            // A null or empty DAO result yields an empty list rather than null.
            if (itemList == null || itemList.Count <= 0)
            {
                return viewEntityList;
            }
            foreach (Sp_item item in itemList)
            {
                viewEntity = new BatchItemViewEntity();
                viewEntity.ItemId = item.Id;
                viewEntity.ItemName = item.Name;
                // Only the city name is shown as the current value; the province is not part of
                // it.
                viewEntity.CurrentValue = item.Cityname;
                viewEntity.EditedValue = string.Empty;
                viewEntity.EditState = EditStateEnum.None;//默认为未修改
                viewEntityList.Add(viewEntity);
            }

            return viewEntityList;
        }

        /// <summary>
        /// 保存地址
        /// </summary>
        /// <param name="list">视图辨识类集合</param>
        /// <param name="provinceAddress">省份地址</param>
        /// <param name="cityAddress">城市地址</param>
        public void Save(IList<BatchItemViewEntity> list, Sys_sysAddress provinceAddress, Sys_sysAddress cityAddress)
        {
            Sp_item item = null;
            IList<Sp_item> itemList = new List<Sp_item>();
            // Nothing is written for a null or empty list. provinceAddress and cityAddress are
            // only dereferenced inside the loop, so they must be non-null whenever list has rows.
            if (list == null || list.Count <= 0)
            {
                return;
            }
            foreach (BatchItemViewEntity viewEntity in list)
            {
                // A fresh Sp_item carries only the id and the address fields, and every row gets
                // the same province and city.
                item = new Sp_item();
                item.Id = viewEntity.ItemId;
                item.Province = provinceAddress.Addrcode;
                item.Provincename = provinceAddress.Address;
                item.City = cityAddress.Addrcode;
                item.Cityname = cityAddress.Address;
                itemList.Add(item);
            }
            _addressTaobaoDao.UpdateItemList(itemList);
        }

        #endregion
    }
}
