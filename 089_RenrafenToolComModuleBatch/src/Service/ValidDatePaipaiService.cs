/*
 * Reads items' validity-date codes for display in a batch editor and writes one chosen value back
 * to many items. GetSourceViewEntityList turns each item's stored Validdate code into the display
 * name of a matching enum item. SaveChange builds bare item records carrying only Id and the new
 * Validdate and passes them to the DAO in one call. Both methods use the DAO given to the
 * constructor.
 */
using System;
using System.Collections.Generic;

using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    class ValidDatePaipaiService : CommonBaseService, IValidDatePaipaiService
    {
        private IValidDatePaipaiDao _validDatePaipaiDao;
        public ValidDatePaipaiService(IValidDatePaipaiDao validDatePaipaiDao)
        {
            _validDatePaipaiDao = validDatePaipaiDao;
            this.RegisterDao(_validDatePaipaiDao);
        }

        /// <summary>
        /// 初始化设置窗体，生成当前有效期列表
        /// </summary>
        public IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList)
        {
            IList<BatchItemViewEntity> returnList = new List<BatchItemViewEntity>();
            // Null or empty input returns an empty list without calling the DAO.
            if (itemIdList == null || itemIdList.Count <= 0)
            {
                return returnList;
            }

            IList<Sp_item> itemList = _validDatePaipaiDao.GetSpItemList(itemIdList);
            IList<Sys_sysEnumItem> itemEnumItemList = ToolServer.BaseData.GetEnumItemByCode(JewelrySouceTypeEnum.JewelSys, "yxq");
            // A missing item list and an empty enum list both give an empty result, so this method
            // never returns null.
            if (itemList == null || itemList.Count <= 0 || itemEnumItemList == null || itemEnumItemList.Count <= 0)
            {
                return returnList;
            }

            Dictionary<string, string> itemEnumItemDict = new Dictionary<string, string>();
            foreach (Sys_sysEnumItem enumItem in itemEnumItemList)
            {
                // Indexer assignment lets a later enum item with the same Value overwrite an
                // earlier one instead of throwing.
                itemEnumItemDict[enumItem.Value] = enumItem.Enumitemname;
            }

            BatchItemViewEntity itemViewEntity;
            foreach (Sp_item item in itemList)
            {
                itemViewEntity = new BatchItemViewEntity();
                itemViewEntity.ItemId = item.Id;
                itemViewEntity.ItemName = item.Name;
                // Validdate is trimmed before lookup, so a stored " 1 " matches an enum Value "1".
                // A code with no enum entry shows as an empty string.
                if (itemEnumItemDict.ContainsKey(item.Validdate.Trim()))
                {
                    itemViewEntity.CurrentValue = itemEnumItemDict[item.Validdate.Trim()];
                }
                else
                {
                    itemViewEntity.CurrentValue = string.Empty;
                }
                returnList.Add(itemViewEntity);
            }

            return returnList;
        }

        /// <summary>
        /// 保存修改
        /// </summary>
        /// <param name="viewEntity"></param>
        public void SaveChange(ValidDatePaipaiViewEntity viewEntity)
        {
            // A null entity or an empty selection returns without touching the DAO.
            if (viewEntity == null)
            {
                return;
            }
            if (viewEntity.SourceViewEntityList == null || viewEntity.SourceViewEntityList.Count <= 0)
            {
                return;
            }

            IList<Sp_item> itemList = new List<Sp_item>();
            Sp_item item = null;
            // Every selected item gets the same value. Only Id and Validdate are set on each
            // record, and other Sp_item members keep their defaults.
            string newValue = viewEntity.ValidDateValue;
            foreach (BatchItemViewEntity viewEntityItem in viewEntity.SourceViewEntityList)
            {
                item = new Sp_item();
                item.Id = viewEntityItem.ItemId;
                item.Validdate = newValue;
                itemList.Add(item);
            }

            _validDatePaipaiDao.SaveChange(itemList);
        }
    }
}
