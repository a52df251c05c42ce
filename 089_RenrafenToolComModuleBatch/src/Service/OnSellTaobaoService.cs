/*
 * Applies one listing-state choice to a batch of items and reports a result for each item.
 * GetSourceViewEntityList loads the items and renders each one's current state as text, taking
 * display names from enum items fetched by code. GetPreviewResult and SaveChange both run TrySave.
 * TrySave builds an edited copy of the time fields, walks the source rows in order and checks each
 * with CheckUserOpt plus a 20-day ceiling on its possibly shifted time. For each row it produces a
 * display row and, on success, a partial Sp_item, but only SaveChange passes those Sp_items to the
 * DAO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    internal class OnSellTaobaoService : CommonBaseService, IOnSellTaobaoService
    {
        private IOnSellTaobaoDao _onSellTaobaoDao;

        public OnSellTaobaoService(IOnSellTaobaoDao onSellTaobaoDao)
        {
            _onSellTaobaoDao = onSellTaobaoDao;
            RegisterDao(_onSellTaobaoDao);
        }

        /// <summary>
        /// Returns one row per loaded item with an empty EditedValue and EditState None, so the
        /// caller starts from an unedited list; a null or empty item list gives an empty result.
        /// </summary>
        public IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList)
        {
            IList<Sp_item> spItemList = _onSellTaobaoDao.GetSpItemList(itemIdList);
            IList<Sys_sysEnumItem> onSellList = BaseData.GetEnumItemByCode(1, "sjsj");
            IList<BatchItemViewEntity> sourceViewEntityList = new List<BatchItemViewEntity>();
            if (spItemList == null || spItemList.Count <= 0)
            {
                return sourceViewEntityList;
            }
            BatchItemViewEntity viewEntity = null;
            foreach (Sp_item entity in spItemList)
            {
                viewEntity = new BatchItemViewEntity();
                viewEntity.ItemId = entity.Id;
                viewEntity.ItemName = entity.Name;
                // Onsell is stored as text, so it is trimmed and converted to int before mapping;
                // only code 1 takes the timed branch.
                if (GetOnSellTypeEnum(DataConvert.ToInt(entity.Onsell.Trim())) == OnSellTaobaoViewEntity.OnSellTypeEnum.SaleOnTime)
                {
                    // The stored date supplies only year, month and day, while hour and minute
                    // come from separate text fields; new DateTime throws
                    // ArgumentOutOfRangeException if they fall outside 0–23 and 0–59.
                    DateTime datetime = new DateTime(entity.Onselldate.Year, entity.Onselldate.Month, entity.Onselldate.Day, DataConvert.ToInt(entity.Onsellhour.Trim()), DataConvert.ToInt(entity.Onsellmin.Trim()), 0);
                    // For example, code 1 with hour 9 and minute 5 renders as the enum name for 1
                    // followed by the date and 09:05 in brackets.
                    viewEntity.CurrentValue = GetEnumItemName(onSellList)[DataConvert.ToInt(entity.Onsell)] + "(" + datetime.ToString("yyyy-MM-dd HH:mm") + ")";
                }
                else
                {
                    viewEntity.CurrentValue = GetEnumItemName(onSellList)[DataConvert.ToInt(entity.Onsell.Trim())];
                }
                viewEntity.EditedValue = string.Empty;
                viewEntity.EditState = EditStateEnum.None;
                sourceViewEntityList.Add(viewEntity);
            }
            return sourceViewEntityList;
        }

        /// <summary>
        /// Maps the stored numeric code to the state enum: 0 is ForSale, 1 is SaleOnTime, 2 is
        /// InStore, and anything else is None.
        /// </summary>
        private OnSellTaobaoViewEntity.OnSellTypeEnum GetOnSellTypeEnum(int value)
        {
            OnSellTaobaoViewEntity.OnSellTypeEnum result = OnSellTaobaoViewEntity.OnSellTypeEnum.None;
            switch (value)
            {
                case 0:
                    result = OnSellTaobaoViewEntity.OnSellTypeEnum.ForSale;
                    break;
                case 1:
                    result = OnSellTaobaoViewEntity.OnSellTypeEnum.SaleOnTime;
                    break;
                case 2:
                    result = OnSellTaobaoViewEntity.OnSellTypeEnum.InStore;
                    break;
                default:
                    result = OnSellTaobaoViewEntity.OnSellTypeEnum.None;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Builds a code-to-name lookup keyed on each item's trimmed Value converted to int;
        /// duplicate codes keep the last item's name. The lookup is rebuilt on each call.
        /// </summary>
        private Dictionary<int, string> GetEnumItemName(IList<Sys_sysEnumItem> onSellList)
        {
            Dictionary<int, string> dic = new Dictionary<int, string>();
            foreach (Sys_sysEnumItem item in onSellList)
            {
                dic[DataConvert.ToInt(item.Value.Trim())] = item.Enumitemname;
            }
            return dic;
        }

        /// <summary>
        /// Returns an empty string when the choice is valid and a user-facing message otherwise. A
        /// null entity, an empty OnSell or type None all fail before the switch, so the None and
        /// default cases there only repeat that message.
        /// </summary>
        public string CheckUserOpt(OnSellTaobaoViewEntity viewEntity)
        {
            string errorInfo = string.Empty;
            if (viewEntity == null || string.IsNullOrEmpty(viewEntity.OnSell) || viewEntity.OnSellType == OnSellTaobaoViewEntity.OnSellTypeEnum.None)
            {
                errorInfo = "请选择上架类型";
                return errorInfo;
            }
            switch (viewEntity.OnSellType)
            {
                case OnSellTaobaoViewEntity.OnSellTypeEnum.None: errorInfo = "请选择上架类型";
                    break;
                case OnSellTaobaoViewEntity.OnSellTypeEnum.ForSale: errorInfo = string.Empty;
                    break;
                case OnSellTaobaoViewEntity.OnSellTypeEnum.SaleOnTime:
                    DateTime date = viewEntity.Date;
                    int hour = DataConvert.ToInt(viewEntity.Hour);
                    int minute = DataConvert.ToInt(viewEntity.Minute);
                    DateTime selectedDatetime =new DateTime(date.Year,date.Month,date.Day,hour,minute,0); 
                    // The valid window runs from 10 minutes after now to 20 days after now. For
                    // example, a time 5 minutes ahead is below minLimit and fails, while one 3
                    // days ahead passes.
                    DateTime maxLimit = DateTime.Now.AddDays(20);
                    DateTime minLimit = DateTime.Now.AddMinutes(10);
                    if (selectedDatetime < minLimit || selectedDatetime > maxLimit)
                    {
                        errorInfo = "定时上架时间必须大于" + minLimit.ToString("yyyy-MM-dd HH:mm")
                            + ",小于" + maxLimit.ToString("yyyy-MM-dd");
                    }
                    else
                    {
                        errorInfo = string.Empty;
                    }
                    break;
                case OnSellTaobaoViewEntity.OnSellTypeEnum.InStore:
                    errorInfo = string.Empty;
                    break;
                default: errorInfo = "请选择上架类型";
                    break;
            }
            return errorInfo;
        }

        /// <summary>
        /// Runs the same per-item evaluation as SaveChange but persists nothing. Every row comes
        /// back marked Success or Fail, and errorInfo holds the last failing row's message, or
        /// empty if none failed.
        /// </summary>
        public void GetPreviewResult(OnSellTaobaoViewEntity viewEntity, out IList<BatchItemViewEntity> targetViewEntityList, out string errorInfo)
        {
            targetViewEntityList = null;
            errorInfo = string.Empty;

            IList<Sp_item> sp_itemList = null;
            TrySave(viewEntity,out targetViewEntityList,out errorInfo,out sp_itemList);
        }


        /// <summary>
        /// The failed list is created first, so an early return still yields an empty list rather
        /// than null. sp_itemList holds only rows that passed, so failed items are reported back
        /// while the successful ones are saved in one DAO call.
        /// </summary>
        public void SaveChange(OnSellTaobaoViewEntity viewEntity, out IList<BatchItemViewEntity> failedBatchItemViewEntityList)
        {
            failedBatchItemViewEntityList = new List<BatchItemViewEntity>();
            string errorInfo = string.Empty;
            IList<BatchItemViewEntity> targetViewEntityList = null;
            IList<Sp_item> sp_itemList=null;
            if (viewEntity == null)
            {
                return;
            }
            TrySave(viewEntity, out targetViewEntityList, out errorInfo, out sp_itemList);
            // TrySave adds one row per source row, so this list is empty only when there were no
            // source rows, and then nothing is saved.
            if (targetViewEntityList == null || targetViewEntityList.Count <= 0)
            {
                return;
            }
            foreach (BatchItemViewEntity bvEntity in targetViewEntityList)
            {
                if (bvEntity.EditState == EditStateEnum.Fail)
                {
                    failedBatchItemViewEntityList.Add(bvEntity);
                }
            }
            _onSellTaobaoDao.SaveChange(sp_itemList);
        }

        /// <summary>
        /// nextDay starts at the edited date plus the edited hour and minute. With Interval set, it
        /// advances by IntervalNum units before every row after the first, so the times accumulate.
        /// For example, a 10:00 start with an Hour interval of 2 gives three rows at 10:00, 12:00
        /// and 14:00.
        /// </summary>
        private void TrySave(OnSellTaobaoViewEntity viewEntity,out IList<BatchItemViewEntity> targetViewEntityList,out string errorInfo,out IList<Sp_item> sp_itemList)
        {
            IList<Sys_sysEnumItem> onSellList = BaseData.GetEnumItemByCode(1, "sjsj");
            targetViewEntityList=new List<BatchItemViewEntity>();
            errorInfo = string.Empty;
            sp_itemList = new List<Sp_item>();
            string editedValue = string.Empty;
            BatchItemViewEntity ptEntity = null;
            Sp_item entity = null;
            string checkResult = string.Empty;
            // Only Date, Hour and Minute of this copy are read here; Hour and Minute stay at their
            // defaults unless the change type is NewDate with EditHourAndMinute.
            OnSellTaobaoViewEntity editViewEntity = GetEditedValue(viewEntity,onSellList);
            DateTime nextDay = editViewEntity.Date.AddHours(DataConvert.ToDouble(editViewEntity.Hour)).AddMinutes(DataConvert.ToDouble(editViewEntity.Minute));
            int num = 0;
            foreach (BatchItemViewEntity source in viewEntity.SourceViewEntityList)
            {
                num += 1;
                ptEntity = new BatchItemViewEntity();
                ptEntity.ItemId = source.ItemId;
                ptEntity.ItemName = source.ItemName;
                ptEntity.CurrentValue = source.CurrentValue;
                editedValue = GetEnumItemName(onSellList)[DataConvert.ToInt(viewEntity.OnSell.Trim())];
                if (viewEntity.OnSellType == OnSellTaobaoViewEntity.OnSellTypeEnum.SaleOnTime)
                {
                    StringBuilder sbuilder = new StringBuilder();
                    if (viewEntity.Interval)
                    {
                        // The first row keeps the start time; interval type None leaves every row
                        // at that same time.
                        if (num > 1)
                        {
                            switch (viewEntity.IntervalType)
                            {
                                case OnSellTaobaoViewEntity.IntervalTypeEnum.None:
                                    break;
                                case OnSellTaobaoViewEntity.IntervalTypeEnum.Day:
                                    nextDay = nextDay.AddDays(DataConvert.ToDouble(viewEntity.IntervalNum));
                                    break;
                                case OnSellTaobaoViewEntity.IntervalTypeEnum.Hour:
                                    nextDay = nextDay.AddHours(DataConvert.ToDouble(viewEntity.IntervalNum));
                                    break;
                                case OnSellTaobaoViewEntity.IntervalTypeEnum.Minute:
                                    nextDay = nextDay.AddMinutes(DataConvert.ToDouble(viewEntity.IntervalNum));
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    sbuilder.Append(GetEnumItemName(onSellList)[DataConvert.ToInt(viewEntity.OnSell.Trim())]);
                    sbuilder.Append("(");
                    sbuilder.Append(nextDay.ToString("yyyy-MM-dd HH:mm"));
                    sbuilder.Append(")");
                    editedValue = sbuilder.ToString();
                }
                ptEntity.EditedValue = editedValue;

                // The check uses the user's chosen time, and each shifted nextDay is then held to
                // the same 20-day limit.
                checkResult = CheckUserOpt(viewEntity);
                if (string.IsNullOrEmpty(checkResult) && viewEntity.OnSellType == OnSellTaobaoViewEntity.OnSellTypeEnum.SaleOnTime)
                {
                    DateTime maxLimit = DateTime.Now.AddDays(20);
                    if (nextDay > maxLimit)
                    {
                        checkResult = "定时上架时间必须小于" + maxLimit.ToString("yyyy-MM-dd");
                    }
                }
                // A passing row becomes Success and adds a new Sp_item with Id, Name and Onsell; a
                // failing row becomes Fail and overwrites errorInfo.
                if (string.IsNullOrEmpty(checkResult))
                {
                    ptEntity.EditState = EditStateEnum.Success;
                    entity = new Sp_item();
                    entity.Id=source.ItemId;
                    entity.Name=source.ItemName;
                    entity.Onsell=viewEntity.OnSell;
                    if (viewEntity.OnSellType == OnSellTaobaoViewEntity.OnSellTypeEnum.SaleOnTime)
                    {
                        // nextDay is split back into the stored shape: the calendar date, plus
                        // hour and minute as unpadded strings, so 9:05 is stored as "9" and "5".
                        entity.Onselldate = nextDay.Date;
                        entity.Onsellhour = nextDay.Hour.ToString();
                        entity.Onsellmin = nextDay.Minute.ToString();
                    }
                    sp_itemList.Add(entity);
                }
                else
                {
                    ptEntity.EditState = EditStateEnum.Fail;
                    errorInfo = checkResult;
                }
                targetViewEntityList.Add(ptEntity);
            }          
        }


       

        /// <summary>
        /// Returns a new entity that always carries Date. Hour, Minute and, when Interval is set,
        /// IntervalType and IntervalNum are copied only for ChangeType NewDate with
        /// EditHourAndMinute. Every OnSellType takes the same path.
        /// </summary>
        private OnSellTaobaoViewEntity GetEditedValue(OnSellTaobaoViewEntity viewEntity, IList<Sys_sysEnumItem> onSellList)
        {
            OnSellTaobaoViewEntity editViewEntity = new OnSellTaobaoViewEntity();
            editViewEntity.Date = viewEntity.Date;
            switch (viewEntity.OnSellType)
            {
                case OnSellTaobaoViewEntity.OnSellTypeEnum.None:
                case OnSellTaobaoViewEntity.OnSellTypeEnum.ForSale:
                case OnSellTaobaoViewEntity.OnSellTypeEnum.InStore:
                case OnSellTaobaoViewEntity.OnSellTypeEnum.SaleOnTime:
                    switch (viewEntity.ChangeType)
                    {
                        case OnSellTaobaoViewEntity.ChangeTypeEnum.None: 
                            break;
                        case OnSellTaobaoViewEntity.ChangeTypeEnum.NewDate:
                            if (viewEntity.EditHourAndMinute)
                            {
                                editViewEntity.Hour = viewEntity.Hour;
                                editViewEntity.Minute = viewEntity.Minute;
                                if (viewEntity.Interval)
                                {
                                    editViewEntity.IntervalType = viewEntity.IntervalType;
                                    editViewEntity.IntervalNum = viewEntity.IntervalNum;
                                }
                            }
                            break;
                        case OnSellTaobaoViewEntity.ChangeTypeEnum.Formula:
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
            return editViewEntity;
        }
    }
}
