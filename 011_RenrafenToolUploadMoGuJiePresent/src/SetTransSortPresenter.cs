/*
 * Runs the category-conversion step by embedding a shared conversion presenter's view inside its
 * own view. Start records the step, loads the embedded view and keeps the next button off until
 * the embedded presenter raises AutoTransEnd, then starts that presenter. OnNext checks that
 * conversion records exist and that every category is assigned, then hands the target shop id to
 * the next presenter. OnBeforeStep resets item and transfer state and returns to the data-setting
 * presenter. OnRestart restarts the tool through its operate object. Other presenters are created
 * on first use through ObjectGetter.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.TransSort.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.UploadMoGuJie.Common;
using System.Windows.Forms;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.ComModule.DbEntity;
using System.Collections;

namespace Renrafen.Tool.UploadMoGuJie.Presenter
{
    /// <summary>
    /// 转换类型Presenter
    /// </summary>
    public class SetTransSortPresenter : ISetTransSortPresenter
    {
        public ISetTransSortView _setTransSortView;
        public ISpItemService _spItemService;
        public IOperateService _operationService;
        public ISpTransferRecordService _spTransferRecordService;
        private UserControl _refTransSortView;
        /// <summary>
        /// Set in Start from the last recorded step.
        /// </summary>
        public int SysId
        {
            get
            { return sysId; }
            set
            { sysId = value; }
        }
        private int sysId;
        private IItemMogujieService _itemMogujieService;

        private IDataSetPresenter _dataSetPresenter;
        private ITransToMogujiePresenter _transToMogujiePresenter;

        public SetTransSortPresenter(ISetTransSortView setTransSortView, ISpItemService spItemService, IOperateService operationService, ISpTransferRecordService spTransferRecordService, IItemMogujieService itemMogujieService)
        {
            _setTransSortView = setTransSortView;
            _setTransSortView.Presenter = this;

            _spItemService = spItemService;
            _operationService = operationService;
            _itemMogujieService = itemMogujieService;
            _spTransferRecordService = spTransferRecordService;
            _spItemService.ToolCode = CommonData.ToolCode;
            _operationService.ToolCode = CommonData.ToolCode;
            _spTransferRecordService.ToolCode = CommonData.ToolCode;
        }

        /// <summary>
        /// 显示界面
        /// </summary>
        public void Start()
        {
            // Start needs a prior step. It reuses that step with Option set to the
            // category-conversion step, keeps its SysId and saves it through AddStep.
            OperationData optData = _operationService.GetLastStep();
            optData.Option = (int)StepEnum.转换类目;
            SysId = optData.SysId;
            _operationService.AddStep(optData);

            _refTransSortView = this.RefTransSortPresenter.TransSortView;
            // The button ends up disabled once the view is shown and stays off while conversion
            // runs; the AutoTransEnd handler turns it back on.
            _setTransSortView.SetNextStepEnabled(true);
            _setTransSortView.LoadRefView(_refTransSortView);
            _setTransSortView.ShowView();
            _setTransSortView.SetNextStepEnabled(false);

            // The handler is attached before the embedded presenter starts, so an end event raised
            // during its Start is not missed.
            this.RefTransSortPresenter.AutoTransEnd += new EventHandler(RefTransSortPresenter_AutoTransEnd);
            //显示引用页面
            this.RefTransSortPresenter.Start();
        }

        public IDataSetPresenter DataSetPresenter
        {
            get
            {
                if (_dataSetPresenter == null)
                {
                    _dataSetPresenter = ObjectGetter.GetPresenter<IDataSetPresenter>();
                }
                return _dataSetPresenter;
            }
            set { _dataSetPresenter = value; }
        }

        public ITransToMogujiePresenter TransToMogujiePresenter
        {
            get
            {
                if (_transToMogujiePresenter == null)
                {
                    _transToMogujiePresenter = ObjectGetter.GetPresenter<ITransToMogujiePresenter>();
                }
                return _transToMogujiePresenter;
            }
        }

        public ITransSortPresenter _refTransSortPresenter;
        /// <summary>
        /// Created on first access and given the tool code only then; a presenter assigned through
        /// the setter keeps whatever tool code it already has.
        /// </summary>
        private ITransSortPresenter RefTransSortPresenter
        {
            get
            {
                if (_refTransSortPresenter == null)
                {
                    _refTransSortPresenter = ObjectGetter.GetPresenter<ITransSortPresenter>();
                    _refTransSortPresenter.ToolCode = CommonData.ToolCode;
                }
                return _refTransSortPresenter;
            }
            set { _refTransSortPresenter = value; }
        }

        void RefTransSortPresenter_AutoTransEnd(object sender, EventArgs args)
        {
            _setTransSortView.SetNextStepEnabled(true);
        }

        #region ISetTransSortPresenter 成员

        /// <summary>
        /// 上一步前需要做的操作
        /// </summary>
        public void OnBeforeStep()
        {
            // Before going back, items are reset through UpdateAllSpItemDel0 and all transfer
            // records are cleared.
            _spItemService.UpdateAllSpItemDel0();
            _operationService.GetLastStep();
            _spTransferRecordService.ClearAll();

            this.DataSetPresenter.Start();
        }

        /// <summary>
        /// 下一步操作
        /// </summary>
        public void OnNext()
        {
            // Two checks guard the next step, and each shows a message and stops: there are no
            // transfer records, or a category is still unassigned.
            int count = _spTransferRecordService.GetAllTransItemsCount();
            if (count <= 0)
            {
                this._setTransSortView.ShowErrMsg("没有转换记录数据,请单击上一步或者重新开始.");
                return;
            }

            if (!this.RefTransSortPresenter.AllAssignedSort())
            {
                this._setTransSortView.ShowErrMsg("还有类目转换不成功，请转换成功后再继续！");
                return;
            }
            // The target shop comes from the first transfer record only. With no records, OnNext
            // does nothing more and shows no message.
            IList<Sp_transferRecord> sptransferRecordLst = this._itemMogujieService.GetSptransferRecordList();
            if (null != sptransferRecordLst && sptransferRecordLst.Count > 0)
            {
                int shopID = sptransferRecordLst[0].Targetshopid;
                this.TransToMogujiePresenter.Start(shopID);
            }
        }

        public void OnStop()
        {
            this.RefTransSortPresenter.OnStop();
        }

        /// <summary>
        /// 转换类目重新开始
        /// </summary>
        public void OnRestart()
        {
            // If no operate object is registered for this tool code, nothing happens.
            ToolOperate optTool = ToolInfo.GetToolOperate(CommonData.ToolCode);
            if (optTool != null)
            {
                optTool.ReStart();
            }
        }
        #endregion

    }
}
