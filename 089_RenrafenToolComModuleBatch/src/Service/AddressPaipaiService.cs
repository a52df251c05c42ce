/*
 * Loads items through the DAO into grid rows that show each item's current city name, and writes
 * one province and city pair back onto the items of the rows it is given. GetViewEntityList and
 * Save share only the injected DAO, and Save reads just the ItemId of each row, so the rows passed
 * to it must carry ids of existing items.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    internal class AddressPaipaiService : CommonBaseService, IAddressPaipaiService
    {
        #region ***** 属性及构造函数 *****

        private readonly IAddressPaipaiDao _addressPaipaiDao;

        /// <summary>
        /// The DAO is kept for direct calls and also registered with the base service.
        /// </summary>
        public AddressPaipaiService(IAddressPaipaiDao addressPaipaiDao)
        {
            _addressPaipaiDao = addressPaipaiDao;

            RegisterDao(_addressPaipaiDao);
        }

        #endregion

        #region ***** IAddressPaipaiService 成员 *****

        /// <summary>
        /// Maps each fetched item to a row whose current value is its city name, with an empty
        /// edited value and state None; a null or empty fetch yields an empty list, never null.
        /// </summary>
        public IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds)
        {
            IList<Sp_item> itemList = _addressPaipaiDao.GetItemList(itemIds);
            BatchItemViewEntity entity = null;
            IList<BatchItemViewEntity> viewEntityList = new List<BatchItemViewEntity>();

            if (itemList != null && itemList.Count > 0)
            {
                foreach (Sp_item item in itemList)
                {
                    entity = new BatchItemViewEntity();
                    entity.ItemId = item.Id;
                    entity.ItemName = item.Name;
                    entity.CurrentValue = item.Cityname;
                    entity.EditedValue = string.Empty;
                    entity.EditState = EditStateEnum.None;
                    viewEntityList.Add(entity);
                }
            }

            return viewEntityList;
        }

        /// <summary>
        /// Builds a fresh Sp_item per row holding only the id and the four address fields, so every
        /// row gets the same province and city. The whole list goes to the DAO in one
        /// UpdateItemList call. A null or empty list skips the DAO entirely; otherwise both
        /// addresses must be non-null.
        /// </summary>
        public void Save(IList<BatchItemViewEntity> list,
                         Sys_sysAddress provinceAddress, Sys_sysAddress cityAddress)
        {
            Sp_item item = null;
            IList<Sp_item> updateItemList = new List<Sp_item>();

            if (list != null && list.Count > 0)
            {
                foreach (BatchItemViewEntity entity in list)
                {
                    item = new Sp_item();
                    item.Id = entity.ItemId;
                    item.Province = provinceAddress.Addrcode;
                    item.Provincename = provinceAddress.Address;
                    item.City = cityAddress.Addrcode;
                    item.Cityname = cityAddress.Address;
                    updateItemList.Add(item);
                }

                // Reached only when at least one row was converted.
                _addressPaipaiDao.UpdateItemList(updateItemList);
            }
        }

        #endregion
    }
}
