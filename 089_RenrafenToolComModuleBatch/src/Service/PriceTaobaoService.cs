/*
 * Computes and saves new prices for Taobao items in batch. GetSourceViewEntityList turns stored
 * items into rows that show the current price, and CheckUserOpt validates the user's choice of a
 * fixed new price or a formula. TrySave applies GetEditedValue to each row and range-checks the
 * result; both the preview and the save use it. SaveChange then recomputes the price of every sell
 * property of the successful items with the same formula, and persists items and sell properties
 * in one dao call.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using System.Text.RegularExpressions;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    /// Service实现-批量修改淘宝商品价格
    /// </summary>
    internal class PriceTaobaoService : CommonBaseService, IPriceTaobaoService
    {
        /// <summary>
        /// Reads items and sell properties and performs the final save. It is registered with the
        /// base service in the constructor.
        /// </summary>
        private IPriceTaobaoDao _priceTaobaoDao;
        public PriceTaobaoService(IPriceTaobaoDao priceTaobaoDao)
        {
            _priceTaobaoDao = priceTaobaoDao;
            RegisterDao(_priceTaobaoDao);
        }

        /// <summary>
        /// 取得批量修改之前商品价格列表
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        public IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList)
        {
            // Each row starts with the stored price as a string, no edited value and state None.
            // The method returns an empty list, never null, when the dao finds nothing.
            IList<Sp_item> list = _priceTaobaoDao.GetSpItemList(itemIdList);
            IList<BatchItemViewEntity> resultList = new List<BatchItemViewEntity>();
            if (list == null || list.Count <= 0)
            {
                return resultList;
            }
            BatchItemViewEntity batchItemView = null;
            foreach (Sp_item spItem in list)
            {
                batchItemView = new BatchItemViewEntity();
                batchItemView.ItemId = spItem.Id;
                batchItemView.ItemName = spItem.Name;
                batchItemView.CurrentValue = DataConvert.ToString(spItem.Price);
                batchItemView.EditedValue = string.Empty;
                batchItemView.EditState = EditStateEnum.None;
                resultList.Add(batchItemView);
            }
            return resultList;
        }

        /// <summary>
        /// 对用户输入的合法性进行判断
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <returns></returns>
        public string CheckUserOpt(PriceTaobaoViewEntity viewEntity)
        {
            string strError = string.Empty;
            // ChangeType None, and any value not listed here, returns an empty string, which
            // callers treat as no error.
            switch (viewEntity.ChangeType)
            {
                case PriceTaobaoViewEntity.ChangeTypeEnum.NewPrice:
                    if (string.IsNullOrEmpty(viewEntity.NewPrice.Trim()))
                    {
                        strError = "输入价格错误，价格必须是0.01至100,000,000.00元";
                        return strError;
                    }
                    if (!IsPrice(viewEntity.NewPrice))
                    {
                        strError = "输入价格错误，价格必须是0.01至100,000,000.00元";
                    }
                    break;
                case PriceTaobaoViewEntity.ChangeTypeEnum.Formula:
                    switch (viewEntity.OperationType)
                    {
                        case PriceTaobaoViewEntity.OperationTypeEnum.None:
                            strError = "请选择公式运算符";
                            break;
                        case PriceTaobaoViewEntity.OperationTypeEnum.Plus:
                            if (!IsPrice(viewEntity.OperationNum.Trim()))
                            {
                                strError = "输入价格错误，价格必须是0.01至100,000,000.00元";
                            }
                            break;
                        case PriceTaobaoViewEntity.OperationTypeEnum.Minus:
                            if (!IsPrice(viewEntity.OperationNum.Trim()))
                            {
                                strError = "输入价格错误，价格必须是0.01至100,000,000.00元";
                            }
                            break;
                        case PriceTaobaoViewEntity.OperationTypeEnum.Multiple:
                            if (!IsPrice(viewEntity.OperationNum.Trim()))
                            {
                                strError = "输入价格错误，价格必须是0.01至100,000,000.00元";
                            }
                            // The price check runs first, and this later assignment replaces its
                            // message. An untrimmed "0" therefore reports "输入公式有误".
                            if (viewEntity.OperationNum.Equals("0"))
                            {
                                strError = "输入公式有误";
                            }
                            break;
                        case PriceTaobaoViewEntity.OperationTypeEnum.Division:
                            if (!IsPrice(viewEntity.OperationNum.Trim()))
                            {
                                strError = "输入价格错误，价格必须是0.01至100,000,000.00元";
                            }
                            // Division compares the trimmed text with "0", whereas Multiple
                            // compares it untrimmed.
                            if (viewEntity.OperationNum.Trim().Equals("0"))
                            {
                                strError = "输入公式有误";
                            }
                            break;
                        default:
                            strError = "请选择公式运算符";
                            break;
                    }
                    break;
            }
            return strError;
        }

        /// <summary>
        /// 判断字符串是否是价格--2/ 1 / 0.01/1.123/1
        /// </summary>
        /// <param name="newPrice"></param>
        /// <returns></returns>
        private bool IsPrice(string newPrice)
        {
            // Checks run in order: pattern, price format, range, then fullwidth characters. "1.5"
            // passes all four checks. "1.123" fails the format because it has three decimals.
            // "0.00" passes the format but fails the range.
            bool isPrice = true;
            if (!IsNum(newPrice.Trim()))
            {
                return false;
            }
            if (!IsFloat(newPrice.Trim()))
            {
                return false;
            }
            if (DataConvert.ToDouble(newPrice.Trim()) < 0.01 || DataConvert.ToDouble(newPrice.Trim()) >= 100000000)
            {
                return false;
            }
            if (!IsDBC(newPrice.Trim()))
            {
                return false;
            }
            return isPrice;
        }

        /// <summary>
        /// 判断字符串中是否含有全角字符
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool IsDBC(string value)
        {
            bool isDBC = true;
            char[] ch = value.ToCharArray();

            foreach (char cha in ch)
            {
                // Rejects characters strictly between U+FF00 and U+FF5F, the fullwidth forms
                // block, such as fullwidth digits and the fullwidth period.
                if (cha > '\xFF00' && cha < '\xFF5F')
                {
                    isDBC = false;
                    break;
                }
            }
            return isDBC;
        }

        /// <summary>
        /// 判断字符串是否是正确的价格格式
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool IsFloat(string value)
        {
            // Accepts either an integer whose first digit is 1 to 9, or a number whose integer
            // part is 0 or has no leading zero, followed by one or two decimals. "10", "0.5" and
            // "12.34" pass; "0", "05", ".5" and "1.123" fail.
            string str = @"^(((0|[1-9]\d{0,})\.\d{1,2})|([1-9]*[1-9][0-9]*))$";
            return Regex.IsMatch(value, str);
        }

        /// <summary>
        /// 判断字符串是否是数字--0.5 / -1 / 0.123 /123/abc/1.2.5
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool IsNum(string value)
        {
            // Matches an optional minus sign, ASCII digits and at most one point. The empty string
            // also matches, while "1.2.5" and "abc" do not.
            string str = "^\\-?[0-9]*\\.?[0-9]*$";
            return Regex.IsMatch(value, str);
        }

        /// <summary>
        /// 保存批量修改淘宝商品价格
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <param name="failedBatchItemViewEntityList"></param>
        public void SaveChange(PriceTaobaoViewEntity viewEntity, out IList<BatchItemViewEntity> failedBatchItemViewEntityList)
        {
            // Rows that TrySave marked Fail are returned to the caller. The ids of all other rows
            // select which sell properties get repriced.
            failedBatchItemViewEntityList = new List<BatchItemViewEntity>();
            string strInfo = string.Empty;
            IList<BatchItemViewEntity> targetViewEntityList = null;
            IList<Sp_item> sp_itemList = null;
            TrySave(viewEntity, out targetViewEntityList, out strInfo, out sp_itemList);
            IList<int> successList = new List<int>();
            foreach (BatchItemViewEntity itemView in targetViewEntityList)
            {
                if (itemView.EditState == EditStateEnum.Fail)
                {
                    failedBatchItemViewEntityList.Add(itemView);
                }
                else
                {
                    successList.Add(itemView.ItemId);
                }
            }

            string newPrice;
            // Each sell property gets the same formula applied to its own price. If the result
            // fails the range check, its price stays unchanged, but it is still passed to the
            // save. Example: price 20 with Minus 25 gives -5, so it stays 20.
            IList<Sp_sellProperty> sp_sellPropertyList = _priceTaobaoDao.GetSellPropertyList(successList);
            if (sp_sellPropertyList != null && sp_sellPropertyList.Count > 0)
            {
                foreach (Sp_sellProperty sp_sellProperty in sp_sellPropertyList)
                {
                    newPrice = GetEditedValue(viewEntity, DataConvert.ToString(sp_sellProperty.Price));
                    if (string.IsNullOrEmpty(CheckEditValue(newPrice)))
                    {
                        sp_sellProperty.Price = DataConvert.ToDecimal(newPrice);
                    }
                }
            }
            // sp_itemList holds only the items that passed the check, and each carries just Id and
            // the new Price.
            _priceTaobaoDao.SaveChange(sp_itemList, sp_sellPropertyList);
        }

        /// <summary>
        /// 取得预览示例结果
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <param name="targetViewEntityList"></param>
        /// <param name="errorInfo"></param>
        public void GetPreviewResult(PriceTaobaoViewEntity viewEntity, out IList<BatchItemViewEntity> targetViewEntityList, out string errorInfo)
        {
            // When viewEntity is null, the preview list stays null, whereas TrySave itself would
            // return an empty list.
            targetViewEntityList = null;
            errorInfo = string.Empty;
            IList<Sp_item> list = null;
            if (viewEntity == null)
            {
                return;
            }
            TrySave(viewEntity, out targetViewEntityList, out errorInfo, out list);
        }

        /// <summary>
        /// 计算价格修改结果
        /// </summary>
        /// <param name="viewEntity">1、viewEntity.SourceViewEntityList中包含有商品id、原价格（不能为null）
        /// 2、其它属性为修改值</param>
        /// <param name="targetViewEntityList">返回商品结果列表</param>
        /// <param name="errorInfo">错误信息</param>
        /// <param name="sp_itemList">申明保存对象列表</param>
        private void TrySave(PriceTaobaoViewEntity viewEntity, out IList<BatchItemViewEntity> targetViewEntityList, out string errorInfo, out IList<Sp_item> sp_itemList)
        {
            targetViewEntityList = new List<BatchItemViewEntity>();
            errorInfo = string.Empty;
            sp_itemList = new List<Sp_item>();
            string newColorOrSize = string.Empty;
            BatchItemViewEntity batchItemViewEntity = null;
            Sp_item sp_item = null;
            string strInfo = string.Empty;
            // Returning early still leaves all output lists empty and never null, which SaveChange
            // relies on when it iterates targetViewEntityList.
            if (viewEntity == null || viewEntity.SourceViewEntityList == null || viewEntity.SourceViewEntityList.Count <= 0)
            {
                return;
            }
            foreach (BatchItemViewEntity sourceViewEntity in viewEntity.SourceViewEntityList)
            {
                batchItemViewEntity = new BatchItemViewEntity();
                batchItemViewEntity.ItemId = sourceViewEntity.ItemId;
                batchItemViewEntity.CurrentValue = sourceViewEntity.CurrentValue;
                // Every row is computed from its own CurrentValue, so formula edits are relative
                // per item.
                newColorOrSize = GetEditedValue(viewEntity, batchItemViewEntity.CurrentValue);
                batchItemViewEntity.EditedValue = newColorOrSize;
                strInfo = CheckEditValue(newColorOrSize);
                // On success, an Sp_item carrying only Id and the new Price is queued for saving.
                // A failed row keeps its name, is marked Fail and is not saved. errorInfo ends up
                // holding the last failure's message.
                if (string.IsNullOrEmpty(strInfo))
                {
                    batchItemViewEntity.EditState = EditStateEnum.Success;
                    sp_item = new Sp_item();
                    sp_item.Id = sourceViewEntity.ItemId;
                    sp_item.Price = DataConvert.ToDecimal(newColorOrSize);
                    sp_itemList.Add(sp_item);
                }
                else
                {
                    batchItemViewEntity.ItemId = sourceViewEntity.ItemId;
                    batchItemViewEntity.ItemName = sourceViewEntity.ItemName;
                    batchItemViewEntity.EditState = EditStateEnum.Fail;
                    errorInfo = strInfo;
                }
                targetViewEntityList.Add(batchItemViewEntity);
            }
        }

        private string CheckEditValue(string editedValue)
        {
            string errorInfo = string.Empty;
            // Uses the same range as IsPrice: 0.01 inclusive up to 100,000,000 exclusive.
            if (string.IsNullOrEmpty(editedValue))
            {
                errorInfo = "价格不能为空";
            }
            else
            {
                if (DataConvert.ToDouble(editedValue) < 0.01 || DataConvert.ToDouble(editedValue) >= 100000000)
                {
                    errorInfo = "输入价格错误，价格必须是0.01至100,000,000.00元";
                }
            }
            return errorInfo;
        }

        /// <summary>
        /// 计算出新的价格
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <param name="currentValue">当前价格</param>
        /// <returns></returns>
        private string GetEditedValue(PriceTaobaoViewEntity viewEntity, string currentValue)
        {
            string newValue = string.Empty;
            switch (viewEntity.ChangeType)
            {
                case PriceTaobaoViewEntity.ChangeTypeEnum.None:
                    newValue = string.Empty;
                    break;
                case PriceTaobaoViewEntity.ChangeTypeEnum.NewPrice:
                    newValue = viewEntity.NewPrice;
                    break;
                case PriceTaobaoViewEntity.ChangeTypeEnum.Formula:
                    switch (viewEntity.OperationType)
                    {
                        case PriceTaobaoViewEntity.OperationTypeEnum.None:
                            newValue = string.Empty;
                            break;
                        case PriceTaobaoViewEntity.OperationTypeEnum.Plus:
                            // Formula example: current "19.99" with Multiple "0.9" gives 17.991
                            // before rounding.
                            newValue = DataConvert.ToString(DataConvert.ToDouble(currentValue.Trim()) + DataConvert.ToDouble(viewEntity.OperationNum.Trim()));
                            break;
                        case PriceTaobaoViewEntity.OperationTypeEnum.Minus:
                            newValue = DataConvert.ToString(DataConvert.ToDouble(currentValue.Trim()) - DataConvert.ToDouble(viewEntity.OperationNum.Trim()));
                            break;
                        case PriceTaobaoViewEntity.OperationTypeEnum.Multiple:
                            newValue = DataConvert.ToString(DataConvert.ToDouble(currentValue.Trim()) * DataConvert.ToDouble(viewEntity.OperationNum.Trim()));
                            break;
                        case PriceTaobaoViewEntity.OperationTypeEnum.Division:
                            newValue = DataConvert.ToString(DataConvert.ToDouble(currentValue.Trim()) / DataConvert.ToDouble(viewEntity.OperationNum.Trim()));
                            break;
                    }
                    break;
            }
            // The RoundType enum's integer value is the number of decimal places. Math.Round on a
            // decimal rounds midpoints to even, so at 2 places 17.991 becomes 17.99 and 2.345
            // becomes 2.34.
            decimal newPrice = DataConvert.ToDecimal(newValue);
            newPrice = Math.Round(newPrice, (int)viewEntity.RoundType);
            newValue = DataConvert.ToString(newPrice);
            return newValue;
        }
    }
}
