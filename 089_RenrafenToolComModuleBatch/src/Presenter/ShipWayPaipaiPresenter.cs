/*
 * Drives the Paipai batch dialog that changes who bears the shipping cost for a set of items.
 * BatchItem loads the rows and options into the view. The view then calls the On* handlers as the
 * user picks a cost mode, previews, resets, saves or cancels, and saving passes the choice to the
 * service. The view gets a reference to this presenter in the constructor, and the shop id taken
 * in BatchItem is the only state kept between calls. Modes are told apart by searching the chosen
 * display name for 卖家承担, 买家承担 or 运费模板, and a successful save closes the view and raises SaveEnd.
 */
namespace Renrafen.Tool.ComModule.Batch.Presenter
{
  using System;
  using System.Collections.Generic;
  using System.Windows.Forms;
  using Renrafen.CommonUtil;
  using Renrafen.Tool.ComModule.Batch.IPresenter;
  using Renrafen.Tool.ComModule.Batch.IService;
  using Renrafen.Tool.ComModule.Batch.IView;
  using Renrafen.Tool.ComModule.Batch.ViewEntity;
  using Renrafen.ToolBox.Common;
  using Renrafen.ToolBox.DbEntity;
  using static Renrafen.ToolBox.Tool.ToolServer;

  /// <summary>
  /// 拍拍批量修改运费承担Presenter实现
  /// </summary>
  internal class ShipWayPaipaiPresenter : CommonBasePresenter, IShipWayPaipaiPresenter, IBatchItemPresenter
  {
    /// <summary>
    /// 拍拍批量修改运费承担Service
    /// </summary>
    private IShipWayPaipaiService _shipWayPaipaiService;

    /// <summary>
    /// 拍拍批量修改运费承担View
    /// </summary>
    private IShipWayPaipaiView _shipWayPaipaiView;

    /// <summary>
    /// 店铺ID
    /// </summary>
    private int _shopId;

    /// <summary>
    /// Initializes a new instance of the ShipWayPaipaiPresenter class.
    /// </summary>
    /// <param name="shipWayPaipaiService">拍拍批量修改运费承担Service</param>
    /// <param name="shipWayPaipaiView">拍拍批量修改运费承担View</param>
    public ShipWayPaipaiPresenter(IShipWayPaipaiService shipWayPaipaiService, IShipWayPaipaiView shipWayPaipaiView)
    {
      _shipWayPaipaiService = shipWayPaipaiService;
      RegisterService(_shipWayPaipaiService);
      _shipWayPaipaiView = shipWayPaipaiView;
      // Gives the view its presenter reference as soon as this instance exists, before any handler
      // below can be reached.
      _shipWayPaipaiView.ShipWayPaipaiPresenter = this;
    }

    /// <summary>
    /// 选择运费承担
    /// </summary>
    /// <param name="shipWayName">运费承担名称：卖家承担/买家承担/运费模板</param>
    public void OnShipWayChange(string shipWayName)
    {
      // A null or empty name changes nothing, so the current visibility stays as it was.
      if (!string.IsNullOrEmpty(shipWayName))
      {
        // Seller-pays hides both the buyer fee inputs and the template selector. The template
        // choice does the same while _shopId is still 0, which is its value until BatchItem has
        // loaded at least one item, so the template selector shows only once a shop is known.
        if (shipWayName.IndexOf("卖家承担") >= 0 || (_shopId == 0 && shipWayName.IndexOf("运费模板") >= 0))
        {
          _shipWayPaipaiView.SetVisibleForBuyer(false);
          _shipWayPaipaiView.SetVisibleForShipTpl(false);
        }
        else if (shipWayName.IndexOf("买家承担") >= 0)
        {
          _shipWayPaipaiView.SetVisibleForBuyer(true);
          _shipWayPaipaiView.SetVisibleForShipTpl(false);
        }
        else if (shipWayName.IndexOf("运费模板") >= 0)
        {
          _shipWayPaipaiView.SetVisibleForBuyer(false);
          _shipWayPaipaiView.SetVisibleForShipTpl(true);
        }
      }
    }

    /// <summary>
    /// 批量修改运费承担预览
    /// </summary>
    /// <param name="list">商品批量修改数据集</param>
    /// <param name="shipWayName">运费承担名称</param>
    /// <param name="shipSlow">平邮费用</param>
    /// <param name="shipFast">快递费用</param>
    /// <param name="shipEMS">EMS费用</param>
    /// <param name="shipTplId">运费模板ID</param>
    public void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string shipWayName, string shipSlow, string shipFast, string shipEMS, int shipTplId)
    {
      // A null or empty list makes preview a no-op with no message; reset and save follow the same
      // rule.
      if (list == null || list.Count <= 0)
      {
        return;
      }

      if (string.IsNullOrEmpty(shipWayName))
      {
        _shipWayPaipaiView.ShowError("请选择运费承担");
        return;
      }

      // Seller-pays and template modes need no further input at preview time, so each row just
      // shows the chosen name as its edited value; nothing is saved here.
      if (shipWayName.IndexOf("卖家承担") >= 0 || shipWayName.IndexOf("运费模板") >= 0)
      {
        foreach (BatchItemViewEntity entity in list)
        {
          entity.EditedValue = shipWayName;
        }

        _shipWayPaipaiView.RrefreshList(list);
      }
      else if (shipWayName.IndexOf("买家承担") >= 0)
      {
        string result = string.Empty;
        // All three fees are checked before returning, so one error text lists every bad field.
        // For example, slow "5", fast "0" and EMS "abc" yield the 快递 and EMS messages together.
        if (!_shipWayPaipaiService.IsRightForBuyer(shipSlow))
        {
          result += "平邮必须是0.01-999,999的数字；";
        }

        if (!_shipWayPaipaiService.IsRightForBuyer(shipFast))
        {
          result += "快递必须是0.01-999,999的数字；";
        }

        if (!_shipWayPaipaiService.IsRightForBuyer(shipEMS))
        {
          result += "EMS必须是0.01-999,999的数字；";
        }

        if (!string.IsNullOrEmpty(result))
        {
          _shipWayPaipaiView.ShowError(result);
          return;
        }

        foreach (BatchItemViewEntity entity in list)
        {
          // Only this branch trims the name before writing it into the rows.
          entity.EditedValue = shipWayName.Trim();
        }

        _shipWayPaipaiView.RrefreshList(list);
      }
    }

    /// <summary>
    /// 重置运费承担
    /// </summary>
    /// <param name="list">商品批量修改数据集</param>
    public void OnBtnResetClick(IList<BatchItemViewEntity> list)
    {
      if (list == null || list.Count <= 0)
      {
        return;
      }

      foreach (BatchItemViewEntity entity in list)
      {
        // Clears each row's preview and state, then asks the view to reset its mode selector.
        entity.EditedValue = string.Empty;
        entity.EditState = EditStateEnum.None;
      }

      _shipWayPaipaiView.RrefreshList(list);
      _shipWayPaipaiView.SetCobShipWayValue();
    }

    /// <summary>
    /// 保存修改运费承担
    /// </summary>
    /// <param name="list">商品批量修改数据集</param>
    /// <param name="shipWay">运费承担唯一标示</param>
    /// <param name="shipWayName">运费承担名称</param>
    /// <param name="shipSlow">平邮费用</param>
    /// <param name="shipFast">快递费用</param>
    /// <param name="shipEMS">EMS费用</param>
    /// <param name="shipTplId">运费模板ID</param>
    /// <param name="shipTpl">运费模板名称</param>
    public void OnBtnSaveClick(IList<BatchItemViewEntity> list, string shipWay, string shipWayName, string shipSlow, string shipFast, string shipEMS, string shipTplId, string shipTpl)
    {
      if (list == null || list.Count <= 0)
      {
        return;
      }

      // Confirmation comes before any validation, so an invalid form still asks first; any answer
      // other than OK returns silently.
      DialogResult tempResult = _shipWayPaipaiView.ShowBesureMsgBox("您确定要批量修改运费承担？");
      if (!tempResult.Equals(DialogResult.OK))
      {
        return;
      }

      string result = string.Empty;
      if (string.IsNullOrEmpty(shipWay) || string.IsNullOrEmpty(shipWayName))
      {
        // Save errors are shown both in a message box and through ShowError.
        result = "请选择运费承担";
        _shipWayPaipaiView.ShowMsgBox(result);
        _shipWayPaipaiView.ShowError(result);
        return;
      }

      // Each mode calls its own Save overload, which rewrites the fee and template fields of every
      // listed item together.
      if (shipWayName.IndexOf("买家承担") >= 0)
      {
        if (!_shipWayPaipaiService.IsRightForBuyer(shipSlow))
        {
          result += "平邮必须是0.01-999,999的数字；";
        }

        if (!_shipWayPaipaiService.IsRightForBuyer(shipFast))
        {
          result += "快递必须是0.01-999,999的数字；";
        }

        if (!_shipWayPaipaiService.IsRightForBuyer(shipEMS))
        {
          result += "EMS必须是0.01-999,999的数字；";
        }

        if (!string.IsNullOrEmpty(result))
        {
          _shipWayPaipaiView.ShowMsgBox(result);
          _shipWayPaipaiView.ShowError(result);
          return;
        }

        // The fees were validated just above, so the conversions receive trimmed numeric text
        // within 0.01–999999.
        _shipWayPaipaiService.Save(list, shipWay, shipWayName, DataConvert.ToDouble(shipSlow.Trim()), DataConvert.ToDouble(shipFast.Trim()), DataConvert.ToDouble(shipEMS.Trim()));
        _shipWayPaipaiView.CloseView();

        // SaveEnd fires only after the view is closed and only when a mode name matched. A name
        // containing none of the three keywords saves nothing and leaves the view open.
        if(SaveEnd != null)
          SaveEnd(BatchEditTypeEnum.BatchEdit_ShipWay_Paipai);
      }
      else if (shipWayName.IndexOf("卖家承担") >= 0)
      {
        _shipWayPaipaiService.Save(list, shipWay, shipWayName);
        _shipWayPaipaiView.CloseView();
        if (null != SaveEnd)
        {
          SaveEnd(BatchEditTypeEnum.BatchEdit_ShipWay_Paipai);
        }
      }
      else if (shipWayName.IndexOf("运费模板") >= 0)
      {
        // Both the template id and the template name are required, and the id text is converted to
        // an int for the service.
        if (string.IsNullOrEmpty(shipTplId) || string.IsNullOrEmpty(shipTpl))
        {
          result = "请选择运费模板";
          _shipWayPaipaiView.ShowMsgBox(result);
          _shipWayPaipaiView.ShowError(result);
          return;
        }

        _shipWayPaipaiService.Save(list, shipWay, shipWayName, DataConvert.ToInt(shipTplId.Trim()), shipTpl.Trim());
        _shipWayPaipaiView.CloseView();

        if (SaveEnd != null)
          SaveEnd(BatchEditTypeEnum.BatchEdit_ShipWay_Paipai);
      }
    }

    /// <summary>
    /// 取消
    /// </summary>
    public void OnBtnCancelClick()
    {
      _shipWayPaipaiView.CloseView();
    }

    /// <summary>
    /// 什么是运费模板点击事件
    /// </summary>
    public void OnLinkBtnHelpClick()
    {
      // The help address comes from the application config, and the current user's Sequence is
      // added as the secId parameter. If the result is empty, nothing is opened.
      string tplHelpUrl = AppConfig.GetConfig("AppConfig", "Url", "CannotFindTpl");
      tplHelpUrl = UrlUtil.AddParmToUrl(tplHelpUrl, "secId", CurrentLoginUser.Sequence);
      if (!string.IsNullOrEmpty(tplHelpUrl))
      {
        UrlUtil.OpenUrlUseDefaultBrowser(tplHelpUrl);
      }
    }

    /// <summary>
    /// 拍拍批量改运费承担窗体初始化
    /// </summary>
    /// <param name="itemIds">商品Id</param>
    /// <param name="editValue">改变的值</param>
    public void BatchItem(IList<int> itemIds, string editValue)
    {
      if (itemIds == null || itemIds.Count <= 0)
      {
        return;
      }

      // Rows are rebuilt from the stored items so that CurrentValue shows each item's saved cost
      // mode.
      IList<BatchItemViewEntity> list = _shipWayPaipaiService.GetViewEntityList(itemIds);
      if (list == null || list.Count <= 0)
      {
        return;
      }

      // The shop is taken from the first row only. It selects the shop templates loaded below and
      // controls the template visibility rule in OnShipWayChange.
      _shopId = list[0].ShopId;
      _shipWayPaipaiView.RrefreshList(list);

      IList<Sys_sysEnumItem> enumItemList = BaseData.GetEnumItemByCode(DataConvert.ToInt(SysEnum.Batch_Paipai), "yflx");
      // A missing enum list is replaced by an empty one so that the hand-added template option
      // still appears.
      if (null == enumItemList)
      {
        enumItemList = new List<Sys_sysEnumItem>();
      }

      // The template option is appended after the configured enum items, with value "2".
      Sys_sysEnumItem YfmbEnumItem = new Sys_sysEnumItem();
      YfmbEnumItem.Enumitemname = "运费模板";
      YfmbEnumItem.Value = "2";
      enumItemList.Add(YfmbEnumItem);

      IList<Sys_shopShip> shopShipList = ShopData.GetShopShipsByShopId(_shopId);
      if (null == shopShipList)
      {
        shopShipList = new List<Sys_shopShip>();
      }

      // The header reports the row count; for example, 3 rows gives 您当前批量修改3个商品.
      _shipWayPaipaiView.InitView("您当前批量修改" + list.Count + "个商品", enumItemList, shopShipList);
    }

    /// <summary>
    /// 保存结束 
    /// </summary>
    public event SaveEndEventHandle SaveEnd;
  }
}
