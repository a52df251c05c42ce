/*
 * Runs the batch edit of a set of orders in one of three dialogs: sender name, note and message,
 * or template and waybill number. ShowBatchEditView stores the chosen dialog name in
 * _batchEditName, builds one row per order and opens the matching view. OnPreviewChange builds
 * edited rows from the view's criteria and refreshes that same view. OnSaveChange applies the same
 * criteria to orders reloaded from the data presenter, saves them and closes the view. Preview and
 * save both switch on _batchEditName, so ShowBatchEditView must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.Print.IPresenter;
using Renrafen.Tool.Print.IView;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.Print.DbEntity;
using Renrafen.Tool.Print.Common;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.Print.Presenter
{
    /// <summary>
    /// 批量修改PresenterCell
    /// </summary>
    public class BatchEditPrintDataPresenter : IBatchEditPrintDataPresenter
    {
        #region 字段
        /// <summary>
        /// The three dialog views, each handed this presenter in the constructor so that it can
        /// call back into it.
        /// </summary>
        private IBatchEditPrintDataView _batchEditPrintDataView ;
        private IBatchEditNoteInfoView _batchEditNoteInfoView ;
        private IBatchEditSendInfoView _batchEditSendInfoView ;
        /// <summary>
        /// Backing field for DataOperatePresenter; stays null until the first read or an explicit
        /// set.
        /// </summary>
        private IDataOperatePresenter _dataOperatePresenter ;

        /// <summary>
        /// Holds "linkBatchSendName", "linkBatchNote" or "linkBatchOrderInfo". Any other value,
        /// including the initial empty string, sends every switch below to its default, so no view
        /// is shown, updated, told a result or closed.
        /// </summary>
        private string _batchEditName = string.Empty ;

        #endregion

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="batchEditPrintDataView"></param>
        public BatchEditPrintDataPresenter(IBatchEditPrintDataView batchEditPrintDataView,
            IBatchEditNoteInfoView batchEditNoteInfoView, IBatchEditSendInfoView batchEditSendInfoView)
        {
            // Each view gets this presenter through its BatchEditPrintDataPresenter property, so
            // all three views share one presenter and one _batchEditName.
            _batchEditPrintDataView = batchEditPrintDataView;
            _batchEditPrintDataView.BatchEditPrintDataPresenter = this;
            _batchEditNoteInfoView = batchEditNoteInfoView;
            _batchEditNoteInfoView.BatchEditPrintDataPresenter = this;
            _batchEditSendInfoView = batchEditSendInfoView;
            _batchEditSendInfoView.BatchEditPrintDataPresenter = this;
        }
        #region 接口实现

        #region 属性
        /// <summary>
        /// 数据操作IPresenter
        /// </summary>
        public IDataOperatePresenter DataOperatePresenter
        {
            get
            {
                // Lazy lookup: the first read asks the ObjectGetter factory and caches the result.
                // A value assigned through the setter before then is used instead and is never
                // replaced.
                if (_dataOperatePresenter == null)
                {
                    _dataOperatePresenter = ObjectGetter.GetPresenter<IDataOperatePresenter>();//从工厂中获取
                }
                return _dataOperatePresenter;
            }
            set
            {
                _dataOperatePresenter = value;
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 显示批量修改view
        /// </summary>
        /// <param name="dyOrderList"></param>
        /// <param name="batchEditName">批量设置的类型</param>
        public void ShowBatchEditView(IList<Dy_order> dyOrderList,string batchEditName)
        {
            // The name is stored before the empty check, so even a call with no orders changes
            // which view later preview and save calls target.
            _batchEditName = batchEditName;
            if (null == dyOrderList || dyOrderList.Count <= 0)
            {
                return;
            }
            // Each row gets the order id and receiver address. It also gets only the fields that
            // belong to the chosen edit type; the others keep their defaults.
            IList<BatchEditOrderViewEntity> batchEditOrderViewEntityList = new List<BatchEditOrderViewEntity>();
            BatchEditOrderViewEntity batchEditOrderViewEntity = null;
            string cadCode ;
            foreach (Dy_order dyOrder in dyOrderList)
            {
                batchEditOrderViewEntity = new BatchEditOrderViewEntity();
                batchEditOrderViewEntity.OrderId = dyOrder.Id;
                batchEditOrderViewEntity.ReAddress = dyOrder.Receiveraddress;
                switch (batchEditName)
                {
                    case "linkBatchSendName" :
                        batchEditOrderViewEntity.SendName = dyOrder.Sendername;
                        break;
                    case "linkBatchNote":
                        batchEditOrderViewEntity.NoteAndMessage = dyOrder.Userdefine;
                        break;
                    case "linkBatchOrderInfo":
                        cadCode = string.Empty;
                        // A template id of 0 is taken as no template and leaves the Template
                        // column empty. Any other id costs one GetTemplate call for that order.
                        if (dyOrder.Expresstemplateid != 0)//非空判断
                        {
                            cadCode = DataOperatePresenter.GetTemplate(dyOrder.Expresstemplateid).Templatename;
                        }
                        batchEditOrderViewEntity.Template = cadCode;
                        batchEditOrderViewEntity.CadCode = dyOrder.Waybillid;
                        break;
                    default:
                        break;
                }
                // Rows start as Old, meaning unedited originals; the preview rows built later are
                // marked Edit.
                batchEditOrderViewEntity.EditState = EditStateEnum.Old;
                batchEditOrderViewEntityList.Add(batchEditOrderViewEntity);
            }
            if (batchEditOrderViewEntityList.Count <= 0)
            {
                return;
            }
            // Opens only the dialog named by batchEditName, passing it all the rows built above.
            switch (batchEditName)
            {
                case "linkBatchSendName":
                    _batchEditSendInfoView.ShowView(batchEditOrderViewEntityList);
                    break;
                case "linkBatchNote":
                    _batchEditNoteInfoView.ShowView(batchEditOrderViewEntityList);
                    break;
                case "linkBatchOrderInfo":
                    _batchEditPrintDataView.ShowView(batchEditOrderViewEntityList);
                    break;
                default:
                    break;
            }
            
        }
        /// <summary>
        /// 获取所有模板信息
        /// </summary>
        /// <returns>模板列表</returns>
        public IList<Dy_Template> GetAllDyTemplateList()
        {
            // Forwards to the data presenter, which returns the full template list.
            return DataOperatePresenter.GetTemplateList();
        }
        /// <summary>
        /// 预览
        /// </summary>
        /// <param name="viewEntity">批量界面实体</param>
        public void OnPreviewChange(CommBatchCondiEntity viewEntity)
        {
            // Holds at most one message, set when any row in Replace mode fails to match; it is
            // shown after the view is refreshed.
            string result = string.Empty;
            IList<BatchEditOrderViewEntity> batchEditOrderViewEntityList = new List<BatchEditOrderViewEntity>();
            BatchEditOrderViewEntity batchEditOrderViewEntity = null;
            string validCode = string.Empty;
            string rangeCode = string.Empty;
            // The code text is split once, before the loop, on ';'. The first part becomes
            // validCode and the second becomes rangeCode; for example "A;B" gives "A" and "B", and
            // any further parts are ignored.
            if (viewEntity.ChangeType == CommBatchCondiEntity.ChangeTypeEnum.TemplateChange &&
                !string.IsNullOrEmpty(viewEntity.ReplCodeText))
            {
                string[] validRangeCode = viewEntity.ReplCodeText.Split(new char[] { ';' });
                validCode = validRangeCode[0];
                rangeCode = validRangeCode[1];
            }
            // Each source row is copied into a new row with the same id and address. Only the
            // branch matching ChangeType then fills in its original and edited fields.
            foreach (BatchEditOrderViewEntity dyOrder in viewEntity.SourceViewEntityList)
            {
                batchEditOrderViewEntity = new BatchEditOrderViewEntity();
                batchEditOrderViewEntity.OrderId = dyOrder.OrderId;
                batchEditOrderViewEntity.ReAddress = dyOrder.ReAddress;
                // Replace swaps every occurrence of the trimmed find text, because String.Replace
                // is not limited to the first match. For example, note "a-b-a" with find "a" and
                // replace "x" gives "x-b-x". A row with no match, or a blank find text, keeps no
                // edited value, still gets state Edit, and sets the message.
                if (viewEntity.ChangeType == CommBatchCondiEntity.ChangeTypeEnum.Replace)
                {
                    batchEditOrderViewEntity.NoteAndMessage = dyOrder.NoteAndMessage;
                    if (dyOrder.NoteAndMessage.Contains(viewEntity.FindText.Trim()) && !string.IsNullOrEmpty(viewEntity.FindText.Trim()))
                    {
                        batchEditOrderViewEntity.EditedNoteAndMessage = dyOrder.NoteAndMessage.Replace(viewEntity.FindText.Trim(), viewEntity.ReplaceText.Trim());
                    }
                    else
                    {
                        result = "没有查找到相应的替换信息！";
                    }
                    batchEditOrderViewEntity.EditState = EditStateEnum.Edit;
                }
                // AllReplace shows the trimmed replacement for every row, whatever the current
                // note holds.
                if (viewEntity.ChangeType == CommBatchCondiEntity.ChangeTypeEnum.AllReplace)
                {
                    batchEditOrderViewEntity.NoteAndMessage = dyOrder.NoteAndMessage;
                    batchEditOrderViewEntity.EditedNoteAndMessage = viewEntity.AllReplaceText.Trim();
                    batchEditOrderViewEntity.EditState = EditStateEnum.Edit;
                }
                // A blank or whitespace-only replacement name previews as an empty edited sender
                // name.
                if (viewEntity.ChangeType == CommBatchCondiEntity.ChangeTypeEnum.ReSendNameChange)
                {
                    batchEditOrderViewEntity.SendName = dyOrder.SendName;
                    if (string.IsNullOrEmpty(viewEntity.ReplaceReNameText.Trim()))
                    {
                        batchEditOrderViewEntity.EditedSendName = String.Empty;
                    }
                    else
                    {
                        batchEditOrderViewEntity.EditedSendName = viewEntity.ReplaceReNameText.Trim();
                    }
                    batchEditOrderViewEntity.EditState = EditStateEnum.Edit;
                }
                if (viewEntity.ChangeType == CommBatchCondiEntity.ChangeTypeEnum.TemplateChange)
                {
                    batchEditOrderViewEntity.Template = dyOrder.Template;
                    batchEditOrderViewEntity.CadCode = dyOrder.CadCode;
                    // A template id of -1 means no template was chosen, so the edited template
                    // column is shown empty.
                    if (viewEntity.ReplTempId != -1)
                    {
                        batchEditOrderViewEntity.EditedTemplate = DataOperatePresenter.GetTemplate(viewEntity.ReplTempId).Templatename;
                    }
                    else
                    {
                        batchEditOrderViewEntity.EditedTemplate = string.Empty;
                    }
                    // Empty code text clears the edited waybill number. Non-empty text with either
                    // part empty leaves EditedCadCode unset.
                    if (!string.IsNullOrEmpty(viewEntity.ReplCodeText))
                    {
                        if (!string.IsNullOrEmpty(validCode) && !string.IsNullOrEmpty(rangeCode))
                        {
                            // The config flag is read once per order and defaults to "false". When
                            // it is true, every row gets validCode. Otherwise a row gets validCode
                            // only if the stored order, reloaded by id, has no Waybillid yet.
                            bool setValueAll = DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "SetEditViewValue", "AllLine", "false"));//是否批量修改已填写的运单编号
                            if (setValueAll)
                            {
                                batchEditOrderViewEntity.EditedCadCode = validCode;
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(DataOperatePresenter.GetDyorder(dyOrder.OrderId).Waybillid)) //只批量设置未填写的字段
                                {
                                    batchEditOrderViewEntity.EditedCadCode = validCode;
                                }
                            }
                            // validCode is passed by ref, so whatever value this call leaves there
                            // is what the next order in the loop receives. The call runs for every
                            // order in this branch, whether or not that order took validCode.
                            LogisticNoTool.GetLogistNums(DataOperatePresenter.GetTemplate(viewEntity.ReplTempId).Templatename
                                            , validCode, rangeCode, ref validCode, true); 
                        }
                    }
                    else
                    {
                        batchEditOrderViewEntity.EditedCadCode = string.Empty;
                    }
                    batchEditOrderViewEntity.EditState = EditStateEnum.Edit;
                }
                batchEditOrderViewEntityList.Add(batchEditOrderViewEntity);
            }
            if (null == batchEditOrderViewEntityList || batchEditOrderViewEntityList.Count <= 0)
            {
                return;
            }
            // Refreshes only the active dialog, then shows the message if one was set.
            switch (_batchEditName)
            {
                case "linkBatchSendName":
                    _batchEditSendInfoView.UpdateView(batchEditOrderViewEntityList);
                    if (!string.IsNullOrEmpty(result))
                    {
                        _batchEditSendInfoView.ShowChangeResult(result);
                    }
                    break;
                case "linkBatchNote":
                    _batchEditNoteInfoView.UpdateView(batchEditOrderViewEntityList);
                    if (!string.IsNullOrEmpty(result))
                    {
                        _batchEditNoteInfoView.ShowChangeResult(result);
                    }
                    break;
                case "linkBatchOrderInfo":
                    _batchEditPrintDataView.UpdateView(batchEditOrderViewEntityList);
                    if (!string.IsNullOrEmpty(result))
                    {
                        _batchEditPrintDataView.ShowChangeResult(result);
                    }
                    break;
                default:
                    break;
            }
            
        }
        /// <summary>
        /// 保存变更
        /// </summary>
        /// <param name="viewEntity">批量界面实体</param>
        public void OnSaveChange(CommBatchCondiEntity viewEntity)
        {
            // Counts orders whose required field ends up blank; a non-zero count makes the save
            // ask the user first.
            string result = string.Empty;
            int count = 0;
            IList<Dy_order> dyOrderList = new List<Dy_order>() ;
            Dy_order dyOrder = null;
            string validCode = string.Empty;
            string rangeCode = string.Empty;
            // Same one-time split of the code text as in the preview, so validCode starts from the
            // same first part.
            if (viewEntity.ChangeType == CommBatchCondiEntity.ChangeTypeEnum.TemplateChange &&
                !string.IsNullOrEmpty(viewEntity.ReplCodeText))
            {
                string[] validRangeCode = viewEntity.ReplCodeText.Split(new char[] { ';' });
                validCode = validRangeCode[0];
                rangeCode = validRangeCode[1];
            }
            foreach (BatchEditOrderViewEntity orderViewEntity in viewEntity.SourceViewEntityList)
            {
                // Each order is reloaded by id and the criteria are applied to its stored values.
                // The edited fields of the preview rows are not read here.
                dyOrder = DataOperatePresenter.GetDyorder(orderViewEntity.OrderId);
                // Replace changes only orders whose stored Userdefine contains the trimmed find
                // text. The order counts as blank when the replacement is empty, because the found
                // text is then simply removed.
                if (viewEntity.ChangeType == CommBatchCondiEntity.ChangeTypeEnum.Replace 
                    && dyOrder.Userdefine.Contains(viewEntity.FindText.Trim()) && !string.IsNullOrEmpty(viewEntity.FindText.Trim()))
                {
                    if (string.IsNullOrEmpty(viewEntity.ReplaceText.Trim()))
                    {
                        count++;
                    }
                    dyOrder.Userdefine = dyOrder.Userdefine.Replace(viewEntity.FindText.Trim(), viewEntity.ReplaceText.Trim());
                }
                // AllReplace overwrites every note; a blank replacement counts once per order.
                if (viewEntity.ChangeType == CommBatchCondiEntity.ChangeTypeEnum.AllReplace)
                {
                    if (string.IsNullOrEmpty(viewEntity.AllReplaceText.Trim()))
                    {
                        count++ ;
                    }
                    dyOrder.Userdefine = viewEntity.AllReplaceText.Trim();
                }
                // The sender name is overwritten with the trimmed text even when blank, and a
                // blank name is not counted.
                if (viewEntity.ChangeType == CommBatchCondiEntity.ChangeTypeEnum.ReSendNameChange)
                {
                    dyOrder.Sendername = viewEntity.ReplaceReNameText.Trim();
                }
                if (viewEntity.ChangeType == CommBatchCondiEntity.ChangeTypeEnum.TemplateChange)
                {
                    // An order counts as blank when no template was chosen or the code text is
                    // empty.
                    if (viewEntity.ReplTempId == -1 || string.IsNullOrEmpty(viewEntity.ReplCodeText.Trim()))
                    {
                        count++ ;
                    }
                    // The -1 is changed to 0 on viewEntity itself, so it stays 0 for the remaining
                    // orders and after this call. ShowBatchEditView also treats 0 as no template.
                    if (viewEntity.ReplTempId == -1)
                    {
                        viewEntity.ReplTempId = 0;
                    }
                    dyOrder.Expresstemplateid = viewEntity.ReplTempId;
                    // Waybill assignment follows the preview rules but checks the reloaded order's
                    // own Waybillid. The same by-ref call carries validCode on to the next order.
                    if (!string.IsNullOrEmpty(validCode) && !string.IsNullOrEmpty(rangeCode))
                    {
                        bool setValueAll = DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "SetEditViewValue", "AllLine", "false"));//是否批量修改已填写的运单编号
                        if (setValueAll)
                        {
                            dyOrder.Waybillid = validCode;
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(dyOrder.Waybillid)) //只批量设置未填写的字段
                            {
                                dyOrder.Waybillid = validCode;
                            }
                        }
                        LogisticNoTool.GetLogistNums(DataOperatePresenter.GetTemplate(viewEntity.ReplTempId).Templatename
                                        , validCode, rangeCode, ref validCode, true); 
                    }
                }
                // Every order is added whether or not a branch changed it, so the batch save
                // covers the whole source list.
                dyOrderList.Add(dyOrder);
            }
            //保存
            try
            {
                // An empty list returns without prompting, saving or closing.
                if (dyOrderList.Count <= 0)
                {
                    return;
                }
                if (count != 0)
                {
                    // For example, 3 orders of which 2 have a blank required field produce a
                    // message with 2. The question is always asked through the order-info view,
                    // whichever dialog is active.
                    result = "有" + count + "个运单信息必填项为空。您是否需要继续保存！";
                    // If the user declines, nothing is saved and the active dialog stays open.
                    if (_batchEditPrintDataView.AskUser(result))
                    {
                        DataOperatePresenter.BatchSaveChange(dyOrderList);
                        switch (_batchEditName)
                        {
                            case "linkBatchSendName":
                                _batchEditSendInfoView.CloseView();
                                break;
                            case "linkBatchNote":
                                _batchEditNoteInfoView.CloseView();
                                break;
                            case "linkBatchOrderInfo":
                                _batchEditPrintDataView.CloseView();
                                break;
                            default:
                                break;
                        }
                    }
                }
                else 
                {
                    // With no blank fields, the orders are saved and the active dialog is closed
                    // without asking.
                    DataOperatePresenter.BatchSaveChange(dyOrderList);
                    switch (_batchEditName)
                    {
                        case "linkBatchSendName":
                            _batchEditSendInfoView.CloseView();
                            break;
                        case "linkBatchNote":
                            _batchEditNoteInfoView.CloseView();
                            break;
                        case "linkBatchOrderInfo":
                            _batchEditPrintDataView.CloseView();
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the prompt, the save or the close is logged with its details.
                // A fixed message is then shown on the active dialog, which stays open.
                Log.WriteLog("批量修改运单信息出错！" + ex);
                switch (_batchEditName)
                {
                    case "linkBatchSendName":
                        _batchEditSendInfoView.ShowChangeResult("保存批量修改结果时出现异常");
                        break;
                    case "linkBatchNote":
                        _batchEditNoteInfoView.ShowChangeResult("保存批量修改结果时出现异常");
                        break;
                    case "linkBatchOrderInfo":
                        _batchEditPrintDataView.ShowChangeResult("保存批量修改结果时出现异常");
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// 获取发件人信息列表
        /// </summary>
        /// <returns></returns>
        public IList<Dy_receiver> GetDyReceiverList()
        {
            // Forwards to the data presenter for the list of stored sender and receiver entries.
            return DataOperatePresenter.GetDyReceiverList();
        }

        #endregion

        #endregion
    }
}
