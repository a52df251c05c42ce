/*
 * Builds the data for the sell-point batch editor: it loads items through the DAO into view rows
 * whose CurrentValue mirrors the sell point, validates the chosen operation, and computes each
 * row's new value. Preview and save share TrySave, which applies the operation (add prefix/suffix,
 * find and replace, or replace all) to every row and checks the result's length. Preview only
 * returns the rows. SaveChange also reports the failed rows and writes the successful ones through
 * the DAO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    class SellPointTaobaoService : CommonBaseService, ISellPointTaobaoService
    {

        private ISellPointTaobaoDao _sellPointTaobaoDao;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sellPointTaobaoDao"></param>
        public SellPointTaobaoService(ISellPointTaobaoDao sellPointTaobaoDao)
        {
            _sellPointTaobaoDao = sellPointTaobaoDao;
            RegisterDao(_sellPointTaobaoDao);
        }

        /// <summary>
        /// 获取数据源
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        public IList<BatchSellPointViewEntity> GetSourceViewEntityList(IList<int> itemIdList)
        {
            var topItemList = _sellPointTaobaoDao.GetSpItemList(itemIdList);

            IList<BatchSellPointViewEntity> batchSellPointViewEntityList = new List<BatchSellPointViewEntity>();
            // A null or empty DAO result yields an empty list rather than null, so callers can
            // iterate without checking.
            if (topItemList == null || topItemList.Count <= 0)
            {
                return batchSellPointViewEntityList;
            }

            BatchSellPointViewEntity batchSellPointViewEntity = null;

            foreach (var item in topItemList)
            {
                batchSellPointViewEntity = new BatchSellPointViewEntity();
                batchSellPointViewEntity.ItemId = item.Id;
                batchSellPointViewEntity.ItemName = item.Name;
                batchSellPointViewEntity.ItemSellPoint = item.SellPoint;
                batchSellPointViewEntity.CurrentValue = item.SellPoint;//为了兼容其他平台批处理框架，故声明一个CurrentValue
                // Rows start with no edited value and state None until a preview or save computes
                // them.
                batchSellPointViewEntity.EditedValue = string.Empty;
                batchSellPointViewEntity.EditState = EditStateEnum.None;

                batchSellPointViewEntityList.Add(batchSellPointViewEntity);
            }

            return batchSellPointViewEntityList;
        }



        /// <summary>
        /// 检查用户操作
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <returns></returns>
        public string CheckUserOpt(SellPointTaoboViewEntiy viewEntity)
        {
            // Returns an empty string when the input is acceptable and a message otherwise; a null
            // entity counts as acceptable.
            string errorInfo = string.Empty;
            if (viewEntity == null)
            {
                return errorInfo;
            }

            switch (viewEntity.ChangeType)
            {
                //增加
                case SellPointTaoboViewEntiy.ChangeTypeEnum.Add:
                    // Trimming means a prefix or suffix made only of spaces counts as missing; at
                    // least one of the two must contain text.
                    if (string.IsNullOrEmpty(viewEntity.Prefix.Trim())
                        && string.IsNullOrEmpty(viewEntity.Suffix.Trim()))
                    {
                        errorInfo = "请输入您要增加的前缀或后缀信息";
                    }
                    break;

                //查找替换
                case SellPointTaoboViewEntiy.ChangeTypeEnum.FindAndReplace:

                    // A blank FindText is rejected here because GetEditedValue passes it to
                    // string.Replace, which throws on an empty search string.
                    if (string.IsNullOrEmpty(viewEntity.FindText.Trim()))
                    {
                        errorInfo = "查找编辑框不能为空";
                    }
                    break;

                //全文替换
                case SellPointTaoboViewEntiy.ChangeTypeEnum.ReplaceAll:
                    if (string.IsNullOrEmpty(viewEntity.NewItemSellPoint.Trim()))
                    {
                        return errorInfo;
                    }
                    break;

                default:
                    break;
            }

            return errorInfo;
        }

        /// <summary>
        /// 获取预览结果
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <param name="targetViewEntityList"></param>
        /// <param name="errorInfo"></param>
        public void GetPreviewResult(SellPointTaoboViewEntiy viewEntity, 
            out IList<BatchSellPointViewEntity> targetViewEntityList, out string errorInfo)
        {
            // Outputs are reset first, so a null entity leaves the caller with a null list and an
            // empty message.
            targetViewEntityList = null;
            errorInfo = string.Empty;

            IList<Sp_item> sp_itemList = null;

            if (viewEntity == null)
            {
                return;
            }

            // The item list TrySave builds is discarded; the preview computes exactly what
            // SaveChange would write but persists nothing.
            TrySave(viewEntity, out targetViewEntityList, out errorInfo, out sp_itemList);
        }

        public void SaveChange(SellPointTaoboViewEntiy viewEntity, 
            out IList<BatchSellPointViewEntity> failedBatchItemViewEntityList)
        {
            // The failed list starts empty, so callers get an empty list, not null, even when
            // viewEntity is null.
            failedBatchItemViewEntityList = new List<BatchSellPointViewEntity>();

            string errorInfo = string.Empty;

            IList<BatchSellPointViewEntity> targetViewEntityList = null;
            IList<Sp_item> sp_itemList = null;

            if (viewEntity == null)
            {
                return;
            }

            TrySave(viewEntity, out targetViewEntityList, out errorInfo, out sp_itemList);
            // Only rows that TrySave marked Fail in its length check are reported back.
            foreach (var item in targetViewEntityList)
            {
                if (item.EditState == EditStateEnum.Fail)
                {
                    failedBatchItemViewEntityList.Add(item);
                }
            }

            // sp_itemList holds only rows that passed CheckEditValue, so failed rows are skipped
            // while the rest are still written.
            _sellPointTaobaoDao.SaveChange(sp_itemList);
        }

        private void TrySave(SellPointTaoboViewEntiy viewEntity, out IList<BatchSellPointViewEntity> targetViewEntityList,
            out string errorInfo, out IList<Sp_item> sp_itemList)
        {
            // Each source row produces exactly one target row, in the same order. errorInfo ends
            // up holding the message of the last failing row, or stays empty if none failed.
            targetViewEntityList = new List<BatchSellPointViewEntity>();

            errorInfo = string.Empty;
            sp_itemList = new List<Sp_item>();

            string editedValue = string.Empty;

            BatchSellPointViewEntity batchSellPointViewEntity = null;
            Sp_item item = null;

            string errorItemInfo = string.Empty;

            foreach (var sourceItem in viewEntity.SourceViewEntityList)
            {
                batchSellPointViewEntity = new BatchSellPointViewEntity();
                batchSellPointViewEntity.ItemId = sourceItem.ItemId;
                batchSellPointViewEntity.ItemName = sourceItem.ItemName;
                batchSellPointViewEntity.ItemSellPoint = sourceItem.ItemSellPoint;

                // The operation is applied to CurrentValue, not ItemSellPoint;
                // GetSourceViewEntityList gives both the same starting value.
                batchSellPointViewEntity.CurrentValue = sourceItem.CurrentValue;

                editedValue = GetEditedValue(viewEntity, sourceItem.CurrentValue);


                batchSellPointViewEntity.EditedValue = editedValue;
                //检测编辑的信息是否正确
                errorItemInfo = CheckEditValue(editedValue);

                if (string.IsNullOrEmpty(errorItemInfo))
                {
                    batchSellPointViewEntity.EditState = EditStateEnum.Success;
                    // The Sp_item handed to the DAO carries only Id, Name and the new SellPoint.
                    item = new Sp_item();
                    item.Id = sourceItem.ItemId;
                    item.Name = sourceItem.ItemName;
                    item.SellPoint = editedValue;
                    sp_itemList.Add(item);
                }
                else
                {
                    batchSellPointViewEntity.EditState = EditStateEnum.Fail;
                    errorInfo = errorItemInfo;
                }
                targetViewEntityList.Add(batchSellPointViewEntity);
            }


        }

        private string CheckEditValue(string editedValue)
        {
            string errorInfo = string.Empty;

            // The limit counts string characters: a 150-character result passes and a
            // 151-character result fails.
            if (editedValue.Length > 150)
            {
                errorInfo = "商品卖点不能大于150个字符";
            }

            return errorInfo;
        }


        private string GetEditedValue(SellPointTaoboViewEntiy viewEntity, string currentValue)
        {
            // An unrecognised ChangeType falls through with an empty edited value.
            string editedValue = string.Empty;
            switch (viewEntity.ChangeType)
            {
                //增加
                case SellPointTaoboViewEntiy.ChangeTypeEnum.Add:
                    // TrimStart(null) and TrimEnd(null) strip white space only from the outer
                    // edges. For example, prefix "  New " + "shirt" + suffix " sale  " gives "New
                    // shirt sale", keeping the inner spaces as separators.
                    editedValue = viewEntity.Prefix.TrimStart(null) + currentValue + viewEntity.Suffix.TrimEnd(null);
                    break;

                //查找替换
                case SellPointTaoboViewEntiy.ChangeTypeEnum.FindAndReplace:
                    // Replaces every occurrence using an ordinal, case-sensitive match, with
                    // FindText used untrimmed. For example, replacing "a" with "o" in "banana"
                    // gives "bonono".
                    editedValue = currentValue.Replace(viewEntity.FindText, viewEntity.ReplaceText);
                    break;

                //全文替换
                case SellPointTaoboViewEntiy.ChangeTypeEnum.ReplaceAll:
                    // Every row receives the same new text regardless of its current value.
                    editedValue = viewEntity.NewItemSellPoint;
                    break;

                default:
                    break;
            }

            return editedValue;
        }
    }
}
