/*
 * Turns a list of item ids into editable name rows, works out the new names for a bulk rename, and
 * writes the names that pass a byte-length check back through the DAO. GetSourceViewEntityList
 * loads the starting rows, and CheckUserOpt checks the user's chosen inputs before anything else
 * runs. GetPreviewResult and SaveChange then both go through TrySave, which applies GetEditedValue
 * and CheckEditValue to each source row. Preview only returns the computed rows. SaveChange also
 * collects the failed rows and hands the passing items to the DAO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    /// 商品名称批量修改逻辑处理
    /// </summary>
    class NamePaipaiService : CommonBaseService, INamePaipaiService
    {
        /// <summary>
        /// Serves both reads and writes, and the constructor also passes the same instance to the
        /// base class through RegisterDao.
        /// </summary>
        private INamePaipaiDao _namePaipaiDao;

        public NamePaipaiService(INamePaipaiDao namePaipaiDao)
        {
            _namePaipaiDao = namePaipaiDao;
            this.RegisterDao(_namePaipaiDao);
        }

        /// <summary>
        /// 获取商品名称列表
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        public IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList)
        {
            // Builds one row per loaded item, with CurrentValue set to the stored name,
            // EditedValue empty and state None, so the rows can be sent back later as
            // SourceViewEntityList. A null or empty DAO result gives an empty list, never null.
            IList<Sp_item> sp_itemList = _namePaipaiDao.GetSpItemList(itemIdList);
            IList<BatchItemViewEntity> batchItemViewEntityList = new List<BatchItemViewEntity>();
            if (sp_itemList == null || sp_itemList.Count <= 0)
            {
                return batchItemViewEntityList;
            }
            BatchItemViewEntity batchItemViewEntity = null;
            foreach(Sp_item sp_item in sp_itemList)
            {
                batchItemViewEntity = new BatchItemViewEntity();
                batchItemViewEntity.ItemId = sp_item.Id;
                batchItemViewEntity.ItemName = sp_item.Name;
                batchItemViewEntity.CurrentValue = sp_item.Name;
                batchItemViewEntity.EditedValue = string.Empty;
                batchItemViewEntity.EditState = EditStateEnum.None;
                batchItemViewEntityList.Add(batchItemViewEntity);
            }

            return batchItemViewEntityList;
        }

        /// <summary>
        /// 保存之前，校验用户选择的操作，如果成功，返回空字符串
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <returns></returns>
        public string CheckUserOpt(NameViewEntity viewEntity)
        {
            // Only the field used by the chosen change type is checked, and Trim makes
            // whitespace-only input count as empty. A null entity or any other change type passes
            // with an empty string.
            string result = string.Empty;
            if (viewEntity == null)
            {
                return result;
            }
            switch (viewEntity.ChangeType)
            {
                case NameViewEntity.ChangeTypeEnum.Add:
                    // Add passes when either the prefix or the suffix has non-space text; both do
                    // not need to be filled.
                    if (string.IsNullOrEmpty(viewEntity.Prefix.Trim()) && string.IsNullOrEmpty(viewEntity.Suffix.Trim()))
                    {
                        result = "请输入您要增加的前缀或后缀信息";
                    }
                    break;
                case NameViewEntity.ChangeTypeEnum.FindAndReplace:
                    if (string.IsNullOrEmpty(viewEntity.FindText.Trim()))
                    {
                        result = "查找编辑框不能为空";
                    }
                    break;
                case NameViewEntity.ChangeTypeEnum.ReplaceAll:
                    if (string.IsNullOrEmpty(viewEntity.NewItemName.Trim()))
                    {
                        result = "全部更换为编辑框不能为空";
                    }
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// 获取预览结果
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <param name="targetViewEntityList"></param>
        /// <param name="errorInfo"></param>
        public void GetPreviewResult(NameViewEntity viewEntity, out IList<BatchItemViewEntity> targetViewEntityList, out string errorInfo)
        {
            // Stays null only when viewEntity is null. Otherwise TrySave fills it, and its item
            // list is thrown away, so a preview never writes anything.
            targetViewEntityList = null;
            errorInfo = string.Empty;

            IList<Sp_item> sp_itemList = null;
            if (viewEntity == null)
            {
                return;
            }
            this.TrySave(viewEntity, out targetViewEntityList, out errorInfo, out sp_itemList);
        }

        /// <summary>
        /// 保存修改
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <param name="failedBatchItemViewEntityList"></param>
        public void SaveChange(NameViewEntity viewEntity, out IList<BatchItemViewEntity> failedBatchItemViewEntityList)
        {
            failedBatchItemViewEntityList = new List<BatchItemViewEntity>();
            string errorInfo = string.Empty;
            IList<BatchItemViewEntity> batchItemViewEntityList = null;
            IList<Sp_item> sp_itemList = null;

            if (viewEntity == null)
            {
                return;
            }

            // TrySave always assigns a new list here, so with no source rows the loop runs zero
            // times and an empty list is saved.
            this.TrySave(viewEntity, out batchItemViewEntityList, out errorInfo, out sp_itemList);
            foreach (BatchItemViewEntity batchItemViewEntity in batchItemViewEntityList)
            {
                if (batchItemViewEntity.EditState == EditStateEnum.Fail)
                {
                    failedBatchItemViewEntityList.Add(batchItemViewEntity);
                }
            }

            // Only rows that passed CheckEditValue are in sp_itemList, so valid rows are saved
            // even when other rows failed. Failures are reported only through the out list.
            _namePaipaiDao.SaveChange(sp_itemList);
        }

        /// <summary>
        /// Copies each source row into a new result row, computes its edited name and validates it.
        /// Passing rows become Success and add an Sp_item carrying the new name. Failing rows
        /// become Fail and add nothing to the save list.
        /// </summary>
        private void TrySave(NameViewEntity viewEntity, out IList<BatchItemViewEntity> targetViewEntityList, out string errorInfo, out IList<Sp_item> sp_itemList)
        {
            //解析修改
            targetViewEntityList = new List<BatchItemViewEntity>();
            errorInfo = string.Empty;
            sp_itemList = new List<Sp_item>();
            string editedValue = string.Empty;
            BatchItemViewEntity batchItemViewEntity = null;
            Sp_item sp_item = null;
            string checkRet = string.Empty;

            if (viewEntity == null)
            {
                return;
            }

            if (viewEntity.SourceViewEntityList == null || viewEntity.SourceViewEntityList.Count <= 0)
            {
                return;
            }
            
            foreach (BatchItemViewEntity batchItemViewEntitySource in viewEntity.SourceViewEntityList)
            {
                batchItemViewEntity = new BatchItemViewEntity();
                batchItemViewEntity.ItemId = batchItemViewEntitySource.ItemId;
                batchItemViewEntity.ItemName = batchItemViewEntitySource.ItemName;
                batchItemViewEntity.CurrentValue = batchItemViewEntitySource.CurrentValue;
                // The edit is applied to CurrentValue, not ItemName.
                editedValue = this.GetEditedValue(viewEntity, batchItemViewEntitySource.CurrentValue);
                batchItemViewEntity.EditedValue = editedValue;
                checkRet = this.CheckEditValue(editedValue);
                //校验新标题的合法性
                if (string.IsNullOrEmpty(checkRet))
                {
                    batchItemViewEntity.EditState = EditStateEnum.Success;
                    sp_item = new Sp_item();
                    sp_item.Id = batchItemViewEntitySource.ItemId;
                    // The stored name is the untrimmed edited value, even though the length check
                    // measured the trimmed text.
                    sp_item.Name = editedValue;
                    sp_itemList.Add(sp_item);
                }
                else
                {
                    batchItemViewEntity.EditState = EditStateEnum.Fail;
                    // This is overwritten on each failure, so it ends up holding the message for
                    // the last failing row only.
                    errorInfo = checkRet;
                }

                targetViewEntityList.Add(batchItemViewEntity);
            }
        }

        /// <summary>
        /// 校验编辑后的值，失败则返回错误信息，否则返回空字符串
        /// </summary>
        /// <param name="editedValue"></param>
        /// <returns></returns>
        private string CheckEditValue(string editedValue)
        {
            // Counts bytes of the trimmed value with Encoding.Default and accepts 3 to 60
            // inclusive. For example, "ab" is 2 bytes in any ASCII-compatible encoding and is
            // rejected as too short. An empty value gets the same too-short message.
            string errorInfo = string.Empty;
            if (string.IsNullOrEmpty(editedValue))
            {
                errorInfo = "商品名称不能小于3个字节，一个汉字为两个字节";
            }
            else if (Encoding.Default.GetByteCount(editedValue.Trim()) > 60)
            {
                errorInfo = "商品名称不能大于60个字节，一个汉字为两个字节";
            }
            else if (Encoding.Default.GetByteCount(editedValue.Trim()) < 3)
            {
                errorInfo = "商品名称不能小于3个字节，一个汉字为两个字节";
            }

            return errorInfo;
        }

        /// <summary>
        /// 获取编辑后的值，根据用户的选择，返回不同的值
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <param name="currentValue"></param>
        /// <returns></returns>
        private string GetEditedValue(NameViewEntity viewEntity, string currentValue)
        {
            string editedValue = string.Empty;
            switch (viewEntity.ChangeType)
            {
                case NameViewEntity.ChangeTypeEnum.Add:
                    // Only the outer edges are trimmed, so the spaces between the parts stay. For
                    // example, prefix "  New " with "Cup" and suffix " X  " gives "New Cup X".
                    editedValue = viewEntity.Prefix.TrimStart() + currentValue + viewEntity.Suffix.TrimEnd();
                    break;
                case NameViewEntity.ChangeTypeEnum.FindAndReplace:
                    // string.Replace swaps every case-sensitive occurrence. For example, finding
                    // "Red" and replacing it with "Blue" turns "Red Cup Red" into "Blue Cup Blue".
                    editedValue = currentValue.Replace(viewEntity.FindText, viewEntity.ReplaceText);
                    break;
                case NameViewEntity.ChangeTypeEnum.ReplaceAll:
                    editedValue = viewEntity.NewItemName;
                    break;
                default:
                    // An unknown change type leaves the value empty, which CheckEditValue then
                    // marks as a failure.
                    break;
            }

            return editedValue;
        }
    }
}
