/*
 * Runs the item-detail step of a multi-step flow. It hosts an embedded detail module's view and
 * decides where "next" leads, based on the action of the last recorded operation step, user config
 * values and the sysId. Start records this step, starts the module and loads its view with
 * controls disabled. When the module raises AutoTransEnd, the controls are re-enabled and the code
 * branches on the same recorded action. OnNext checks items and shows warnings, then starts one of
 * several neighbouring presenters. For sysId 7 it checks for duplicate item names instead.
 * Neighbouring presenters are created through ObjectGetter on first read and given this ToolCode.
 * SysId is cached once it is non-zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.ItemFilter.IPresenter;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Engine;
using Renrafen.CommonUtil;
using DevExpress.XtraEditors;

namespace Renrafen.Tool.ComModule.CommOperate.Presenter
{
    /// <summary>
    /// 查看商品组件Presenter类，实现备份工具查看商品的相关业务操作
    /// </summary>
    public class TransDetailPresenter : CommonBasePresenter, ITransDetailPresenter
    {
        public ITransDetailView _transDetailView;
        public ISpItemService _spItemService;
        public ISpTransferRecordService _spTransferRecordService;
        public IOperateService _operationService;
        public ISpUploadTaskDetailService _spUploadService;

        /// <summary>
        /// 定义组件级presenter变量
        /// </summary>
        private IUploadResultPresenter _uploadItemPresenter;
        public TransDetail.IPresenter.ITransDetailPresenter _transDetailPresenter;
        public ICommonService _commonService;
        public TransDetail.IService.ITransDetailResultService _transDetailResultService;
        private IImportRenrafenPresenter _importRenrafenPresenter;
        private IExportPackagePresenter _exportPackagePresenter;
        private ISetTransSortPresenter _setTransSortPresenter;
        private IPicWaterMarkUcPresenter _iPicWaterMarkUcPresent;
        private IPicHandlePresenter _iPicHandlePresenter;
        private ISetKeyWordFilterItemPresenter _setKeyWordFilterItemPresenter;
        /// <summary>
        /// 0 means "not yet known"; the SysId getter treats 0 as the signal to look the value up
        /// again.
        /// </summary>
        private int _sysId = 0;
        private IImportLorraroPresenter _importLorraroPresenter;
        private INewUploadDataSetPresenter _newUploadDataSetPresenter;

        /// <summary>
        /// Stores the view and the six services, gives the view this presenter as its
        /// back-reference, and registers every service with the base presenter.
        /// </summary>
        public TransDetailPresenter(ITransDetailView transDetailView, ISpItemService spItemService, IOperateService operationService,
            ISpUploadTaskDetailService uploadService, ISpTransferRecordService spTransferRecordService, TransDetail.IService.ITransDetailResultService transDetailResultService, ICommonService commonService)
        {
            _transDetailView = transDetailView;
            _transDetailView.Presenter = this;
            _operationService = operationService;
            _spItemService = spItemService;
            _spUploadService = uploadService;
            _spTransferRecordService = spTransferRecordService;
            _transDetailResultService = transDetailResultService;
            _commonService = commonService;

            this.RegisterService(_spItemService);
            this.RegisterService(_spTransferRecordService);
            this.RegisterService(_operationService);
            this.RegisterService(_spUploadService);
            this.RegisterService(_transDetailResultService);
            this.RegisterService(_commonService);
        }

        /// <summary>
        /// 获取或设置工具栏中名称为“商品上传”组件的presenter
        /// </summary>
        public IUploadResultPresenter UploadItemPresenter
        {
            get
            {
                // Like the other lazy presenter properties below: created on the first read and
                // given this ToolCode. An instance set through the setter is used as it is.
                if (_uploadItemPresenter == null)
                {
                    _uploadItemPresenter = ObjectGetter.GetPresenter<IUploadResultPresenter>();
                    _uploadItemPresenter.ToolCode = ToolCode;
                }
                return _uploadItemPresenter;
            }
            set
            {
                _uploadItemPresenter = value;
            }
        }

        /// <summary>
        /// 获取或设置工具栏中名称为“打包备份数据”组件的presenter
        /// </summary>
        public IImportRenrafenPresenter ImportRenrafenPresenter
        {
            get
            {
                if (_importRenrafenPresenter == null)
                {
                    _importRenrafenPresenter = ObjectGetter.GetPresenter<IImportRenrafenPresenter>();
                    _importRenrafenPresenter.ToolCode = ToolCode;
                }
                return _importRenrafenPresenter;
            }
            set
            {
                _importRenrafenPresenter = value;
            }
        }

        /// <summary>
        /// 获取或设置工具栏中名称为“打包下载”组件的presenter
        /// </summary>
        public IExportPackagePresenter ExportPackagePresenter
        {
            get
            {
                if (_exportPackagePresenter == null)
                {
                    _exportPackagePresenter = ObjectGetter.GetPresenter<IExportPackagePresenter>();
                    _exportPackagePresenter.ToolCode = ToolCode;
                }
                return _exportPackagePresenter;
            }
            set
            {
                _exportPackagePresenter = value;
            }
        }

        /// <summary>
        /// 获取或设置工具栏中名称为“转换类目弹出页”组件的presenter
        /// </summary>
        public ISetTransSortPresenter SetTransSortPresenter
        {
            get
            {
                if (_setTransSortPresenter == null)
                {
                    _setTransSortPresenter = ObjectGetter.GetPresenter<ISetTransSortPresenter>();
                    _setTransSortPresenter.ToolCode = ToolCode;
                }
                return _setTransSortPresenter;
            }
            set
            {
                _setTransSortPresenter = value;
            }
        }

        /// <summary>
        /// 获取或设置工具栏中名称为“图片水印”组件的presenter
        /// </summary>
        public IPicWaterMarkUcPresenter PicWaterMarkUcPresent
        {
            get
            {
                if (_iPicWaterMarkUcPresent == null)
                {
                    _iPicWaterMarkUcPresent = ObjectGetter.GetPresenter<IPicWaterMarkUcPresenter>();
                    _iPicWaterMarkUcPresent.ToolCode = ToolCode;
                }
                return _iPicWaterMarkUcPresent;
            }
            set
            {
                _iPicWaterMarkUcPresent = value;
            }
        }

        /// <summary>
        /// Presenter，图片处理
        /// </summary>
        public IPicHandlePresenter PicHandlePresenter
        {
            get
            {
                if (_iPicHandlePresenter == null)
                {
                    _iPicHandlePresenter = ObjectGetter.GetPresenter<IPicHandlePresenter>();
                    _iPicHandlePresenter.ToolCode = ToolCode;
                }
                return _iPicHandlePresenter;
            }
            set { _iPicHandlePresenter = value; }
        }

        /// <summary>
        /// 关键词过滤Presenter
        /// </summary>
        public ISetKeyWordFilterItemPresenter SetKeyWordFilterItemPresenter
        {
            get
            {
                if (_setKeyWordFilterItemPresenter == null)
                {
                    _setKeyWordFilterItemPresenter = ObjectGetter.GetPresenter<ISetKeyWordFilterItemPresenter>();
                    _setKeyWordFilterItemPresenter.ToolCode = ToolCode;
                }
                return _setKeyWordFilterItemPresenter;
            }
            set { _setKeyWordFilterItemPresenter = value; }
        }

        /// <summary>
        /// 查询当前使用的sysId，如果第一次进入明细方法后，会通过数据库获取sysID，并赋值
        /// </summary>
        public int SysId
        {            
            // While the cache is 0, each read queries the transfer records and takes the
            // Targetsysid of the first one. Example: the first record has Targetsysid 3, so the
            // cache becomes 3 and later reads skip the query. With no records the read returns 0,
            // and the next read queries again. Setting 0 turns the lookup back on.
            get
            {
                if (_sysId == 0)
                {
                    IList<Sp_transferRecord> _transList = _spTransferRecordService.GettransferedList();
                    if (_transList != null && _transList.Count > 0)
                    {
                        _sysId = _transList[0].Targetsysid;
                    }
                }
                return _sysId;
            }
            set { _sysId = value; }
        }

        /// <summary>
        /// 获取或设置工具栏中名称为“明细”组件的presenter
        /// </summary>
        public TransDetail.IPresenter.ITransDetailPresenter TransDetailComModulePresenter
        {
            get
            {
                if (_transDetailPresenter == null)
                {
                    _transDetailPresenter = ObjectGetter.GetPresenter<TransDetail.IPresenter.ITransDetailPresenter>();
                    _transDetailPresenter.ToolCode = ToolCode;
                    // AutoTransEnd is subscribed only when this getter creates the instance; an
                    // instance passed to the setter gets no handler attached here.
                    _transDetailPresenter.AutoTransEnd += new EventHandler(refTransDetailPresenter_AutoTransEnd);
                }
                return _transDetailPresenter;
            }
            set
            {
                _transDetailPresenter = value;
            }
        }

        /// <summary>
        /// 获取或设置工具栏中名称为“导入卖家中心”组件的presenter
        /// </summary>
        private IImportLorraroPresenter ImportLorraroPresenter
        {
            get
            {
                if (_importLorraroPresenter == null)
                {
                    _importLorraroPresenter = ObjectGetter.GetPresenter<IImportLorraroPresenter>();
                    _importLorraroPresenter.ToolCode = ToolCode;
                }
                return _importLorraroPresenter;
            }
            set
            {
                _importLorraroPresenter = value;
            }
        }

        /// <summary>
        /// 获取或设置工具栏中名称为“新数据集”组件的presenter
        /// </summary>
        public INewUploadDataSetPresenter NewUploadDataSetPresenter
        {
            // Read-only: unlike the other presenter properties there is no setter, so this
            // instance always comes from ObjectGetter.
            get
            {
                if (_newUploadDataSetPresenter == null)
                {
                    _newUploadDataSetPresenter = ObjectGetter.GetPresenter<INewUploadDataSetPresenter>();
                    _newUploadDataSetPresenter.ToolCode = ToolCode;
                }
                return _newUploadDataSetPresenter;
            }
        }
        #region ITransDetailPresenter 成员
        /// <summary>
        /// 开始查看商品操作
        /// </summary>
        public void Start()
        {
            //存储操作步骤
            OperationData _operation = _operationService.GetLastStep();           
            // When there is no last step, the option and the sysId stay unchanged and the module
            // is not started here. AddStep still runs, and the view is still loaded.
            if (_operation != null)
            { 
                // Marks the recorded step as this detail step before it is stored again by
                // AddStep.
                _operation.Option = (int)StepEnum.TransDetail;
                // Overwrites any cached SysId with the one carried by the recorded step, so the
                // later branches in this method use it.
                SysId = _operation.SysId; //记录当前使用的sysid                
                // For sysId 7, the module starts only after the same two transfer-record calls
                // that OnBeforeStep makes.
                if (SysId == 7)
                {
                    //2014-12-18卖家中心数据集导入导出重新开始清空对应的目标itemid
                    _spTransferRecordService.DeleteItemByTargetItemId();
                    _spTransferRecordService.UpdateTargetItemId();
                }
                this.TransDetailComModulePresenter.Start(null);               
            }            
            _operationService.AddStep(_operation);

            _transDetailView.ShowView();
            // Reading TransDetailComModulePresenter here creates the module if the branch above
            // did not.
            _transDetailView.LoadView(this.TransDetailComModulePresenter.TransDetailView);//加载明细页
            //2014-11-12重新赋值，否则会出现当前页签和控件对不上
            _transDetailView.SetControls(false);
            if (SysId == 7)
            {
                _transDetailView.ChangeMessage(7);
            }
            // The view is shown a second time, after its content and controls have been set.
            _transDetailView.ShowView();               

            // The short-link flag is reset to "false" on every entry to this step.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "ThisIsShortUrl", ToolCode, "false");// 默认不执行短链接化

            // This flag is written on every Start: "true" only for sysId 1 and "false" otherwise,
            // so a value left from an earlier run is replaced.
            if (SysId == 1)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "TransDetailIsTaobao", ToolCode, "true");
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "TransDetailIsTaobao", ToolCode, "false");
            }
        }

        /// <summary>
        /// 点击“下一步”
        /// </summary>
        public void OnNext()
        {
            bool isExecuteNextStep = false;//点击下一步是否直接上传数据备份工具
            // The general one-click setting applies to every tool except the two listed codes.
            // GATHERFCC_4PLUS is checked against its own config section in the next test.
            if (ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultHandleMethods", "TaobaoOneKeyUpload", "") == "1" && this.ToolCode != "TRANSPACKAGE_4PLUS" && this.ToolCode != "GATHERFCC_4PLUS")
            {
                // 一键上传
                isExecuteNextStep = true;
            }
            if (ToolServer.ConfigData.GetUserConfig("AppConfig", "GATHERFCC", "TaobaoOneKeyUpload", "") == "1" && this.ToolCode == "GATHERFCC_4PLUS")
            { 
                // 一键上传 （SAAS）
                isExecuteNextStep = true;            
            }

            // Holds the target item ids that CheckShield inspects later; it stays null when there
            // are no records.
            IList<int> _itemIdList = null;//需要检查图盾的商品itemIdList
            IList<Sp_transferRecord> _transList = _spItemService.GettransferedList();
            int itemCount = 0;//检测当前多少款商品
            if (_transList != null && _transList.Count > 0)
            {
                itemCount = _transList.Count;
                if (_itemIdList == null)
                { 
                    _itemIdList = new List<int>();
                }
                foreach (Sp_transferRecord transRecord in _transList)
                {
                    _itemIdList.Add(transRecord.Targetitemid);
                }
            }
            // With no transfer records left, the user is told and nothing further happens.
            if (itemCount == 0)
            {
                XtraMessageBox.Show("所有商品已删除，不能进行下一步。请单击“重新开始”", "提示");
                return;
            }

            // 0 when there is no recorded step, and 0 matches none of the actions tested below.
            int nextStepConfig = 0;
            OperationData _operation = _operationService.GetLastStep();
            if (_operation != null)
            {
                nextStepConfig = _operation.Action;
            }            
            // Completeness is checked only for actions 3 and 4, or when one-click is on. OK means
            // stay and fix the items; Cancel continues to the next step.
            if ((nextStepConfig == 3 || nextStepConfig == 4) || isExecuteNextStep)
            {
                if (!this.TransDetailComModulePresenter.AllItemsValid())
                {
                    DialogResult result = XtraMessageBox.Show("还有部分商品的信息不完整，建议您按照提示原因进行修改后再继续。" + System.Environment.NewLine + "您确定将所有商品修改好后再继续吗？选择取消将继续下一步", "修改提示", MessageBoxButtons.OKCancel);
                    if (result == DialogResult.OK)
                    {
                        return;
                    }
                }                
            }
            
            // The count is always queried, but the warning appears only under the same conditions
            // as the completeness check. OK cancels the move.
            int drItemCount = _spItemService.GetChengRenItemCount(); //检测是否有成人用品
            if (drItemCount > 0)
            {
                if ((nextStepConfig == 3 || nextStepConfig == 4) || isExecuteNextStep)
                {
                    DialogResult renResult = XtraMessageBox.Show("您处理的商品中包含成人用品，此类商品的图片必须经过淘宝验证才能上传，" + System.Environment.NewLine + "所以不建议您在工具箱处理这类商品，是否取消操作？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (renResult == DialogResult.OK)
                    {
                        return;
                    }
                }
            }            

            // Order matters. Actions 11 and 12 go before the one-click branch. The shield check
            // and the watermark step are reached only when none of the three apply.
            if (SysId != 7)//2014-12-08 如果是卖家中心的时候，不执行自动过滤关键词
            {
                if (nextStepConfig == 11)
                {
                    //淘宝店铺基础信息操作完成,故直接点击下一步执行处理商品上传
                    this.PicHandlePresenter.Start();
                    return;
                }
                //打包下载步骤
                if (nextStepConfig == 12)
                {
                    this.ExportPackagePresenter.Start();
                    return;
                }

                //点击下一步直接进入新数据集
                if (isExecuteNextStep)
                {
                    this.NewUploadDataSetPresenter.Start();
                    return;
                }

                //商品检查shield_detail表中是否存在含有shield(图盾)的商品
                if (CheckShield(_itemIdList))
                {
                    DialogResult Result = XtraMessageBox.Show("检测到还有商品含有图盾！确定继续下一步吗", "修改提示", MessageBoxButtons.OKCancel);
                    if (Result == DialogResult.Cancel)
                    {
                        return;
                    }
                }

                PicWaterMarkUcPresent.Start();
                return;
            }
            else//卖家中心
            {
                // The list is fetched again here rather than reusing _transList from above.
                IList<Sp_transferRecord> _transferedList = _spItemService.GettransferedList();
                //查询名称是否有重复的
                Dictionary<string, int> itemNames = new Dictionary<string, int>();
                List<int> repItemIdList = new List<int>();
                List<int> deItemIdList = new List<int>();
                // Keeps the first target id for each source name. Each later record with that name
                // adds the first id and its own id to repItemIdList, and its own id to
                // deItemIdList. Example: A(10), B(11), A(12), A(13) give rep [10,12,10,13], de
                // [12,13] and names A->10, B->11.
                foreach (Sp_transferRecord item in _transferedList)
                {
                    if (itemNames.ContainsKey(item.Sourceitemname))
                    {
                        repItemIdList.Add(itemNames[item.Sourceitemname]);
                        repItemIdList.Add(item.Targetitemid);
                        deItemIdList.Add(item.Targetitemid);
                    }
                    else
                    {
                        itemNames.Add(item.Sourceitemname, item.Targetitemid);
                    }                    
                }

                // When duplicates exist, they are marked in the module and the user is asked. OK
                // deletes the later copies and refreshes with the kept ids (10 and 11 in the
                // example), then returns, so another click on next is needed to advance. Cancel
                // leaves the marks and does not advance.
                if (deItemIdList.Count > 0)
                {
                    //标记名称重复的商品
                    this.TransDetailComModulePresenter.SignNameRepItem(repItemIdList);
                    
                    DialogResult Result = XtraMessageBox.Show("检测到" + deItemIdList.Count + "条名称重复，是否删除？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (Result == DialogResult.OK)
                    {
                        _spItemService.DeleteAliItems(deItemIdList);
                        List<int> itemIdList = new List<int>();
                        foreach (KeyValuePair<string, int> obj in itemNames)
                        {
                            itemIdList.Add(obj.Value);
                        }
                        this.TransDetailComModulePresenter.RefreshTransDetailResult(itemIdList);
                        return;
                    }
                }
                else
                {
                    // The export step is reached directly only when no names repeat.
                    this.ExportPackagePresenter.Start();
                }
            }
        }

        /// <summary>
        /// 点击“保存商品上传”
        /// </summary>
        public void OnUpload()
        {
            //反向校验数据是否都填写完整
            if (!this.TransDetailComModulePresenter.AllItemsValid())
            {
                DialogResult result = XtraMessageBox.Show("还有部分商品的信息不完整，建议您按照提示原因进行修改后再继续。" + System.Environment.NewLine + "您确定将所有商品修改好后再继续吗？选择取消将继续下一步", "修改提示", MessageBoxButtons.OKCancel);
                if (result == DialogResult.OK)
                {
                    return;
                }
            }

            IList<Sp_transferRecord> _transList = _spItemService.GettransferedList();//获取增加款商品[加上获取已转换商品]

            // Upload task details are inserted only for a non-empty list, but the upload step
            // starts in either case.
            if (_transList != null && _transList.Count > 0)
            {
                _spUploadService.InsertUploadTaskDetailList(_transList);
            }
            UploadItemPresenter.Start();
        }

        /// <summary>
        /// 点击“重新开始”
        /// </summary>
        public void OnRestart()
        {
            ToolOperate ope = ToolInfo.GetToolOperate(ToolCode);
            if (ope != null)
            {
                ope.ReStart();
            }
        }

        /// <summary>
        /// 停止转换商品
        /// </summary>
        public void OnStop()
        {
            // Works on the module field directly, so the module must already have been created or
            // set through TransDetailComModulePresenter.
            _transDetailPresenter.StopTrans();
        }

        /// <summary>
        /// Runs when the embedded module finishes its automatic conversion. It re-enables the
        /// controls disabled in Start, then branches on the last step's Action. Actions 1 or 2 hide
        /// the picture-move button, 8 to 10 start the import step, and 11 or 12 show the module's
        /// controls. Any other value does nothing more. Exceptions are logged and not passed back
        /// to the module raising the event.
        /// </summary>
        void refTransDetailPresenter_AutoTransEnd(object sender, EventArgs e)
        {
            try
            {
                _transDetailView.SetControls(true);

                int _nextStepConfig = 0;
                OperationData _operation = _operationService.GetLastStep();
                if (_operation != null)
                {
                    _nextStepConfig = _operation.Action;
                }

                if (_nextStepConfig == 1 || _nextStepConfig == 2)
                {                    
                    this.TransDetailComModulePresenter.HidePicMoveButton();
                } 
                else if(_nextStepConfig == 8 || _nextStepConfig == 9 || _nextStepConfig == 10)
                {
                    //万能搬家
                    ImportLorraroPresenter.Start();
                }
                else if (_nextStepConfig == 11 || _nextStepConfig == 12)
                {
                    this.TransDetailComModulePresenter.ShowControls();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// Explicit interface member: the view is cast with "as", so the result is null if the view
        /// is not a UserControl.
        /// </summary>
        System.Windows.Forms.UserControl ITransDetailPresenter.TransDetailView
        {
            get { return _transDetailView as UserControl; }
        }

        /// <summary>
        /// 上一步
        /// </summary>
        public void OnBeforeStep()
        {           
            //再次进入上一步时将最新件件转换过的宝贝存入转换记录表
            this._spTransferRecordService.DeleteItemByTargetItemId();
            this._spTransferRecordService.UpdateTargetItemId();
            SetTransSortPresenter.SysId = this.SysId;
            SetTransSortPresenter.Start();            
        }

        /// <summary>
        /// 检查是否开启智能过滤操作，开启后执行文案过滤哪些商品需要明显被删除！
        /// </summary>
        /// <returns>有商品被过滤删除时返回false，否则返回true</returns>
        public bool AutomaticCapFilter()
        {
            // Returns false only when the filter reports at least one item and both the deletion
            // and the refresh finish. It returns true when nothing is filtered, when there are no
            // records, or when an exception is thrown at any point, including during deletion.
            // Example: records 1, 2 and 3 with filter result [2] lead to item 2 being deleted, a
            // refresh with [1,3], and false.
            bool filterStatus = true;

            IList<int> _srcItemIdList = new List<int>();//转换记录中所有的商品id
            IList<int> _execFilterItemList = new List<int>();//被过滤的商品id
            try
            {
                IList<Sp_transferRecord> _transList = _spItemService.GettransferedList();
                if (_transList != null && _transList.Count > 0)
                {
                    foreach (Sp_transferRecord _transRecord in _transList)
                    {
                        _srcItemIdList.Add(DataConvert.ToInt(_transRecord.Targetitemid));//商品放到源商品Id中，校验商品存在文案是否被过滤
                    }
                }
                // The keyword filter is not called when there are no transfer records, so the
                // result list stays empty.
                if (_srcItemIdList.Count > 0)
                {
                    //校验商品，我们根据商品是否存在文案1-5的名称，新品名称，先进性比较过滤出被文案过滤的商品Id
                    _execFilterItemList = SetKeyWordFilterItemPresenter.AutomaticFilterStart(SysId, _srcItemIdList);
                }

                //最终结果集
                List<int> _licitItemIdList = new List<int>();

                if (_execFilterItemList != null && _execFilterItemList.Count > 0)
                {
                    _spItemService.AutomaticFilterDeleteItemList(_execFilterItemList);//遍历被检测到关键词的商品进行删除商品操作

                    //遍历剩余商品整合成为可供选择的商品列表
                    foreach (Sp_transferRecord _transRecord in _transList)
                    {
                        // Every record whose target id the filter did not return is kept for the
                        // refreshed list.
                        if (!_execFilterItemList.Contains(_transRecord.Targetitemid))
                        {
                            _licitItemIdList.Add(_transRecord.Targetitemid);//可供选择商品列表
                        }
                    }

                    //重新加载商品信息，列表，文案，和过滤
                    this.TransDetailComModulePresenter.RefreshTransDetailResult(_licitItemIdList);
                    return false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("第五步编辑，点击下一步自动智能过滤出现异常！" + ex);
            }

            return filterStatus;
        }

        /// <summary>
        /// itemId  0：所有商品  >0 根据结果进行过滤
        /// </summary>
        /// <param name="itemid"></param>
        /// <returns></returns>
        public IList<Sp_transferRecord> GetTransRecords(string itemid)
        {
            IList<Sp_transferRecord> _spItem = null;
            _spItem = _spTransferRecordService.GettransferedList();            
            return _spItem;
        }

        /// <summary>
        /// 获取sp_item表的所有数据
        /// </summary>
        /// <returns></returns>
        public IList<Sp_item> GetSp_item()
        {
            IList<Sp_item> _spItem = null;
            _spItem = _spItemService.GetList();
            return _spItem;
        }

        /// <summary>
        ///  获取选择商品ID的IDList，
        /// </summary>
        /// <returns></returns>
        public List<int> GetSelectedItemIdList()
        {
            return this.TransDetailComModulePresenter.GetSelectedItemIdList();
        }

        /// <summary>
        /// 检查是否还有商品含有图盾
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns>true：含有图盾  fase：不含图盾</returns>
        private bool CheckShield(IList<int> itemIdList)
        {
            // An item is added to notPassItemIdList at most once: each of the three checks below
            // is skipped once the item is already there. Null or empty input returns false without
            // any lookups.
            bool flag = false;
            IList<int> notPassItemIdList = null;
            if (itemIdList == null || itemIdList.Count <= 0)
            {
                return flag;
            }
            try
            {
                foreach (int itemId in itemIdList)
                {
                    if (notPassItemIdList == null)
                    {
                        notPassItemIdList = new List<int>();
                    }

                    //检测属性中的图片
                    IList<Sp_property> _proList = _transDetailResultService.GetItemProperties(itemId);
                    // Property check: the item is flagged by the first property with Issellpro 1,
                    // Url "1" and a non-empty PicUrl.
                    if (_proList != null && _proList.Count > 0 && notPassItemIdList != null && !notPassItemIdList.Contains(itemId))
                    {
                        foreach (Sp_property _pro in _proList)
                        {
                            //售卖属性、属性必填、属性有属性值 给商品标记是否有属性含有图盾
                            if (_pro.Issellpro == 1 && _pro.Url == "1" && !string.IsNullOrEmpty(_pro.PicUrl) && notPassItemIdList != null && !notPassItemIdList.Contains(itemId))
                            {
                                notPassItemIdList.Add(itemId);
                                break;
                            }
                        }
                    }

                    //检测宝贝详情中的图片
                    IList<Sp_pictures> _spPicturesList = _transDetailResultService.GetSpPicturesLst(itemId);
                    // Picture check: the item is flagged by the first detail picture whose
                    // Ismodify is 1.
                    if (_spPicturesList != null && _spPicturesList.Count > 0 && notPassItemIdList != null && !notPassItemIdList.Contains(itemId))
                    {
                        foreach (Sp_pictures _pictures in _spPicturesList)
                        {
                            //属性和宝贝详情中的图片ismodify为1时说明含有图盾
                            if (_pictures.Ismodify == 1 && notPassItemIdList != null && !notPassItemIdList.Contains(itemId))
                            {
                                notPassItemIdList.Add(itemId);
                                break;
                            }
                        }
                    }

                    //检测标题、副标题、标价、详情
                    Sp_itemContent _spItemContent = _transDetailResultService.GetSpItemContentByItemId(itemId);
                    // Content check: Faultreason is split on '&' into reasons, each reason on ';'
                    // into entries, and each entry on ',' into fields. The item is flagged when a
                    // second field is "1". Example: "x,0;y,1&z,0" gives "x,0", "y,1" and "z,0",
                    // and "y,1" flags it.
                    if (_spItemContent != null && _spItemContent.Id > 0 && notPassItemIdList != null && !notPassItemIdList.Contains(itemId))
                    {
                        string _faultreason = _spItemContent.Faultreason;
                        if (!string.IsNullOrEmpty(_faultreason))
                        {
                            string[] _reasonList = _faultreason.Split('&');
                            if (_reasonList != null && _reasonList.Length > 0)
                            {
                                for (int reasonI = 0; reasonI < _reasonList.Length; reasonI++)
                                {
                                    if (!string.IsNullOrEmpty(_reasonList[reasonI]) && notPassItemIdList != null && !notPassItemIdList.Contains(itemId))
                                    {
                                        string[] _OneRealList = _reasonList[reasonI].Split(';');
                                        if (_OneRealList != null && _OneRealList.Length > 0)
                                        {
                                            for (int oneRealI = 0; oneRealI < _OneRealList.Length; oneRealI++)
                                            {
                                                if (!string.IsNullOrEmpty(_OneRealList[oneRealI]))
                                                {
                                                    string[] _oneList = _OneRealList[oneRealI].Split(',');
                                                    if (_oneList != null && _oneList.Length > 1 && _oneList[1] == "1" && notPassItemIdList != null && !notPassItemIdList.Contains(itemId))
                                                    {
                                                        notPassItemIdList.Add(itemId);
                                                        // This break leaves only the entry loop; the reason
                                                        // loop keeps going, but its Contains test stops
                                                        // further parsing for this item.
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }                            
                        }
                    }
                }
                // True as soon as any one item was flagged by any of the three checks.
                if (notPassItemIdList != null && notPassItemIdList.Count > 0)
                {
                    flag = true;//含有图盾，则解释说明blnShield标识true，则进行提示
                }
                return flag;
            }
            catch (Exception ex)
            {
                // An exception returns false, even if some items were flagged before the failure,
                // because the flag is set only after the loop completes.
                Log.WriteLog("检测商品是否还含有图盾异常!" + ex.ToString());
            }

            return flag;
        }
        #endregion
    }
}
