/*
 * Turns a bulk code edit from the batch dialog into new item codes and, when variant editing is
 * on, new variant codes. GetSourceViewEntityList builds the rows to show, and CheckUserOpt checks
 * the user's input. GetPreviewResult and SaveChange both run the same TrySave pass. That pass
 * applies one of four change types to every code: add prefix or suffix, find and replace, replace
 * all, or numbered edit. Only SaveChange writes: it hands the item list and then the variant list
 * to the DAO.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    /// Builds previews and saved values for bulk edits of product codes and, optionally, variant
    /// (sales-property) codes.
    /// </summary>
    internal class CodePaipaiService : CommonBaseService, ICodePaipaiService
    {
        /// <summary>
        /// DAO used to read items and variant rows and to write both kinds of change. It is also
        /// passed to RegisterDao in the constructor.
        /// </summary>
        private ICodePaipaiDao _codePaipaiDao;

        #region 构造函数
        public CodePaipaiService(ICodePaipaiDao codePaipaiDao)
        {
            _codePaipaiDao = codePaipaiDao;
            this.RegisterDao(_codePaipaiDao);
        }
        #endregion

        #region ICodePaipaiService 成员

        /// <summary>
        /// Builds one unedited row per item the DAO returns, with the stored code as CurrentValue,
        /// an empty EditedValue and state None. A null or empty DAO result gives an empty list,
        /// never null.
        /// </summary>
        public IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList)
        {
            IList<Sp_item> list = this._codePaipaiDao.GetSpItemList(itemIdList);
            IList<BatchItemViewEntity> viewEntityList = new List<BatchItemViewEntity>();
            if (list == null || list.Count <= 0)
            {
                return viewEntityList;
            }
            BatchItemViewEntity batchItemVE = null;
            foreach (Sp_item spItem in list)
            {
                batchItemVE = new BatchItemViewEntity();
                batchItemVE.ItemId = spItem.Id;
                batchItemVE.ItemName = spItem.Name;
                batchItemVE.CurrentValue = spItem.Code;
                batchItemVE.EditedValue = string.Empty;
                batchItemVE.EditState = EditStateEnum.None;
                viewEntityList.Add(batchItemVE);
            }
            return viewEntityList;
        }

        /// <summary>
        /// Returns an empty string when the input is acceptable, otherwise a user-facing message
        /// for the first problem found. Only the Edit case returns early; the other cases set at
        /// most one message and fall through to the final return.
        /// </summary>
        public string CheckUserOpt(CodePaipaiViewEntity viewEntity)
        {
            string errMsg = string.Empty;
            // An empty selection yields no error, so callers go on with nothing to change.
            if (viewEntity == null || viewEntity.SourceViewEntityList.Count <= 0)
            {
                return errMsg;
            }
            int itemCount = 0;
            int itemCodeSuffix = 0;
            int itemCodeSuffixCount = 0;
            //现检校用户的输入
            switch(viewEntity.ChangeType)
            {
                case CodePaipaiViewEntity.CodeChangeTypeEnum.Add:
                    // Prefix and suffix that hold only spaces count as empty, matching the
                    // trimming used when the codes are built.
                    if (string.IsNullOrEmpty(viewEntity.Prefix.Trim()) && string.IsNullOrEmpty(viewEntity.Suffix.Trim()))
                    {
                        errMsg = "请输入您要增加的前缀或后缀信息";
                    }
                    break;

                case CodePaipaiViewEntity.CodeChangeTypeEnum.FindAndReplace:
                    if (string.IsNullOrEmpty(viewEntity.FindText.Trim()))
                    {
                        errMsg = "查找编辑框不能为空";
                    }
                    break;

                case CodePaipaiViewEntity.CodeChangeTypeEnum.ReplaceAll:
                    if (string.IsNullOrEmpty(viewEntity.NewCode.Trim()))
                    {
                        errMsg = "全部更换为编辑框不能为空";
                    }
                    break;

                case CodePaipaiViewEntity.CodeChangeTypeEnum.Edit:
                    if (string.IsNullOrEmpty(viewEntity.ItemCodePrefix))
                    {
                        errMsg = "请输入商家编码前缀";
                        return errMsg;
                    }
                    itemCount = viewEntity.SourceViewEntityList.Count; //已选中商品的数量
                    itemCodeSuffix = (int)viewEntity.ItemCodeSuffix;  //商家编码后缀的起始值
                    itemCodeSuffixCount = (int)viewEntity.ItemCodeSuffixCount; //商家编码后缀的位数
                    // Checks that the last number fits the digit count. Example: 95 items from
                    // start 10 end at 104; 104 / 10^2 = 1, not 0, so two digits are too few.
                    if ((itemCount + itemCodeSuffix - 1) / (int)Math.Pow(10, itemCodeSuffixCount) != 0)
                    {
                        errMsg = "输入的商家编码后缀位过小";
                        return errMsg;
                    }
                    //检查销售属性编码后缀是否合规
                    if (viewEntity.EditSellProCode)
                    {
                        // Variant numbering is checked only when variant codes are edited too.
                        // Null rows are skipped rather than failing the check.
                        foreach (BatchItemViewEntity batchItemVE in viewEntity.SourceViewEntityList)
                        {
                            if (batchItemVE == null)
                            {
                                continue;
                            }
                            // Each item has its own variant count, and numbering restarts from the
                            // start value per item, so each item is checked on its own.
                            itemCount = _codePaipaiDao.GetSpSellProCount(batchItemVE.ItemId);  //销售属性编码的数量
                            itemCodeSuffix = (int)viewEntity.SellProCodeSuffix;  //销售属性编码后缀的起始值
                            itemCodeSuffixCount = (int)viewEntity.SellProCodeSuffixCount; //销售属性编码后缀的位数
                            if ((itemCount + itemCodeSuffix - 1) / (int)Math.Pow(10, itemCodeSuffixCount) != 0)
                            {
                                errMsg = "销售属性中后缀位数需要设置更大些";
                                return errMsg;
                            }
                        }
                    }

                    break;
            }
            return errMsg;
        }

        /// <summary>
        /// Fills targetViewEntityList for display and drops the item and variant lists that TrySave
        /// also builds, so nothing is written. A null view entity leaves the output null rather
        /// than empty.
        /// </summary>
        public void GetPreviewResult(CodePaipaiViewEntity viewEntity, out IList<BatchItemViewEntity> targetViewEntityList)
        {
            targetViewEntityList = null;
            if (viewEntity == null)
            {
                return;
            }
            IList<Sp_item> sp_itemList = null;
            IList<Sp_sellProperty> sp_sellPropertyList = null;
            // Preview and save share TrySave so the saved values are exactly the previewed ones.
            TrySave(viewEntity, out targetViewEntityList, out sp_itemList, out sp_sellPropertyList);
        }

        /// <summary>
        /// Runs no validation of its own and uses the input as given. A null view entity writes
        /// nothing.
        /// </summary>
        public void SaveChange(CodePaipaiViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }
            IList<BatchItemViewEntity> targetViewEntityList = null;
            IList<Sp_item> sp_itemList = null;
            IList<Sp_sellProperty> sp_sellPropertyList = null;
            // Save recomputes everything from the source list rather than reusing a preview, so it
            // reflects current input and current variant rows.
            TrySave(viewEntity, out targetViewEntityList, out sp_itemList, out sp_sellPropertyList);
            // Item codes are written before variant codes, and each list goes to its own DAO call.
            _codePaipaiDao.SaveChange(sp_itemList);
            _codePaipaiDao.SaveSellChange(sp_sellPropertyList);
        }
        #endregion

        #region private 方法
        /// <summary>
        /// 预览&&保存前尝试性更新
        /// </summary>
        /// <param name="viewEntity">可能有非标准的输入数据</param>
        private void TrySave(CodePaipaiViewEntity viewEntity, out IList<BatchItemViewEntity> targetViewEntityList, out IList<Sp_item> sp_itemList, out IList<Sp_sellProperty> sp_sellPropertyList)
        {
            // Results hold fresh entities with only Id and Code set for items; variant rows are
            // the entities loaded from the DAO, modified in place.
            targetViewEntityList = new List<BatchItemViewEntity>();
            sp_itemList = new List<Sp_item>();
            sp_sellPropertyList = new List<Sp_sellProperty>();
            IList<Sp_sellProperty> sellTmpProList = new List<Sp_sellProperty>();
            string editValue = string.Empty;
            string itemCode = string.Empty;
            BatchItemViewEntity batchItemVE = null;
            Sp_item spItem = null;
            // index counts items across the whole selection, so Edit numbers follow list order
            // from the item start value. index2 is the per-item variant counter.
            int index = 0;  //item.Code
            int index2 = 0;  //sellPro.Code
            foreach (BatchItemViewEntity batchIVE in viewEntity.SourceViewEntityList)
            {
                batchItemVE = new BatchItemViewEntity();
                batchItemVE.ItemId = batchIVE.ItemId;
                batchItemVE.ItemName = batchIVE.ItemName;
                batchItemVE.CurrentValue = batchIVE.CurrentValue;           
                //首先处理商品的【编码】
                editValue = GetEditedValue(viewEntity, batchIVE.CurrentValue, index++, false);
                batchItemVE.EditedValue = editValue;
                // Every row built here is marked Success; no step of this pass sets Fail.
                batchItemVE.EditState = EditStateEnum.Success;
                spItem = new Sp_item();
                spItem.Id = batchIVE.ItemId;
                spItem.Code = editValue;   //更新编码
                sp_itemList.Add(spItem);
                targetViewEntityList.Add(batchItemVE);
                //处理商品的【销售属性编码】
                if(viewEntity.EditSellProCode)
                {
                    // The variant entities are read fresh for each item, changed in place below
                    // and then queued for saving.
                    sellTmpProList = _codePaipaiDao.GetSpSellProList(batchIVE.ItemId);
                    // Variant numbering starts again from its own start value for every item.
                    index2 = 0;
                    foreach (Sp_sellProperty sp_sell in sellTmpProList)
                    {
                        switch (viewEntity.ChangeType)
                        {
                            case CodePaipaiViewEntity.CodeChangeTypeEnum.Add:
                                // Uses the same trimmed prefix and suffix as the item code, so
                                // variant codes get the same affixes.
                                itemCode = viewEntity.Prefix.Trim() + sp_sell.Code + viewEntity.Suffix.Trim();
                                sp_sell.Code = itemCode;
                                break;

                            case CodePaipaiViewEntity.CodeChangeTypeEnum.FindAndReplace:
                                //有的话可以全部替换，判断代码中的编&&译是否影响替换
                                if (viewEntity.IgnoreCase)
                                {
                                    // Ignore-case replaces every match of the search text,
                                    // whatever its case.
                                    itemCode = Regex.Replace(sp_sell.Code, Regex.Escape(viewEntity.FindText), m => viewEntity.ReplaceText, RegexOptions.IgnoreCase);
                                }
                                else
                                {
                                    // Case-sensitive, ordinal replacement of every occurrence of
                                    // FindText.
                                    itemCode = sp_sell.Code.Replace(viewEntity.FindText, viewEntity.ReplaceText);
                                }
                                sp_sell.Code = itemCode;
                                break;
 
                            case CodePaipaiViewEntity.CodeChangeTypeEnum.ReplaceAll:
                                //有的话可以全部替换
                                itemCode = viewEntity.NewCode;
                                // Every variant of every selected item gets the same NewCode.
                                sp_sell.Code = itemCode;
                                break;

                            case CodePaipaiViewEntity.CodeChangeTypeEnum.Edit:
                                //从起始值开始,按计数值依次递增
                                itemCode = GetEditedValue(viewEntity, index2++, true);//每次在同一个商品内修改销售属性编码的时候,数字从sellCodeSuffix开始计数
                                // The variant code is the item's new code, the separator, then the
                                // variant number, e.g. item "A007", separator "-", number "01"
                                // gives "A007-01".
                                sp_sell.Code = editValue + viewEntity.SellProCodeSeparator + itemCode;//销售属性编码与商品编码的样式，如 'B2B00000001-#123321123#'
                                break;
                        }
                        // Every variant is queued for every change type. A ChangeType outside the
                        // four cases leaves the code as it was but still queues the row.
                        sp_sellPropertyList.Add(sp_sell);
                    }
                }
            }
        }

        /// <summary>
        /// 根据ViewEntity获取，输入的数据，来生成编码
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <param name="index"></param>
        /// <param name="bSell"></param>
        /// <returns></returns>
        private string GetEditedValue(CodePaipaiViewEntity viewEntity, int index, bool bSell)
        {
            string editValue = string.Empty;
            
            // A null view entity gives an empty code.
            if (viewEntity == null)
            {
                return editValue;
            }
            // bSell picks the variant settings instead of the item ones; variant numbers get no
            // prefix.
            decimal itemCodeSuffix = bSell ?  viewEntity.SellProCodeSuffix : viewEntity.ItemCodeSuffix;  //商家编码后缀的起始值
            decimal itemCodeSuffixCount = bSell ? viewEntity.SellProCodeSuffixCount : viewEntity.ItemCodeSuffixCount; //商家编码后缀的位数
            editValue = bSell ?  string.Empty : viewEntity.ItemCodePrefix;
            // The digit count picks a zero-padding format of up to nine digits. Example: start 5,
            // index 2, 3 digits formats 7 as "007".
            editValue += (itemCodeSuffix + index).ToString("000000000".Substring(0, (int)itemCodeSuffixCount));
            // Example for an item: prefix "A", start 1, index 6 and 3 digits give 1 + 6 = 7,
            // formatted "007", so the result is "A007".
            return editValue;
        }

        /// <summary>
        /// 读取用户输入的数据，生成当前商品新的编码
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <param name="currentValue"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private string GetEditedValue(CodePaipaiViewEntity viewEntity, string currentValue, int index, bool bSell)
        {
            string editValue = string.Empty;
            // A ChangeType outside the four cases matches nothing and gives an empty code.
            switch (viewEntity.ChangeType)
            {
                case CodePaipaiViewEntity.CodeChangeTypeEnum.Add:
                    editValue = viewEntity.Prefix.Trim() + currentValue + viewEntity.Suffix.Trim();
                    break;

                case CodePaipaiViewEntity.CodeChangeTypeEnum.FindAndReplace:
                    //有的话可以全部替换，判断代码中的编&&译是否影响替换
                    if (viewEntity.IgnoreCase)
                    {
                        // Regex.Escape makes the search text match literally. Supplying the
                        // replacement through a match evaluator inserts ReplaceText as it is, so
                        // characters such as $ in it are not read as substitution patterns.
                        editValue = Regex.Replace(currentValue, Regex.Escape(viewEntity.FindText), m => viewEntity.ReplaceText, RegexOptions.IgnoreCase);
                    }
                    else
                    {
                        // String.Replace throws on an empty search string, so this path relies on
                        // FindText being non-empty, which CheckUserOpt requires.
                        editValue = currentValue.Replace(viewEntity.FindText, viewEntity.ReplaceText);
                    }
                    break;

                case CodePaipaiViewEntity.CodeChangeTypeEnum.ReplaceAll:
                    //有的话可以全部替换
                    editValue = viewEntity.NewCode;
                    break;

                case CodePaipaiViewEntity.CodeChangeTypeEnum.Edit:
                    //从起始值开始,按计数值依次递增
                    editValue = GetEditedValue(viewEntity, index, bSell);
                    break;
            }
            return editValue;
        }
        #endregion
    }
}
