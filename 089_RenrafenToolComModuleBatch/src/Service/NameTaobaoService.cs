/*
 * Turns a batch of Taobao item names into edited names and writes the accepted ones back through
 * INameTaobaoDao. GetSourceViewEntityList loads the rows, CheckUserOpt validates the user's
 * options, and GetPreviewResult and SaveChange both run the rows through TrySave. TrySave applies
 * GetEditedValue to each row and sorts the results with CheckEditValue. GetEditedValue picks the
 * edit by ChangeType and may then cut the result to a byte budget using the CutByteString
 * overloads. Rows that fail validation are returned so they can be corrected and written later
 * with the list-taking SaveChange.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    /// 修改淘宝商品名称
    /// </summary>
    class NameTaobaoService : CommonBaseService, INameTaobaoService
    {
        private INameTaobaoDao _nameTaobaoDao;

        public NameTaobaoService(INameTaobaoDao nameTaobaoDao)
        {
            _nameTaobaoDao = nameTaobaoDao;
            RegisterDao(_nameTaobaoDao);
        }
        /// <summary>
        /// 获取显示源的物理对象
        /// </summary>
        public IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList)
        {
            // Returns an empty list when the dao yields null or no rows. ItemName and CurrentValue
            // both start as the stored name, and CurrentValue is what GetEditedValue later
            // transforms.
            IList<Sp_item> spItemList = _nameTaobaoDao.GetSpItemList(itemIdList);

            IList<BatchItemViewEntity> batchItemViewEntityList = new List<BatchItemViewEntity>();

            if (spItemList == null || spItemList.Count <= 0) 
            {
                return batchItemViewEntityList;
            }

            BatchItemViewEntity batchItemViewEntity = null;
            foreach (Sp_item spItem in spItemList)
            {
                batchItemViewEntity = new BatchItemViewEntity();
                batchItemViewEntity.ItemId = spItem.Id;
                batchItemViewEntity.ItemName = spItem.Name;
                batchItemViewEntity.CurrentValue = spItem.Name;
                batchItemViewEntity.EditedValue = string.Empty;
                batchItemViewEntity.EditState = EditStateEnum.None;

                batchItemViewEntityList.Add(batchItemViewEntity);
            }

            return batchItemViewEntityList;
        }
        /// <summary>
        /// 检查用户输入
        /// </summary>
        public string CheckUserOpt(NameTaobaoViewEntity viewEntity)
        {
            // An empty string means the options are acceptable. A null entity, or a ChangeType not
            // handled below, also yields an empty string.
            string result = string.Empty;
          
            if (viewEntity == null) 
            {
                return result;
            }

            switch (viewEntity.ChangeType)
            {
                case NameTaobaoViewEntity.ChangeTypeEnum.Add:
                    if (string.IsNullOrEmpty(viewEntity.Prefix.Trim()) && string.IsNullOrEmpty(viewEntity.Suffix.Trim()))
                    {
                        result = "请输入您要增加的前缀或后缀信息";
                    }  
                    break;
                case NameTaobaoViewEntity.ChangeTypeEnum.FindAndReplace:
                    if (string.IsNullOrEmpty(viewEntity.FindText.Trim()))
                    {
                        result = "查找编辑框不能为空";
                    }
                    break;
                case NameTaobaoViewEntity.ChangeTypeEnum.ReplaceAll:
                    if(string.IsNullOrEmpty(viewEntity.NewItemName.Trim()))
                    {
                        result = "全部更换为编辑框不能为空";
                    }
                    break;
                case NameTaobaoViewEntity.ChangeTypeEnum.ClearChar:
                    // ClearChar needs at least one removal option. SubLength is only checked when
                    // Title is chosen, since GetClaerEditedValue ignores it otherwise.
                    if (viewEntity.Title || viewEntity.AllChar || viewEntity.AllNum || viewEntity.AllWhite)
                    {
                        if (viewEntity.Title && viewEntity.SubLength <= 0)
                        {
                            result = "截取长度要大于0";
                        }
                    }
                    else 
                    {
                        result = "至少要选择一项去除方式";
                    }
                    break;
            }

            return result;
        }
        /// <summary>
        /// 获取预览结果
        /// </summary>
        public void GetPreviewResult(NameTaobaoViewEntity viewEntity, out IList<BatchItemViewEntity> targetViewEntityList, out string errorInfo)
        {
            targetViewEntityList = null;
            errorInfo = string.Empty;

            IList<Sp_item> sp_itemList = null;

            if (viewEntity == null) 
            {
                return;
            }

            // Runs the same pipeline as SaveChange but discards sp_itemList, so a preview writes
            // nothing. For a null entity, targetViewEntityList stays null.
            TrySave(viewEntity, out targetViewEntityList, out errorInfo, out sp_itemList);
        }
        /// <summary>
        /// 保存修改结果
        /// </summary>
        public void SaveChange(NameTaobaoViewEntity viewEntity, out IList<BatchItemViewEntity> failedBatchItemViewEntityList)
        {
            failedBatchItemViewEntityList = new List<BatchItemViewEntity>();

            string errorInfo = string.Empty;

            IList<BatchItemViewEntity> targetViewEntityList = null;
            IList<Sp_item> sp_itemList = null;

            if (viewEntity == null)
            {
                return;
            }

            TrySave(viewEntity, out targetViewEntityList, out errorInfo, out sp_itemList);

            #region
            // TrySave always assigns a list, so this loop never sees null once viewEntity is
            // non-null.
            foreach (BatchItemViewEntity batchItemViewEntity in targetViewEntityList)
            {
                if (batchItemViewEntity.EditState == EditStateEnum.Fail)
                {
                    failedBatchItemViewEntityList.Add(batchItemViewEntity);
                }
            }
            #endregion
            // sp_itemList holds only the rows that passed CheckEditValue, so failed rows are not
            // written here. They go back to the caller in failedBatchItemViewEntityList.
            _nameTaobaoDao.SaveChange(sp_itemList);
        }     
        /// <summary>
        /// 保存修改结果给批量修复窗体调用
        /// </summary>
        public void SaveChange(IList<BatchItemViewEntity> failedBatchItemViewEntityList) 
        {
            IList<Sp_item> sp_itemList = null;
            Sp_item sp_item = null;

            if (failedBatchItemViewEntityList == null) 
            {
                return;
            }

            sp_itemList = new List<Sp_item>();

            // Each row's EditedValue is written as the new name as given; CheckEditValue is not
            // run on this path.
            foreach (BatchItemViewEntity batchItemViewEntity in failedBatchItemViewEntityList)
            {
                sp_item = new Sp_item();
                sp_item.Id = batchItemViewEntity.ItemId;
                sp_item.Name = batchItemViewEntity.EditedValue;

                sp_itemList.Add(sp_item);
            }

            // Skips the dao call when the input list was empty.
            if (sp_itemList != null && sp_itemList.Count > 0)
            {
                _nameTaobaoDao.SaveChange(sp_itemList);
            }  
        }

        #region 私有方法部分

        /// <summary>
        /// Builds one target row per source row and an Sp_item for each success without touching
        /// the dao. errorInfo ends up holding the message of the last failed row, or stays empty
        /// when every row passed.
        /// </summary>
        private void TrySave(NameTaobaoViewEntity viewEntity, out IList<BatchItemViewEntity> targetViewEntityList, out string errorInfo, out IList<Sp_item> sp_itemList)
        {
            targetViewEntityList = new List<BatchItemViewEntity>();
            errorInfo = string.Empty;
            sp_itemList = new List<Sp_item>();

            string editedValue = string.Empty;
            BatchItemViewEntity targetViewEntity = null;
            Sp_item sp_item = null;
            string result = string.Empty;
            foreach (BatchItemViewEntity sourceViewEntity in viewEntity.SourceViewEntityList)
            {
                targetViewEntity = new BatchItemViewEntity();
                //源物理对象
                targetViewEntity.ItemId = sourceViewEntity.ItemId;
                targetViewEntity.ItemName = sourceViewEntity.ItemName;
                targetViewEntity.CurrentValue = sourceViewEntity.CurrentValue;
                //获取编辑框的值
                editedValue = GetEditedValue(viewEntity, sourceViewEntity.CurrentValue);
                targetViewEntity.EditedValue = editedValue;
                //检查修改后的值
                result = CheckEditValue(editedValue);

                // An empty check result marks success; only successful rows reach sp_itemList.
                if (string.IsNullOrEmpty(result))
                {
                    targetViewEntity.EditState = EditStateEnum.Success;

                    sp_item = new Sp_item();
                    sp_item.Id = sourceViewEntity.ItemId;
                    sp_item.Name = editedValue;

                    sp_itemList.Add(sp_item);
                }
                else 
                {
                    targetViewEntity.EditState = EditStateEnum.Fail;
                    errorInfo = result;
                }    

                targetViewEntityList.Add(targetViewEntity);
            }
        }
        /// <summary>
        /// 检查修改后的值
        /// </summary>
        private string CheckEditValue(string editedValue)
        {
            string result = string.Empty;

            // Names must be 3 to 60 bytes after trimming, counted by Encoding.Default. An empty
            // value is caught first so the byte counts are never taken on it.
            if (string.IsNullOrEmpty(editedValue))
            {
                result = "淘宝商品名称不能小于3个字节，一个汉字为两个字节";
            }
            else if (Encoding.Default.GetByteCount(editedValue.Trim()) > 60)
            {
                result = "淘宝商品名称不能大于60个字节，一个汉字为两个字节";
            }
            else if (Encoding.Default.GetByteCount(editedValue.Trim()) < 3)
            {
                result = "淘宝商品名称不能小于3个字节，一个汉字为两个字节";
            }

            return result;
        }
        /// <summary>
        /// 获取编辑框的值
        /// </summary>
        private string GetEditedValue(NameTaobaoViewEntity viewEntity, string currentValue)
        {
            string editedValue = string.Empty;

            switch (viewEntity.ChangeType)
            {
                case NameTaobaoViewEntity.ChangeTypeEnum.Add: 
                    // TrimStart and TrimEnd with an empty array strip whitespace, so the prefix
                    // loses leading spaces and the suffix loses trailing ones.
                    editedValue = viewEntity.Prefix.TrimStart(new char[] { }) + currentValue + viewEntity.Suffix.TrimEnd(new char[] { });
                    break;
                case NameTaobaoViewEntity.ChangeTypeEnum.FindAndReplace:
                    // Depends on CheckUserOpt having rejected an empty FindText, since
                    // string.Replace throws on an empty search string.
                    editedValue = currentValue.Replace(viewEntity.FindText,viewEntity.ReplaceText);
                    break;
                case NameTaobaoViewEntity.ChangeTypeEnum.ReplaceAll:
                    editedValue = viewEntity.NewItemName;
                    break;
                case NameTaobaoViewEntity.ChangeTypeEnum.ClearChar:
                    editedValue = GetClaerEditedValue(viewEntity, currentValue);
                    break;
                // Any other ChangeType is treated like Add.
                default:
                    editedValue = viewEntity.Prefix.TrimStart(new char[] { }) + currentValue + viewEntity.Suffix.TrimEnd(new char[] { });
                    break;
            }

            // The byte cap applies after every change type. Take TitleLength 4 and "ab中文", which
            // is 6 bytes when Encoding.Default counts each Chinese character as two. Head keeps
            // the leading bytes, "ab中", and End keeps the trailing ones, "中文". Any other ClearType
            // leaves the value uncut.
            if (Encoding.Default.GetByteCount(editedValue.Trim()) > viewEntity.TitleLength)
            {
                if (viewEntity.ClearType == NameTaobaoViewEntity.ClearTypeEnum.Head)
                {
                    editedValue = CutByteString(editedValue,viewEntity.TitleLength);
                }
                if (viewEntity.ClearType == NameTaobaoViewEntity.ClearTypeEnum.End)
                { 
                    editedValue = CutByteString(editedValue,Encoding.Default.GetByteCount(editedValue) - viewEntity.TitleLength,viewEntity.TitleLength);
                }
            }

            return editedValue;
        }
        /// <summary>
        /// 截取中文字符串(从指定字节位置开始截取)
        /// </summary>
        /// <param name="str">字符串</param>
        /// <param name="startIndex">开始截取的索引</param>
        /// <param name="len">要截取的长度</param>
        public string CutByteString(string str, int startIndex, int len)
        {
            string result = string.Empty;

            if (string.IsNullOrEmpty(str))
            {
                return result;
            }

            // A character above code 255 is counted as two bytes and any other as one; the total
            // here comes from Encoding.Default.
            int byteCount = Encoding.Default.GetByteCount(str);

            int charCount = str.Length;

            // A start of zero is simply a prefix cut, so it is delegated to the two-argument
            // overload.
            if (startIndex == 0)
            {
                return CutByteString(str, len);
            }

            if (startIndex >= byteCount)
            {
                return result; 
            }

            int realStartCount = 0;
            int realStartIndex = startIndex + len;
            int realEndCout = 0;
            int startCharIndex = 0;
            int endCharIndex = 0;
            // Finds the first character to keep. A double-byte character straddling startIndex is
            // kept whole, and the end target shrinks by one byte to compensate. Example: "ab中"
            // with start 2 and len 2 reaches exactly 2 after "b", so startCharIndex is 2 and the
            // end target is 4.
            for (int i = 0; i < charCount; i++)
            {
                if (Convert.ToInt32(str.ToCharArray()[i]) > 255)
                {
                    //中文
                    realStartCount = realStartCount + 2;
                }
                else 
                {
                    realStartCount = realStartCount + 1;
                }

                if (realStartCount > startIndex)
                {
                    startCharIndex = i;
                    realStartIndex = startIndex + len - 1;
                    break;
                }

                if (realStartCount == startIndex)
                {
                    startCharIndex = i + 1;
                    break;
                }
            }

            // With "ab中", start 2 and len 2, the second scan reaches 4 at "中", giving end 3. Minus
            // the start that is length 1, so the result is "中". When start plus len runs past the
            // byte count, the rest of the string is taken.
            if (startIndex + len <= byteCount)
            {
                for (int i = 0; i < charCount; i++)
                {
                    if (Convert.ToInt32(str.ToCharArray()[i]) > 255)
                    {
                        //中文
                        realEndCout = realEndCout + 2;
                    }
                    else
                    {
                        realEndCout = realEndCout + 1;
                    }

                    if (realEndCout > realStartIndex)
                    {
                        endCharIndex = i;
                        break;
                    }

                    if (realEndCout == realStartIndex)
                    {
                        endCharIndex = i + 1;
                        break;
                    }
                }
                endCharIndex = endCharIndex - startCharIndex;
            }
            else if (startIndex + len > byteCount)
            {
                endCharIndex = charCount - startCharIndex;
            }

            if (endCharIndex >= 0)
            {
                result = str.Substring(startCharIndex, endCharIndex);
            }

            return result;
        }
        /// <summary>
        /// 截取中文字符串
        /// </summary>
        public string CutByteString(string str, int len)
        {
            string result = string.Empty;

            if (string.IsNullOrEmpty(str))
            {
                return result;
            }

            int byteCount = Encoding.Default.GetByteCount(str);

            int charCount = str.Length;

            int realCount = 0;
            int realIndex = 0;

            // Returns the longest prefix within len bytes, dropping a double-byte character that
            // would straddle the limit. Example: "ab中文" with len 3 gives "ab", and with len 4
            // gives "ab中". Strings already within len by Encoding.Default are returned unchanged.
            if (byteCount > len)
            {
                for (int i = 0; i < charCount; i++)
                {
                    if (Convert.ToInt32(str.ToCharArray()[i]) > 255)
                    {
                        //中文
                        realCount = realCount + 2;
                    }
                    else
                    {
                        realCount = realCount + 1;
                    }

                    if (realCount > len)
                    {
                        realIndex = i;
                        break;
                    }

                    if (realCount == len)
                    {
                        realIndex = i + 1;
                        break;
                    }

                }

                if (realIndex >= 0)
                {
                    result = str.Substring(0, realIndex);
                }
            }
            else 
            {
                result = str;
            }

            return result;
        }
        /// <summary>
        /// 获取去除后的编辑值
        /// </summary>
        private string GetClaerEditedValue(NameTaobaoViewEntity viewEntity, string currentValue)
        {
            string result = currentValue;
            // Each enabled removal works on the previous step's output. The letter class also
            // contains a space, so spaces are removed along with ASCII letters.
            if (viewEntity.AllChar)
            {               
                string pattern = "[a-z A-Z]";
                Regex rgx = new Regex(pattern);
                result = rgx.Replace(currentValue,string.Empty);
            }
            if (viewEntity.AllNum)
            {               
                string pattern = @"\d";
                Regex rgx = new Regex(pattern);
                result = rgx.Replace(result,string.Empty); 
            }
            if (viewEntity.AllWhite)
            {
                // The pattern can also match empty runs, but replacing those with nothing has no
                // effect, so the net result is that all whitespace is removed.
                string pattern = @"\s*";
                Regex rgx = new Regex(pattern);
                result = rgx.Replace(result,string.Empty); 
            }
            // SubLength counts characters, not bytes. Before drops the first SubLength characters
            // and After drops the last ones. For example, "abcdef" with SubLength 2 gives "cdef"
            // or "abcd", and a SubLength at least the length gives an empty string.
            if (viewEntity.Title && viewEntity.SubLength > 0)
            {
                if (viewEntity.SelectNum == NameTaobaoViewEntity.SelectNumEnum.Before)
                {
                    if (viewEntity.SubLength >= result.Length)
                    {
                        result = string.Empty; 
                    }
                    else 
                    {
                        result = result.Substring(viewEntity.SubLength);
                    }        
                }
                if (viewEntity.SelectNum == NameTaobaoViewEntity.SelectNumEnum.After)
                {
                    if (viewEntity.SubLength >= result.Length)
                    {
                        result = string.Empty;
                    }
                    else
                    {
                        result = result.Substring(0, result.Length - viewEntity.SubLength); 
                    }
                }
            }

            return result;
        }

        #endregion
    }
}
