/*
 * Reads, previews and saves a batch change of on-sale state for items. GetSourceViewEntityList
 * turns each item's stored on-sale code into display text using the enum list from BaseData,
 * CheckUserOpt validates the chosen state, and TrySave builds per-item result rows and the rows to
 * write. GetPreviewResult and SaveChange both run TrySave, so a preview shows exactly what a save
 * would do; SaveChange then writes only the rows that passed and returns the failed ones. A timed
 * sale needs a time between ten minutes and twenty days from now, and it can be spaced out item by
 * item.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    internal class OnSellPaipaiService : CommonBaseService, IOnSellPaipaiService
    {
        private IOnSellPaipaiDao _onSellPaipaiDao = null;

        public OnSellPaipaiService(IOnSellPaipaiDao onSellPaipaiDao)
        {
            this._onSellPaipaiDao = onSellPaipaiDao;
            this.RegisterDao(this._onSellPaipaiDao);
        }

        public IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList)
        {
            IList<Sp_item> items = this._onSellPaipaiDao.GetSpItemList(itemIdList);
            IList<Sys_sysEnumItem> onSellList = BaseData.GetEnumItemByCode(2, "sjsj");
            IList<Sys_sysEnumItem> onSellListNoTimed = new List<Sys_sysEnumItem>(onSellList);
            foreach (Sp_item si in items)
            {
                // Items not in state 2 use a copy of the list without the entries whose name
                // contains "定时"; the shared list keeps them for the other items.
                if (si.State != 2)
                {
                    for (int i = 0; i < onSellListNoTimed.Count; i++)
                    {
                        // The match is a substring test on the entry name; null entries and
                        // entries with empty names are kept.
                        if (onSellListNoTimed[i] != null && !string.IsNullOrEmpty(onSellListNoTimed[i].Enumitemname) && onSellListNoTimed[i].Enumitemname.IndexOf("定时") >= 0)
                        {
                            onSellListNoTimed.Remove(onSellListNoTimed[i]);
                        }
                    }
                }
            }
            
            IList<BatchItemViewEntity> bivesList = new List<BatchItemViewEntity>();
            if (items == null || items.Count <= 0) return bivesList;
            BatchItemViewEntity bive = null;
            foreach (Sp_item si in items)
            {
                bive = new BatchItemViewEntity();
                bive.ItemId = si.Id;
                bive.ItemName = si.Name;
                // An item in state 2 sees the full list, so its timed code still resolves to a
                // name; for other items, a code whose entry was removed from the copy is not
                // found, and the item shows an empty value.
                IList<Sys_sysEnumItem> itemOnSellList = si.State != 2 ? onSellListNoTimed : onSellList;
                // Onsell is a code string; it is converted to int and looked up in a dictionary
                // rebuilt from the list on each call.
                if (this.GetEnumItemName(itemOnSellList).ContainsKey(DataConvert.ToInt(si.Onsell)))
                {
                    if (this.GetOnSellTypeEnum(DataConvert.ToInt(si.Onsell.Trim())) == OnSellPaipaiViewEntity.OnSellTypeEnum.SaleOnTime)
                    {
                        // The stored date, hour and minute parts are combined for display, so
                        // Onsellhour "9" and Onsellmin "5" show as 09:05 inside the parentheses
                        // after the state name.
                        DateTime date = new DateTime(si.Onselldate.Year, si.Onselldate.Month, si.Onselldate.Day, DataConvert.ToInt(si.Onsellhour.Trim()),
                            DataConvert.ToInt(si.Onsellmin.Trim()), 0);
                        bive.CurrentValue = this.GetEnumItemName(itemOnSellList)[DataConvert.ToInt(si.Onsell)] + "(" + date.ToString("yyyy-MM-dd HH:mm") + ")";
                    }
                    else
                    {
                        bive.CurrentValue = this.GetEnumItemName(itemOnSellList)[DataConvert.ToInt(si.Onsell.Trim())];
                    }
                }
                else
                {
                    bive.CurrentValue = string.Empty;
                }
                // Source rows carry no edit yet; TrySave later builds separate rows with
                // EditedValue and EditState set.
                bive.EditedValue = string.Empty;
                bive.EditState = EditStateEnum.None;
                bivesList.Add(bive);
            }
            return bivesList;
        }

        private OnSellPaipaiViewEntity.OnSellTypeEnum GetOnSellTypeEnum(int value)
        {
            // Maps the numeric on-sale code: 1 is for sale, 2 is in store, 3 is a timed sale, and
            // any other value gives None.
            switch (value)
            {
                case 1:
                    return OnSellPaipaiViewEntity.OnSellTypeEnum.ForSale;
                case 3:
                    return OnSellPaipaiViewEntity.OnSellTypeEnum.SaleOnTime;
                case 2:
                    return OnSellPaipaiViewEntity.OnSellTypeEnum.InStore;
                default:
                    return OnSellPaipaiViewEntity.OnSellTypeEnum.None;
            }
        }

        private Dictionary<int, string> GetEnumItemName(IList<Sys_sysEnumItem> onSellList)
        {
            string currentValue = string.Empty;
            Dictionary<int, string> strValueByType = new Dictionary<int, string>();
            foreach (Sys_sysEnumItem item in onSellList)
            {
                // Keys are the trimmed Value text converted to int; if two entries share a value,
                // the later name overwrites the earlier one.
                strValueByType[DataConvert.ToInt(item.Value.Trim())] = item.Enumitemname;
            }
            return strValueByType;
        }

        public string CheckUserOpt(OnSellPaipaiViewEntity viewEntity)
        {
            string result = string.Empty;
            // A missing entity, an empty OnSell or a None type returns before the switch, so the
            // None case below is never reached.
            if (viewEntity == null || string.IsNullOrEmpty(viewEntity.OnSell) || viewEntity.OnSellType == OnSellPaipaiViewEntity.OnSellTypeEnum.None)
            {
                result = "请选择上架类型";
                return result;
            }
            switch (viewEntity.OnSellType)
            {
                case OnSellPaipaiViewEntity.OnSellTypeEnum.None:
                    result = "请选择上架类型";
                    break;
                case OnSellPaipaiViewEntity.OnSellTypeEnum.ForSale:
                case OnSellPaipaiViewEntity.OnSellTypeEnum.InStore:
                    result = string.Empty;
                    break;
                case OnSellPaipaiViewEntity.OnSellTypeEnum.SaleOnTime:
                    DateTime date = viewEntity.Date;
                    int hour = DataConvert.ToInt(viewEntity.Hour);
                    int minute = DataConvert.ToInt(viewEntity.Minute);
                    // Only the date part of Date is used; hour and minute come from the text
                    // fields. For example, at 9:00 now, a time of 9:05 fails, 9:15 passes, and
                    // anything past twenty days from now fails.
                    DateTime onSaleDateTime = new DateTime(date.Year, date.Month, date.Day, hour, minute, 0);
                    DateTime minDateTime, maxDateTime;
                    maxDateTime = DateTime.Now.AddDays(20);
                    minDateTime = DateTime.Now.AddMinutes(10);
                    if (onSaleDateTime < minDateTime || onSaleDateTime > maxDateTime)
                    {
                        result = "定时上架时间必须大于" + minDateTime.ToString("yyyy-MM-dd HH:mm") + ",小于" + maxDateTime.ToString("yyyy-MM-dd");
                    }
                    else
                    {
                        result = string.Empty;
                    }
                    break;
            }
            return result;
        }

        public void GetPreviewResult(OnSellPaipaiViewEntity viewEntity, out IList<BatchItemViewEntity> targetViewEntityList, out string errorInfo)
        {
            // These defaults are overwritten by TrySave, which assigns all of its out parameters;
            // the rows to save are discarded, so a preview writes nothing.
            targetViewEntityList = null;
            errorInfo = string.Empty;
            IList<Sp_item> sp_itemList = null;
            TrySave(viewEntity, out targetViewEntityList, out errorInfo, out sp_itemList);
        }

        public void SaveChange(OnSellPaipaiViewEntity viewEntity, out IList<BatchItemViewEntity> failedBatchItemViewEntityList)
        {
            failedBatchItemViewEntityList = new List<BatchItemViewEntity>();
            string errorInfo = string.Empty;
            IList<BatchItemViewEntity> teargetViewEntityList = null;
            IList<Sp_item> sp_itemList = null;
            // A null entity returns an empty failure list, and nothing is saved.
            if (viewEntity == null)
            {
                return;
            }
            this.TrySave(viewEntity, out teargetViewEntityList, out errorInfo, out sp_itemList);
            // With no source rows, TrySave builds nothing and the DAO is not called.
            if (teargetViewEntityList == null || teargetViewEntityList.Count <= 0)
            {
                return;
            }
            // Failed rows are reported back, while sp_itemList already holds only the rows that
            // passed, so the save below writes just those.
            foreach (BatchItemViewEntity biveItem in teargetViewEntityList)
            {
                if (biveItem.EditState == EditStateEnum.Fail)
                {
                    failedBatchItemViewEntityList.Add(biveItem);
                }
            }
            this._onSellPaipaiDao.SaveChange(sp_itemList);
        }

        private void TrySave(OnSellPaipaiViewEntity viewEntity, out IList<BatchItemViewEntity> targetViewEntityList, out string errorInfo, out IList<Sp_item> sp_itemList)
        {
            // viewEntity.OnSell must match a Value in this list, because the dictionary lookups
            // below index it directly and Dictionary throws on a missing key.
            IList<Sys_sysEnumItem> onSellList = BaseData.GetEnumItemByCode(2, "sjsj");
            targetViewEntityList = new List<BatchItemViewEntity>();
            errorInfo = string.Empty;
            sp_itemList = new List<Sp_item>();
            string currentValue = string.Empty;
            BatchItemViewEntity viewEntityTempItem = null;
            Sp_item sp_item = null;
            string itemCheckMsg = string.Empty;
            // GetEditedValue always keeps Date but keeps Hour and Minute only for a NewDate change
            // with EditHourAndMinute set, so other change types start from the plain date with
            // whatever hour and minute the new entity holds.
            OnSellPaipaiViewEntity editedViewEntity = this.GetEditedValue(viewEntity, onSellList);
            // The first item's time is the base date plus those hours and minutes; it is not reset
            // inside the loop, so spacing accumulates.
            DateTime onSaleDate = editedViewEntity.Date.AddHours(DataConvert.ToDouble(editedViewEntity.Hour)).AddMinutes(DataConvert.ToDouble(editedViewEntity.Minute));
            int index = 0;
            foreach (BatchItemViewEntity biveItem in viewEntity.SourceViewEntityList)
            {
                index += 1;
                viewEntityTempItem = new BatchItemViewEntity();
                viewEntityTempItem.ItemId = biveItem.ItemId;
                viewEntityTempItem.ItemName = biveItem.ItemName;
                viewEntityTempItem.CurrentValue = biveItem.CurrentValue;
                currentValue = this.GetEnumItemName(onSellList)[DataConvert.ToInt(viewEntity.OnSell.Trim())];
                if (viewEntity.OnSellType == OnSellPaipaiViewEntity.OnSellTypeEnum.SaleOnTime)
                {
                    StringBuilder actualSaleTime = new StringBuilder();
                    // From the second item on, each step adds IntervalNum in the chosen unit to
                    // the previous item's time: a 10:00 start with 30 minutes gives 10:00, 10:30
                    // and 11:00 for three items. The interval settings come from viewEntity, not
                    // from the edited copy.
                    if (viewEntity.Interval && index > 1)
                    {
                        switch (viewEntity.IntervalType)
                        {
                            case OnSellPaipaiViewEntity.IntervalTypeEnum.None:
                                break;
                            case OnSellPaipaiViewEntity.IntervalTypeEnum.Day:
                                onSaleDate = onSaleDate.AddDays(DataConvert.ToDouble(viewEntity.IntervalNum));
                                break;
                            case OnSellPaipaiViewEntity.IntervalTypeEnum.Hour:
                                onSaleDate = onSaleDate.AddHours(DataConvert.ToDouble(viewEntity.IntervalNum));
                                break;
                            case OnSellPaipaiViewEntity.IntervalTypeEnum.Minute:
                                onSaleDate = onSaleDate.AddMinutes(DataConvert.ToDouble(viewEntity.IntervalNum));
                                break;
                        }
                    }
                    actualSaleTime.Append(this.GetEnumItemName(onSellList)[DataConvert.ToInt(viewEntity.OnSell.Trim())]);
                    actualSaleTime.Append("(");
                    actualSaleTime.Append(onSaleDate.ToString("yyyy-MM-dd HH:mm"));
                    actualSaleTime.Append(")");
                    currentValue = actualSaleTime.ToString();
                }
                // An untimed choice shows just the state name; a timed one adds the item's own
                // spaced time in parentheses.
                viewEntityTempItem.EditedValue = currentValue;
                // The shared input is checked first, then each item's own spaced time.
                itemCheckMsg = this.CheckUserOpt(viewEntity);
                if (string.IsNullOrEmpty(itemCheckMsg) && viewEntity.OnSellType == OnSellPaipaiViewEntity.OnSellTypeEnum.SaleOnTime)
                {
                    itemCheckMsg = this.CheckOnSaleDateTime(onSaleDate);
                }
                if (string.IsNullOrEmpty(itemCheckMsg))
                {
                    viewEntityTempItem.EditState = EditStateEnum.Success;
                    sp_item = new Sp_item();
                    sp_item.Id = biveItem.ItemId;
                    sp_item.Name = biveItem.ItemName;
                    sp_item.Onsell = viewEntity.OnSell;
                    if (viewEntity.OnSellType == OnSellPaipaiViewEntity.OnSellTypeEnum.SaleOnTime)
                    {
                        // The timed date is split back into date, hour and minute strings, the
                        // same parts GetSourceViewEntityList reassembles for display.
                        sp_item.Onselldate = onSaleDate.Date;
                        sp_item.Onsellhour = onSaleDate.Hour.ToString();
                        sp_item.Onsellmin = onSaleDate.Minute.ToString();
                    }
                    sp_itemList.Add(sp_item);
                }
                else
                {
                    viewEntityTempItem.EditState = EditStateEnum.Fail;
                    // errorInfo keeps only the message of the last failing item; every row, passed
                    // or failed, is still added to the result.
                    errorInfo = itemCheckMsg;
                }
                targetViewEntityList.Add(viewEntityTempItem);
            }
        }

        private string CheckOnSaleDateTime(DateTime onSaleDateTime)
        {
            // DateTime.Now is read on each call, so the window moves while a batch is processed;
            // the lower bound is shown to the minute, the upper bound only as a date.
            DateTime maxDateTime = DateTime.Now.AddDays(20);
            DateTime minDateTime = DateTime.Now.AddMinutes(10);
            if (onSaleDateTime < minDateTime || onSaleDateTime > maxDateTime)
            {
                return "定时上架时间必须大于" + minDateTime.ToString("yyyy-MM-dd HH:mm") + ",小于" + maxDateTime.ToString("yyyy-MM-dd");
            }
            return string.Empty;
        }

        private OnSellPaipaiViewEntity GetEditedValue(OnSellPaipaiViewEntity viewEntity, IList<Sys_sysEnumItem> onSellList)
        {
            OnSellPaipaiViewEntity viewEntityTempItem = new OnSellPaipaiViewEntity();
            viewEntityTempItem.Date = viewEntity.Date;
            // All four types share one branch, so the result depends only on ChangeType; a type
            // outside these four leaves just Date copied.
            switch (viewEntity.OnSellType)
            {
                case OnSellPaipaiViewEntity.OnSellTypeEnum.None:
                case OnSellPaipaiViewEntity.OnSellTypeEnum.ForSale:
                case OnSellPaipaiViewEntity.OnSellTypeEnum.InStore:
                case OnSellPaipaiViewEntity.OnSellTypeEnum.SaleOnTime:
                    switch (viewEntity.ChangeType)
                    {
                        case OnSellPaipaiViewEntity.ChangeTypeEnum.None:
                            break;
                        case OnSellPaipaiViewEntity.ChangeTypeEnum.NewDate:
                            if (viewEntity.EditHourAndMinute)
                            {
                                viewEntityTempItem.Hour = viewEntity.Hour;
                                viewEntityTempItem.Minute = viewEntity.Minute;
                                // Interval settings are copied only along with a new time, but
                                // TrySave reads them from the original entity.
                                if (viewEntity.Interval)
                                {
                                    viewEntityTempItem.IntervalType = viewEntity.IntervalType;
                                    viewEntityTempItem.IntervalNum = viewEntity.IntervalNum;
                                }
                            }
                            break;
                        case OnSellPaipaiViewEntity.ChangeTypeEnum.Formula:
                            break;
                    }
                    break;
            }
            return viewEntityTempItem;
        }
    }
}
