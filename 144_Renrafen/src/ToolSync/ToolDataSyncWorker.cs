/*
 * Pulls reference data from remote services on a background thread, writes it into the local
 * database through the sync DAO, and reports progress on two bars to the UI. RunUpdate drives the
 * run: it walks the user data types, then the property-name set, then every other system data
 * type, and for each one resets the task bar to 100 before dispatching through UpdateUserBaseData
 * or UpdateSysBaseData. A typical task handler fetches changes since the stored update time, moves
 * the task bar to its midpoint, saves rows while advancing the bar from the midpoint to the
 * maximum, and stores the server's new update time. The counter fields are shared state: handlers
 * write them and ReportProgress reads them, then raises events on the thread that owns
 * ToolServer.InvokeLabel. Stop only clears the running flag, which the loops test between tasks.
 */
using System;
using System.Windows.Forms;
using Renrafen.ApiClient;
using Renrafen.ApiClient.Response.District;
using Renrafen.ApiClient.Response.Enum;
using Renrafen.ApiClient.Response.Enum;
using Renrafen.ApiClient.Response.Platform;
using Renrafen.ApiClient.Response.Size;
using Renrafen.ApiClient.Response.Sort;
using Renrafen.ApiClient.Service;
using Renrafen.ApiClient.Upgrade;
using Renrafen.ApiClient.Upgrade;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;

namespace ToolSync
{
    internal partial class ToolDataSyncWorker : PropertyCopying.PropertyCopier, App.SysDataUpdating.ISyncTask, Renrafen.ToolBox.Common.IServiceBase
    {
        /// <summary>
        /// Starts with all counters at zero and no run in progress; the DAO is kept for every
        /// fetch-and-save step and is not checked for null here.
        /// </summary>
        public ToolDataSyncWorker(App.Sync.Data.ISyncDao syncDao)
        {
            _syncDao = null;
            _isRunning = false;
            _totalTaskCount = 0;
            _currentTaskIndex = 0;
            _currentTaskMax = 0;
            _currentTaskValue = 0;
            _syncDao = syncDao;
        }

        /// <summary>
        /// Each call starts its own thread running RunUpdate; _isRunning is set only inside
        /// RunUpdate, so InExc can still read false just after this returns.
        /// </summary>
        public void StartUpdate()
        {
            System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(RunUpdate));
            // A background thread does not keep the process alive once the foreground threads have
            // ended.
            thread.IsBackground = true;
            thread.Start();
        }

        public bool InExc
        {
            // True from the moment RunUpdate starts until Finish runs or Stop is called.
            get { return _isRunning; }
        }

        /// <summary>
        /// Clears the flag that RunUpdate tests before each task, so the task already underway runs
        /// to its end and later tasks are skipped; because Finish raises its event only while the
        /// flag is set, a stopped run raises no finish event.
        /// </summary>
        public void Stop()
        {
            _isRunning = false;
        }

        /// <summary>
        /// Raised with the main bar maximum and value, the task bar maximum and value, and the
        /// status text, in the order ReportProgress passes them.
        /// </summary>
        public event SysBaseDataProgressChangedEventHanlder SysBaseDataProgressChanged;

        /// <summary>
        /// Raised at most once per run, with the success flag and an error message that is null on
        /// success.
        /// </summary>
        public event SysBaseDataProgressFinishEventHanlder SysBaseDataProgressFinish;

        private string GetProgressText()
        {
            // Uses the total task count and the 1-based number of the running task; with
            // _totalTaskCount 3 and _currentTaskIndex 0 the text names task 1 of 3.
            return "共"
                + _totalTaskCount + "个任务，正在执行第"
                + (_currentTaskIndex + 1).ToString() + "个任务";
        }

        /// <summary>
        /// Maps each system data type to the four types the generic UpdateBaseDataTable needs: the
        /// update request, the list response, the item DTO and the local entity. The property-name
        /// and tool-product types have their own handlers instead.
        /// </summary>
        private void UpdateSysBaseData(Renrafen.ToolBox.IDao.SysBaseDataTypeEnum dataType)
        {
            // Any failure, including an unmapped type, is logged under the type's name and
            // swallowed, so RunUpdate moves on to the next type.
            try
            {
                switch (dataType)
                {
                    case Renrafen.ToolBox.IDao.SysBaseDataTypeEnum.Sys_address:
                        UpdateBaseDataTable<Renrafen.ApiClient.Request.Address.AddressGetUpdateRequest, Renrafen.ApiClient.Response.Address.GetAddressListResponse, Renrafen.ApiClient.Response.Address.AddressDTO, Renrafen.ToolBox.DbEntity.Sys_address>(dataType);
                        break;
                    case Renrafen.ToolBox.IDao.SysBaseDataTypeEnum.Sys_sysAddress:
                        UpdateBaseDataTable<Renrafen.ApiClient.Request.Address.SysAddressGetUpdateRequest, Renrafen.ApiClient.Response.Address.GetSysSysAddressListResponse, Renrafen.ApiClient.Response.Address.SysSysAddressDTO, Renrafen.ToolBox.DbEntity.Sys_sysAddress>(dataType);
                        break;
                    case Renrafen.ToolBox.IDao.SysBaseDataTypeEnum.Sys_addressRel:
                        UpdateBaseDataTable<Renrafen.ApiClient.Request.Address.AddressRelGetUpdateRequest, Renrafen.ApiClient.Response.Address.GetSysAddressRelListResponse, Renrafen.ApiClient.Response.Address.SysAddressRelDTO, Renrafen.ToolBox.DbEntity.Sys_addressRel>(dataType);
                        break;
                    case Renrafen.ToolBox.IDao.SysBaseDataTypeEnum.Sys_conditionMap:
                        UpdateBaseDataTable<Renrafen.ApiClient.Request.Engine.ConditionMapGetUpdateRequest, Renrafen.ApiClient.Response.Engine.GetConditionMapListResponse, Renrafen.ApiClient.Response.Engine.ConditionMapDTO, Renrafen.ToolBox.DbEntity.Sys_conditionMap>(dataType);
                        break;
                    case Renrafen.ToolBox.IDao.SysBaseDataTypeEnum.Sys_dataOpeType:
                        UpdateBaseDataTable<Renrafen.ApiClient.Request.Engine.DataOpeTypeGetUpdateRequest, Renrafen.ApiClient.Response.Engine.GetSysDataOpeTypeListResponse, Renrafen.ApiClient.Response.Engine.SysDataOpeTypeDTO, Renrafen.ToolBox.DbEntity.Sys_dataOpeType>(dataType);
                        break;
                    case Renrafen.ToolBox.IDao.SysBaseDataTypeEnum.Sys_district:
                        UpdateBaseDataTable<Renrafen.ApiClient.Request.District.DistrictGetUpdateRequest, Renrafen.ApiClient.Response.District.GetSysDistrictListResponse, Renrafen.ApiClient.Response.District.SysDistrictDTO, Renrafen.ToolBox.DbEntity.Sys_district>(dataType);
                        break;
                    case Renrafen.ToolBox.IDao.SysBaseDataTypeEnum.Sys_sysDistrict:
                        UpdateBaseDataTable<Renrafen.ApiClient.Request.District.SysDistrictGetUpdateRequest, Renrafen.ApiClient.Response.District.GetSysSysDistrictListResponse, Renrafen.ApiClient.Response.District.SysSysDistrictDTO, Renrafen.ToolBox.DbEntity.Sys_sysDistrict>(dataType);
                        break;
                    case Renrafen.ToolBox.IDao.SysBaseDataTypeEnum.Sys_districtRel:
                        UpdateBaseDataTable<Renrafen.ApiClient.Request.District.DistrictRelGetUpdateRequest, Renrafen.ApiClient.Response.District.GetSysDistrictRelListResponse, Renrafen.ApiClient.Response.District.SysDistrictRelDTO, Renrafen.ToolBox.DbEntity.Sys_districtRel>(dataType);
                        break;
                    case Renrafen.ToolBox.IDao.SysBaseDataTypeEnum.Sys_elementPropertyType:
                        UpdateBaseDataTable<Renrafen.ApiClient.Request.Engine.ElementPropertyTypeGetUpdateRequest, Renrafen.ApiClient.Response.Engine.GetSysElementPropertyTypeListResponse, Renrafen.ApiClient.Response.Engine.SysElementPropertyTypeDTO, Renrafen.ToolBox.DbEntity.Sys_elementPropertyType>(dataType);
                        break;
                    case Renrafen.ToolBox.IDao.SysBaseDataTypeEnum.Sys_enumItem:
                        UpdateBaseDataTable<Renrafen.ApiClient.Request.Enum.EnumItemGetUpdateRequest, Renrafen.ApiClient.Response.Enum.GetSysEnumItemListResponse, Renrafen.ApiClient.Response.Enum.SysEnumItemDTO, Renrafen.ToolBox.DbEntity.Sys_enumItem>(dataType);
                        break;
                    case Renrafen.ToolBox.IDao.SysBaseDataTypeEnum.Sys_enumitemRel:
                        UpdateBaseDataTable<Renrafen.ApiClient.Request.Enum.EnumitemRelGetUpdateRequest, Renrafen.ApiClient.Response.Enum.GetSysEnumitemRelListResponse, Renrafen.ApiClient.Response.Enum.SysEnumitemRelDTO, Renrafen.ToolBox.DbEntity.Sys_enumitemRel>(dataType);
                        break;
                    case Renrafen.ToolBox.IDao.SysBaseDataTypeEnum.Sys_enumType:
                        UpdateBaseDataTable<Renrafen.ApiClient.Request.Enum.EnumTypeGetUpdateRequest, Renrafen.ApiClient.Response.Enum.GetSysEnumTypeListResponse, Renrafen.ApiClient.Response.Enum.SysEnumTypeDTO, Renrafen.ToolBox.DbEntity.Sys_enumType>(dataType);
                        break;
                    case Renrafen.ToolBox.IDao.SysBaseDataTypeEnum.Sys_gatherOperate:
                        UpdateBaseDataTable<Renrafen.ApiClient.Request.Engine.GatherOperateGetUpdateRequest, Renrafen.ApiClient.Response.Engine.GetSysGatherOperateListResponse, Renrafen.ApiClient.Response.Engine.SysGatherOperateDTO, Renrafen.ToolBox.DbEntity.Sys_gatherOperate>(dataType);
                        break;
                    case Renrafen.ToolBox.IDao.SysBaseDataTypeEnum.Sys_gatherStep:
                        UpdateBaseDataTable<Renrafen.ApiClient.Request.Engine.GatherStepGetUpdateRequest, Renrafen.ApiClient.Response.Engine.GetSysGatherStepListResponse, Renrafen.ApiClient.Response.Engine.SysGatherStepDTO, Renrafen.ToolBox.DbEntity.Sys_gatherStep>(dataType);
                        break;
                    case Renrafen.ToolBox.IDao.SysBaseDataTypeEnum.Sys_operateContent:
                        UpdateBaseDataTable<Renrafen.ApiClient.Request.Engine.OperateContentGetUpdateRequest, Renrafen.ApiClient.Response.Engine.GetSysOperateContentListResponse, Renrafen.ApiClient.Response.Engine.SysOperateContentDTO, Renrafen.ToolBox.DbEntity.Sys_operateContent>(dataType);
                        break;
                    case Renrafen.ToolBox.IDao.SysBaseDataTypeEnum.Sys_sysConfig:
                        UpdateBaseDataTable<Renrafen.ApiClient.Request.Config.SysConfigGetUpdateRequest, Renrafen.ApiClient.Response.Config.GetSysSysConfigListResponse, Renrafen.ApiClient.Response.Config.SysSysConfigDTO, Renrafen.ToolBox.DbEntity.Sys_sysConfig>(dataType);
                        break;
                    case Renrafen.ToolBox.IDao.SysBaseDataTypeEnum.Sys_sysEnumItem:
                        UpdateBaseDataTable<Renrafen.ApiClient.Request.Enum.SysEnumItemGetUpdateRequest, Renrafen.ApiClient.Response.Enum.GetSysSysEnumItemListResponse, Renrafen.ApiClient.Response.Enum.SysSysEnumItemDTO, Renrafen.ToolBox.DbEntity.Sys_sysEnumItem>(dataType);
                        break;
                    case Renrafen.ToolBox.IDao.SysBaseDataTypeEnum.Sys_sysInfo:
                        UpdateBaseDataTable<Renrafen.ApiClient.Request.Platform.SysInfoGetUpdateRequest, Renrafen.ApiClient.Response.Platform.GetSysSysInfoListResponse, Renrafen.ApiClient.Response.Platform.SysSysInfoDTO, Renrafen.ToolBox.DbEntity.Sys_sysInfo>(dataType);
                        break;
                    case Renrafen.ToolBox.IDao.SysBaseDataTypeEnum.Sys_uploadOperate:
                        UpdateBaseDataTable<Renrafen.ApiClient.Request.Engine.UploadOperateGetUpdateRequest, Renrafen.ApiClient.Response.Engine.GetSysUploadOperateListResponse, Renrafen.ApiClient.Response.Engine.SysUploadOperateDTO, Renrafen.ToolBox.DbEntity.Sys_uploadOperate>(dataType);
                        break;
                    case Renrafen.ToolBox.IDao.SysBaseDataTypeEnum.Sys_uploadStep:
                        UpdateBaseDataTable<Renrafen.ApiClient.Request.Engine.UploadStepGetUpdateRequest, Renrafen.ApiClient.Response.Engine.GetSysUploadStepListResponse, Renrafen.ApiClient.Response.Engine.SysUploadStepDTO, Renrafen.ToolBox.DbEntity.Sys_uploadStep>(dataType);
                        break;
                    case Renrafen.ToolBox.IDao.SysBaseDataTypeEnum.Sys_sizeDetail:
                        UpdateBaseDataTable<Renrafen.ApiClient.Request.Size.SizeDetailListGetUpdateRequest, Renrafen.ApiClient.Response.Size.SizeDetailListGetResponse, Renrafen.ApiClient.Response.Size.SizeDetailDTO, Renrafen.ToolBox.DbEntity.Sys_sizeDetail>(dataType);
                        break;
                    case Renrafen.ToolBox.IDao.SysBaseDataTypeEnum.Sys_sizeGroup:
                        UpdateBaseDataTable<Renrafen.ApiClient.Request.Size.SizeGroupListGetUpdateRequest, Renrafen.ApiClient.Response.Size.SizeGroupListGetResponse, Renrafen.ApiClient.Response.Size.SizeGroupDTO, Renrafen.ToolBox.DbEntity.Sys_sizeGroup>(dataType);
                        break;
                    case Renrafen.ToolBox.IDao.SysBaseDataTypeEnum.Sys_sizeGroupType:
                        UpdateBaseDataTable<Renrafen.ApiClient.Request.Size.SizeGroupTypeListGetUpdateRequest, Renrafen.ApiClient.Response.Size.SizeGroupTypeListGetResponse, Renrafen.ApiClient.Response.Size.SizeGroupTypeDTO, Renrafen.ToolBox.DbEntity.Sys_sizeGroupType>(dataType);
                        break;
                    case Renrafen.ToolBox.IDao.SysBaseDataTypeEnum.Sys_shipCompany:
                        UpdateBaseDataTable<Renrafen.ApiClient.Request.Ship.ShipCompanyGetUpdateRequest, Renrafen.ApiClient.Response.Ship.GetSysShipCompanyListResponse, Renrafen.ApiClient.Response.Ship.SysShipCompanyDTO, Renrafen.ToolBox.DbEntity.Sys_shipCompany>(dataType);
                        break;
                    case Renrafen.ToolBox.IDao.SysBaseDataTypeEnum.Gather_keyWord:
                        UpdateBaseDataTable<Renrafen.ApiClient.Request.Word.GatherWordListGetUpdateRequest, Renrafen.ApiClient.Response.Word.GetGatherWordListResponse, Renrafen.ApiClient.Response.Word.GatherWordDTO, Renrafen.ToolBox.DbEntity.Gather_keyWord>(dataType);
                        break;
                    case Renrafen.ToolBox.IDao.SysBaseDataTypeEnum.PropertyKeyName:
                        // The property-name response carries four separate lists rather than one,
                        // so it does not fit the single-DTO generic path.
                        UpdatePropertyNames();
                        break;
                    case Renrafen.ToolBox.IDao.SysBaseDataTypeEnum.Tool_ProductsInfo:
                        // Tool data arrives as several related arrays in one response, each with
                        // its own saver.
                        UpdateToolProducts(dataType);
                        break;
                    default:
                        // Reached by any enum value with no case above; the catch below turns it
                        // into a log entry.
                        throw new Exception("未实现" + dataType + "的处理方式");
                }
            }
            catch (Exception ex)
            {
                // Nothing is rethrown, and the task bar is left wherever the failing handler
                // stopped.
                Renrafen.CommonUtil.Log.WriteLog("[" + dataType.ToString() + "]更新失败", ex);
            }
        }

        /// <summary>
        /// Sums the lengths of the five tool arrays that are saved with progress. A null array
        /// counts as zero, and a null response gives zero; Tool_pubScopUserList is not included.
        /// For arrays of 2, 10, 4, 3 and 1 items the total is 20.
        /// </summary>
        private int CountToolItems(Renrafen.ApiClient.Upgrade.GetToolProductResponse response)
        {
            int count = 0;

            if (response == null)
            {
                return count;
            }

            if (response.Tool_sortList != null)
            {
                count += response.Tool_sortList.Length;
            }
            if (response.Tool_productsInfoList != null)
            {
                count += response.Tool_productsInfoList.Length;
            }
            if (response.Tool_productSortList != null)
            {
                count += response.Tool_productSortList.Length;
            }
            if (response.Tool_relList != null)
            {
                count += response.Tool_relList.Length;
            }
            if (response.Tool_SysInfoList != null)
            {
                count += response.Tool_SysInfoList.Length;
            }

            return count;
        }

        /// <summary>
        /// Converts each tool product DTO to an entity and upserts it one at a time, reporting
        /// progress after every row. It returns the item count so the caller can advance its
        /// running done count, or 0 for a null or empty array, in which case the DAO is not called
        /// at all.
        /// </summary>
        private int SaveToolProducts(Renrafen.ApiClient.Upgrade.Tool_productsInfo[] items, int totalCount, int doneCount)
        {
            if (items == null || items.Length <= 0)
            {
                return 0;
            }

            int itemCount = items.Length;

            Renrafen.ApiClient.Upgrade.Tool_productsInfo source = null;
            Renrafen.ToolBox.DbEntity.Tool_productsInfo entity = null;

            for (int i = 0; i < itemCount; i++)
            {
                source = items[i];

                // A fresh entity per item, so no field carries over from the previous row.
                entity = new Renrafen.ToolBox.DbEntity.Tool_productsInfo();
                entity.Chargemode = source.Chargemode;
                entity.Code = source.Code;
                entity.Company = source.Company;
                entity.Del = source.Del;
                entity.Description = source.Description;
                entity.Id = source.Id;
                entity.IndexUrl = source.Indexurl;
                entity.Ispub = source.Ispub;
                entity.Isrecommend = source.Isrecommend;
                entity.Modifytime = source.Modifytime;
                entity.Name = source.Name;
                entity.Newver = source.Newver;
                entity.Pic = source.Pic;
                entity.Pubtime = source.Pubtime;
                entity.Summary = source.Summary;
                entity.Types = source.Types;
                entity.Usecount = source.Usecount;

                _syncDao.InsertOrUpdateEntity<Renrafen.ToolBox.DbEntity.Tool_productsInfo>(entity);

                // doneCount is what earlier savers finished and i + 1 counts this row; with
                // totalCount 20, doneCount 6 and i 3 the bar goes to CalcProgress(20, 10), which
                // is 75 when the maximum is 100.
                _currentTaskValue = CalcProgress(totalCount, doneCount + i + 1);
                ReportProgress();
            }

            // Called once, after every product is upserted, so the Del-flag cleanup sees the whole
            // batch.
            _syncDao.DeleteToolProductWhichHasDel();

            return items.Length;
        }

        /// <summary>
        /// Unlike the per-row savers, this one collects all entities first and hands them to the
        /// DAO in a single UpdateToolSys call, together with the product codes from this response.
        /// It then moves the bar once past the whole batch.
        /// </summary>
        private int SaveToolSysInfos(Renrafen.ApiClient.Upgrade.Tool_SysInfo[] items, int totalCount, int doneCount, System.Collections.Generic.IList<string> productCodes)
        {
            if (items == null || items.Length <= 0)
            {
                return 0;
            }

            int itemCount = items.Length;
            Renrafen.ApiClient.Upgrade.Tool_SysInfo source = null;
            Renrafen.ToolBox.DbEntity.Tool_SysInfo entity = null;

            System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Tool_SysInfo> entities = new System.Collections.Generic.List<Renrafen.ToolBox.DbEntity.Tool_SysInfo>();

            for (int i = 0; i < itemCount; i++)
            {
                source = items[i];

                entity = new Renrafen.ToolBox.DbEntity.Tool_SysInfo();
                entity.Id = source.Id;
                entity.Modifytime = source.Modifytime;
                entity.Sysid = source.Sysid;
                entity.Toolcode = source.Toolcode;
                entity.Toolname = source.Toolname;

                entities.Add(entity);
            }

            _syncDao.UpdateToolSys(entities, productCodes);

            // Progress jumps by the whole batch at once, since the DAO call is not split into
            // rows.
            _currentTaskValue = CalcProgress(totalCount, doneCount + itemCount);
            ReportProgress();

            return items.Length;
        }

        /// <summary>
        /// Same batch pattern as SaveToolSysInfos, for tool relation rows: it maps every DTO, makes
        /// one UpdateToolRel call with the product codes, takes one progress step and returns the
        /// item count.
        /// </summary>
        private int SaveToolRels(Renrafen.ApiClient.Upgrade.Tool_rel[] items, int totalCount, int doneCount, System.Collections.Generic.IList<string> productCodes)
        {
            if (items == null || items.Length <= 0)
            {
                return 0;
            }

            int itemCount = items.Length;
            Renrafen.ApiClient.Upgrade.Tool_rel source = null;
            Renrafen.ToolBox.DbEntity.Tool_rel entity = null;

            System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Tool_rel> entities = new System.Collections.Generic.List<Renrafen.ToolBox.DbEntity.Tool_rel>();

            for (int i = 0; i < itemCount; i++)
            {
                source = items[i];

                entity = new Renrafen.ToolBox.DbEntity.Tool_rel();
                entity.Id = source.Id;
                entity.Modifytime = source.Modifytime;
                entity.Reltoolcode = source.Reltoolcode;
                entity.Toolcode = source.Toolcode;

                entities.Add(entity);
            }

            _syncDao.UpdateToolRel(entities, productCodes);

            _currentTaskValue = CalcProgress(totalCount, doneCount + itemCount);
            ReportProgress();

            return items.Length;
        }

        /// <summary>
        /// Same batch pattern for product-to-sort links. Del is mapped as well, so the DAO receives
        /// the flag alongside the product codes passed to UpdateToolProductSort.
        /// </summary>
        private int SaveToolProductSorts(Renrafen.ApiClient.Upgrade.Tool_productSort[] items, int totalCount, int doneCount, System.Collections.Generic.IList<string> productCodes)
        {
            if (items == null || items.Length <= 0)
            {
                return 0;
            }

            int itemCount = items.Length;
            Renrafen.ApiClient.Upgrade.Tool_productSort source = null;
            Renrafen.ToolBox.DbEntity.Tool_productSort entity = null;

            System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Tool_productSort> entities = new System.Collections.Generic.List<Renrafen.ToolBox.DbEntity.Tool_productSort>();

            for (int i = 0; i < itemCount; i++)
            {
                source = items[i];

                entity = new Renrafen.ToolBox.DbEntity.Tool_productSort();
                entity.Del = source.Del;
                entity.Id = source.Id;
                entity.Modifytime = source.Modifytime;
                entity.Productcode = source.Productcode;
                entity.Sortcode = source.Sortcode;

                entities.Add(entity);
            }

            _syncDao.UpdateToolProductSort(entities, productCodes);

            _currentTaskValue = CalcProgress(totalCount, doneCount + itemCount);
            ReportProgress();

            return items.Length;
        }

        /// <summary>
        /// Upserts tool sort rows one by one with per-row progress, then runs the DAO's Del cleanup
        /// for sorts once. Like the other savers, it returns 0 without touching the DAO when the
        /// array is null or empty.
        /// </summary>
        private int SaveToolSorts(Renrafen.ApiClient.Upgrade.Tool_sort[] items, int totalCount, int doneCount)
        {
            if (items == null || items.Length <= 0)
            {
                return 0;
            }

            int itemCount = items.Length;

            Renrafen.ApiClient.Upgrade.Tool_sort source = null;
            Renrafen.ToolBox.DbEntity.Tool_sort entity = null;

            for (int i = 0; i < itemCount; i++)
            {
                source = items[i];

                entity = new Renrafen.ToolBox.DbEntity.Tool_sort();
                entity.Code = source.Code;
                entity.Del = source.Del;
                entity.Id = source.Id;
                entity.Levels = source.Levels;
                entity.Modifytime = source.Modifytime;
                entity.Name = source.Name;
                entity.Parentcode = source.Parentcode;
                entity.Parentid = source.Parentid;

                _syncDao.InsertOrUpdateEntity<Renrafen.ToolBox.DbEntity.Tool_sort>(entity);

                // This saver runs last in UpdateToolProducts, so on its final row doneCount + i +
                // 1 equals the total and the bar reaches _currentTaskMax.
                _currentTaskValue = CalcProgress(totalCount, doneCount + i + 1);
                ReportProgress();
            }

            _syncDao.DeleteToolSortWhichHasDel();

            return items.Length;
        }

        /// <summary>
        /// Lists the Code of each product in array order, keeping duplicates and null codes. It
        /// returns an empty list, never null, for a null or empty array, so the batch savers always
        /// receive a list.
        /// </summary>
        private System.Collections.Generic.IList<string> GetProductCodes(Renrafen.ApiClient.Upgrade.Tool_productsInfo[] products)
        {
            System.Collections.Generic.IList<string> codes = new System.Collections.Generic.List<string>();

            if (products == null || products.Length <= 0)
            {
                return codes;
            }

            for (int i = 0; i < products.Length; i++)
            {
                codes.Add(products[i].Code);
            }

            return codes;
        }

        /// <summary>
        /// Fetches the four property-name lists changed since the stored time and upserts them in
        /// this order: key names, child names, value key names, value child names. All four share
        /// one total, so each list continues the bar where the previous one stopped.
        /// </summary>
        private void UpdatePropertyNames()
        {
            Renrafen.ToolBox.IDao.SysBaseDataTypeEnum dataType = Renrafen.ToolBox.IDao.SysBaseDataTypeEnum.PropertyKeyName;

            //1.获取数据
            Renrafen.ApiClient.Request.Sort.Sys_propertyKeyNameGetUpdateRequest request = new Renrafen.ApiClient.Request.Sort.Sys_propertyKeyNameGetUpdateRequest(string.Empty);
            // The request carries the domain from the DAO, an uncompressed body, the logged-in
            // user's Sequence, and a start time read from the DAO for PropertyKeyName.
            request.DomainName = _syncDao.GetLoginDomainName();
            request.IsGZip = false;
            request.Sequence = Renrafen.ToolBox.Common.CurrentLoginUser.Sequence;
            // The stored time is only advanced after a successful pass, so a failed or interrupted
            // run asks for the same window again next time.
            request.StartTime = _syncDao.GetLastUpdateTime(dataType);

            Renrafen.ApiClient.Response.Sort.Sys_propertyKeyNameResponse response = request.GetResponse();

            // Fetching counts as the first half of the task; with the default maximum of 100 the
            // bar shows 50 here.
            _currentTaskValue = _currentTaskMax / 2;
            ReportProgress();

            //2.解析并加载数据进数据库
            if (response.IsError)
            {
                // On a service error the bar is filled and the method returns without touching the
                // stored update time.
                Renrafen.CommonUtil.Log.WriteLog("[" + dataType.ToString() + "]更新失败" + response.ErrorMessage + " " + response.SubErrorMessage);
                _currentTaskValue = _currentTaskMax;
                ReportProgress();
                return;
            }

            int totalCount = 0;

            int keyNameCount = 0;
            int childNameCount = 0;
            int valueKeyNameCount = 0;
            int valueChildNameCount = 0;

            if (response.Sys_propertyKeyNameList != null)
            {
                keyNameCount = response.Sys_propertyKeyNameList.Count;
            }
            if (response.Sys_propertyChildNameList != null)
            {
                childNameCount = response.Sys_propertyChildNameList.Count;
            }
            if (response.Sys_propertyValueKeyNameList != null)
            {
                valueKeyNameCount = response.Sys_propertyValueKeyNameList.Count;
            }
            if (response.Sys_propertyValueChildNameList != null)
            {
                valueChildNameCount = response.Sys_propertyValueChildNameList.Count;
            }

            // A null list counts as zero, so for lists of 2, 3, 0 and 5 items totalCount is 10.
            totalCount = keyNameCount + childNameCount + valueKeyNameCount + valueChildNameCount;

            // With nothing to save, the server's time is still stored, and CalcProgress is never
            // reached with a zero total.
            if (totalCount <= 0)
            {
                _currentTaskValue = _currentTaskMax;
                ReportProgress();
                _syncDao.UpdateLastUpdateTime(dataType, DataConvert.ToDateTime(response.LastUpdateTime));
                return;
            }

            if (keyNameCount > 0)
            {
                // The reflection lookups run once per list, not per row; CopyProperties and
                // GetPropertyMap come from the PropertyCopier base.
                System.Reflection.PropertyInfo[] sourceProperties = typeof(Renrafen.ApiClient.Response.Sort.Sys_propertyKeyNameDTO).GetProperties();
                System.Collections.Generic.Dictionary<string, System.Reflection.PropertyInfo> targetProperties = GetPropertyMap(typeof(Renrafen.ToolBox.DbEntity.Sys_propertyKeyName));

                Renrafen.ToolBox.DbEntity.Sys_propertyKeyName entity = null;
                Renrafen.ApiClient.Response.Sort.Sys_propertyKeyNameDTO dto = null;

                for (int i = 0; i < keyNameCount; i++)
                {
                    entity = new Renrafen.ToolBox.DbEntity.Sys_propertyKeyName();
                    dto = response.Sys_propertyKeyNameList[i];

                    CopyProperties(dto, sourceProperties, entity, targetProperties);

                    _syncDao.InsertOrUpdateEntity<Renrafen.ToolBox.DbEntity.Sys_propertyKeyName>(entity);

                    // For the first list the done count is just i + 1.
                    _currentTaskValue = CalcProgress(totalCount, i + 1);
                    ReportProgress();
                }

                // Runs once, after every row of this list is upserted.
                _syncDao.DeleteDataWhichHasDel<Renrafen.ToolBox.DbEntity.Sys_propertyKeyName>("Del");
            }

            if (childNameCount > 0)
            {
                System.Reflection.PropertyInfo[] sourceProperties = typeof(Renrafen.ApiClient.Response.Sort.Sys_propertyChildNameDTO).GetProperties();
                System.Collections.Generic.Dictionary<string, System.Reflection.PropertyInfo> targetProperties = GetPropertyMap(typeof(Renrafen.ToolBox.DbEntity.Sys_propertyChildName));

                Renrafen.ToolBox.DbEntity.Sys_propertyChildName entity = null;
                Renrafen.ApiClient.Response.Sort.Sys_propertyChildNameDTO dto = null;

                for (int i = 0; i < childNameCount; i++)
                {
                    entity = new Renrafen.ToolBox.DbEntity.Sys_propertyChildName();
                    dto = response.Sys_propertyChildNameList[i];

                    CopyProperties(dto, sourceProperties, entity, targetProperties);

                    _syncDao.InsertOrUpdateEntity<Renrafen.ToolBox.DbEntity.Sys_propertyChildName>(entity);

                    // Offset by keyNameCount so the bar continues; with counts 2, 3, 0 and 5 the
                    // second child name gives CalcProgress(10, 4) = 70.
                    _currentTaskValue = CalcProgress(totalCount, keyNameCount + i + 1);
                    ReportProgress();
                }

                _syncDao.DeleteDataWhichHasDel<Renrafen.ToolBox.DbEntity.Sys_propertyChildName>("Del");
            }

            if (valueKeyNameCount > 0)
            {
                System.Reflection.PropertyInfo[] sourceProperties = typeof(Renrafen.ApiClient.Response.Sort.Sys_propertyValueKeyNameDTO).GetProperties();
                System.Collections.Generic.Dictionary<string, System.Reflection.PropertyInfo> targetProperties = GetPropertyMap(typeof(Renrafen.ToolBox.DbEntity.Sys_propertyValueKeyName));

                Renrafen.ToolBox.DbEntity.Sys_propertyValueKeyName entity = null;
                Renrafen.ApiClient.Response.Sort.Sys_propertyValueKeyNameDTO dto = null;

                for (int i = 0; i < valueKeyNameCount; i++)
                {
                    entity = new Renrafen.ToolBox.DbEntity.Sys_propertyValueKeyName();
                    dto = response.Sys_propertyValueKeyNameList[i];

                    CopyProperties(dto, sourceProperties, entity, targetProperties);

                    _syncDao.InsertOrUpdateEntity<Renrafen.ToolBox.DbEntity.Sys_propertyValueKeyName>(entity);

                    // Offset by the two earlier lists.
                    _currentTaskValue = CalcProgress(totalCount, keyNameCount + childNameCount + i + 1);
                    ReportProgress();
                }

                _syncDao.DeleteDataWhichHasDel<Renrafen.ToolBox.DbEntity.Sys_propertyValueKeyName>("Del");
            }

            if (valueChildNameCount > 0)
            {
                System.Reflection.PropertyInfo[] sourceProperties = typeof(Renrafen.ApiClient.Response.Sort.Sys_propertyValueChildNameDTO).GetProperties();
                System.Collections.Generic.Dictionary<string, System.Reflection.PropertyInfo> targetProperties = GetPropertyMap(typeof(Renrafen.ToolBox.DbEntity.Sys_propertyValueChildName));

                Renrafen.ToolBox.DbEntity.Sys_propertyValueChildName entity = null;
                Renrafen.ApiClient.Response.Sort.Sys_propertyValueChildNameDTO dto = null;

                for (int i = 0; i < valueChildNameCount; i++)
                {
                    entity = new Renrafen.ToolBox.DbEntity.Sys_propertyValueChildName();
                    dto = response.Sys_propertyValueChildNameList[i];

                    CopyProperties(dto, sourceProperties, entity, targetProperties);

                    _syncDao.InsertOrUpdateEntity<Renrafen.ToolBox.DbEntity.Sys_propertyValueChildName>(entity);

                    // Offset by the three earlier lists; with counts 2, 3, 0 and 5 the last row
                    // gives CalcProgress(10, 10), the full 100.
                    _currentTaskValue = CalcProgress(totalCount, keyNameCount + childNameCount + valueKeyNameCount + i + 1);
                    ReportProgress();
                }

                _syncDao.DeleteDataWhichHasDel<Renrafen.ToolBox.DbEntity.Sys_propertyValueChildName>("Del");
            }

            // Stored only after all four lists are saved; an exception earlier goes to
            // UpdateSysBaseData's catch and the old time stays.
            _syncDao.UpdateLastUpdateTime(dataType, DataConvert.ToDateTime(response.LastUpdateTime));
        }

        /// <summary>
        /// Fetches all tool tables changed since the stored time in one call and saves them.
        /// Product-sort links, relations and system links go first, in batches tied to this
        /// response's product codes. Products and sorts follow row by row.
        /// </summary>
        private void UpdateToolProducts(Renrafen.ToolBox.IDao.SysBaseDataTypeEnum dataType)
        {
            System.DateTime lastUpdateTime = _syncDao.GetLastUpdateTime(dataType);

            Renrafen.ApiClient.Upgrade.GetToolProductResponse response = Renrafen.ApiClient.Upgrade.UpgradeService.GetToolProduct(Renrafen.ToolBox.Common.CurrentLoginUser.Sequence, lastUpdateTime);

            // On error nothing is saved and the stored time is kept, but the bar is still filled
            // below.
            if (response.IsError == false)
            {
                _currentTaskValue = _currentTaskMax / 2;
                ReportProgress();

                // The total is zero only when all five arrays are empty, and then every saver
                // returns before calling CalcProgress, so no division by zero occurs.
                int totalCount = CountToolItems(response);

                int doneCount = 0;

                // The codes come from this response's products only and are gathered before those
                // products are saved.
                System.Collections.Generic.IList<string> productCodes = GetProductCodes(response.Tool_productsInfoList);

                // Each call receives the running doneCount and adds its own item count, so the
                // savers' progress offsets line up one after another.
                doneCount += SaveToolProductSorts(response.Tool_productSortList, totalCount, doneCount, productCodes);
                doneCount += SaveToolRels(response.Tool_relList, totalCount, doneCount, productCodes);
                doneCount += SaveToolSysInfos(response.Tool_SysInfoList, totalCount, doneCount, productCodes);
                // Products and sorts come after the three batch savers, so their row-by-row
                // progress carries the bar to the end.
                doneCount += SaveToolProducts(response.Tool_productsInfoList, totalCount, doneCount);
                doneCount += SaveToolSorts(response.Tool_sortList, totalCount, doneCount);

                // The new time is written before the scope-user list is saved, and only after all
                // five savers have returned without throwing.
                _syncDao.UpdateLastUpdateTime(dataType, DataConvert.ToDateTime(response.LastUpdateTime));
                _syncDao.SaveTool_pubScopUser(response.Tool_pubScopUserList);
            }
            else
            {
                Renrafen.CommonUtil.Log.WriteLog("上传信息：获取工具数据失败:" + response.ErrorMessage);
            }

            // Reached on both the success and error paths.
            _currentTaskValue = _currentTaskMax;
            ReportProgress();
        }

        /// <summary>
        /// Maps doneCount out of totalCount onto the upper half of the task bar: half the maximum
        /// (integer division) plus the done fraction of that half. With a maximum of 100,
        /// totalCount 10 and doneCount 4 it gives 50 + 0.4 * 50 = 70, and doneCount equal to
        /// totalCount gives 100. Callers must pass a positive totalCount.
        /// </summary>
        private int CalcProgress(int totalCount, int doneCount)
        {
            return DataConvert.ToInt(_currentTaskMax / 2 + doneCount * 1.0 / totalCount * (_currentTaskMax / 2));
        }

        /// <summary>
        /// Dispatches a user data type to its handler. Only ShopData has one; other values throw
        /// and are logged here, as in UpdateSysBaseData, so the run continues.
        /// </summary>
        private void UpdateUserBaseData(Renrafen.ToolBox.IDao.UserBaseDataTypeEnum dataType)
        {
            try
            {
                switch (dataType)
                {
                    case Renrafen.ToolBox.IDao.UserBaseDataTypeEnum.ShopData:
                        UpdateUserShops();
                        break;
                    default:
                        throw new Exception("未实现" + dataType + "的处理方式");
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("[" + dataType.ToString() + "]更新失败", ex);
            }
        }

        /// <summary>
        /// Saves the shops returned for the logged-in user's Sequence. A null response returns at
        /// once with no progress report; a null or empty shop list skips the DAO call but still
        /// fills the bar.
        /// </summary>
        internal void UpdateUserShops()
        {
            Renrafen.ApiClient.Service.GetUserShopListResponse response = Renrafen.ApiClient.Service.UserService.GetUserShopList(CurrentLoginUser.Sequence);

            if (response == null)
            {
                return;
            }

            // Writes DateTime.MinValue, formatted to milliseconds, as the Sys_address_Time user
            // setting under BaseDataUpgrade, before any shop is saved.
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("BaseDataUpgrade", "Sys_address_Time", string.Empty, System.DateTime.MinValue.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            _currentTaskValue = _currentTaskMax / 2;
            ReportProgress();

            if (response.UserShopList != null && response.UserShopList.Length > 0)
            {
                System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_shop> shops = new System.Collections.Generic.List<Renrafen.ToolBox.DbEntity.Sys_shop>();
                Renrafen.ToolBox.DbEntity.Sys_shop shop = null;

                // shopCount is read once, for the loop bound.
                for (int shopCount = response.UserShopList.Length, i = 0; i < shopCount; i++)
                {
                    shop = new Renrafen.ToolBox.DbEntity.Sys_shop();
                    // The remote shop Id is kept in Remark as text, and ShopCode becomes Username.
                    shop.Remark = response.UserShopList[i].Id.ToString();
                    shop.Appkey = response.UserShopList[i].AppKey;
                    shop.Appsecret = response.UserShopList[i].AppSecret;
                    shop.Authcode = response.UserShopList[i].AuthCode;
                    shop.Awssecret = response.UserShopList[i].AwsSecret;
                    shop.Username = response.UserShopList[i].ShopCode;
                    shop.Name = response.UserShopList[i].ShopName;
                    shop.Sysid = response.UserShopList[i].SysId;
                    // Fields not taken from the response get fixed values: auto-login on, assign
                    // state 0, not default, not deleted. Both dates take the current local time.
                    shop.Autologin = true;
                    shop.Assignstate = 0;
                    shop.Crtdate = System.DateTime.Now;
                    shop.Isdefault = false;
                    shop.Isdelete = 0;
                    // Ties each row to the logged-in user.
                    shop.Sszgusername = Renrafen.ToolBox.Common.CurrentLoginUser.UserName;
                    shop.Modifydate = System.DateTime.Now;

                    shops.Add(shop);
                }

                // One DAO call for the whole list.
                _syncDao.UpdateUserShop(shops);
            }

            _currentTaskValue = _currentTaskMax;
            ReportProgress();
        }

        /// <summary>
        /// Thread body started by StartUpdate. It marks the run as started, handles the user data
        /// types, then PropertyKeyName explicitly, then the remaining system types, and calls
        /// Finish with the outcome. The dispatchers already catch failures inside a task, so this
        /// catch sees only failures outside them.
        /// </summary>
        private void RunUpdate()
        {
            try
            {
                _isRunning = true;
                System.Threading.Thread.Sleep(200);

                // Enum.GetValues returns values sorted by their underlying numeric value, which
                // fixes the task order within each group.
                System.Array userDataTypes = System.Enum.GetValues(typeof(Renrafen.ToolBox.IDao.UserBaseDataTypeEnum));
                System.Array sysDataTypes = System.Enum.GetValues(typeof(Renrafen.ToolBox.IDao.SysBaseDataTypeEnum));

                // The main bar maximum is fixed at 3 while _currentTaskIndex rises once per task;
                // ReportProgress caps the reported main value at this maximum.
                _totalTaskCount = 3;

                _currentTaskIndex = 0;

                foreach (Renrafen.ToolBox.IDao.UserBaseDataTypeEnum userDataType in userDataTypes)
                {
                    // Checked before each task only, so Stop never cuts a task short.
                    if (_isRunning == false)
                    {
                        break;
                    }

                    _currentTaskMax = 100;//开始默认为100
                    _currentTaskValue = 0;
                    ReportProgress();

                    UpdateUserBaseData(userDataType);

                    _currentTaskIndex++;
                }

                _currentTaskMax = 100;//开始默认为100
                _currentTaskValue = 0;
                ReportProgress();

                // The property names run before any other system type, with no Stop check in front
                // of them.
                UpdateSysBaseData(Renrafen.ToolBox.IDao.SysBaseDataTypeEnum.PropertyKeyName);

                _currentTaskIndex++;

                foreach (Renrafen.ToolBox.IDao.SysBaseDataTypeEnum sysDataType in sysDataTypes)
                {
                    if (_isRunning == false)
                    {
                        break;
                    }

                    // Skipped because it already ran above.
                    if (sysDataType == Renrafen.ToolBox.IDao.SysBaseDataTypeEnum.PropertyKeyName)
                    {
                        continue;
                    }

                    _currentTaskMax = 100;//开始默认为100
                    _currentTaskValue = 0;
                    ReportProgress();

                    UpdateSysBaseData(sysDataType);

                    _currentTaskIndex++;
                }

                // Raises the finish event only if Stop has not cleared _isRunning.
                Finish(true, null);
            }
            catch (Exception ex)
            {
                // Finish runs before the log write, so the UI hears of the failure first.
                Finish(false, "更新执行失败");
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }
            finally
            {
                // Runs after either branch, so the thread is aborted only once Finish has been
                // called.
                System.Threading.Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Invokes the finish event if there are subscribers; Finish calls this on the label's
        /// thread when needed.
        /// </summary>
        private void RaiseProgressFinish(bool success, string errorMessage)
        {
            if (SysBaseDataProgressFinish != null)
            {
                SysBaseDataProgressFinish(success, errorMessage);
            }
        }

        /// <summary>
        /// Guarded by _isRunning, so the event fires at most once per run and not at all after
        /// Stop. The flag is cleared before raising, so InExc reads false inside the handlers.
        /// </summary>
        private void Finish(bool success, string errorMessage)
        {
            if (_isRunning)
            {
                _isRunning = false;
                if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
                {
                    // Control.Invoke is synchronous, so the worker thread waits until the handlers
                    // have run on the label's thread.
                    Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(new ProgressFinishedCallback(RaiseProgressFinish), success, errorMessage);
                }
                else
                {
                    RaiseProgressFinish(success, errorMessage);
                }
            }
        }

        //总任务数，已完成的任务数，当前任务数，当前已完成数，当前状态信息(内存中转发事件)
        private delegate void ProgressChangedCallback(int mainMaxValue, int mainCurValue, int curTaskMaxValue, int curTaskValue, string curProgressInfo);

        /// <summary>
        /// Matches RaiseProgressFinish so it can be passed to Control.Invoke.
        /// </summary>
        private delegate void ProgressFinishedCallback(bool suc, string errMsg);

        /// <summary>
        /// Fires the progress event if there are subscribers; ReportProgress routes it to the
        /// label's thread.
        /// </summary>
        private void RaiseProgressChanged(int mainMaxValue, int mainCurValue, int curTaskMaxValue, int curTaskValue, string curProgressInfo)
        {
            if (SysBaseDataProgressChanged != null)
            {
                SysBaseDataProgressChanged(mainMaxValue, mainCurValue, curTaskMaxValue, curTaskValue, curProgressInfo);
            }
        }

        /// <summary>
        /// Copies the shared counters into locals and raises the progress event on the label's
        /// thread. The main value is capped at _totalTaskCount: with a maximum of 3 and a task
        /// index of 5, the UI receives 3 of 3. The task bar values pass through unchanged.
        /// </summary>
        private void ReportProgress()
        {
            int mainMaxValue = _totalTaskCount;
            int mainCurValue = _currentTaskIndex;

            if (mainCurValue > mainMaxValue)
            {
                mainCurValue = mainMaxValue;
            }

            int curTaskMaxValue = _currentTaskMax;
            int curTaskValue = _currentTaskValue;
            string progressInfo = GetProgressText();

            if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                // The arguments are the locals read above, so the handler gets one consistent set
                // of values; Invoke blocks the worker until the handler returns.
                Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(new ProgressChangedCallback(RaiseProgressChanged), mainMaxValue, mainCurValue, curTaskMaxValue, curTaskValue, progressInfo);
            }
            else
            {
                RaiseProgressChanged(mainMaxValue, mainCurValue, curTaskMaxValue, curTaskValue, progressInfo);
            }
        }

        /// <summary>
        /// Supplies the update times and the domain name and receives every write; shared by all
        /// task handlers.
        /// </summary>
        private App.Sync.Data.ISyncDao _syncDao;
        /// <summary>
        /// Set by RunUpdate and cleared by Stop or Finish; InExc reads it from other threads.
        /// </summary>
        private bool _isRunning;
        /// <summary>
        /// Main bar maximum; RunUpdate sets it to 3.
        /// </summary>
        private int _totalTaskCount;
        /// <summary>
        /// Zero-based count of tasks completed in this run, increased after each task.
        /// </summary>
        private int _currentTaskIndex;
        /// <summary>
        /// Task bar maximum, reset to 100 before every task; handlers use half of it as the
        /// midpoint.
        /// </summary>
        private int _currentTaskMax;
        /// <summary>
        /// Task bar value, between 0 and _currentTaskMax; handlers write it before each
        /// ReportProgress.
        /// </summary>
        private int _currentTaskValue;
    }
}
