/*
 * Runs the wizard step where the categories of transferred items are matched to target categories
 * before item details are converted. Start records the step, embeds the view owned by a lazily
 * created ITransSortPresenter and keeps the next button disabled until that presenter raises
 * AutoTransEnd. OnNext checks that transfer records exist and that every category is assigned. It
 * can detour to SetTransSortPropertyPresenter; otherwise it records a TransDetail step, saves the
 * chosen mappings to user config and starts the detail step. OnBeforeStep picks the earlier step
 * to return to from the tool code and the last recorded SysId. Neighbouring step presenters are
 * created through ObjectGetter and carry this ToolCode.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.ObjectBuilder;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.CommonUtil;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil.Http;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.TransSort.IPresenter;
using Renrafen.Tool.ComModule.TransSort.IView;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.CommOperate.Presenter
{
    public class SetTransSortPresenter : CommonBasePresenter, ISetTransSortPresenter
    {
          //表示层接口
        public ISetTransSortView _setTransSortView;
        public ISpItemService _spItemService;
        public IOperateService _operationService;
        public ISpTransferRecordService _spTransferRecordService;
        public ITransSortPresenter _refTransSortPresenter;

        private UserControl _refTransSortView;
        /// <summary>
        /// Copied from the last step in Start. SysId 7 changes the view message and is passed on to
        /// the detail step.
        /// </summary>
        private int sysId;

        public int SysId
        {
            get { return sysId; }
            set { sysId = value; }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="setTransSortView"></param>
        /// <param name="spItemService"></param>
        /// <param name="operationService"></param>
        /// <param name="spTransferRecordService"></param>
        public SetTransSortPresenter(ISetTransSortView setTransSortView,
            ISpItemService spItemService, IOperateService operationService, ISpTransferRecordService spTransferRecordService)
        {
            _setTransSortView = setTransSortView;
            _setTransSortView.Presenter = this;
            _spItemService = spItemService;
            _operationService = operationService;
            _spTransferRecordService = spTransferRecordService;
            RegisterService(_spItemService);
            RegisterService(_operationService);
            RegisterService(_spTransferRecordService);
        }

        private ISetTransSortPropertyPresenter _setTransSortPropertyPresenter;

        public ISetTransSortPropertyPresenter SetTransSortPropertyPresenter
        {
            get
            {
                if (_setTransSortPropertyPresenter == null)
                {
                    _setTransSortPropertyPresenter = ObjectGetter.GetPresenter<ISetTransSortPropertyPresenter>();
                    _setTransSortPropertyPresenter.ToolCode = this.ToolCode;
                }
                return _setTransSortPropertyPresenter;
            }
            set { _setTransSortPropertyPresenter = value; }
        }

        private ITransDetailPresenter _transDetailPresenter;

        public ITransDetailPresenter TransDetailPresenter
        {
            get
            {
                if (_transDetailPresenter == null)
                {
                    _transDetailPresenter = ObjectGetter.GetPresenter<ITransDetailPresenter>();
                    _transDetailPresenter.ToolCode = this.ToolCode;
                }
                return _transDetailPresenter;
            }
            set { _transDetailPresenter = value; }
        }

        private IChooseShopPresenter _chooseShopPresenter;
        public IChooseShopPresenter ChooseShopPresenter
        {
            get
            {
                if (_chooseShopPresenter == null)
                {
                    _chooseShopPresenter = ObjectGetter.GetPresenter<IChooseShopPresenter>();
                    _chooseShopPresenter.ToolCode = this.ToolCode;
                }
                return _chooseShopPresenter;
            }
            set { _chooseShopPresenter = value; }
        }

        private IChooseShopForAlibabaPresenter _chooseShopForAlibabaPresenter;
        public IChooseShopForAlibabaPresenter ChooseShopForAlibabaPresenter
        {
            get
            {
                if (_chooseShopForAlibabaPresenter == null)
                {
                    _chooseShopForAlibabaPresenter = ObjectGetter.GetPresenter<IChooseShopForAlibabaPresenter>();
                    _chooseShopForAlibabaPresenter.ToolCode = this.ToolCode;
                }
                return _chooseShopForAlibabaPresenter;
            }
            set { _chooseShopForAlibabaPresenter = value; }
        }

        

        private IPacketHandlePresenter _packetHandlePresenterr;

        public IPacketHandlePresenter PacketHandlePresenter
        {
            get
            {
                if (_packetHandlePresenterr == null)
                {
                    _packetHandlePresenterr = ObjectGetter.GetPresenter<IPacketHandlePresenter>();
                    _packetHandlePresenterr.ToolCode = this.ToolCode;
                }
                return _packetHandlePresenterr;
            }
            set { _packetHandlePresenterr = value; }
        }

        /// <summary>
        /// 获取转换分类处理展示层
        /// </summary>
        private ITransSortPresenter RefTransSortPresenter
        {
            get
            {
                if (_refTransSortPresenter == null)
                {
                    _refTransSortPresenter = ObjectGetter.GetPresenter<ITransSortPresenter>();
                    _refTransSortPresenter.ToolCode = this.ToolCode;
                }
                return _refTransSortPresenter;
            }
            set
            {
                _refTransSortPresenter = value;
            }
        }

        /// <summary>
        /// 启动
        /// </summary>
        public void Start()
        {
            // Needs a recorded last step. That step is reused with its Option changed to
            // SetTransSort and added again, and SysId is taken from it.
            OperationData transSortStep = _operationService.GetLastStep();
            transSortStep.Option = Option.SetTransSort;
            SysId= transSortStep.SysId;
            _operationService.AddStep(transSortStep);

            // The embedded view belongs to the TransSort presenter and is loaded into this view
            // before that presenter starts.
            _refTransSortView = RefTransSortPresenter.TransSortView;
            _setTransSortView.LoadRefView(_refTransSortView);
            // Next stays disabled until RefTransSortPresenter_AutoTransEnd enables it again.
            _setTransSortView.SetNextStepEnabled(false);
            // Only SysId 7 changes the message; any other value keeps the view's default text.
            if (SysId == 7)
            {
                _setTransSortView.ChangeMessage(7);
            }
            _setTransSortView.ShowView();
            // Subscribed before RefTransSortPresenter.Start, so an AutoTransEnd raised during
            // Start still enables the next button.
            RefTransSortPresenter.AutoTransEnd += new EventHandler(RefTransSortPresenter_AutoTransEnd);
            RefTransSortPresenter.Start();
        }

        private void RefTransSortPresenter_AutoTransEnd(object sender, EventArgs args)
        {
            _setTransSortView.SetNextStepEnabled(true);
        }


        public void OnNext(bool isBeforeTransDetail)
        {
            // Checked in this order: no transfer records stops with one message, then any
            // unassigned category stops with another. Neither case records a step or saves config.
            int transItemsCount = _spTransferRecordService.GetAllTransItemsCount();
            if (transItemsCount <= 0)
            {
                _setTransSortView.ShowErrMsg("没有转换记录数据,请单击上一步或者重新开始.");
                return;
            }
            bool allAssigned = RefTransSortPresenter.AllAssignedSort();
            if (!allAssigned)
            {
                _setTransSortView.ShowErrMsg("还有类目转换不成功，请转换成功后再继续！");
                return;
            }

            // When asked before details, Yes only starts the property step and returns without
            // recording a TransDetail step. No runs the same sequence as the code after this
            // block.
            if (isBeforeTransDetail)
            {
                DialogResult result = XtraMessageBox.Show("属性预转化可以提高下一步转换详情时的成功率。" + Environment.NewLine + "您是否需要进行属性预转换？",
                 "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (result == DialogResult.Yes)
                {
                    SetTransSortPropertyPresenter.Start();
                    return;
                }
                else
                {
                    OperationData transDetailStep = _operationService.GetLastStep();
                    transDetailStep.Option = Option.TransDetail;
                    _operationService.AddStep(transDetailStep);
                    if (SysId == 7)
                    {
                        TransDetailPresenter.SysId = 7;
                    }
                    SaveUserConfigBySort();
                    TransDetailPresenter.Start();
                    return;
                }
            }
            // Reuses the last recorded step with Option switched to TransDetail, passes SysId 7 on
            // when set, saves the mappings, and only then starts the detail presenter.
            OperationData transDetailStep1 = _operationService.GetLastStep();
            transDetailStep1.Option = Option.TransDetail;
            _operationService.AddStep(transDetailStep1);
            if (SysId == 7)
            {
                TransDetailPresenter.SysId = 7;
            }
            SaveUserConfigBySort();
            TransDetailPresenter.Start();
        }

        /// <summary>
        /// Saves mappings only for records whose Sourcesortid is 0. For example, Sourcesortname
        /// "Shoes", Targetsysid 2, Targetsortid 50 and Targetsortname "Boots" write "50" to the
        /// AppConfig entries SysNameConvertOtherSort / "Shoes&gt;2" and "UsedSortWithSysId=2" /
        /// "Boots".
        /// </summary>
        private void SaveUserConfigBySort()
        {
            IList<Sp_transferRecord> list = _spTransferRecordService.GettransferedList();
            if (list != null && list.Count > 0)
            {
                foreach (Sp_transferRecord record in list)
                {
                    if (record.Sourcesortid == 0)
                    {
                        // A record without a source name skips the name mapping, but its target
                        // sort is still stored in the second entry.
                        if (!string.IsNullOrEmpty(record.Sourcesortname))
                        {
                            ToolServer.ConfigData.SetUserConfig("AppConfig", "SysNameConvertOtherSort", record.Sourcesortname + ">" + record.Targetsysid, record.Targetsortid.ToString());
                        }
                        
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "UsedSortWithSysId=" + record.Targetsysid, record.Targetsortname, record.Targetsortid.ToString());
                    }
                }
            }
        }

        public void OnRestart()
        {
           
            // When no operation object is registered for this ToolCode, the restart is skipped.
            ToolOperate toolOperate = ToolInfo.GetToolOperate(ToolCode);
            if (toolOperate != null)
            {
                toolOperate.ReStart();
            }
        }

        public void OnStop()
        {
            // Stopping is delegated entirely to the embedded TransSort presenter.
            RefTransSortPresenter.OnStop();
        }

        UserControl ISetTransSortPresenter.SetTransSortView
        {
            // The as cast yields null if the view object is not a UserControl.
            get { return _setTransSortView as UserControl; }
        }

        public void OnBeforeStep()
        {
            // Runs for every tool code before any branch below, including GATHERFCC_4PLUS.
            _spItemService.UpdateAllSpItemDel0();
            // Needs a recorded last step; only its SysId is used, and only in the default branch.
            OperationData lastOperation = _operationService.GetLastStep();
            // This local shadows the inherited ToolCode property and holds the same value.
            string ToolCode = this.ToolCode;
            switch (ToolCode)
            {
                // This tool goes back through its operation object's LastStep rather than a
                // presenter, and does nothing when no operation object is registered.
                case "GATHERFCC_4PLUS":
                    ToolOperate toolOperater = ToolInfo.GetToolOperate(ToolCode);
                    if (toolOperater != null)
                    {
                        toolOperater.LastStep();
                    }
                    break;
                default:
                    // A SysId other than 7 with any tool except TRANSPACKAGE_4PLUS goes to shop
                    // choice. SysId 7 with COPYTO_ALIBABA_4PLUS goes to the Alibaba shop choice.
                    // TRANSPACKAGE_4PLUS with SysId 7 or 1 goes to the packet step. So SysId 3
                    // with TRANSPACKAGE_4PLUS, or SysId 7 with another tool code, starts nothing.
                    // Each branch that starts a step first calls ClearAll on the transfer record
                    // service.
                    if (lastOperation.SysId != 7 && ToolCode != "TRANSPACKAGE_4PLUS")
                    {
                        _spTransferRecordService.ClearAll();
                        ChooseShopPresenter.Start();
                    }
                    else
                    {
                        if (lastOperation.SysId == 7 && ToolCode == "COPYTO_ALIBABA_4PLUS")
                        {
                            _spTransferRecordService.ClearAll();
                            ChooseShopForAlibabaPresenter.Start();
                        }
                        else
                        {
                            if (lastOperation.SysId == 7)
                            {
                                if (ToolCode == "TRANSPACKAGE_4PLUS")
                                {
                                    _spTransferRecordService.ClearAll();
                                    PacketHandlePresenter.Start();
                                }
                               
                            }
                            else if (lastOperation.SysId == 1)
                            {
                                if (ToolCode == "TRANSPACKAGE_4PLUS")
                                {
                                    _spTransferRecordService.ClearAll();
                                    PacketHandlePresenter.Start();
                                }
                            }
                        }
                    }
                    break;
            }
        }
    }

}
