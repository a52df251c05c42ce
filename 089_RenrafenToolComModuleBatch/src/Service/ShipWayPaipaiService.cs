/*
 * Loads items for the Paipai shipping-cost dialog and writes the chosen cost mode back through the
 * dao. GetViewEntityList turns stored items into rows that show each item's current mode name and
 * carry its shop id. IsRightForBuyer validates a buyer-paid fee. Each Save overload builds one
 * Sp_item per row for one mode and sends the whole batch in a single UpdateItemList call.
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
  /// 拍拍批量修改运费承担Service实现
  /// </summary>
  internal class ShipWayPaipaiService : CommonBaseService, IShipWayPaipaiService
  {
    /// <summary>
    /// 拍拍批量修改运费承担Dao
    /// </summary>
    private IShipWayPaipaiDao _shipWayPaipaiDao;

    /// <summary>
    /// Initializes a new instance of the ShipWayPaipaiService class.
    /// </summary>
    /// <param name="shipWayPaipaiDao">拍拍批量修改运费承担Dao</param>
    public ShipWayPaipaiService(IShipWayPaipaiDao shipWayPaipaiDao)
    {
      _shipWayPaipaiDao = shipWayPaipaiDao;
      RegisterDao(_shipWayPaipaiDao);
    }

    /// <summary>
    /// 获取ViewEntityList
    /// </summary>
    /// <param name="itemIds">商品IDs</param>
    /// <returns>ViewEntityList</returns>
    public IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds)
    {
      IList<BatchItemViewEntity> result = new List<BatchItemViewEntity>();
      if (itemIds == null || itemIds.Count <= 0)
      {
        return result;
      }

      IList<Sp_item> sourceList = _shipWayPaipaiDao.GetItemList(itemIds);
      if (sourceList == null || sourceList.Count <= 0)
      {
        return result;
      }

      BatchItemViewEntity batchItemViewEntity = null;
      foreach (Sp_item info in sourceList)
      {
        batchItemViewEntity = new BatchItemViewEntity();
        batchItemViewEntity.ItemId = info.Id;
        batchItemViewEntity.ItemName = info.Name;
        // CurrentValue is the stored mode name, and EditedValue stays null until a preview fills
        // it.
        batchItemViewEntity.CurrentValue = info.Shipwayname;
        batchItemViewEntity.EditedValue = null;
        batchItemViewEntity.EditState = EditStateEnum.None;
        batchItemViewEntity.ShopId = info.Shopid;//无界面展示，保存相关数据
        result.Add(batchItemViewEntity);
      }

      return result;
    }

    /// <summary>
    /// 运费是否为大于0.01而小于999999的数，且最多有两个小数。
    /// </summary>
    /// <param name="shipPrice">运费字符串</param>
    /// <returns>是否合法</returns>
    public bool IsRightForBuyer(string shipPrice)
    {
      // Returns false at the first failure, checking shape, then fullwidth characters, then range,
      // then at most two decimals. For example, "12.5" passes, "0.005" fails the range, and
      // "12.345" passes the range but fails the final pattern.
      string pattern0 = "^\\-?[0-9]*\\.?[0-9]*$";
      if (!Regex.IsMatch(shipPrice.Trim(), pattern0))
      {
        return false;
      }

      foreach (char tmpChar in shipPrice.Trim().ToCharArray())
      {
        // Characters strictly between U+FF00 and U+FF5F, the fullwidth ASCII forms, are refused.
        if (tmpChar > Convert.ToChar(65280) && tmpChar < Convert.ToChar(65375))
        {
          return false;
        }
      }

      double price = DataConvert.ToDouble(shipPrice.Trim());
      // Both bounds are inclusive: 0.01 and 999999 pass, and 0 is refused.
      if (price < 0.01 || price > 999999)
      {
        return false;
      }

      // 匹配0.01~999999,小数点后最多两位
      string pattern1 = "^(((0|[1-9]\\d{0,})\\.\\d{1,2})|([1-9]*[1-9][0-9]*))$";
      if (!Regex.IsMatch(shipPrice.Trim(), pattern1))
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// 批量设置店铺运费承担方式
    /// </summary>
    /// <param name="list">商品批量修改数据集</param>
    /// <param name="shipWay">运费承担唯一标示</param>
    /// <param name="shipWayName">运费承担名称：卖家承担/买家承担/运费模板</param>
    public void Save(IList<BatchItemViewEntity> list, string shipWay, string shipWayName)
    {
      if (list == null || list.Count <= 0)
      {
        return;
      }

      Sp_item spItem = null;
      IList<Sp_item> spItemList = new List<Sp_item>();
      foreach (BatchItemViewEntity entity in list)
      {
        spItem = new Sp_item();
        spItem.Id = entity.ItemId;
        spItem.Shipway = shipWay;
        spItem.Shipwayname = shipWayName;
        // Seller-pays zeroes the template id and all three fees and writes Useshiptpl "2", the
        // same flag value the buyer overload writes.
        spItem.Shiptplid = 0;
        spItem.Useshiptpl = "2";
        spItem.Shipslow = 0;
        spItem.Shipfast = 0;
        spItem.Shipems = 0;
        spItemList.Add(spItem);
      }

      _shipWayPaipaiDao.UpdateItemList(spItemList);
    }

    /// <summary>
    /// 批量设置店铺运费承担方式
    /// </summary>
    /// <param name="list">商品批量修改数据集</param>
    /// <param name="shipWay">运费承担唯一标示</param>
    /// <param name="shipWayName">运费承担名称：卖家承担/买家承担/运费模板</param>
    /// <param name="shipSlow">平邮费用</param>
    /// <param name="shipFast">快递费用</param>
    /// <param name="shipEMS">EMS费用</param>
    public void Save(IList<BatchItemViewEntity> list, string shipWay, string shipWayName, double shipSlow, double shipFast, double shipEMS)
    {
      if (list == null || list.Count <= 0)
      {
        return;
      }

      Sp_item spItem = null;
      IList<Sp_item> spItemList = new List<Sp_item>();
      foreach (BatchItemViewEntity entity in list)
      {
        spItem = new Sp_item();
        spItem.Id = entity.ItemId;
        spItem.Shipway = shipWay;
        spItem.Shipwayname = shipWayName;
        // The fees arrive as doubles that the presenter has already validated, and they are stored
        // as decimals.
        spItem.Shipslow = DataConvert.ToDecimal(shipSlow);
        spItem.Shipfast = DataConvert.ToDecimal(shipFast);
        spItem.Shipems = DataConvert.ToDecimal(shipEMS);
        spItem.Shiptplid = 0;
        spItem.Useshiptpl = "2";
        spItemList.Add(spItem);
      }

      _shipWayPaipaiDao.UpdateItemList(spItemList);
    }

    /// <summary>
    /// 批量设置店铺运费承担方式
    /// </summary>
    /// <param name="list">商品批量修改数据集</param>
    /// <param name="shipWay">运费承担唯一标示</param>
    /// <param name="shipWayName">运费承担名称：卖家承担/买家承担/运费模板</param>
    /// <param name="shipTplId">运费模板ID</param>
    /// <param name="useShipTpl">运费模板名称</param>
    public void Save(IList<BatchItemViewEntity> list, string shipWay, string shipWayName, int shipTplId, string useShipTpl)
    {
      if (list == null || list.Count <= 0)
      {
        return;
      }

      Sp_item spItem = null;
      IList<Sp_item> spItemList = new List<Sp_item>();
      foreach (BatchItemViewEntity entity in list)
      {
        spItem = new Sp_item();
        spItem.Id = entity.ItemId;
        spItem.Shipway = shipWay;
        spItem.Shipwayname = shipWayName;
        // Template mode stores the template id with Useshiptpl "1" and zeroes the three fees.
        spItem.Shiptplid = shipTplId;
        spItem.Useshiptpl = "1";
        spItem.Shipslow = 0;
        spItem.Shipfast = 0;
        spItem.Shipems = 0;
        spItemList.Add(spItem);
      }

      // All rows are sent to the dao in one UpdateItemList call.
      _shipWayPaipaiDao.UpdateItemList(spItemList);
    }
  }
}
