/*
 * Builds display rows for a batch edit of item validDate values and saves the chosen new value.
 * GetSourceViewEntityList loads the items through the DAO. It then shows each stored validDate
 * code as the matching enum item name, taken from the list fetched with code "yxq". SaveChange
 * turns the view entity's rows into Sp_item objects that carry only Id and the new validDate, and
 * passes them to the DAO in one call. The constructor registers the DAO so that ToolCode reaches
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    internal class ValidDateTaobaoService : CommonBaseService, IValidDateTaobaoService
    {
        private IValidDateTaobaoDao _validDateTaobaoDao;

        public ValidDateTaobaoService(IValidDateTaobaoDao validDateTaobaoDao)
        {
            _validDateTaobaoDao = validDateTaobaoDao;
            RegisterDao(_validDateTaobaoDao);
        }

        public IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList)
        {
            IList<BatchItemViewEntity> result = new List<BatchItemViewEntity>();
            if (itemIdList == null || itemIdList.Count <= 0)
            {
                return result;
            }

            var sp_itemList = _validDateTaobaoDao.GetSpItemList(itemIdList);

            // If either the items or this enum list comes back empty, the result is empty; the
            // items still get loaded first.
            var enumItems = ToolServer.BaseData.GetEnumItemByCode(1, "yxq");

            if (sp_itemList == null || sp_itemList.Count <= 0
                || enumItems == null || enumItems.Count <= 0)
            {
                return result;
            }

            // Keys are enum Values and values are display names; a repeated Value doesn't throw,
            // because the indexer lets the last name seen overwrite earlier ones.
            Dictionary<string, string> dir = new Dictionary<string, string>();
            foreach (var enumItem in enumItems)
            {
                dir[enumItem.Value] = enumItem.Enumitemname;
            }

            BatchItemViewEntity item;
            foreach (var spItem in sp_itemList)
            {
                item = new BatchItemViewEntity();
                item.ItemId = spItem.Id;
                item.ItemName = spItem.Name;
                // The stored code is trimmed before the lookup, so "3 " matches the key "3"; a
                // code with no entry shows as an empty CurrentValue.
                if (dir.ContainsKey(spItem.Validdate.Trim()))
                {
                    item.CurrentValue = dir[spItem.Validdate.Trim()];
                }
                else
                {
                    item.CurrentValue = string.Empty;
                }

                result.Add(item);
            }

            return result;
        }

        public void SaveChange(ValidDateTaobaoViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }

            if (viewEntity.SourceViewEntityList == null
                || viewEntity.SourceViewEntityList.Count <= 0)
            {
                return;
            }


            // Every row gets the same ValidDateValue, and each new Sp_item sets only Id and
            // Validdate before the DAO updates it by key.
            IList<Sp_item> spItemList = new List<Sp_item>();
            Sp_item item = null;
            string validDate = viewEntity.ValidDateValue;
            foreach (BatchItemViewEntity vEntity in viewEntity.SourceViewEntityList)
            {
                item = new Sp_item();
                item.Id = vEntity.ItemId;
                item.Validdate = validDate;
                spItemList.Add(item);
            }

            _validDateTaobaoDao.SaveChange(spItemList);
        }
    }
}
