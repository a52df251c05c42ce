/*
 * Runs a batch rename of items. Source items are loaded from the DAO into view rows whose current
 * value is the item name. The user's choice (add a prefix or suffix, find and replace, or replace
 * the whole name) is checked, and TrySave then builds and validates a new name for each row. Both
 * the preview and the save run TrySave, but only the save writes. It passes the items whose new
 * name passed validation to two DAO calls, one after the other.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    internal class NameAlibabaService : CommonBaseService, INameAlibabaService
    {
        #region 内部变量
        /// <summary>
        /// The only DAO this service uses. It serves the read of source items and both writes in
        /// SaveChange, and the constructor also registers it with the base service.
        /// </summary>
        private INamePaipaiDao _namePaipaiDao;
        #endregion

        #region 构造函数
        public NameAlibabaService(INamePaipaiDao namePaipaiDao)
        {
            _namePaipaiDao = namePaipaiDao;
            RegisterDao(_namePaipaiDao);
        }
        #endregion

        #region 得到源拍品列表
        /// <summary>
        /// 得到源拍品列表
        /// </summary>
        /// <param name="itemIdList">拍品id集合</param>
        /// <returns></returns>
        public IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList)
        {
            // Item ids go straight to the DAO with no null or empty check here. A null or empty
            // result gives an empty list.
            IList<Sp_item> itemList = _namePaipaiDao.GetSpItemList(itemIdList);
            IList<BatchItemViewEntity> entityList = new List<BatchItemViewEntity>();
            if (null == itemList || 0 >= itemList.Count)
            {
                return entityList;
            }
            BatchItemViewEntity entity = null;
            foreach (Sp_item item in itemList)
            {
                entity = new BatchItemViewEntity();
                entity.ItemId = item.Id;
                entity.ItemName = item.Name;
                // CurrentValue starts as the stored name. TrySave builds each new name from this
                // field, not from ItemName.
                entity.CurrentValue = item.Name;
                entity.EditedValue = string.Empty;
                entity.EditState = EditStateEnum.None;
                entityList.Add(entity);
            }

            return entityList;
        }
        #endregion

        #region 检测用户操作  Ok
        /// <summary>
        /// 检测用户操作
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <returns>错误提示</returns>
        public string CheckUserOpt(NameViewEntity viewEntity)
        {
            // An empty result means the input is acceptable; any other value is the message to
            // show. A null entity, or a change type outside the three cases, also counts as
            // acceptable.
            string info = string.Empty;
            if (null == viewEntity)
            {
                return info;
            }
            switch (viewEntity.ChangeType)
            {
                case NameViewEntity.ChangeTypeEnum.Add:
                    // Add needs at least one of prefix or suffix to hold something other than
                    // white space. For example, prefix "  " with suffix "" is rejected.
                    if (string.IsNullOrEmpty(viewEntity.Prefix.Trim())
                        && string.IsNullOrEmpty(viewEntity.Suffix.Trim()))
                    {
                        info = "请输入您要增加的前缀或后缀信息";
                    }
                    break;
                case NameViewEntity.ChangeTypeEnum.FindAndReplace:
                    if (string.IsNullOrEmpty(viewEntity.FindText.Trim()))
                    {
                        info = "查找编辑框不能为空";
                    }
                    break;
                case NameViewEntity.ChangeTypeEnum.ReplaceAll:
                    if (string.IsNullOrEmpty(viewEntity.NewItemName.Trim()))
                    {
                        info = "全部更换为编辑框不能为空";
                    }
                    break;
                default:
                    break;
            }
            return info;
        }
        #endregion

        #region 得到预览结果
        /// <summary>
        /// 得到预览结果
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <param name="targetViewEntityList"></param>
        /// <param name="errorInfo"></param>

        public void GetPreviewResult(NameViewEntity viewEntity,
                                     out IList<BatchItemViewEntity> targetViewEntityList,
                                     out string errorInfo)
        {
            // When viewEntity is null the caller gets a null list, not an empty one. Otherwise
            // TrySave always supplies a list.
            targetViewEntityList = null;
            errorInfo = string.Empty;

            IList<Sp_item> dbItemList = null;
            if (null == viewEntity)
            {
                return;
            }
            // The item list built for saving is dropped here, so the preview never writes
            // anything.
            TrySave(viewEntity, out targetViewEntityList, out errorInfo, out dbItemList);
        }
        #endregion

        #region 保存更改
        /// <summary>
        /// 保存更改
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <param name="failedBatchItemViewEntityList">修改失败的数据实体的集合</param>
        public void SaveChange(NameViewEntity viewEntity,
            out IList<BatchItemViewEntity> failedBatchItemViewEntityList)
        {
            failedBatchItemViewEntityList = new List<BatchItemViewEntity>();
            string errorInfo = string.Empty;
            IList<BatchItemViewEntity> targetViewEntityList = null;
            IList<Sp_item> dbItemList = null;
            if (null == viewEntity)
            {
                return;
            }
            // With a non-null viewEntity, TrySave always returns a list, so the loop below always
            // has something to walk. The errorInfo it returns is not used by this method.
            TrySave(viewEntity, out targetViewEntityList, out errorInfo, out dbItemList);
            foreach (BatchItemViewEntity viewEntityItem in targetViewEntityList)
            {
                if (viewEntityItem.EditState == EditStateEnum.Fail)
                {
                    failedBatchItemViewEntityList.Add(viewEntityItem);
                }
            }
            // dbItemList holds only rows that passed CheckEditValue, each carrying just Id and the
            // new Name. Both DAO calls receive that same list, in this order.
            _namePaipaiDao.SaveChange(dbItemList);
            _namePaipaiDao.SaveSpAlibabaItem(dbItemList);
        }
        #endregion

        #region 尝试保存修改
        /// <summary>
        /// 尝试保存修改
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <param name="targetViewEntityList"></param>
        /// <param name="errorInfo"></param>
        /// <param name="sp_itemList"></param>
        private void TrySave(NameViewEntity viewEntity,
                             out IList<BatchItemViewEntity> targetViewEntityList,
                             out string errorInfo,
                             out IList<Sp_item> sp_itemList)
        {
            // All outputs are set before any early return, so callers get empty lists and an empty
            // error rather than nulls.
            targetViewEntityList = new List<BatchItemViewEntity>();
            errorInfo = string.Empty;
            sp_itemList = new List<Sp_item>();
            string editName = string.Empty;
            BatchItemViewEntity itemViewEntity = null;
            Sp_item       item           = null;
            string        divInfo        = string.Empty;
            if (null == viewEntity)
            {
                return;
            }

            if (null == viewEntity.SourceViewEntityList || 0 >= viewEntity.SourceViewEntityList.Count)
            {
                return;
            }
            // Source rows are left unchanged. A fresh row is built for each one, so the old and
            // new values can be shown side by side.
            foreach (BatchItemViewEntity trueItem in viewEntity.SourceViewEntityList)
            {
                itemViewEntity = new BatchItemViewEntity();
                itemViewEntity.ItemId = trueItem.ItemId;
                itemViewEntity.ItemName = trueItem.ItemName;
                itemViewEntity.CurrentValue = trueItem.CurrentValue;
                editName = GetEditedValue(viewEntity, trueItem.CurrentValue);
                itemViewEntity.EditedValue = editName;
                //检查拍品名称的合法性
                divInfo = CheckEditValue(editName);
                if (string.IsNullOrEmpty(divInfo))
                {
                    itemViewEntity.EditState = EditStateEnum.Success;
                    item = new Sp_item();
                    item.Id = trueItem.ItemId;
                    item.Name = editName;
                    // Only Id and Name are set on the new item, so the DAO receives just the
                    // changed name.
                    sp_itemList.Add(item);
                }
                else
                {
                    itemViewEntity.EditState = EditStateEnum.Fail;
                    // This is overwritten on each failing row, so the caller sees only the message
                    // of the last failure.
                    errorInfo = divInfo;
                }
                targetViewEntityList.Add(itemViewEntity);
            }
        }
        #endregion

        #region 检查修改后的拍品是否符合要求
        /// <summary>
        /// 检查修改后的拍品是否符合要求
        /// </summary>
        /// <param name="editedValue"></param>
        /// <returns></returns>
        private string CheckEditValue(string editedValue)
        {
            string info = string.Empty;
            if (string.IsNullOrEmpty(editedValue))
            {
                info = "商品名称不能小于3个字节，一个汉字为两个字节";
            }
            else if (System.Text.Encoding.Default.GetByteCount(editedValue.Trim()) > 60)
            {
                info = "商品名称不能大于60个字节，一个汉字为两个字节";
            }
                 else if (System.Text.Encoding.Default.GetByteCount(editedValue.Trim()) <3)
                {
                    info = "商品名称不能小于3个字节，一个汉字为两个字节";
                }
            return info;
        }
        #endregion

        #region 得到拍品新名称Ok

        private string GetEditedValue(NameViewEntity viewEntity, string currentValue)
        {
            // A change type other than the three handled leaves this empty, and CheckEditValue
            // then rejects it as too short.
            string editValue = string.Empty;
            switch (viewEntity.ChangeType)
            {
                case NameViewEntity.ChangeTypeEnum.Add:
                    // An empty char array makes TrimStart and TrimEnd strip white space, so only
                    // the outer edges of the prefix and suffix are trimmed. For example, " New " +
                    // "Lamp" + " sale " gives "New Lamp sale".
                    editValue = viewEntity.Prefix.TrimStart(new char[] {}) + currentValue + viewEntity.Suffix.TrimEnd(new char[] {});
                    break;
                case NameViewEntity.ChangeTypeEnum.FindAndReplace:
                    // string.Replace changes every match and is case-sensitive. For example, "red
                    // red cup" with find "red" and replace "blue" gives "blue blue cup".
                    editValue = currentValue.Replace(viewEntity.FindText, viewEntity.ReplaceText);
                    break;
                case NameViewEntity.ChangeTypeEnum.ReplaceAll:
                    // The current name is ignored here, so every item gets the same new name.
                    editValue = viewEntity.NewItemName;
                    break;
            }
            return editValue;
        }
        #endregion

    }
}
