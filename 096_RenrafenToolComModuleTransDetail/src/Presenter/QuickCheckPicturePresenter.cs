/*
 * Coordinates a quick picture-check dialog that embeds a shared description editor. ShowView loads
 * picture info for the chosen item ids from the service, places the description presenter's
 * control into this view, then shows the list. Selection changes refresh the view. The other
 * methods check their arguments and forward to the service: extracting picture URLs from a
 * description, rebuilding a description without unwanted pictures, saving pictures with the
 * description, and deleting transfer records. The description presenter is created on demand and
 * takes this presenter's ToolCode at that point.
 */
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.IService;
using Renrafen.Tool.ComModule.TransDetail.IView;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Renrafen.Tool.ComModule.TransDetail.Presenter
{
    class QuickCheckPicturePresenter : CommonBasePresenter, IQuickCheckPicturePresenter
    {
        private IQuickCheckPictureView _quickCheckPictureView;
        private IQuickCheckPictureService _quickCheckPictureService;

        /// <summary>
        /// Not registered with the base class, so a later ToolCode change is not passed on to it.
        /// </summary>
        private IDescPresenter _descPresenter;

        public QuickCheckPicturePresenter(IQuickCheckPictureView quickCheckPictureView, IQuickCheckPictureService quickCheckPictureService)
        {
            _quickCheckPictureView = quickCheckPictureView;
            _quickCheckPictureView.QuickCheckPicturePresenter = this;

            _quickCheckPictureService = quickCheckPictureService;
            RegisterService(_quickCheckPictureService);
        }
        /// <summary>
        /// IDescPresenter
        /// </summary>
        public IDescPresenter DescPresenter
        {
            get
            {
                // Any access to DescView or BodyHtml creates it, and the ToolCode copied here is
                // the one current at first access. A value given through the setter skips this
                // copy.
                if (null == _descPresenter)
                {
                    _descPresenter = ObjectGetter.GetPresenter<IDescPresenter>();
                    _descPresenter.ToolCode = ToolCode;
                }
                return _descPresenter;
            }
            set { _descPresenter = value; }
        }

        # region IQuickCheckPicturePresenter 成员

        /// <summary>
        /// 显示详描view
        /// </summary>
        /// <param name="itemIdList">选择项的ItemId集合</param>
        public void ShowView(List<int> itemIdList)
        {
            var itemPicViewEntityList = _quickCheckPictureService.GetItemPicInfoList(itemIdList);
            // The description control is loaded before ShowView so it is in place when the list
            // first appears.
            _quickCheckPictureView.LoadDescView(DescPresenter.DescView);
            _quickCheckPictureView.ShowView(itemPicViewEntityList);
        }

        /// <summary>
        ///关联的详描View
        /// </summary>
        public string BodyHtml
        {
            // Reads and writes the embedded editor's HTML, creating the description presenter if
            // needed.
            get { return DescPresenter.BodyHtml; }
            set { DescPresenter.BodyHtml = value; }
        }

        /// <summary>
        /// 选择项变动触发 ,加载详描相关的图片
        /// </summary>
        public void OnItemSelectedChanged(ItemPicCheckViewEntity itemPicCheckEntity)
        {
            // A null selection leaves the view as it is.
            if (itemPicCheckEntity == null)
            {
                return;
            }
            _quickCheckPictureView.RefreshView(itemPicCheckEntity);
        }

        /// <summary>
        /// 根据详描，返回详描中所有原始图片网址和改后图片网址，同时返回修改后的网址.
        /// </summary>
        /// <param name="content">详描</param>
        /// <param name="modifContent">修改后的网址</param>
        /// <returns></returns>
        public Dictionary<int, string> GetAllPicUrlByItemContent(string content, out string modifContent)
        {
            // The out value is set first, so callers get an empty string rather than an unassigned
            // value when the method returns null for empty content.
            modifContent = string.Empty;
            if (string.IsNullOrEmpty(content))
            {
                return null;
            }
            return _quickCheckPictureService.GetAllPicUrlByItemContent(content, out modifContent);
        }

        /// <summary>
        /// 返回更改后的详描内容(无效图片Id集合、源图片地址集合)
        /// </summary>
        /// <param name="rawItemDescription">未修改前详描内容</param>
        /// <param name="needDelPicIdList">无效图片ID集合</param>
        /// <param name="spContentPicList">源图片地址集合</param>
        /// <returns>修改后详描内容</returns>
        public string GetUpdateItemDescription(string rawItemDescription, List<int> needDelPicIdList, Dictionary<int, string> spContentPicList)
        {
            // Empty or null input returns null without calling the service.
            if (string.IsNullOrEmpty(rawItemDescription)) { return null; }
            return _quickCheckPictureService.GetUpdateItemDescription(rawItemDescription, needDelPicIdList, spContentPicList);
        }
        /// <summary>
        /// 更新图片及详描，并返回是否成功
        /// </summary>
        /// <param name="spItemId"></param>
        /// <param name="spItemDesc"></param>
        /// <param name="listpic"></param>
        /// <returns></returns>
        public bool UpdateItemPicAndDesc(int spItemId, string spItemDesc, IList<Sp_pictures> listpic)
        {
            // Returns false without calling the service for a non-positive id, an empty
            // description or an empty picture list. listpic must not be null, since its Count is
            // read here.
            if (spItemId <= 0 || string.IsNullOrEmpty(spItemDesc) || listpic.Count <= 0)
            {
                return false;
            }
            return _quickCheckPictureService.UpdateItemPicAndDesc(spItemId, spItemDesc, listpic);
        }

        /// <summary>
        /// 类型1：删除导入记录和导入成功的商品
        /// </summary>
        /// <param name="itemIdList">商品ID集合</param>
        public void DeleteTransferRecordAndItems(IList<int> itemIdList)
        {
            // An empty id list does nothing, while a null list would throw here.
            if (itemIdList.Count <= 0)
            {
                return;
            }
            _quickCheckPictureService.DeleteTransferRecordAndItems(itemIdList);
        }
        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="itemIdList">商品ID集合</param>
        public void CloseViewRefreshTransDetailResult(IList<int> itemIdList)
        {
            _quickCheckPictureView.ClosView();
        }
        

        #endregion

    }
}
