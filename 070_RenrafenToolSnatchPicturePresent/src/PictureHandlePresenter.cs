/*
 * Runs the picture-filtering step. Start logs the FilterPic step and normalizes every item's
 * content pictures: pictures whose width is outside 480–620 are compressed into one or more new
 * files, the new files are inserted as new picture rows, and the old rows are deleted. Each item's
 * Photo is then set from its main picture, or else from its first picture, and the item list is
 * shown. The other methods answer the view's requests. They query, search and delete items, run
 * keyword filtering, watermarking and size filtering through presenters fetched lazily from
 * ObjectGetter, and move back to conditions setting or forward to export.
 */
using System;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.SnatchPicture.IView;
using Renrafen.Tool.SnatchPicture.IService;
using Renrafen.Tool.SnatchPicture.IPresenter;
using System.Collections.Generic;
using Renrafen.Tool.SnatchPicture.ViewEntity;
using Renrafen.Tool.SnatchPicture.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.ItemFilter.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.SnatchPicture.Common;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using System.Windows.Forms;
using System.Drawing;

namespace Renrafen.Tool.SnatchPicture.Presenter
{
    /// <summary>
    /// 类名：PictureHandlePresenter
    /// 作用：图片处理
    /// </summary>
    public class PictureHandlePresenter : IPictureHandlePresenter
    {
        #region 私有变量
        IPictureHandleView _iPictureHandleView;
        IPictureHandleService _iPictureHandleService;
        IOperateService _operationService;
        IDataManagerService _dataManagerService;
        IPictureWaterMarkPresenter _pictureWaterMarkPresenter;
        ISizeFilterPresenter _sizeFilterPresenter;
        ISetKeyWordFilterItemPresenter _setKeyWordFilterItemPresenter;
        IConditionsSettingPresenter _ConditionsSettingPresenter;
        IExportPicturePresenter _exportPicturePresenter;
        #endregion

        #region 构造函数
        public PictureHandlePresenter(IPictureHandleView iPictureHandleView,
                                      IPictureHandleService iPictureHandleService,
                                      IOperateService operationService,
                                      IDataManagerService dataManagerService) {
            this._iPictureHandleView = iPictureHandleView;
            // Gives the view a back-reference so its events call back into this presenter.
            _iPictureHandleView.PictureHandlePresenter = this;

            _iPictureHandleService = iPictureHandleService;

            this._operationService = operationService;
            this._operationService.ToolCode = CommonData.ToolCode;

            _dataManagerService = dataManagerService;
        }
        #endregion

        #region IPictureHandlePresenter 成员

        /// <summary>
        /// Fetched from ObjectGetter on first read and cached; used only by OnWaterMark and
        /// OnRevertWaterMark.
        /// </summary>
        private IPictureWaterMarkPresenter PictureWaterMarkPresenter
        {
            get
            {
                if (_pictureWaterMarkPresenter == null)
                {
                    _pictureWaterMarkPresenter = ObjectGetter.GetPresenter<IPictureWaterMarkPresenter>();
                }
                return _pictureWaterMarkPresenter;
            }
            set { _pictureWaterMarkPresenter = value; }
        }

        private ISizeFilterPresenter sizeFilterPresenter
        {
            get
            {
                if (_sizeFilterPresenter == null)
                {
                    _sizeFilterPresenter = ObjectGetter.GetPresenter<ISizeFilterPresenter>();
                }
                return _sizeFilterPresenter;

            }
            set { _sizeFilterPresenter = value; }
        }

          

        public ISetKeyWordFilterItemPresenter SetKeyWordFilterItemPresenter
        {
            get
            {
                if (_setKeyWordFilterItemPresenter == null)
                {
                    _setKeyWordFilterItemPresenter = ObjectGetter.GetPresenter<ISetKeyWordFilterItemPresenter>();
                    // ToolCode is set only when the presenter is created here; an instance
                    // assigned through the setter keeps whatever ToolCode it already has.
                    _setKeyWordFilterItemPresenter.ToolCode = CommonData.ToolCode;
                }
                return _setKeyWordFilterItemPresenter;
            }
            set { _setKeyWordFilterItemPresenter = value; }
        }

        public void Start()
        {
            // Like the other steps, this logs progress by taking the last step, or a new one for
            // the current user, and setting its Option to FilterPic.
            OperationData curOperation = _operationService.GetLastStep();
            if (curOperation != null)
            {
                curOperation.Option = (int)StepEnum.FilterPic;
            }
            else
            {
                curOperation = new OperationData();
                curOperation.Option = (int)StepEnum.FilterPic;
                curOperation.RenrafenUserName = CurrentLoginUser.UserName;
            }
            _operationService.AddStep(curOperation);           

            IList<Sp_newpictures> sp_newpicturesList = null;//统一保存图片信息
            // Original rows are only collected here and are deleted in one call after every item
            // has been processed, so the loop never removes rows from a list it is still reading.
            IList<Sp_newpictures> delList = new List<Sp_newpictures>();
            //(1)取出最大宽度符合条件的图片
            IList<Sp_item> list = _iPictureHandleService.GetSpitemList(); 
            if (list != null && list.Count > 0)
            {
                foreach (Sp_item item in list) { 
                    //获取某个物品的全部描述图片
                    sp_newpicturesList = _iPictureHandleService.GetSpnewpictures(item.Id, (int)PicTypeEnum.Content);
                    // Numbering restarts at 1 for each item and advances only for newly created
                    // pictures; pictures that keep their width also keep their existing Picindex.
                    int picindex = 1;//图片索引
                    foreach (Sp_newpictures sp in sp_newpicturesList)
                    {
                        // Localpath is relative to the application folder. For example,
                        // "pics\a.jpg" becomes "<StartupPath>\pics\a.jpg".
                        string source = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, sp.Localpath);//图片路径
                        // The suffix goes in before the last dot, so "...\pics\a.jpg" becomes
                        // "...\pics\a_dmjbs.jpg". If the path has no dot, LastIndexOf returns -1
                        // and Insert throws.
                        string target = source.Insert(source.LastIndexOf('.'), "_dmjbs");//缩放后的路径
                        int imageWidth;
                        // The image is disposed right after its width is read, which releases the
                        // file before CompressDescJpeg reads it.
                        using (Image image = Image.FromFile(source))//获取图片
                        {
                            imageWidth = image.Width;
                        }
                        // Widths from 480 to 620 inclusive are kept as they are. For example, 800
                        // or 300 goes to compression, while 500 does not.
                        if (imageWidth < 480 || imageWidth > 620)//宽度不在480~620之间时压缩处理
                        {
                            int srcWidth = 0, srcHeight = 0;         
                            // A single source can yield several output files. Each returned path
                            // becomes its own Content picture row for the same item and URL.
                            IList<string> pathList = DownloadContentPic.CompressDescJpeg(source, target, 620,960,102400, out srcWidth, srcHeight);
                            foreach (string tmpTarget in pathList)
                            {   
                                Sp_newpictures np = new Sp_newpictures();
                                np.Url = sp.Url;
                                // Strips "<StartupPath>\" so the stored path is relative again, in
                                // the same form as the Localpath it replaces.
                                np.Localpath = tmpTarget.Replace(System.Windows.Forms.Application.StartupPath + System.IO.Path.DirectorySeparatorChar, ""); 
                                np.Picindex = picindex++;
                                np.PicType = (int)PicTypeEnum.Content;
                                np.IsFilter = 0;
                                np.Itemid = sp.Itemid;
                                _iPictureHandleService.InsertSpnewpictures(np);
                            }
                            // The original row is deleted even if CompressDescJpeg returned no
                            // paths.
                            delList.Add(sp);
                        }
                    }
                }
            }
            #region 及时删除不需要的图片
            _iPictureHandleService.DeleteSpnewpictures(delList);
            #endregion

            #region 更新物品的主图
            // The list is read again after the inserts and deletes, so the rows checked below
            // already include the compressed pictures.
            IList<Sp_item> list2 = _iPictureHandleService.GetSpitemList();
            foreach (Sp_item item in list2) {
                IList<Sp_newpictures> newPictures = _iPictureHandleService.GetSpnewpictureList(item.Id);
                int i = 0;
                // The first Main picture with a non-empty path wins and stops the loop. Only when
                // no picture qualifies does i reach the count, and then the first picture's path
                // is used. For example, with [Content a, Main b], Photo is b; with [Content a,
                // Content c], Photo is a.
                foreach (Sp_newpictures p in newPictures) {
                    if (p.PicType == (int)PicTypeEnum.Main && !string.IsNullOrEmpty(p.Localpath)) {
                        item.Photo = p.Localpath;
                        break;
                    } else {
                        i++;
                        if (i ==newPictures.Count) {
                            item.Photo = newPictures[0].Localpath;
                        }
                    }
                }
                // An item with no pictures keeps its current Photo and is updated only if that
                // value is non-empty.
                if (!string.IsNullOrEmpty(item.Photo)) {
                    _iPictureHandleService.UpdateSpitem(item);
                }
            }
            #endregion

            //(2)展示
            _iPictureHandleView.ShowTransDetailResult(list2, new List<int>());
            // The view is given the list read after the updates, so it shows the new Photo values.
            _iPictureHandleView.ShowView();            
        }

        /// <summary>
        /// 获取物品列表
        /// </summary>
        /// <returns></returns>
        public IList<Sp_item> GetSpitemList()
        {
            return _iPictureHandleService.GetSpitemList();
        }

        /// <summary>
        /// 根据行索引获取物品
        /// </summary>
        /// <param name="dicRowIndexAndItemId"></param>
        /// <returns></returns>
        public Dictionary<int, Sp_item> GetSpitemByRowIndex(Dictionary<int, int> dicRowIndexAndItemId)
        {
            Dictionary<int, Sp_item> dic = new Dictionary<int, Sp_item>();
            // A null map returns null rather than an empty dictionary, so callers must handle
            // both.
            if (dicRowIndexAndItemId == null)
            {
                return null;
            }
            int itemId;
            Sp_item Sp_item;
            foreach (KeyValuePair<int, int> item in dicRowIndexAndItemId)
            {
                itemId = item.Value;
                Sp_item = GetSpitem(itemId);
                // Item ids that no longer resolve to an item are left out, so the result can have
                // fewer entries than the input, keyed by the same row indexes.
                if (Sp_item != null)
                {
                    dic[item.Key] = Sp_item;
                }
            }
            return dic;
        }
        /// <summary>
        /// 根据物品ID获取物品
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_item GetSpitem(int itemId)
        {
            return _iPictureHandleService.GetSpitem(itemId);
        }

        /// <summary>
        /// 水印处理
        /// </summary>
        public void OnWaterMark(List<int> itemIdList, List<int> rowIndexList)
        {
            // The item id list is passed for two parameters, along with this presenter itself.
            PictureWaterMarkPresenter.Start(itemIdList, rowIndexList, itemIdList, this);
        }

        public void OnRevertWaterMark(List<int> itemIdList)
        {
            PictureWaterMarkPresenter.RevertPic(itemIdList);
        }

        public void RefreshViewByWaterMarkByRowIndex(List<int> rowIndexList)
        {
            _iPictureHandleView.RefreshViewByWaterMarkByRowIndex(rowIndexList);
        }

        /// <summary>
        /// 尺寸过滤
        /// </summary>
        public void sizeFilter()
        {
            sizeFilterPresenter.start();
        }


        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="searchName"></param>
        public void OnQueryTransferRecords(string searchName)
        {
            IList<Sp_item> list = _iPictureHandleService.GetSearchList(searchName);
            _iPictureHandleView.ShowTransDetailResult(list, new List<int>());
        }

        /// <summary>
        /// 删除商品
        /// </summary>
        /// <param name="itemId"></param>
        public void OnDeleteItem(int itemId)
        {
            _iPictureHandleService.DeleteItem(itemId);
        }

        /// <summary>
        /// 智能过滤
        /// </summary>
        public void CapFilter(int sysId, IDictionary<string, string> allItemIdAndNameList)
        {
            IList<int> allItemIdList = new List<int>();
            IList<int> noPassFilterItemIdList = new List<int>();
            try
            {
                // An empty or null map does nothing, and the view is not refreshed.
                if (allItemIdAndNameList != null && allItemIdAndNameList.Count > 0)
                {
                    foreach (KeyValuePair<string, string> item in allItemIdAndNameList)
                    {
                        // The keys are the item ids as strings; the names in the values are not
                        // used.
                        allItemIdList.Add(DataConvert.ToInt(item.Key));
                    }
                    // StartFilter returns the items that failed the keyword filter, and each of
                    // those is deleted before the list is shown again.
                    noPassFilterItemIdList = SetKeyWordFilterItemPresenter.StartFilter(sysId, allItemIdList);
                    if (noPassFilterItemIdList != null && noPassFilterItemIdList.Count > 0)
                    {
                        foreach (int itemId in noPassFilterItemIdList)
                        {
                            _iPictureHandleService.DeleteItem(itemId);
                        }
                    }         
                    _iPictureHandleView.ShowTransDetailResult(_iPictureHandleService.GetSpitemList(), new List<int>());
                }
            }
            catch( Exception e) {
                Log.WriteLog("处理智能过滤出现异常！" +e);
            }
        }

        /// <summary>
        /// 操作员重新理单
        /// </summary>
        public void OnRestart()
        {
            ToolOperate toolOperate = ToolInfo.GetToolOperate(CommonData.ToolCode);
            if (toolOperate != null)
            {
                toolOperate.ReStart();
            }
        }

        public void ClearAll() {
            _dataManagerService.ClearAll(false);
        }

        public IConditionsSettingPresenter ConditionsSettingPresenter
        {
            get
            {
                if (_ConditionsSettingPresenter == null)
                {
                    _ConditionsSettingPresenter = ObjectGetter.GetPresenter<IConditionsSettingPresenter>();
                }
                return _ConditionsSettingPresenter;
            }
        }

        public void OnBefore()
        {
            ConditionsSettingPresenter.ReStart();
        }

        public IExportPicturePresenter ExportPicturePresenter
        {
            get
            {
                if (_exportPicturePresenter == null)
                {
                    _exportPicturePresenter = ObjectGetter.GetPresenter<IExportPicturePresenter>();
                }
                return _exportPicturePresenter;
            }
        }

        public void OnNext()
        {

            //若商品物品总数为0时，不开始导出商品图片，并提示
            int itemCount = GetSpitemList().Count;
            // Export is blocked when there are no items. A null list from GetSpitemList throws at
            // Count before this check.
            if (itemCount <= 0)
            {
                XtraMessageBox.Show("不存在商品信息！请点击重新开始");
                return;
            }
            ExportPicturePresenter.Start();
        }

        /// <summary>
        /// 等待数据无图片时更新下架状态为1 正常的商品
        /// </summary>
        public void UpdateWaitDownloadItem()
        {
            _iPictureHandleService.UpdateWaitDownloadItem();      
        }

         
        /// <summary>
        /// 获取物品图片个数
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public int ItemPicCount(int itemId)
        {
            int count =0;
            // Ids of zero or less return 0 without querying the service.
            if (itemId <= 0) {
                return count;
            }
            // Counts every picture row of the item, whatever its PicType.
            count = _iPictureHandleService.GetSpnewpictureList(itemId).Count;
            return count;
             
        }

        #endregion    
    }

}
