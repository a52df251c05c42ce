/*
 * The presenter behind the conversion result grid. It queries converted items through the service
 * and shows them in the view. Single-item actions are handled here: delete, check, flip pictures
 * and strip title keywords. Most batch actions go to other module presenters, each obtained
 * through ObjectGetter and given this ToolCode. After almost every change, only the affected ids
 * are re-read and pushed back to the view through RefreshTransDetailResult. Start must run first,
 * because it stores the batch edit type list that later queries and sub-presenters reuse.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.IService;
using Renrafen.Tool.ComModule.TransDetail.IView;
using Renrafen.Tool.ComModule.TransDetail.View;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using SysEnum = Renrafen.Tool.ComModule.TransDetail.ViewEntity.SysEnum;
using IItemFormPresenter = Renrafen.Tool.ComModule.Item.IPresenter.IItemFormPresenter;
using ItemEditCompleteEventHandle = Renrafen.Tool.ComModule.Item.IPresenter.ItemEditCompleteEventHandle;
using ISetKeyWordFilterItemPresenter = Renrafen.Tool.ComModule.ItemFilter.IPresenter.ISetKeyWordFilterItemPresenter;

namespace Renrafen.Tool.ComModule.TransDetail.Presenter
{
    /// <summary>
    /// 转换结果页面Presenter：查询、检测、删除、导出转换得到的商品，并把图片、描述等批量操作交给各自的Presenter
    /// </summary>
    internal class TransDetailResultPresenter : CommonBasePresenter, ITransDetailResultPresenter
    {
        private ITransDetailResultView _transDetailResultView;
        private ITransDetailResultService _transDetailResultService;
        /// <summary>
        /// Stored by Start and passed back on every query and to the watermark and mobile
        /// description presenters; it stays null until Start runs.
        /// </summary>
        private IList<int> _batchEditTypeList;
        /// <summary>
        /// Created lazily by the ItemFormPresenter property.
        /// </summary>
        private IItemFormPresenter _itemFormPresenter;

        public TransDetailResultPresenter(ITransDetailResultView transDetailResultView, ITransDetailResultService transDetailResultService)
        {
            _transDetailResultView = transDetailResultView;
            _transDetailResultView.TransDetailResultPresenter = this;
            _transDetailResultService = transDetailResultService;
            RegisterService(_transDetailResultService);
        }

        /// <summary>
        /// 取一个Presenter并给它当前的ToolCode
        /// </summary>
        private T GetPresenter<T>() where T : ICommonPresenterBase
        {
            T presenter = ObjectGetter.GetPresenter<T>();
            // Every sub-presenter gets this ToolCode before use, so both work under the same tool.
            presenter.ToolCode = ToolCode;
            return presenter;
        }

        /// <summary>
        /// 商品编辑(ComModule.Item)，编辑完成后刷新改过的商品
        /// </summary>
        private IItemFormPresenter ItemFormPresenter
        {
            get
            {
                // The presenter is created once, so the edit-complete handler is attached only
                // once; repeated edits do not stack refreshes.
                if (_itemFormPresenter == null)
                {
                    _itemFormPresenter = GetPresenter<IItemFormPresenter>();
                    _itemFormPresenter.ItemEditComplete += new ItemEditCompleteEventHandle(RefreshTransDetailResult);
                }
                return _itemFormPresenter;
            }
        }

        public UserControl TransDetailResultView
        {
            // This is null when the view object is not a UserControl.
            get { return _transDetailResultView as UserControl; }
        }

        public void Start(IList<int> batchEditTypeList)
        {
            _batchEditTypeList = batchEditTypeList;
            // An empty search name lists all converted items.
            _transDetailResultView.ShowTransDetailResult(_transDetailResultService.GetTransDetailResult(string.Empty), batchEditTypeList);
        }

        public void HidePicMoveButton()
        {
            _transDetailResultView.HidePicMoveButton();
        }

        public void OnQueryTransferRecords(string searchName, bool isTransSuccess)
        {
            // The flag maps to an integrity of 1 or 0, so false lists only the incomplete items.
            _transDetailResultView.ShowTransDetailResult(_transDetailResultService.GetTransDetailResult(searchName, isTransSuccess ? 1 : 0), _batchEditTypeList);
        }

        public void OnQueryTransferRecords(string searchName)
        {
            _transDetailResultView.ShowTransDetailResult(_transDetailResultService.GetTransDetailResult(searchName), _batchEditTypeList);
        }

        public void OnPictureMove(IList<int> itemIds)
        {
            throw new NotSupportedException("图片移动在图片搬家模块(ComModule.PicMove)中，转换结果页面没有引用它");
        }

        /// <summary>
        /// 在商品编辑页面中修改一个商品
        /// </summary>
        public void OnModifyItem(int itemId)
        {
            ItemFormPresenter.ModifyItem(itemId);
        }

        /// <summary>
        /// 在商品编辑页面中逐个修改一组商品(带各商品的检测信息)，先显示itemId
        /// </summary>
        public void OnModifyItemList(IList<int> itemIdList, Dictionary<int, string> itemErrMsgDic, int itemId)
        {
            if (itemIdList == null || itemIdList.Count <= 0)
            {
                return;
            }
            // A null error dictionary is replaced with an empty one, so the edit page always gets
            // a dictionary.
            ItemFormPresenter.ModifyItemList(itemIdList, itemErrMsgDic ?? new Dictionary<int, string>(), itemId);
        }

        /// <summary>
        /// 批量修改：按修改类型的名字取批量编辑模块的Presenter
        /// </summary>
        public void OnBatchModifyItems(IList<int> itemIds, BatchEditTypeEnum editType, string editValue)
        {
            // The batch presenter is looked up by the enum member's name, then run, and then only
            // those items are refreshed.
            IBatchItemPresenter presenter = ObjectGetter.GetPresenterByName<IBatchItemPresenter>(editType.ToString());
            presenter.ToolCode = ToolCode;
            presenter.BatchItem(itemIds, editValue);
            RefreshTransDetailResult(itemIds);
        }

        public void OnDeleteItem(int itemId)
        {
            // The record and its items are deleted through the service before the row is removed
            // from the grid.
            _transDetailResultService.DeleteTransferRecordAndItems(itemId);
            _transDetailResultView.DeleteRow(itemId);
        }

        /// <summary>
        /// 智能过滤：按关键词过滤商品(ComModule.ItemFilter)，删除没有通过的商品
        /// </summary>
        /// <param name="sysId">商品的平台</param>
        /// <param name="allItemIdAndNameList">商品ID→名称</param>
        public void CapFilter(int sysId, IDictionary<string, string> allItemIdAndNameList)
        {
            if (allItemIdAndNameList == null || allItemIdAndNameList.Count <= 0)
            {
                return;
            }
            IList<int> allItemIdList = new List<int>();
            foreach (KeyValuePair<string, string> itemIdAndName in allItemIdAndNameList)
            {
                // Only the keys are used; each is converted with DataConvert.ToInt, and the names
                // are ignored.
                allItemIdList.Add(DataConvert.ToInt(itemIdAndName.Key));
            }
            // The filter dialog returns the items that did not pass; only those are deleted, and
            // nothing happens when it returns null or an empty list.
            IList<int> noPassFilterItemIdList = GetPresenter<ISetKeyWordFilterItemPresenter>().StartFilter(sysId, allItemIdList);
            if (noPassFilterItemIdList == null || noPassFilterItemIdList.Count <= 0)
            {
                return;
            }
            _transDetailResultService.DeleteTransferRecordAndItems(noPassFilterItemIdList);
            foreach (int itemId in noPassFilterItemIdList)
            {
                _transDetailResultView.DeleteRow(itemId);
            }
        }

        /// <summary>
        /// 导出选中的商品
        /// </summary>
        public void OnExportItem()
        {
            IList<ExportViewEntity> exportViewEntityList = new List<ExportViewEntity>();
            // Uses the rows selected in the grid; ids whose item no longer exists are skipped.
            foreach (int itemId in GetSelectedItemIdList())
            {
                Sp_item item = _transDetailResultService.GetSpitemById(itemId);
                if (item != null)
                {
                    exportViewEntityList.Add(new ExportViewEntity() { ItemId = item.Id, ItemName = item.Name, SysInfo = GetSysInfo(item.Sysid) });
                }
            }
            OnExportItem(exportViewEntityList);
        }

        /// <summary>
        /// 导出页面上显示的平台名
        /// </summary>
        private string GetSysInfo(int sysId)
        {
            switch (sysId)
            {
                case (int)SysEnum.Taobao:
                    return "淘宝";
                case (int)SysEnum.Paipai:
                    return "拍拍";
                case (int)SysEnum.Alibaba:
                    return "阿里巴巴";
                // Any other platform value gives an empty name.
                default:
                    return string.Empty;
            }
        }

        public void OnExportItem(IList<ExportViewEntity> exportViewEntityList)
        {
            GetPresenter<IExportPresenter>().Start(exportViewEntityList);
        }

        /// <summary>
        /// 检测商品（按第一个商品的平台检测），检测完刷新这些商品
        /// </summary>
        /// <returns>检测没有被取消、没有出错时为true</returns>
        public bool OnItemCheck(IList<int> itemIdList)
        {
            if (itemIdList == null || itemIdList.Count <= 0)
            {
                // An empty or null list counts as a successful check.
                return true;
            }
            Sp_item firstItem = _transDetailResultService.GetSpitemById(itemIdList[0]);
            // The whole batch is checked under the first item's platform; if that item is missing,
            // SysEnum.None is used.
            SysEnum sysEnum = firstItem == null ? SysEnum.None : (SysEnum)firstItem.Sysid;
            CheckItemView checkItemView = new CheckItemView();
            checkItemView.CheckItems(this, itemIdList, sysEnum);
            // Refreshed whether the check finished, failed or was cancelled; only the return value
            // reflects the dialog result.
            RefreshTransDetailResult(itemIdList);
            return checkItemView.DialogResult == DialogResult.OK;
        }

        /// <summary>
        /// 用平台的检测服务检测一个商品，保存检测结果
        /// </summary>
        public void OnCheckOneItem(int itemId, SysEnum sysEnum)
        {
            // The check service is looked up by the enum's integer value written as text; with no
            // service for that platform, no result is saved.
            IItemCheckService itemCheckService = ObjectGetter.GetServiceByName<IItemCheckService>(((int)sysEnum).ToString());
            if (itemCheckService == null)
            {
                return;
            }
            itemCheckService.ToolCode = ToolCode;
            string checkMsg = itemCheckService.CheckItem(itemId);
            // A null message is stored as an empty string, and any message is trimmed, so a
            // message of only spaces is stored as empty.
            _transDetailResultService.UpdateCheckResult(itemId, checkMsg == null ? string.Empty : checkMsg.Trim());
        }

        /// <summary>
        /// 批量禁止货源或上架之后，刷新这些商品
        /// </summary>
        public void OnBatchRefresh(IList<int> itemIdList, BatchEditTypeEnum batchEditTypeEnum)
        {
            RefreshTransDetailResult(itemIdList);
        }

        public IList<Sp_sysSort> GetSpsysSortListBySpItemList(IList<int> itemIds)
        {
            return _transDetailResultService.GetSpsysSortListBySpItemList(itemIds);
        }

        public void OnWaterMark(List<int> itemIdList, List<int> rowIndexList)
        {
            // Passes itself so the watermark presenter can call back into GetSpitemByRowIndex and
            // RefreshViewByWaterMarkByRowIndex.
            GetPresenter<IPictureWaterMarkPresenter>().Start(itemIdList, rowIndexList, _batchEditTypeList, this);
        }

        public Dictionary<int, Sp_item> GetSpitemByRowIndex(Dictionary<int, int> dicRowIndexAndItemId)
        {
            Dictionary<int, Sp_item> dicRowIndexAndItem = new Dictionary<int, Sp_item>();
            // Rows whose item no longer exists are left out of the result.
            foreach (KeyValuePair<int, int> rowIndexAndItemId in dicRowIndexAndItemId)
            {
                Sp_item item = _transDetailResultService.GetSpitemById(rowIndexAndItemId.Value);
                if (item != null)
                {
                    dicRowIndexAndItem[rowIndexAndItemId.Key] = item;
                }
            }
            return dicRowIndexAndItem;
        }

        public void RefreshViewByWaterMarkByRowIndex(List<int> rowIndexList)
        {
            _transDetailResultView.RefreshViewByWaterMarkByRowIndex(rowIndexList);
        }

        public void OnRevertWaterMark(List<int> itemIdList)
        {
            GetPresenter<IPictureWaterMarkPresenter>().RevertPic(itemIdList);
            RefreshTransDetailResult(itemIdList);
        }

        public void OnAutoOrder(List<int> itemIdList)
        {
            throw new NotSupportedException("批量自动整理没有实现");
        }

        /// <summary>
        /// 名称优化页面(ComModule.Batch)，确定后刷新这些商品
        /// </summary>
        public DialogResult OnNameOptimization(List<int> itemIdList, int sysId)
        {
            DialogResult dialogResult = GetPresenter<ITheNameTaobaoPresenter>().Start(itemIdList, sysId);
            // Only an OK result refreshes the rows; the dialog result is returned either way.
            if (dialogResult == DialogResult.OK)
            {
                RefreshTransDetailResult(itemIdList);
            }
            return dialogResult;
        }

        public void OnCreateMobileDesc(List<int> itemIdList, List<int> rowIndexList)
        {
            GetPresenter<ICreateMobileDescPresenter>().Start(itemIdList, rowIndexList, _batchEditTypeList, this);
        }

        public void OnShowMobileDesc(List<int> itemIdList, List<int> rowIndexList)
        {
            GetPresenter<IShowMobileDescPresenter>().ShowView(itemIdList, rowIndexList, _batchEditTypeList, this);
        }

        /// <summary>
        /// 是否需要订购高级版（收费功能的检查）
        /// </summary>
        public bool NeedOrderHighVer(string funName)
        {
            // The function name and the fixed arguments are passed straight to the shared check
            // under this ToolCode.
            return ToolServer.RenrafenData.NeedOrderHighVer(ToolCode, funName, 2, "专业版", true);
        }

        /// <summary>
        /// 读出商品的名称和描述，清理在批量清理页面中进行
        /// </summary>
        public List<Sp_itemContentDescViewEntity> OnBathClearDesc(List<int> itemIdList)
        {
            return _transDetailResultService.GetSp_itemContentWithNameByIds(itemIdList);
        }

        public void OnShowClearCxDescResult(List<Sp_itemContentDescViewEntity> resultList)
        {
            GetPresenter<IBatchRemovePresenter>().Start(resultList);
        }

        /// <summary>
        /// 读出商品的描述和图片，替换在替换图片页面中进行
        /// </summary>
        public List<ItemPicViewEntity> OnReplacePic(List<int> itemIdList)
        {
            return _transDetailResultService.GetItemContentWithPicsByIds(itemIdList);
        }

        /// <summary>
        /// 检查主图是否都在描述中，没有的加到描述末尾
        /// </summary>
        public void CheckRequiredAndAdd(IList<Sp_item> listItem)
        {
            // The service returns the items whose description changed, so only those rows are
            // refreshed; nothing is refreshed when none changed.
            RefreshTransDetailResult(_transDetailResultService.AddMainPicturesToContent(listItem));
        }

        public void OnShowReplacePicView(List<ItemPicViewEntity> resultList)
        {
            GetPresenter<IReplacePicPresenter>().ShowView(resultList);
        }

        /// <summary>
        /// 销售属性图片替换主图
        /// </summary>
        public void SellProPicReplaceMainPic(List<int> resultList)
        {
            // Refreshes only the items whose main pictures were actually replaced.
            RefreshTransDetailResult(_transDetailResultService.SellProPicReplaceMainPic(resultList));
        }

        public void SignNameRepItem(IList<int> itemIds)
        {
            _transDetailResultView.SignNameRepItem(itemIds);
        }

        public void RefreshTransDetailResult(IList<int> modifyItemIdList)
        {
            // Null or empty lists return early, so callers can pass a service result straight
            // through.
            if (modifyItemIdList == null || modifyItemIdList.Count <= 0)
            {
                return;
            }
            // The view gets fresh entities only for these ids and updates those rows.
            _transDetailResultView.RefreshTransDetailResult(_transDetailResultService.GetTransDetailResult(modifyItemIdList));
        }

        public void ClearBrandKeyByItemIds(List<int> resultList)
        {
            RefreshTransDetailResult(resultList);
        }

        public void ShowControls()
        {
            _transDetailResultView.ShowControls();
        }

        public List<int> GetSelectedItemIdList()
        {
            return _transDetailResultView.GetSelectedItemIdList();
        }

        public void OnQuickCheckPicture(List<int> itemIdList)
        {
            GetPresenter<IQuickCheckPicturePresenter>().ShowView(itemIdList);
            // After the check window closes, the whole grid is reloaded through Start; that query
            // uses an empty name, so any current search is dropped.
            CheckItemPicReRefreshTransDetailResult();
        }

        public void CheckItemPicReRefreshTransDetailResult()
        {
            // Reuses the batch edit type list stored by the last Start.
            Start(_batchEditTypeList);
        }

        /// <summary>
        /// 主图上传后，描述中这些图片的本地地址换成网络地址
        /// </summary>
        public void UpdateSpitemContent(List<int> itemIdList)
        {
            // The content is rewritten before refreshing, so the rows show the new addresses.
            _transDetailResultService.ReplaceUploadedPicturesInContent(itemIdList);
            RefreshTransDetailResult(itemIdList);
        }

        public Sys_sysSort GetSpSortById(int sortId)
        {
            return ToolServer.ProductData.GetSortById(sortId);
        }

        public Sp_sysSort GetSpSortByItemId(int itemId)
        {
            return _transDetailResultService.GetSpSortByItemId(itemId);
        }

        /// <summary>
        /// 商品图片左右翻转（图片路径相对于程序目录）
        /// </summary>
        public void ReversalPic(List<int> itemIdList)
        {
            foreach (int itemId in itemIdList)
            {
                IList<Sp_pictures> pictureList = _transDetailResultService.GetSpPicturesLst(itemId);
                if (pictureList == null)
                {
                    continue;
                }
                foreach (Sp_pictures picture in pictureList)
                {
                    if (string.IsNullOrEmpty(picture.Localpath))
                    {
                        continue;
                    }
                    // Picture paths are stored relative to the program directory with backslashes,
                    // which are turned into the platform's separator; missing files are skipped.
                    string path = Path.Combine(AppConfig.CurrentDomainDirectory, picture.Localpath.Replace('\\', Path.DirectorySeparatorChar));
                    if (!File.Exists(path))
                    {
                        continue;
                    }
                    try
                    {
                        //先复制到内存并释放文件，才能写回同一个文件
                        Bitmap bitmap;
                        ImageFormat format;
                        using (Image image = Image.FromFile(path))
                        {
                            // The format is taken before the source image is disposed, so the file
                            // is saved back in its original format.
                            format = image.RawFormat;
                            bitmap = new Bitmap(image);
                        }
                        using (bitmap)
                        {
                            // RotateNoneFlipX only mirrors the picture horizontally and does not
                            // rotate it.
                            bitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
                            bitmap.Save(path, format);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed picture is logged, and the loop moves on to the next one.
                        Log.WriteLog("翻转图片" + path + "出错", ex);
                    }
                }
            }
            // All given items are refreshed, even those with no picture flipped.
            RefreshTransDetailResult(itemIdList);
        }

        /// <summary>
        /// 从商品标题中去掉关键词
        /// </summary>
        public void ClearKeyWord(List<string> keywords, List<int> resultList)
        {
            foreach (int itemId in resultList)
            {
                Sp_item item = _transDetailResultService.GetSpitemById(itemId);
                if (item == null || string.IsNullOrEmpty(item.Name))
                {
                    continue;
                }
                string name = item.Name;
                // Keywords are removed in list order, case-sensitively, so a removal can form a
                // new match; e.g. name "abc" with keywords b then ac becomes "ac" and then "".
                foreach (string keyword in keywords)
                {
                    if (!string.IsNullOrEmpty(keyword))
                    {
                        name = name.Replace(keyword, string.Empty);
                    }
                }
                // The name is trimmed after removal, and it is written back only when it differs,
                // so unchanged items are not updated.
                name = name.Trim();
                if (name != item.Name)
                {
                    _transDetailResultService.UpdateItemName(itemId, name);
                }
            }
            RefreshTransDetailResult(resultList);
        }

        public void OnQuickShieldCheck(List<int> itemIdList)
        {
            GetPresenter<IShieldQuickCheckPresenter>().StartPicShieldByItemId(itemIdList);
            // As with the picture check, the whole grid is reloaded after the shield check window
            // closes.
            CheckItemPicReRefreshTransDetailResult();
        }
    }
}
