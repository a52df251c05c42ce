/*
 * Runs a picture move for a batch of products and supplies the picture-space choices shown before
 * one starts. Start records the total and launches a background coordinator (PicMove). The
 * coordinator resets the per-run state, resolves the base service that moves each product's
 * pictures, and starts one worker thread (MoveItemContentPic) per product, with at most three
 * running at a time. Workers share the moved-photo list, the success and error counters and the
 * urgent-error flag with the coordinator. They report row changes and progress through events
 * marshalled onto the thread that owns ToolServer.InvokeLabel. StopMove or an urgent error stops
 * new workers from starting; the coordinator then waits for the running count to reach zero and
 * raises PicMoveEnded only if the run was not stopped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.PicMove.IService;
using Renrafen.Tool.ComModule.PicMove.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.PicMove.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Open.Zcm;
using System.Threading;
using Open.Yp.Response;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.PicMove.Service
{
    /// <summary>
    /// The fields below are reset by PicMove at the start of each run and are shared between the
    /// coordinator thread and all worker threads of that run.
    /// </summary>
    class PicMoveService : CommonBaseService, IPicMoveService
    {
        /// <summary>
        /// Static, so the thread-count updates of every PicMoveService instance serialize on this
        /// one lock, while each instance keeps its own _threadCount.
        /// </summary>
        private static object _lockObj = new object();
        

        /// <summary>
        /// Shared by every worker of a run and passed by ref to the base service's PicMove, which
        /// may extend or replace it; PicMove swaps in a new list at the start of each run.
        /// </summary>
        private List<Bean> _movedPhotos = new List<Bean>();
        /// <summary>
        /// Holds the text from whichever worker last reported an urgent error; it is passed to
        /// PicMoveEnded.
        /// </summary>
        private string _urgentErrInfo = string.Empty;
        /// <summary>
        /// These delegate types match the Fire and SetCurrentProgress methods so those methods can
        /// be handed to InvokeLabel.Invoke.
        /// </summary>
        private delegate void FirePicMoveChangedDelegate(PicMoveItemViewEntity picMoveItem);
        private delegate void FirePicMoveEndedDelegate(int successCount, int failCount, bool urgentErrOccor, string urgentErrInfo);
        /// <summary>
        /// True while a run is active. PicMove sets it; StopMove or the end of the run clears it.
        /// Both the coordinator and the workers read it through InExc.
        /// </summary>
        private bool _inExc;
        /// <summary>
        /// Override set through SetPicMoveService; when it is non-null, GetPicMoveService returns
        /// it for every space type.
        /// </summary>
        private IPicMoveBaseService _picMoveBaseService;
        private IPicMoveDao _picMoveDao;
        /// <summary>
        /// Shop ids whose base data this instance has already refreshed, so RefreshShopBaseData
        /// runs at most once per shop across both the Taobao and the Paipai category lookups.
        /// </summary>
        private IList<int> _shopPicSortDownload;
        /// <summary>
        /// Number of workers that have finished while the run was active; it drives the progress
        /// value and is zeroed by Start.
        /// </summary>
        private int _curIndex;
        /// <summary>
        /// Set by any worker whose product reports an urgent error; the coordinator stops launching
        /// workers once it is true.
        /// </summary>
        private bool _urgentErrOccor;
        /// <summary>
        /// The counters below are incremented with Interlocked by workers and zeroed by PicMove
        /// before any worker starts.
        /// </summary>
        private int _successCount;
        private int _errorCount;
        /// <summary>
        /// The run's settings and base service, set by the coordinator before the first worker
        /// starts; a worker that finds either of them null moves nothing but still counts itself
        /// out.
        /// </summary>
        private PicMoveViewEntity _picMoveEntity;
        private IPicMoveBaseService _service;
        private delegate void SetCurrentProgressDel(int curValue, string curTaskInfo);
        /// <summary>
        /// Set by Start to the number of products and used only in the progress text.
        /// </summary>
        private int _totalCount;
        /// <summary>
        /// Number of workers counted in and not yet counted out: the coordinator adds one before
        /// starting each worker, and each worker subtracts one in its finally block.
        /// </summary>
        private int _threadCount;
        /// <summary>
        /// Polled by the coordinator to throttle worker starts and to wait for the run to drain.
        /// </summary>
        private int ThreadCount
        {
            get { return _threadCount; }
        }
        private void IntialThread()
        {
            lock (_lockObj)
            {
                _threadCount = 0;
            }
        }

        private void AddThread()
        {
            lock (_lockObj)
            {
                _threadCount++;
            }
        }

        /// <summary>
        /// Clamps at zero so that a surplus removal cannot leave a negative count. For example, 0
        /// followed by RemoveThread stays 0, and the next AddThread then gives 1 rather than 0.
        /// </summary>
        private void RemoveThread()
        {
            lock (_lockObj)
            {
                _threadCount--;
                if (_threadCount < 0)
                {
                    _threadCount = 0;
                }
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="picMoveDao">Dao接口</param>
        public PicMoveService(IPicMoveDao picMoveDao)
        {
            _picMoveDao = picMoveDao;
            RegisterDao(_picMoveDao);
            _shopPicSortDownload = new List<int>();
        }
        /// <summary>
        /// Returns the override from SetPicMoveService whenever one is set, regardless of the enum.
        /// Otherwise it looks up a service by the enum member's name; for example, PicMove_ZcmSpace
        /// looks up "PicMove_ZcmSpace". A looked-up service is not stored, so each call resolves it
        /// again.
        /// </summary>
        public IPicMoveBaseService GetPicMoveService(PicMoveViewEntity.PicSpaceTypeEnum picMoveBaseServiceEnum)
        {
            if (_picMoveBaseService == null)
            {
                return ObjectGetter.GetServiceByName<IPicMoveBaseService>(picMoveBaseServiceEnum.ToString());
            }
            else
            {
                return _picMoveBaseService;
            }
        }
        public void SetPicMoveService(IPicMoveBaseService picMoveBaseService)
        {
            _picMoveBaseService = picMoveBaseService;
        }
        public event PicMoveChanged PicMoveChanged;
        public event PicMoveEnded PicMoveEnded;

        /// <summary>
        /// 获取空间类型
        /// </summary>
        /// <param name="sysId">平台Id</param>
        /// <param name="picSpace">空间类型Id</param>
        /// <returns>图片空间类型</returns>
        public IList<Bean> GetPicSpaceTypes(int sysId, int picSpace)
        {
            IList<Bean> result = new List<Bean>();
            if (picSpace == 0)
            {
                if (sysId == (int)SrmConstEnum.SrmPlatformProgramSystemId.Paipai)
                {
                    picSpace = 3;
                    result.Add(new Bean("拍拍相册", picSpace.ToString()));
                }
                else
                    if (sysId == (int)SrmConstEnum.SrmPlatformProgramSystemId.TaobaoTop)
                    {
                        picSpace = 4;
                        result.Add(new Bean("又拍图片空间", picSpace.ToString()));
                        picSpace = 5;
                        result.Add(new Bean("招财猫图片空间", picSpace.ToString()));
                    }
                    else
                    {
                        picSpace = 4;
                        result.Add(new Bean("又拍图片空间", picSpace.ToString()));
                        picSpace = 5;
                        result.Add(new Bean("招财猫图片空间", picSpace.ToString()));
                    }
            }
            else if (picSpace == 4)
            {
                result.Add(new Bean("又拍图片空间", picSpace.ToString()));
            }
            else if (picSpace == 5)
            {
                result.Add(new Bean("招财猫图片空间", picSpace.ToString()));
            } 
            return result;
        }

        /// <summary>
        /// Builds one Waiting row per product the DAO returns, in the DAO's order. Ids the DAO does
        /// not return get no row, and null or empty input or a null DAO result gives an empty list.
        /// </summary>
        public IList<PicMoveItemViewEntity> GetPicMoveItems(IList<int> itemIds)
        {
            IList<PicMoveItemViewEntity> result = new List<PicMoveItemViewEntity>();
            if (itemIds == null || itemIds.Count <= 0)
            {
                return result;
            }
            IList<Sp_item> listItem = _picMoveDao.GetItemList(itemIds);
            if (listItem == null)
            {
                return result;
            }
            for (int i = 0; i < listItem.Count; i++)
            {
                PicMoveItemViewEntity viewEntity = new PicMoveItemViewEntity();
                viewEntity.ItemId = listItem[i].Id;
                viewEntity.ItemName = listItem[i].Name;
                viewEntity.ModifyText = "编辑";
                viewEntity.MovedMsg = string.Empty;
                viewEntity.MoveState = PicMoveItemViewEntity.MoveStateEnum.Waiting;
                viewEntity.RegainMoveText = string.Empty;
                viewEntity.RemoveText = "移除";
                viewEntity.SuccessMoveCount = 0;
                viewEntity.FailedMoveCount = 0;
                result.Add(viewEntity);
            }
            return result; 
        }
        /// <summary>
        /// 添加拍拍默认空间分类
        /// </summary>
        /// <param name="viewEntity">图片空间实体</param>
        private void AddPaipaiDefaultSpaceSort(PicSpaceInfoViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }
            if (viewEntity.PicCategories == null)
            {
                viewEntity.PicCategories = new List<Bean>();
            }
            Bean defaultBean = new Bean();
            defaultBean.Name = "根目录";
            defaultBean.Value = "根目录";
            viewEntity.PicCategories.Add(defaultBean);
        }
        /// <summary>
        /// 根据父分类Id获取子分类
        /// </summary>
        /// <param name="listCat">全部分类</param>
        /// <param name="categoryParentId">父分类ID</param>
        /// <returns>分类列表</returns>
        private IList<Sys_pictureCategory> GetChildCatByParentCatId(IList<Sys_pictureCategory> listCat, string categoryParentId)
        {
            IList<Sys_pictureCategory> result = new List<Sys_pictureCategory>();
            if (listCat == null || listCat.Count <= 0)
            {
                return result;
            }
            for (int i = 0; i < listCat.Count; i++)
            {
                if (listCat[i].Categoryparentid == categoryParentId)
                {
                    result.Add(listCat[i]);
                }
            }
            return result;
        }
        /// <summary>
        /// Builds the indent prefix for a tree row. Any levels of 1 or less yields "└", and each
        /// level above 1 adds three spaces in front. For example, levels 3 gives "   " + "   " +
        /// "└", which is six spaces and then the corner.
        /// </summary>
        private string GetLevelsChar(int levels)
        {
            if (levels - 1 <= 0)
            {
                return "└";
            }
            if (levels == 1)
            {
                return " " + GetLevelsChar(levels - 1);
            }
            else
            {
                return "   " + GetLevelsChar(levels - 1);
            }
        }
        /// <summary>
        /// 赋值到图片空间实体
        /// </summary>
        /// <param name="viewEntity">图片实体</param>
        /// <param name="listCat">全部分类</param>
        /// <param name="categoryParentId">父分类Id</param>
        private void SetPicSpaceInfo(PicSpaceInfoViewEntity viewEntity, IList<Sys_pictureCategory> listCat, string categoryParentId, int levels)
        {
            if (viewEntity == null || viewEntity.PicCategories == null)
            {
                return;
            }
            IList<Sys_pictureCategory> listChild = GetChildCatByParentCatId(listCat, categoryParentId);
            for (int i = 0; i < listChild.Count; i++)
            {
                
                if (categoryParentId == "0")
                {
                    viewEntity.PicCategories.Add(new Bean(listChild[i].Categoryname, listChild[i].Categoryid));
                }
                else
                {
                    viewEntity.PicCategories.Add(new Bean(GetLevelsChar(levels) + listChild[i].Categoryname, listChild[i].Categoryid));
                }
                SetPicSpaceInfo(viewEntity, listCat, listChild[i].Categoryid, levels + 1 );
            }
        }
        /// <summary>
        /// 获取淘宝空间分类和提示信息
        /// </summary>
        /// <param name="shopId">店铺ID</param>
        /// <returns>图片空间</returns>
        private PicSpaceInfoViewEntity GetTaobaoSpaceInfo(int shopId)
        {
            // Always begins with the default category, whose value "0" is the same parent id the
            // tree walk starts from. A non-positive shopId, an unknown shop or an empty category
            // list returns just that entry.
            PicSpaceInfoViewEntity result = new PicSpaceInfoViewEntity();
            result.PicSpaceType = PicMoveViewEntity.PicSpaceTypeEnum.PicMove_TaobaoSpace;
            result.PicCategories = new List<Bean>();
            result.PicCategories.Add(new Bean("默认分类", "0"));
            result.IntroduceInfo = "图片搬家将会把商品描述中的图片复制到淘宝图片空间中,同时把图片链接地址替换成淘宝图片空间地址。";
            result.CanBuyNewSpace = "";
            result.SpaceUsedInfo = "";
            if (shopId <= 0)
            {
                return result;
            }
            Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                return result;
            }
            // The first lookup for a shop refreshes its data before its categories are read; later
            // lookups for the same shop skip the refresh.
            if (!_shopPicSortDownload.Contains(shopId))
            {
                ToolServer.ShopData.RefreshShopBaseData(shopId);
                _shopPicSortDownload.Add(shopId);
            }
            IList<Sys_pictureCategory> listAllCat = ToolServer.ShopData.GetPictureCategoryList(shopId);
            if (listAllCat == null || listAllCat.Count <= 0)
            {
                return result;
            }
            SetPicSpaceInfo(result, listAllCat, "0",1);
            return result;
        }
        /// <summary>
        /// 获取拍拍空间分类和提示信息
        /// </summary>
        /// <param name="shopId">店铺ID</param>
        /// <returns>图片空间</returns>
        private PicSpaceInfoViewEntity GetPaipaiSpaceInfo(int shopId)
        {
            PicSpaceInfoViewEntity result = new PicSpaceInfoViewEntity();
            result.PicSpaceType = PicMoveViewEntity.PicSpaceTypeEnum.PicMove_PaipaiSpace;
            result.PicCategories = new List<Bean>();
            result.IntroduceInfo = "图片搬家将会把商品描述中的图片复制到拍拍相册中,同时把图片链接地址替换成拍拍相册地址。";
            result.CanBuyNewSpace = "";
            result.SpaceUsedInfo = "";
            if (shopId <= 0)
            {
                return result;
            }
            Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                return result;
            }
            if (!_shopPicSortDownload.Contains(shopId))
            {
                ToolServer.ShopData.RefreshShopBaseData(shopId);
                _shopPicSortDownload.Add(shopId);
            }
            IList<Sys_pictureCategory> listAllCat = ToolServer.ShopData.GetPictureCategoryList(shopId);
            if (listAllCat == null || listAllCat.Count <= 0)
            {
                AddPaipaiDefaultSpaceSort(result);
                return result;
            }
            bool isFind = false;
            for (int i = 0; i < listAllCat.Count; i++)
            { 
                if(listAllCat[i].Categoryname == "根目录")
                {
                    isFind = true;
                    break;
                }
            }
            if (!isFind)
            {
                AddPaipaiDefaultSpaceSort(result);
            }
            SetPicSpaceInfo(result, listAllCat, "0",1);
            return result;
        }
        /// <summary>
        /// 获取又拍空间分类和提示信息
        /// </summary>
        /// <returns>图片空间</returns>
        private PicSpaceInfoViewEntity GetYupooPicSpaceInfo()
        {
            PicSpaceInfoViewEntity result = new PicSpaceInfoViewEntity();
            result.PicSpaceType = PicMoveViewEntity.PicSpaceTypeEnum.PicMove_YupooSpace;
            result.PicCategories = new List<Bean>();
            List<Album> picCats = ToolServer.Youp.YpAlbumsGetList();
           
            if (picCats != null && picCats.Count > 0)
            {
                for (int i = 0; i < picCats.Count; i++)
                {
                    Bean catBean = new Bean();
                    catBean.Name = picCats[i].Title;
                    catBean.Value = picCats[i].Id;
                    result.PicCategories.Add(catBean);
                }
            }
            else
            {
                Bean bean = new Bean();
                bean.Name = "您未登陆，不能获取相册";
                bean.Value = "又拍未登陆";
                result.PicCategories.Add(bean);
            }
           
            result.IntroduceInfo = "图片搬家将会把商品描述中的图片复制到又拍图片空间中,同时把图片链接地址替换成又拍图片空间地址。";
            result.SpaceUsedInfo = string.Empty;
            result.CanBuyNewSpace = string.Empty;
            return result;
        }
        /// <summary>
        /// 获取招财猫空间分类和提示信息
        /// </summary>
        /// <returns>图片空间</returns>
        private PicSpaceInfoViewEntity GetZcmPicSpaceInfo()
        {
            PicSpaceInfoViewEntity result = new PicSpaceInfoViewEntity();
            result.PicSpaceType = PicMoveViewEntity.PicSpaceTypeEnum.PicMove_ZcmSpace;
            result.PicCategories = new List<Bean>();
            IList<Dir> listDirs = ZcmService.GetPicDirs();
            if (listDirs != null && listDirs.Count > 0)
            {
                foreach (Dir d in listDirs)
                {
                    Bean bean = new Bean();
                    bean.Name = d.ShowText;
                    bean.Value = d.FullPath;
                    result.PicCategories.Add(bean);
                }
            }
            else
            {
                Bean bean = new Bean();
                bean.Name = "您未登陆，不能获取相册";
                bean.Value = "招财猫未登陆";
                result.PicCategories.Add(bean);
            }
            result.IntroduceInfo = "图片搬家将会把商品描述中的图片复制到招财猫图片空间中,同时把图片链接地址替换成招财猫图片空间地址。";
            result.SpaceUsedInfo = string.Empty;
            result.CanBuyNewSpace = string.Empty;
            return result;
        }
       
        /// <summary>
        /// 获取空间分类信息
        /// </summary>
        /// <param name="picSpaceType">图片空间类型</param>
        /// <param name="shopId">店铺ID</param>
        /// <returns>图片空间</returns>
        public PicSpaceInfoViewEntity GetPicCategoryInfo(PicMoveViewEntity.PicSpaceTypeEnum picSpaceType, int shopId)
        {
            if (picSpaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_TaobaoSpace)
            {
                return GetTaobaoSpaceInfo(shopId);
            }
            else if (picSpaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_PaipaiSpace)
            {
                return GetPaipaiSpaceInfo(shopId);
            }
            else if (picSpaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_YupooSpace)
            {
                return GetYupooPicSpaceInfo();
            }
            else
            {
                return GetZcmPicSpaceInfo();
            }

        }

        /// <summary>
        /// Resets progress on the caller's thread and returns at once; the move runs on a
        /// background thread, so callers learn of results only through PicMoveChanged,
        /// ProgressChanged and PicMoveEnded. itemIdToNames must not be null, because its Count is
        /// read here.
        /// </summary>
        public void Start(IDictionary<int, string> itemIdToNames, PicMoveViewEntity picMoveEntity)
        {
            _curIndex = 0;
            _totalCount = itemIdToNames.Count ;
            PicMoveInfo picMoveInfo = new PicMoveInfo();
            picMoveInfo.itemIdToNames = itemIdToNames;
            picMoveInfo.picMoveEntity = picMoveEntity;
            Thread picMoveThread = new Thread(new ParameterizedThreadStart(PicMove));
            picMoveThread.IsBackground = true;
            picMoveThread.Start(picMoveInfo);
        }
        /// <summary>
        /// Only clears the run flag. Running workers finish their product, no new ones start, and
        /// progress stops being reported. The coordinator then does not raise PicMoveEnded for this
        /// run.
        /// </summary>
        public void StopMove()
        {
            _inExc = false;
        }
        /// <summary>
        /// 根据商品Id获取平台Id
        /// </summary>
        /// <param name="itemId">商品ID</param>
        /// <param name="shopId">店铺ID</param>
        /// <returns>平台Id</returns>
        public int GetSysId(int itemId, out int shopId)
        {
            shopId = 0;
            IList<int> itemIds = new List<int>();
            itemIds.Add(itemId);
            IList<Sp_item> items = _picMoveDao.GetItemList(itemIds);
            if (items == null || items.Count <= 0)
            {
                return 1;
            }
            shopId = items[0].Shopid;
            return items[0].Sysid;
        }
        public event CheckProgressChanged ProgressChanged;
        /// <summary>
        /// Off the UI thread, Invoke runs SetCurrentProgress on the thread that owns InvokeLabel
        /// and waits for it. Exceptions are not caught here; the worker's finally block catches
        /// them.
        /// </summary>
        private void SetCurrentProgressSafe(int curValue, string curTaskInfo)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SetCurrentProgressDel setProgressDel = new SetCurrentProgressDel(SetCurrentProgress);
                ToolServer.InvokeLabel.Invoke(setProgressDel, curValue, curTaskInfo);
                return;
            }
            SetCurrentProgress(curValue, curTaskInfo);
        }
        private void SetCurrentProgress(int curValue, string curTaskInfo)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(curValue, curTaskInfo);
            }
        }
        /// <summary>
        /// Worker body for one product. The coordinator counts it in before it starts, and it always
        /// counts itself out in finally, which the coordinator's wait loops depend on.
        /// </summary>
        private void MoveItemContentPic(object obj)
        {
            try
            {
                // The coordinator passes each dictionary entry; any other object fails this cast
                // and is only logged by the outer catch, with nothing counted.
                KeyValuePair<int, string> itemIdAndName = (KeyValuePair<int, string>)obj;
                if (_service != null && _picMoveEntity != null)
                {
                    // The field can only be null here if a base-service call set it to null
                    // through the ref parameter; it is re-created so the next call gets a list.
                    if (_movedPhotos == null)
                    {
                        _movedPhotos = new List<Bean>();
                    }
                    PicMoveItemViewEntity picMoveItemEntity = new PicMoveItemViewEntity();
                    try
                    {
                        picMoveItemEntity.ItemId = itemIdAndName.Key;
                        picMoveItemEntity.ItemName = itemIdAndName.Value;
                        picMoveItemEntity.MovedMsg = string.Empty;
                        picMoveItemEntity.ModifyText = "编辑";
                        picMoveItemEntity.MoveState = PicMoveItemViewEntity.MoveStateEnum.Moving;
                        picMoveItemEntity.RegainMoveText = "";
                        picMoveItemEntity.RemoveText = "移除";
                        picMoveItemEntity.SuccessMoveCount = 0;
                        picMoveItemEntity.FailedMoveCount = 0;

                        // This first notification shows the row as Moving before the base service
                        // runs.
                        FirePicMoveChangedThreadSafe(picMoveItemEntity);

                        // The base service copies this product's pictures and returns the row's
                        // final state; the shared moved-photo list goes by ref.
                        picMoveItemEntity = _service.PicMove(itemIdAndName, _picMoveEntity, ref _movedPhotos);
                       
                       
                        FirePicMoveChangedThreadSafe(picMoveItemEntity);

                        // Only AllSuccess counts as success; a null result or any other state
                        // counts as an error. A null result has still been passed to
                        // PicMoveChanged above.
                        if (picMoveItemEntity != null && picMoveItemEntity.MoveState == PicMoveItemViewEntity.MoveStateEnum.AllSuccess)
                        {
                            Interlocked.Increment(ref _successCount);
                        }
                        else
                        {
                            Interlocked.Increment(ref _errorCount);
                            if (picMoveItemEntity != null && picMoveItemEntity.UrgentErrOccor)
                            {
                                // The coordinator stops starting workers once this is set;
                                // products already running still finish.
                                _urgentErrOccor = true;
                                _urgentErrInfo = picMoveItemEntity.UrgentErrInfo;
                            }
                        }
                    }
                    catch
                    {
                        // An exception from the move marks the row PartialFailed with a retry
                        // label and counts it as an error, so the row does not stay shown as
                        // Moving.
                        Interlocked.Increment(ref _errorCount);
                        picMoveItemEntity.ItemId = itemIdAndName.Key;
                        picMoveItemEntity.ItemName = itemIdAndName.Value;
                        picMoveItemEntity.MovedMsg = "出现异常错误";
                        picMoveItemEntity.ModifyText = "编辑";
                        picMoveItemEntity.MoveState = PicMoveItemViewEntity.MoveStateEnum.PartialFailed;
                        picMoveItemEntity.RegainMoveText = "重新搬家";
                        picMoveItemEntity.RemoveText = "移除";
                        picMoveItemEntity.SuccessMoveCount = 0;
                        picMoveItemEntity.FailedMoveCount = 0;

                        FirePicMoveChangedThreadSafe(picMoveItemEntity);
                    }

                }
               
            }
            catch (Exception ex)
            {
                try
                {
                    Log.WriteLog("图片搬家失败", ex);
                }
                catch { }
            }
            finally
            {
                try
                {
                    // Progress advances only while the run is active, so after StopMove the
                    // finishing workers update neither the count nor the message. For example,
                    // with 10 products the fourth worker to finish reports "共 10 条商品,已搬家 4 条，剩余
                    // 6条!".
                    if (InExc)
                    {
                        Interlocked.Increment(ref _curIndex);
                    
                        string curTaskInfo = "共 " + _totalCount + " 条商品,已搬家 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex) + "条!";
                        SetCurrentProgressSafe(_curIndex, curTaskInfo);
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
                RemoveThread();
                Thread.CurrentThread.Abort();
            }
        }
        private void PicMove(object picMoveInfo)
        {
            PicMoveInfo info = picMoveInfo as PicMoveInfo;
            IDictionary<int, string> itemIdToNames = info.itemIdToNames;
            _inExc = true;
            try
            {
                // An empty dictionary returns here without resetting the run state or raising
                // PicMoveEnded.
                if (itemIdToNames == null || itemIdToNames.Count <= 0)
                {
                    return;
                }
                // Per-run state is reset before any worker starts, so this run's workers see its
                // settings, a fresh moved-photo list and zeroed counters.
                _picMoveEntity = info.picMoveEntity;
                _movedPhotos = new List<Bean>();
                _urgentErrOccor = false;
                _urgentErrInfo = string.Empty;
                _successCount = 0;
                _errorCount = 0;
                // The base service comes from the selected space type, or from the override, and
                // is given this tool's ToolCode.
                _service = GetPicMoveService(_picMoveEntity.PhotoSpaceType);
                _service.ToolCode = this.ToolCode;
                int shopId = 1;
                int itemId = 0;
                // Only the first entry is used: the value GetItemShopId returns for its product
                // keys the shop check and the saved settings below.
                foreach (KeyValuePair<int, string> entry in itemIdToNames)
                {
                    itemId = _picMoveDao.GetItemShopId(entry.Key, out shopId);
                    break;
                }
                if (itemId > 0)
                {
                    Sys_shop shop = ToolServer.ShopData.GetShopById(itemId);
                    if (shop != null)
                    {
                        // Stores the chosen space type as its integer and the chosen category id
                        // under the key shop_<value>; for example, a value of 12 gives shop_12.
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "SpaceType", "shop_"+itemId, ((int)_picMoveEntity.PhotoSpaceType).ToString());
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "SpaceCategary", "shop_" + itemId, _picMoveEntity.PicCategoryId);
                    }

                }
                IntialThread();

                // At most three workers run at once; the loop below polls once a second for a free
                // slot.
                int maxThreadCount = 3;
                
                foreach (KeyValuePair<int, string> entry in itemIdToNames)
                {
                    // The wait ends early on StopMove or an urgent error, and the check below then
                    // ends the launch loop, so the remaining products are never started.
                    while (ThreadCount >= maxThreadCount && InExc && !_urgentErrOccor)
                    {
                        Thread.Sleep(1000);
                    }
                    if (!InExc || _urgentErrOccor)
                    {
                        break;
                    }
                    Thread moveItemContentPicThread = new Thread(new ParameterizedThreadStart(MoveItemContentPic));
                    moveItemContentPicThread.IsBackground = true;
                    // The count is raised before the thread starts. Otherwise a quick worker could
                    // count out first, the clamp would swallow its removal, and the count would
                    // stay one too high, holding the final wait loop forever.
                    AddThread();
                    moveItemContentPicThread.Start(entry);
                }
                // Pauses briefly before polling the count of workers still running.
                Thread.Sleep(1000);
                // Waits for every started worker to count itself out; products that were never
                // started are not waited for.
                while (ThreadCount > 0)
                {
                    Thread.Sleep(1000);
                }
                // PicMoveEnded is raised only if the run was not stopped; the flag is cleared
                // first, so InExc is already false when the handlers run.
                if (_inExc)
                {
                    _inExc = false;
                    FirePicMoveEndedThreadSafe(_successCount, _errorCount, _urgentErrOccor, _urgentErrInfo);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                // An unexpected error still ends the run and reports the counts gathered so far,
                // unless StopMove has already cleared the flag.
                if (_inExc)
                {
                    _inExc = false;
                    FirePicMoveEndedThreadSafe(_successCount, _errorCount, _urgentErrOccor, _urgentErrInfo);
                }
            }
            finally
            {
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    Thread.CurrentThread.Abort();
                }
            }
        }
        public bool InExc
        {
            get { return _inExc; }
        }
        private void FirePicMoveEnded(int successCount, int failCount, bool urgentErrOccor, string urgentErrInfo)
        {
            if (PicMoveEnded != null)
            {
                PicMoveEnded(successCount, failCount, urgentErrOccor, urgentErrInfo);
            }
        }
        /// <summary>
        /// Handler exceptions are logged here and not rethrown, so a failing handler cannot break
        /// the coordinator's own exception handling.
        /// </summary>
        private void FirePicMoveEndedThreadSafe(int successCount, int failCount, bool urgentErrOccor, string urgentErrInfo)
        {
            try
            {
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    FirePicMoveEndedDelegate exeDelegate = new FirePicMoveEndedDelegate(FirePicMoveEnded);
                    ToolServer.InvokeLabel.Invoke(exeDelegate, successCount, failCount, urgentErrOccor, urgentErrInfo);
                    return;
                }
                FirePicMoveEnded(successCount, failCount, urgentErrOccor, urgentErrInfo);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }
        /// <summary>
        /// Raises PicMoveChanged, not ProgressChanged, with the row's state.
        /// </summary>
        private void FireProgressChanged(PicMoveItemViewEntity picMoveItem)
        {
            if (PicMoveChanged != null)
            {
                PicMoveChanged(picMoveItem);
            }
        }
        /// <summary>
        /// Invoke waits for the handler on the InvokeLabel thread, so the worker is held until the
        /// row update is handled. Handler exceptions are logged and swallowed, so they never count
        /// the product as failed.
        /// </summary>
        private void FirePicMoveChangedThreadSafe(PicMoveItemViewEntity picMoveItem)
        {
            try
            {
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    FirePicMoveChangedDelegate exeDelegate = new FirePicMoveChangedDelegate(FireProgressChanged);
                    ToolServer.InvokeLabel.Invoke(exeDelegate, picMoveItem);
                    return;
                }
                FireProgressChanged(picMoveItem);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        public IList<Sp_item> GetItemList(IList<int> itemIds)
        {
            return _picMoveDao.GetItemList(itemIds);
        }
        public Sp_itemContent GetItemContent(int itemId)
        {
            return _picMoveDao.GetItemContent(itemId);
        }
    }
}
