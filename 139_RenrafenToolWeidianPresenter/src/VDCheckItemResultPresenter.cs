/*
 * Presenter for the item check result step. It shows the check results in the view, opens item
 * editing, and moves the workflow back to the transfer detail step or forward to the upload result
 * step. The collaborating presenters and the transfer detail service are resolved through
 * ObjectGetter the first time their property is read, then cached in fields. Editing goes through
 * ItemVDPresenter, whose ItemEditComplete event returns here to reload the items and refresh the
 * check results. NextStep records an operation step before it hands the check results to the
 * upload result presenter.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using Renrafen.Tool.Weidian.IPresenter;
using Renrafen.Tool.Weidian.IView;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.Weidian.Common;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.Weidian.ViewEntity;
using Renrafen.Tool.ComModule.Download;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.Weidian.DbEntity;
using Renrafen.Tool.Weidian.IService;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.Weidian.Presenter
{
    /// <summary>
    /// 商品检查结果Presenter
    /// </summary>
    public class VDCheckItemResultPresenter : IVDCheckItemResultPresenter, IPresenterBase
    {
        private IVDCheckItemResultView _vdCheckItemResultView;
        private IOperateService _operateService;
        /// <summary>
        /// Backing fields for the lazily resolved properties below. Each stays null until its
        /// property is first read.
        /// </summary>
        private ITransOtherToWeidianPresenter _transOtherToWeidianPresenter;
        private IItemVDPresenter _itemVDPresenter;
        private IVDTransDetailResultService _vdTransDetailResultService;
        private IVDTransDetailResultPresenter _vdTransDetailResultPresenter;
        private IVDUploadResultPresenter _vdUploadResultPresenter;

        #region 构造方法

        public VDCheckItemResultPresenter(IVDCheckItemResultView vdCheckItemResultView, IOperateService operateService)
        {
            _vdCheckItemResultView = vdCheckItemResultView;
            // Gives the view a reference to this presenter so the view can call back into it.
            _vdCheckItemResultView.VDCheckItemResultPresenter = this;
            _operateService = operateService;
            // Sets the tool code on the operation service before NextStep reads or records any
            // step.
            _operateService.ToolCode = CommonData.ToolCode;
        }

        #endregion

        #region 属性
        /// <summary>
        /// 转移其他平台到微店平台Presenter
        /// </summary>
        public ITransOtherToWeidianPresenter TransOtherToWeidianPresenter
        {
            get
            {
                if (_transOtherToWeidianPresenter == null)
                {
                    _transOtherToWeidianPresenter = ObjectGetter.GetPresenter<ITransOtherToWeidianPresenter>();
                }
                return _transOtherToWeidianPresenter;
            }
        }
        /// <summary>
        /// 商品VD包处理Presenter
        /// </summary>
        public IItemVDPresenter ItemVDPresenter
        {
            get
            {
                if (_itemVDPresenter == null)
                {
                    _itemVDPresenter = ObjectGetter.GetPresenter<IItemVDPresenter>();
                    // The handler is attached only when the presenter is created here, so each
                    // cached instance is subscribed once. Any read of this property triggers the
                    // subscription, including the read in GetSpItemCount.
                    _itemVDPresenter.ItemEditComplete += new ItemEditCompleteEventHandle(_itemVDPresenter_ItemEditComplete);
                }
                return _itemVDPresenter;
            }
        }
        /// <summary>
        /// 商品VD包处理Service
        /// </summary>
        public IVDTransDetailResultService VDTransDetailResultService
        {
            get
            {
                if (_vdTransDetailResultService == null)
                {
                    _vdTransDetailResultService = ObjectGetter.GetService<IVDTransDetailResultService>();
                }
                return _vdTransDetailResultService;
            }
        }
        /// <summary>
        /// 商品VD包处理结果Presenter
        /// </summary>
        public IVDTransDetailResultPresenter VDTransDetailResultPresenter
        {
            get
            {
                if (_vdTransDetailResultPresenter == null)
                {
                    _vdTransDetailResultPresenter = ObjectGetter.GetPresenter<IVDTransDetailResultPresenter>();
                }
                return _vdTransDetailResultPresenter;
            }
            // Unlike the other properties, this one can be assigned. Assigning null makes the next
            // read resolve a new instance through ObjectGetter.
            set
            {
                _vdTransDetailResultPresenter = value;
            }
        }

        /// <summary>
        ///  上传检查Presenter
        /// </summary>
        public IVDUploadResultPresenter VDUploadResultPresenter
        {
            get
            {
                if (_vdUploadResultPresenter == null)
                {
                    _vdUploadResultPresenter = ObjectGetter.GetPresenter<IVDUploadResultPresenter>();
                }
                return _vdUploadResultPresenter;
            }
        }
        #endregion

        #region 前台事件
        /// <summary>
        /// 开始事件
        /// </summary>
        /// <param name="vdCheckItemResultList"></param>
        public void Start(IList<VDCheckItemResultViewEntity> vdCheckItemResultList)
        {
            // The grid is bound before the view is shown.
            _vdCheckItemResultView.BindGridView(vdCheckItemResultList, true);
            _vdCheckItemResultView.ShowView();
        }
        /// <summary>
        /// 编辑商品事件
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <param name="itemId"></param>
        /// <param name="shopId"></param>
        public void OnModifyItem(IList<int> itemIdList, int itemId, int shopId)
        {
            this.ItemVDPresenter.Start(itemIdList, itemId, shopId);
        }
        /// <summary>
        /// 下一步事件
        /// </summary>
        public void NextStep(Dictionary<int, Dictionary<int, string>> sourceItemIdAndShopItemIdCheckItemResult)
        {
            // The most recent recorded step is reused: its Option is set to 15 and it is passed to
            // AddStep. When there is no last step, nothing is recorded, but the workflow still
            // moves on to the upload result step.
            OperationData operaData = _operateService.GetLastStep();
            if (operaData != null)
            {
                operaData.Option = 15;
                _operateService.AddStep(operaData);
            }
            //转入商品上传检查结果
            this.VDUploadResultPresenter.InsertUploadTaskDetail(sourceItemIdAndShopItemIdCheckItemResult);
            this.VDUploadResultPresenter.Start();
        }
        /// <summary>
        /// 上一页事件
        /// </summary>
        public void OnBeforeStep()
        {
            // Going back only starts the transfer detail presenter. Nothing is done to this view
            // here.
            this.VDTransDetailResultPresenter.Start();
        }
        #endregion

        #region 内部事件
        /// <summary>
        /// 商品编辑完成事件
        /// </summary>
        /// <param name="modifyItemIdList"></param>
        private void _itemVDPresenter_ItemEditComplete(IList<int> modifyItemIdList)
        {
            // The ids of the edited items are not used. The whole item list is reloaded from the
            // transfer detail service and sent to the view, and a null or empty list leaves the
            // current results on screen.
            IList<Sp_item> spItemList = this.VDTransDetailResultService.GetSpItemList();
            if (spItemList != null && spItemList.Count > 0)
            {
                _vdCheckItemResultView.RefreshCheckItemResult(spItemList);
            }
        }
        #endregion

        public int GetSpItemCount()
        {
            int count = 0;
            // Reads through ItemVDPresenter rather than the transfer detail service, so the first
            // call also creates that presenter and attaches the edit handler. A null or empty list
            // gives 0; otherwise the result is its Count, for example 3 items gives 3.
            IList<Sp_item> spItemList = this.ItemVDPresenter.GetSpItemList();
            if (spItemList != null && spItemList.Count > 0)
            {
                count = spItemList.Count;
            }
            return count;
        }
    }
}
