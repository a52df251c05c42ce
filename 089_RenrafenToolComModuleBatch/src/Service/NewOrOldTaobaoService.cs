/*
 * Builds batch-edit rows showing each item's new-or-old condition and saves one chosen condition
 * to every selected item. GetViewEntityList loads the enum items with code "xjcd" under the
 * Batch_Taobao enum from ToolServer.BaseData. It then loads the items through the DAO and maps
 * each item's stored Neworold value to the matching enum display name. Save builds bare Sp_item
 * objects holding only the id and Neworold and passes them to the DAO's UpdateItemList in one
 * call.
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
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    /// 修改新旧成色
    /// </summary>
    class NewOrOldTaobaoService : CommonBaseService, INewOrOldTaobaoService
    {
        /// <summary>
        /// 修改新旧程度数据访问类
        /// </summary>
        private INewOrOldTaobaoDao _newOrOldTaobaoDao;
        /// <summary>
        /// Keeps the DAO for later calls and registers it with the base class through RegisterDao.
        /// </summary>
        public NewOrOldTaobaoService(INewOrOldTaobaoDao newOrOldTaobaoDao)
        {
            _newOrOldTaobaoDao = newOrOldTaobaoDao;
            this.RegisterDao(_newOrOldTaobaoDao);
        }

        #region INewOrOldTaobaoService 成员

        /// <summary>
        /// 根据宝贝id集合，获取宝贝批量编辑信息类集合
        /// </summary>
        /// <param name="itemIds">宝贝id集合</param>
        /// <returns></returns>
        public IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds)
        {
            //*获取新旧程度枚举数据及指定宝贝对象
            IList<Sys_sysEnumItem> newOrOldEnumItemList = ToolServer.BaseData.GetEnumItemByCode(DataConvert.ToInt(SysEnum.Batch_Taobao), "xjcd");
            // The enum list is fetched before the items, so it is loaded even when no items come
            // back.
            IList<Sp_item> itemList = _newOrOldTaobaoDao.GetItemList(itemIds);

            BatchItemViewEntity viewEntity = null;
            IList<BatchItemViewEntity> viewEntityList = new List<BatchItemViewEntity>();
            if (itemList == null || itemList.Count <= 0)
            {
                return viewEntityList;
            }
            string currentValue;
            foreach (Sp_item item in itemList)
            {
                viewEntity = new BatchItemViewEntity();
                viewEntity.ItemId = item.Id;
                viewEntity.ItemName = item.Name;
                // Reset for each item so a name from the previous item never carries over. An item
                // with no matching enum entry, or an empty enum list, shows an empty current
                // value.
                currentValue = string.Empty;
                //*将枚举数据与宝贝数据进行匹配
                if (newOrOldEnumItemList != null && newOrOldEnumItemList.Count > 0)
                {
                    foreach (Sys_sysEnumItem newOrOldEnumItem in newOrOldEnumItemList)
                    {
                        // Both sides are trimmed before comparing, so Neworold " 5" matches an
                        // entry whose Value is "5". The loop does not stop at a match, so if two
                        // entries share a value the later one's name wins.
                        if (item.Neworold.Trim().Equals(newOrOldEnumItem.Value.Trim()))
                        {
                            currentValue = newOrOldEnumItem.Enumitemname;
                        }
                    }
                }
                viewEntity.CurrentValue = currentValue;
                // EditedValue starts empty and EditState None until the row is edited.
                viewEntity.EditedValue = string.Empty;
                viewEntity.EditState = EditStateEnum.None;//默认为未修改
                viewEntityList.Add(viewEntity);
            }

            return viewEntityList;
        }


        /// <summary>
        /// 保存新旧程度
        /// </summary>
        /// <param name="list">视图辨识类集合</param>
        /// <param name="newOrOld">新旧程度</param>
        public void Save(IList<BatchItemViewEntity> list,string newOrOld)
        {
            Sp_item item = null;
            IList<Sp_item> itemList = new List<Sp_item>();
            // A null or empty list writes nothing.
            if (list == null || list.Count <= 0)
            {
                return;
            }
            foreach (BatchItemViewEntity viewEntity in list)
            {
                item = new Sp_item();
                item.Id = viewEntity.ItemId;
                // The same newOrOld value goes to every row; all other fields of the new Sp_item
                // stay at their defaults.
                item.Neworold = newOrOld;
                itemList.Add(item);
            }
            _newOrOldTaobaoDao.UpdateItemList(itemList);
        }

        #endregion
    }
}
