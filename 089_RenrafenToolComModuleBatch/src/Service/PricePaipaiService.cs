/*
 * Computes and saves Paipai batch price changes. PricePaipaiViewEntity describes either a fixed
 * new price or a formula (plus, minus, multiply or divide by an operand), together with a rounding
 * setting. CheckUserOpt validates that input, and GetPreviewResult applies it to each source row
 * through TrySave. SaveChange runs the same TrySave, applies the formula to the sell-property
 * prices of the items that passed, and hands both lists to the dao. A computed price is kept only
 * if it lies within 0.01 to 1000000. GetSourceViewEntityList builds the rows that callers later
 * pass back as SourceViewEntityList.
 */
namespace Renrafen.Tool.ComModule.Batch.Service
{
  using System;
  using System.Collections.Generic;
  using System.Text.RegularExpressions;
  using Renrafen.CommonUtil;
  using Renrafen.Tool.ComModule.Batch.IDao;
  using Renrafen.Tool.ComModule.Batch.IService;
  using Renrafen.Tool.ComModule.Batch.ViewEntity;
  using Renrafen.Tool.ComModule.DbEntity;

  /// <summary>
  /// 拍拍批量改价Service实现
  /// </summary>
  internal class PricePaipaiService : CommonBaseService, IPricePaipaiService
  {
    /// <summary>
    /// 拍拍批量改价Dao
    /// </summary>
    private IPricePaipaiDao _pricePaipaiDao;

    /// <summary>
    /// Initializes a new instance of the PricePaipaiService class.
    /// </summary>
    /// <param name="pricePaipaiDao">拍拍批量改价Dao</param>
    public PricePaipaiService(IPricePaipaiDao pricePaipaiDao)
    {
      _pricePaipaiDao = pricePaipaiDao;
      RegisterDao(_pricePaipaiDao);
    }

    /// <summary>
    /// 获取原始ViewEntityList
    /// </summary>
    /// <param name="itemIdList">商品ID集合</param>
    /// <returns>原始ViewEntity数据</returns>
    public IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList)
    {
      IList<Sp_item> spItemList = _pricePaipaiDao.GetSpItemList(itemIdList);

      IList<BatchItemViewEntity> viewEntityList = new List<BatchItemViewEntity>();
      if (spItemList == null || spItemList.Count <= 0)
      {
        return viewEntityList;
      }

      BatchItemViewEntity viewEntity = null;
      foreach (Sp_item spItem in spItemList)
      {
        viewEntity = new BatchItemViewEntity();
        viewEntity.ItemId = spItem.Id;
        viewEntity.ItemName = spItem.Name;
        // The stored price becomes the row's current value as text, and formulas later parse this
        // text back into a number.
        viewEntity.CurrentValue = DataConvert.ToString(spItem.Price);
        viewEntity.EditedValue = string.Empty;
        viewEntity.EditState = EditStateEnum.None;
        viewEntityList.Add(viewEntity);
      }

      return viewEntityList;
    }

    /// <summary>
    /// 校验UserOpt
    /// </summary>
    /// <param name="viewEntity">用户数据</param>
    /// <returns>错误信息</returns>
    public string CheckUserOpt(PricePaipaiViewEntity viewEntity)
    {
      string result = string.Empty;
      // Only NewPrice and Formula are checked; any other change type returns an empty string,
      // which means no error.
      switch (viewEntity.ChangeType)
      {
        case PricePaipaiViewEntity.ChangeTypeEnum.NewPrice:
          // A blank new price and one that fails IsPrice produce the same range message.
          if (string.IsNullOrEmpty(viewEntity.NewPrice.Trim()))
          {
            result = "输入价格错误，价格必须是0.01至1,000,000.00元";
            break;
          }
          else if (!IsPrice(viewEntity.NewPrice))
          {
            result = "输入价格错误，价格必须是0.01至1,000,000.00元";
            break;
          }

          break;
        case PricePaipaiViewEntity.ChangeTypeEnum.Formula:
          switch (viewEntity.OperationType)
          {
            case PricePaipaiViewEntity.OperationTypeEnum.Plus:
              if (!IsPrice(viewEntity.OperationNum.Trim()))
              {
                result = "输入价格错误，价格必须是0.01至1,000,000.00元";
                break;
              }

              break;
            case PricePaipaiViewEntity.OperationTypeEnum.Minus:
              if (!IsPrice(viewEntity.OperationNum.Trim()))
              {
                result = "输入价格错误，价格必须是0.01至1,000,000.00元";
                break;
              }

              break;
            case PricePaipaiViewEntity.OperationTypeEnum.Multiple:
              if (!IsPrice(viewEntity.OperationNum.Trim()))
              {
                result = "输入价格错误，价格必须是0.01至1,000,000.00元";
              }

              // An operand of exactly "0" also fails IsPrice, and this later assignment overwrites
              // the range message with the zero message. Multiple compares the untrimmed text
              // here, while Division trims it first.
              if ("0".Equals(viewEntity.OperationNum))
              {
                result = "输入数值不能为0";
              }

              break;
            case PricePaipaiViewEntity.OperationTypeEnum.Division:
              if (!IsPrice(viewEntity.OperationNum.Trim()))
              {
                result = "输入价格错误，价格必须是0.01至1,000,000.00元";
              }

              if ("0".Equals(viewEntity.OperationNum.Trim()))
              {
                result = "输入数值不能为0";
              }

              break;
            case PricePaipaiViewEntity.OperationTypeEnum.None:
            default:
              // A formula with no operator chosen is rejected with its own message.
              result = "请选择公式运算符";
              break;
          }

          break;
      }

      return result;
    }

    /// <summary>
    /// 价格限制,大于0.01小于1000000
    /// </summary>
    /// <param name="newPrice">修改价格</param>
    /// <returns>bool</returns>
    private bool IsPrice(string newPrice)
    {
      // The result starts true and can only be cleared, so all four checks must pass. For example,
      // "12.50" passes, "12.345" fails the two-decimal pattern, and "0.001" fails both that
      // pattern and the lower bound.
      bool result = true;
      if (!IsNum(newPrice.Trim()))
      {
        result = false;
      }
      else if (!IsFloat(newPrice.Trim()))
      {
        result = false;
      }

      // The range check runs even after a format failure, while IsDBC is consulted only when the
      // value is in range.
      if (DataConvert.ToDouble(newPrice.Trim()) < 0.01 || DataConvert.ToDouble(newPrice.Trim()) > 1000000)
      {
        result = false;
      }
      else if (!IsDBC(newPrice.Trim()))
      {
        result = false;
      }

      return result;
    }

    /// <summary>
    /// 全角半角判断
    /// </summary>
    /// <param name="value">验证串</param>
    /// <returns>bool</returns>
    private bool IsDBC(string value)
    {
      bool result = true;
      foreach (char tmpChar in value.ToCharArray())
      {
        // Rejects any character strictly between U+FF00 and U+FF5F, the fullwidth forms of ASCII
        // digits, letters and punctuation, and stops at the first one found.
        if (tmpChar > Convert.ToChar(65280) && tmpChar < Convert.ToChar(65375))
        {
          result = false;
          break;
        }
      }

      return result;
    }

    /// <summary>
    /// 小数限制
    /// </summary>
    /// <param name="value">输入值</param>
    /// <returns>是否成功</returns>
    private bool IsFloat(string value)
    {
      // Accepts a 0 or non-zero-leading integer part followed by one or two decimals, or a whole
      // number without a leading zero. So "0.5" and "10.25" match, while "0", "05", "1." and
      // "1.234" do not.
      string pattern = "^(((0|[1-9]\\d{0,})\\.\\d{1,2})|([1-9]*[1-9][0-9]*))$";
      return Regex.IsMatch(value, pattern);
    }

    /// <summary>
    /// 是否为负数字
    /// </summary>
    /// <param name="value">输入值</param>
    /// <returns>是否成功</returns>
    private bool IsNum(string value)
    {
      // Allows an optional leading minus and at most one dot among ASCII digits; the empty string
      // also matches, so the later checks must reject it.
      string pattern = "^\\-?[0-9]*\\.?[0-9]*$";
      return Regex.IsMatch(value, pattern);
    }

    /// <summary>
    /// 获取预览ViewEntityList
    /// </summary>
    /// <param name="viewEntity">界面数据</param>
    /// <param name="targetViewEntityList">改价后ViewEntityList</param>
    /// <param name="errorInfo">错误信息</param>
    public void GetPreviewResult(PricePaipaiViewEntity viewEntity, out IList<BatchItemViewEntity> targetViewEntityList, out string errorInfo)
    {
      // The outputs start as null and empty so that a null viewEntity returns them unchanged. The
      // item list built by TrySave is discarded here because a preview saves nothing.
      targetViewEntityList = null;
      errorInfo = string.Empty;
      IList<Sp_item> spItemList = null;
      if (null == viewEntity)
      {
        return;
      }

      TrySave(viewEntity, out targetViewEntityList, out errorInfo, out spItemList);
    }

    /// <summary>
    /// 保存改价后的数据
    /// </summary>
    /// <param name="viewEntity">界面数据</param>
    /// <param name="failedBatchItemViewEntityList">失败ViewEntityList</param>
    public void SaveChange(PricePaipaiViewEntity viewEntity, out IList<BatchItemViewEntity> failedBatchItemViewEntityList)
    {
      // The failed list is always created, so callers get an empty list rather than null when
      // nothing failed or the input is null.
      failedBatchItemViewEntityList = new List<BatchItemViewEntity>();
      string errorInfo = string.Empty;
      IList<BatchItemViewEntity> targetViewEntityList = null;
      IList<Sp_item> spItemList = null;
      if (null == viewEntity)
      {
        return;
      }

      TrySave(viewEntity, out targetViewEntityList, out errorInfo, out spItemList);
      if (targetViewEntityList == null || targetViewEntityList.Count <= 0)
      {
        return;
      }

      IList<int> itemList = new List<int>();
      foreach (BatchItemViewEntity info in targetViewEntityList)
      {
        // Rows that failed in TrySave are handed back to the caller and skipped. Only items whose
        // new price passed CheckEditValue have their sell properties loaded and updated.
        if (info.EditState == EditStateEnum.Fail)
        {
          failedBatchItemViewEntityList.Add(info);
        }
        else
        {
          itemList.Add(info.ItemId);
        }
      }

      if (itemList == null || itemList.Count <= 0)
      {
        return;
      }

      IList<Sp_sellProperty> spSellPropertyList = _pricePaipaiDao.GetSellPropertyList(itemList);
      if (spSellPropertyList != null && spSellPropertyList.Count > 0)
      {
        foreach (Sp_sellProperty property in spSellPropertyList)
        {
          // Each sell property price gets the same formula applied to its own price; a result
          // outside the price range leaves that price as it was.
          string editValue = GetEditedValue(viewEntity, DataConvert.ToString(property.Price));
          if (string.IsNullOrEmpty(CheckEditValue(editValue)))
          {
            property.Price = DataConvert.ToDecimal(editValue);
          }
        }
      }

      // spItemList holds only the items that succeeded in TrySave. The property list also includes
      // properties whose computed price was out of range and so kept their old price.
      _pricePaipaiDao.SaveChange(spItemList, spSellPropertyList);
    }

    /// <summary>
    /// 校验是否可以修改
    /// </summary>
    /// <param name="viewEntity">用户数据</param>
    /// <param name="targetViewEntityList">改价后ViewEntityList</param>
    /// <param name="errorInfo">错误信息</param>
    /// <param name="sp_itemList">需要保存的数据</param>
    private void TrySave(PricePaipaiViewEntity viewEntity, out IList<BatchItemViewEntity> targetViewEntityList, out string errorInfo, out IList<Sp_item> sp_itemList)
    {
      // Each source row yields a new target row, and the source rows themselves are left
      // untouched.
      targetViewEntityList = new List<BatchItemViewEntity>();
      errorInfo = string.Empty;
      sp_itemList = new List<Sp_item>();
      string editValue = string.Empty;
      BatchItemViewEntity target = null;
      Sp_item sp_item = null;
      string result = string.Empty;
      if (null == viewEntity || null == viewEntity.SourceViewEntityList || viewEntity.SourceViewEntityList.Count <= 0)
      {
        return;
      }

      foreach (BatchItemViewEntity info in viewEntity.SourceViewEntityList)
      {
        target = new BatchItemViewEntity();
        target.ItemId = info.ItemId;
        target.CurrentValue = info.CurrentValue;
        // Example: a current value of "10" with Multiple by "1.5" and two-decimal rounding gives
        // 15. That value passes the range check and becomes an Sp_item priced 15.
        editValue = GetEditedValue(viewEntity, target.CurrentValue);
        target.EditedValue = editValue;
        result = CheckEditValue(editValue);
        if (string.IsNullOrEmpty(result))
        {
          target.EditState = EditStateEnum.Success;
          sp_item = new Sp_item();
          sp_item.Id = info.ItemId;
          sp_item.Price = DataConvert.ToDecimal(editValue);
          sp_itemList.Add(sp_item);
        }
        else
        {
          target.ItemId = info.ItemId;
          target.ItemName = info.ItemName;
          target.EditState = EditStateEnum.Fail;
          // errorInfo keeps only the message of the last failing row.
          errorInfo = result;
        }

        targetViewEntityList.Add(target);
      }
    }

    /// <summary>
    /// 校验改价后的数据是否合法
    /// </summary>
    /// <param name="editedValue">改价后数据</param>
    /// <returns>是否可修改</returns>
    private string CheckEditValue(string editedValue)
    {
      string result = string.Empty;
      // Empty means GetEditedValue produced no value. Otherwise the number must lie within
      // 0.01–1000000 inclusive, so a Minus that drops a price below 0.01 fails.
      if (string.IsNullOrEmpty(editedValue))
      {
        result = "价格不能为空";
      }
      else if (DataConvert.ToDouble(editedValue) < 0.01 || DataConvert.ToDouble(editedValue) > 1000000)
      {
        result = "输入价格错误，价格必须是0.01至1,000,000.00元";
      }

      return result;
    }

    /// <summary>
    /// 获取改变之后的值
    /// </summary>
    /// <param name="viewEntity">UserOptViewEntity</param>
    /// <param name="currentValue">当前值</param>
    /// <returns>改变之后的值</returns>
    private string GetEditedValue(PricePaipaiViewEntity viewEntity, string currentValue)
    {
      string result = string.Empty;
      switch (viewEntity.ChangeType)
      {
        case PricePaipaiViewEntity.ChangeTypeEnum.NewPrice:
          // A fixed new price ignores currentValue and is rounded below in the same way as formula
          // results.
          result = viewEntity.NewPrice;
          break;
        case PricePaipaiViewEntity.ChangeTypeEnum.Formula:
          switch (viewEntity.OperationType)
          {
            case PricePaipaiViewEntity.OperationTypeEnum.Plus:
              // Formula arithmetic runs in double on the trimmed texts, and the result goes back
              // through decimal only for rounding.
              result = DataConvert.ToString(DataConvert.ToDouble(currentValue.Trim()) + DataConvert.ToDouble(viewEntity.OperationNum.Trim()));
              break;
            case PricePaipaiViewEntity.OperationTypeEnum.Minus:
              result = DataConvert.ToString(DataConvert.ToDouble(currentValue.Trim()) - DataConvert.ToDouble(viewEntity.OperationNum.Trim()));
              break;
            case PricePaipaiViewEntity.OperationTypeEnum.Multiple:
              result = DataConvert.ToString(DataConvert.ToDouble(currentValue.Trim()) * DataConvert.ToDouble(viewEntity.OperationNum.Trim()));
              break;
            case PricePaipaiViewEntity.OperationTypeEnum.Division:
              result = DataConvert.ToString(DataConvert.ToDouble(currentValue.Trim()) / DataConvert.ToDouble(viewEntity.OperationNum.Trim()));
              break;
            default:
              result = string.Empty;
              break;
          }

          break;
        default:
          result = string.Empty;
          break;
      }

      decimal ret = DataConvert.ToDecimal(result);
      // The numeric value of RoundType is the number of decimal places. Math.Round on a decimal
      // rounds half to even by default, so 2.345 to two places gives 2.34.
      ret = Math.Round(ret, (int)viewEntity.RoundType);
      result = DataConvert.ToString(ret);
      return result;
    }
  }
}
