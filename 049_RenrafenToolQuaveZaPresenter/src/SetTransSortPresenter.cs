/*
 * Drives the category-conversion step of a multi-step wizard. Start records the step in the
 * operation history and embeds the shared conversion view, with Next disabled until that presenter
 * raises AutoTransEnd. OnNext stops when there are no transfer records or some categories are
 * unassigned. Otherwise it can hand off to property pre-conversion, or it records the branch step,
 * saves category mappings to user config and starts the target-system conversion for the first
 * record's shop. OnBeforeStep clears transfer state and returns to the data-set step.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.QuaveZa.IView;
using System.Windows.Forms;
using Renrafen.Tool.QuaveZa.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.TransSort.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.QuaveZa.Common;
using Renrafen.Tool.QuaveZa.IService;
using static Renrafen.ToolBox.Tool.ToolServer;
using DevExpress.XtraEditors;
using ISetTransSortPresenter = Renrafen.Tool.QuaveZa.IPresenter.ISetTransSortPresenter;

namespace Renrafen.Tool.QuaveZa.Presenter
{
    /// <summary>
    /// 设置类目转换的PRESENTER
    /// </summary>
    public class SetTransSortPresenter : ISetTransSortPresenter
    {
        public ISetTransSortView _setTransSortView;
        public ISpItemService _spItemService;
        public IOperateService _operationService;
        public ISpTransferRecordService _spTransferRecordService;
        public ITransSortPresenter _refTransSortPresenter;
        /// <summary>
        /// The conversion presenter's view, kept after Start embeds it into this presenter's view.
        /// </summary>
        UserControl _refTransSortView;
        IItemQuaveZaService _itemQuaveZaService;

        /// <summary>
        /// Copied from the last operation step in Start; the value TopSysAdd changes the view
        /// message and is passed on to the details presenter in OnNext.
        /// </summary>
        private int sysId;
        /// <summary>
        /// 系统标识
        /// </summary>
        public int SysId
        {
            get { return sysId; }
            set { sysId = value; }
        }

        private ISetTransSortPropertyPresenter _setTransSortPropertyPresenter;
        /// <summary>
        /// 设置属性类目的PRESENTER
        /// </summary>
        public ISetTransSortPropertyPresenter SetTransSortPropertyPresenter
        {
            get
            {
                // Created on first use and given the tool code before it is returned; an instance
                // assigned through the setter is returned as is, without that tool code.
                if (_setTransSortPropertyPresenter == null)
                {
                    _setTransSortPropertyPresenter = ObjectGetter.GetPresenter<ISetTransSortPropertyPresenter>();
                    _setTransSortPropertyPresenter.ToolCode = CommonData.ToolCode;
                }
                return _setTransSortPropertyPresenter;
            }
            set
            {
                _setTransSortPropertyPresenter = value;
            }
        }


        private ITransDetailPresenter _transDetailPresenter;
        /// <summary>
        /// 转换详情的PRESENTER
        /// </summary>
        public ITransDetailPresenter TransDetailPresenter
        {
            get
            {
                if (_transDetailPresenter == null)
                {
                    _transDetailPresenter = ObjectGetter.GetPresenter<ITransDetailPresenter>();
                    _transDetailPresenter.ToolCode = CommonData.ToolCode;
                }
                return _transDetailPresenter;
            }
            set
            {
                _transDetailPresenter = value;
            }
        }




        /// <summary>
        /// Private wrapper over the public _refTransSortPresenter field, so an instance placed
        /// directly in that field is used without its ToolCode being set.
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
            set
            {
                _refTransSortPresenter = value;
            }
        }

        private ITransOtherToQuaveZaPresenter _transOtherToQuaveZaPresenter;
        /// <summary>
        /// 转换有赞系统的控制类
        /// </summary>
        public ITransOtherToQuaveZaPresenter TransOtherToQuaveZaPresenter
        {
            get
            {
                // Unlike the other lazy presenters here, this one gets no ToolCode and has no
                // setter.
                if (_transOtherToQuaveZaPresenter == null)
                {
                    _transOtherToQuaveZaPresenter = ObjectGetter.GetPresenter<ITransOtherToQuaveZaPresenter>();
                }
                return _transOtherToQuaveZaPresenter;
            }
        }

        #region 构造函数
        /// <summary>
        /// Wires the view back to this presenter. Three of the services get the tool code; the
        /// item-conversion service gets none here.
        /// </summary>
        public SetTransSortPresenter(ISetTransSortView setTransSortView, ISpItemService spItemService, IOperateService operationService, ISpTransferRecordService spTransferRecordService, IItemQuaveZaService itemQuaveZaService)
        {
            _setTransSortView = setTransSortView;
            _setTransSortView.Presenter = this;

            _spItemService = spItemService;
            _operationService = operationService;
            _itemQuaveZaService = itemQuaveZaService;
            _spTransferRecordService = spTransferRecordService;

            _spItemService.ToolCode = CommonData.ToolCode;
            _operationService.ToolCode = CommonData.ToolCode;
            _spTransferRecordService.ToolCode = CommonData.ToolCode;
        }
        #endregion

        /// <summary>
        /// 设置界面开始初始化，加载有赞设置界面
        /// </summary>
        public void Start()
        {
            // 保存状态
            OperationData currOption = _operationService.GetLastStep();
            // Reuses the last recorded step, relabels it as this step and appends it, so later
            // navigation can come back here; a last step must exist, since the result is used
            // without a null check.
            currOption.Option = Option.Setting_TransCategory;
            SysId = currOption.SysId;
            _operationService.AddStep(currOption);

            // 初始化形状
            _refTransSortView = RefTransSortPresenter.TransSortView;
            _setTransSortView.LoadRefView(_refTransSortView);
            // Next stays disabled until the conversion presenter raises AutoTransEnd.
            _setTransSortView.SetNextStepEnabled(false);

            // 添加宝贝进来后，提示的语句需要修改
            if (SysId == (int)(SysEnumSnatch.TopSysAdd))
            {
                _setTransSortView.ChangeMessage((int)(SysEnumSnatch.TopSysAdd));
            }

            _setTransSortView.ShowView();

            // 订阅自动进行类目转换过程，触发下一步按钮可用化
            RefTransSortPresenter.AutoTransEnd += new EventHandler(RefTransSortPresenter_AutoTransEnd);

            // The handler is attached before Start, so an AutoTransEnd raised while Start runs
            // still enables Next.
            RefTransSortPresenter.Start();
        }

        /// <summary>
        /// Only re-enables Next; the record and category checks in OnNext still run when it is
        /// clicked.
        /// </summary>
        void RefTransSortPresenter_AutoTransEnd(object sender, EventArgs args)
        {
            _setTransSortView.SetNextStepEnabled(true);
        }

        /// <summary>
        /// 下一步
        /// </summary>
        public void OnNext(bool isBeforeTransDetail)
        {
            // First guard: with no transfer records there is nothing to continue with, so an error
            // is shown and the view stays on this step.
            int recordCount = _spTransferRecordService.GetAllTransItemsCount();
            if (recordCount <= 0)
            {
                _setTransSortView.ShowErrMsg("没有转换记录数据,请单击上一步或者重新开始.");
                return;
            }

            // 判断是否所有的类目都已经转换完成才进行，
            bool allAssignedSort = RefTransSortPresenter.AllAssignedSort();
            // Second guard: every category must have a target assigned before moving on.
            if (allAssignedSort == false)
            {
                _setTransSortView.ShowErrMsg("还有类目转换不成功，请转换成功后再继续！");
                return;
            }

            // 是否需要属性预转换
            if (isBeforeTransDetail)
            {
                // Yes starts property pre-conversion and returns without recording a step, saving
                // config or starting the target conversion. No runs the same sequence as the
                // branch without pre-conversion below.
                DialogResult dialogResult = XtraMessageBox.Show(string.Format("属性预转化可以提高下一步转换详情时的成功率。{0}您是否需要进行属性预转换？", Environment.NewLine), "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (dialogResult == DialogResult.Yes)
                {
                    SetTransSortPropertyPresenter.Start();
                    return;
                }
                else
                {
                    // 保存状态 
                    OperationData currOption = _operationService.GetLastStep();
                    // Records the branch step, passes the system id on, saves the mappings, then
                    // starts the target conversion.
                    currOption.Option = Option.Setting_TransCategoryBranch;
                    _operationService.AddStep(currOption);

                    if (SysId == (int)(SysEnumSnatch.TopSysAdd))
                    {
                        TransDetailPresenter.SysId = (int)(SysEnumSnatch.TopSysAdd); //为系统标以便下一步使用
                    }

                    SaveUserConfigBySort();

                    IList<Sp_transferRecord> sptransferRecordList = _itemQuaveZaService.GetSptransferRecordList();
                    // The target shop comes from the first record only; with a null or empty list
                    // nothing further starts and the view stays on this step.
                    if (sptransferRecordList != null && sptransferRecordList.Count > 0)
                    {
                        int shopId = sptransferRecordList[0].Targetshopid;
                        TransOtherToQuaveZaPresenter.Start(shopId);
                    }
                }
            }
            else
            {
                // 保存状态 
                OperationData currOption = _operationService.GetLastStep();
                currOption.Option = Option.Setting_TransCategoryBranch;
                _operationService.AddStep(currOption);

                if (SysId == (int)(SysEnumSnatch.TopSysAdd))
                {
                    TransDetailPresenter.SysId = (int)(SysEnumSnatch.TopSysAdd); //为系统标以便下一步使用
                }

                // 保存用户的类目信息作为用户默认的类目选择(用于系统名转分类)
                SaveUserConfigBySort();

                IList<Sp_transferRecord> sptransferRecordList = _itemQuaveZaService.GetSptransferRecordList();
                // As above, only the first record's target shop is used, and nothing starts when
                // there are no records.
                if (sptransferRecordList != null && sptransferRecordList.Count > 0)
                {
                    int shopId = sptransferRecordList[0].Targetshopid;
                    TransOtherToQuaveZaPresenter.Start(shopId);
                }
            }
        }

        /// <summary>
        /// Writes two user settings for each transferred record. For example, Sourcesortname
        /// "Shoes", Targetsysid 3 and Targetsortid 120 store key "Shoes&gt;3" = "120" under
        /// SysNameConvertOtherSort, and key Targetsortname = "120" under "UsedSortWithSysId=3".
        /// </summary>
        private void SaveUserConfigBySort()
        {
            IList<Sp_transferRecord> recordList = _spTransferRecordService.GettransferedList();
            if (recordList != null && recordList.Count > 0)
            {
                foreach (Sp_transferRecord record in recordList)
                {
                    // Records with no source category name only get the used-category entry.
                    if (!string.IsNullOrEmpty(record.Sourcesortname))
                    {
                        // 保存系统名转对方系统分类对应关系
                        ConfigData.SetUserConfig("AppConfig",
                            "SysNameConvertOtherSort",
                            record.Sourcesortname + ">" + record.Targetsysid, record.Targetsortid.ToString());
                    }
                    // 保存用户的类目信息作为用户默认的类目选择
                    ConfigData.SetUserConfig("AppConfig",
                       "UsedSortWithSysId=" + record.Targetsysid,
                       record.Targetsortname, record.Targetsortid.ToString());

                }
            }

        }

        /// <summary>
        /// 重新开始
        /// </summary>
        public void OnRestart()
        {
            // Restart goes through the tool's registered operation object; if none is registered
            // for this tool code, nothing happens.
            ToolOperate toolOperate = ToolInfo.GetToolOperate(CommonData.ToolCode);
            if (toolOperate != null)
            {
                toolOperate.ReStart();
            }
        }

        /// <summary>
        /// 停止类目转换
        /// </summary>
        public void OnStop()
        {
            RefTransSortPresenter.OnStop();
        }

        /// <summary>
        /// 接口的当前界面
        /// </summary>
        UserControl ISetTransSortPresenter.SetTransSortView
        {
            get
            {
                // The as-cast yields null when the view implementation is not a UserControl.
                return _setTransSortView as UserControl;
            }
        }

        private IDataSetPresenter _dataSetPresenter;
        /// <summary>
        /// 数据集设置逻辑类
        /// </summary>
        public IDataSetPresenter DataSetPresenter
        {
            get
            {
                if (_dataSetPresenter == null)
                {
                    // Fetched on first use; unlike most presenters here it is not given a tool
                    // code.
                    _dataSetPresenter = ObjectGetter.GetPresenter<IDataSetPresenter>();
                }
                return _dataSetPresenter;
            }
        }

        public void OnBeforeStep()
        {
            // Going back undoes this step: items are reset through UpdateAllSpItemDel0, every
            // transfer record is cleared, and the data-set step starts again.
            _spItemService.UpdateAllSpItemDel0();
            _operationService.GetLastStep();

            _spTransferRecordService.ClearAll();
            DataSetPresenter.Start();
        }
    }
}
