/*
 * Builds the grid rows for batch-editing an item's Neworold value and writes one chosen value back
 * to a list of items. GetViewEntityList loads items through the injected DAO. It turns each stored
 * Neworold code into a display name, taken from the enum item list that BaseData returns for
 * SysEnum.Batch_Paipai and the code "xjcd". Save builds bare Sp_item objects that carry only Id
 * and the new value, and hands them all to the DAO's UpdateItemList in one call. The constructor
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
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    class NewOrOldPaipaiService : CommonBaseService, INewOrOldPaipaiService
    {
        /// <summary>
        ///拍拍新旧类型数据访问接口
        /// </summary>
        private INewOrOldPaipaiDao _newOrOldPaipaiDao;

        public NewOrOldPaipaiService(INewOrOldPaipaiDao newOrOldPaipaiDao)
        {
            this._newOrOldPaipaiDao = newOrOldPaipaiDao;
            this.RegisterDao(this._newOrOldPaipaiDao);
        }



        #region 可添加 获取商品与新旧程度对应的批量编辑数据显示列表

        /// <summary>
        /// 获取商品与新旧程度对应的批量编辑数据显示列表
        /// </summary>
        /// <param name="itemIds">商品编号列表</param>
        /// <returns>商品与新旧程度对应的批量编辑数据显示列表</returns>
        public IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds)
        {
            //获取系统参数类型
            IList<Sys_sysEnumItem> systemEnumItemList = ToolServer.BaseData.GetEnumItemByCode(DataConvert.ToInt(SysEnum.Batch_Paipai), "xjcd");
            // The enum list is fetched before this point, so that lookup runs even when itemIds is
            // null or empty.
            IList<Sp_item> list = _newOrOldPaipaiDao.GetItemList(itemIds);
            BatchItemViewEntity viewEntity = null;
            IList<BatchItemViewEntity> viewEntityList = new List<BatchItemViewEntity>();
            if (list == null || list.Count <= 0)
            {
                //为空直接返回
                return viewEntityList;
            }
            string divalue;
            foreach (Sp_item item in list)
            {
                viewEntity = new BatchItemViewEntity();
                viewEntity.ItemId = item.Id;
                viewEntity.ItemName = item.Name;
                // Reset for each item, so an item with no matching code shows an empty
                // CurrentValue rather than the previous item's name.
                divalue = string.Empty;
                if (systemEnumItemList != null && systemEnumItemList.Count > 0)
                {
                    foreach (Sys_sysEnumItem systemEnumItem in systemEnumItemList)
                    {
                        // Both values are trimmed before the comparison, and the loop does not
                        // stop at a match. If two enum items share a value, the name of the later
                        // one is shown.
                        if (item.Neworold.Trim().Equals(systemEnumItem.Value.Trim()))
                        {
                            divalue = systemEnumItem.Enumitemname;
                        }
                    }
                }

                viewEntity.CurrentValue = divalue;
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
        /// <param name="list">修改后的批量编辑新旧程度的数据列表</param>
        public void Save(IList<BatchItemViewEntity> list, string newOrOld)
        {
            Sp_item item = null;
            IList<Sp_item> itemList = new List<Sp_item>();
            if (list == null || list.Count <= 0)
            {
                return;
            }
            foreach (BatchItemViewEntity viewEntity in list)
            {
                // Every row gets the same newOrOld argument. The row's CurrentValue and
                // EditedValue are not read, and the new entity has only Id and Neworold assigned.
                item = new Sp_item();
                item.Id = viewEntity.ItemId;
                item.Neworold = newOrOld;
                itemList.Add(item);
            }
            _newOrOldPaipaiDao.UpdateItemList(itemList);
        }

        #endregion
    }
}
