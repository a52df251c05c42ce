/*
 * Runs a modal dialog that prints or previews shipping labels for the order ids passed to
 * ShowView, and returns the ids of orders whose receiver data is incomplete. On open it loads the
 * default sender, the template list and saved settings, and preselects a template that the orders
 * share. Print and preview both build label items through GetOrderItemList (merged groups first,
 * then single orders), copy sender fields onto each item, and turn each item into a program string
 * with GetPrintCnpStr; StartPrintOrPreview then sends these strings to one print control, one page
 * each. Only printing checks the dialog's inputs first and afterwards writes sender, optional
 * waybill numbers, template id and printed state back through the presenter, then saves the
 * settings. PrintPresenter must be set before ShowView, because every data read and write goes
 * through it.
 */
using AxCaiNiaoPrint;
using CaiNiaoPrint;
using DevExpress.XtraEditors;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using Renrafen.CommonUtil;
using Renrafen.Tool.Print.Common;
using Renrafen.Tool.Print.DbEntity;
using Renrafen.Tool.Print.IPresenter;
using Renrafen.Tool.Print.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Renrafen.Tool.Print.View
{
    /// <summary>
    /// 打印快递单
    /// </summary>
    public partial class PrintView : DevExpress.XtraEditors.XtraForm, IPrintView, IViewBase
    {
        #region 全局变量
        /// <summary>
        /// The sender fields are filled by RefreshSendInfo from the default sender record, copied
        /// onto every label item, and written back to each printed order.
        /// </summary>
        private string _sendName = string.Empty;  //发件人姓名
        private string _sendTel = string.Empty;  //发件人电话
        private string _sendAddress = string.Empty;  //发件人地址
        private string _sendPostCode = string.Empty;  //发件人邮编
        private string _senderCompanyName = string.Empty;//发件人公司名称
        /// <summary>
        /// The prefix, image format and suffix are joined into one HTML page that holds the
        /// template's background image in a div sized to the full page, and the image is also
        /// stretched to 100% width and height.
        /// </summary>
        private string _suffixStr = "<!DOCTYPE html> <html> <head> <style> .divcss5{ width:100%; height:100%} .divcss5 img{width:100%; height:100%} </style> </head> <body><div class='divcss5'>";
        private string _imgStr = "<img src='{0}' />";
        private string _postffixStr = "</div> </body> </html> ";
        /// <summary>
        /// Set by ShowView before IntialView runs; every later lookup, merge count and label build
        /// works from this list.
        /// </summary>
        private IList<int> _orderIdList = null;
        /// <summary>
        /// Filled by VerifyOrderInfo and returned to the caller of ShowView; it is created once, so
        /// the caller gets the same list instance every time.
        /// </summary>
        private IList<int> _needEditOrderIdList = new List<int>();
        #endregion

        #region 构造函数
        /// <summary>
        /// The form only builds its controls here; data is loaded later in ShowView, after the
        /// caller has set PrintPresenter.
        /// </summary>
        public PrintView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }
        #endregion

        #region 公共字段
        /// <summary>
        /// Must be set before ShowView; IntialView, every button handler and the closing handler
        /// call it with no null check.
        /// </summary>
        public IPrintPresenter PrintPresenter { get; set; }

        /// <summary>
        /// The application's base directory; the template's Imagepath is appended to it by plain
        /// string joining to build the background image source.
        /// </summary>
        public string CurrentDomain
        {
            get
            {
                return AppDomain.CurrentDomain.BaseDirectory;
            }
        }
        #endregion

        #region IView成员
        /// <summary>
        /// 显示V
        /// </summary>
        /// <param name="orderListId">订单IDist</param>
        /// <returns></returns>
        public IList<int> ShowView(IList<int> orderListId)
        {
            // The ids are stored before IntialView because it reads them to preselect the template
            // and count merges; ShowDialog blocks until the form closes, so the list returned
            // holds whatever the last receiver check flagged.
            _orderIdList = orderListId;
            IntialView();
            this.ShowDialog();
            return _needEditOrderIdList;
        }

        #endregion

        #region 私有方法
        /// <summary>
        /// 初始化控件
        /// </summary>
        private void IntialView()
        {
            // Loads the default sender first, so the sender text box and the sender fields are
            // ready before any print or preview.
            RefreshSendInfo();
            IList<Dy_Template> temList = PrintPresenter.GetDyTempList();
            // The placeholder with id -1 goes at the end of the list; the print and preview
            // handlers treat a selected value of -1 as no template chosen.
            temList.Add(new Dy_Template() { Templatename = "请选择模板", Id = -1 });
            cbmTemplate.Controls.Clear();
            cbmTemplate.DataSource = null;
            cbmTemplate.DataSource = temList;
            cbmTemplate.DisplayMember = "Templatename";
            cbmTemplate.ValueMember = "Id";
            // Clearing the selection first means an id that is missing from the list leaves
            // nothing selected, and the saved id defaults to -1, which selects the placeholder.
            cbmTemplate.SelectedIndex = -1;
            int modelId = Renrafen.CommonUtil.DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "PrintInitValueSet", "selectPrintModel", "-1"));
            cbmTemplate.SelectedValue = modelId;
            // A stored value of true picks the fill-all-rows mode and anything else picks the
            // fill-empty-rows mode, so exactly one radio button ends up checked.
            bool ifFill = Renrafen.CommonUtil.DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "PrintInitValueSet", "OrdercodeFillMode", "false"));

            if (ifFill)
            {
                rbAllLine.Checked = true;
                rbNullLine.Checked = false;
            }
            else
            {
                rbAllLine.Checked = false;
                rbNullLine.Checked = true;
            }
            // A single order with a nonzero template id overrides the saved template; an order
            // with id 0 keeps the saved choice.
            if (_orderIdList.Count == 1)
            {
                if (CommonUtil.DataConvert.ToInt(PrintPresenter.GetOrder(_orderIdList[0]).Expresstemplateid) != 0)
                {
                    cbmTemplate.SelectedValue = CommonUtil.DataConvert.ToInt(PrintPresenter.GetOrder(_orderIdList[0]).Expresstemplateid);
                }
            }
            // For several orders the template is preselected only if every order has the same
            // nonzero template id. With ids 3, 3, 3 it selects 3; with 3, 3, 5 the loop breaks at
            // the third order and the saved choice stays.
            if (_orderIdList.Count > 1)
            {
                Dy_order dyOrder = new Dy_order();
                int model = 0;
                bool modelSame = true;
                for (int i = 0; i < _orderIdList.Count; i++)
                {
                    dyOrder = PrintPresenter.GetOrder(_orderIdList[i]);
                    if (i > 0)
                    {
                        // Each order is compared with the one before it, and a zero id on any
                        // order after the first also ends the match; a zero on the first order
                        // then fails at the second, whose id is either different or zero.
                        if (model != dyOrder.Expresstemplateid || dyOrder.Expresstemplateid == 0)
                        {
                            modelSame = false;
                            break;
                        }
                    }
                    model = dyOrder.Expresstemplateid;
                }
                if (modelSame)
                {
                    cbmTemplate.SelectedValue = CommonUtil.DataConvert.ToInt(PrintPresenter.GetOrder(_orderIdList[0]).Expresstemplateid);
                }
            }
            // Restores the next start number that the last successful print saved.
            txtStartShipNum.Text = ToolServer.ConfigData.GetUserConfig("AppConfig", "PrintInitValueSet", "txtStartShipNum", "");
            // Index 0 selects the first increment value from the designer's fixed items, so a
            // selection always exists before validation reads SelectedItem.
            cmbRule.SelectedIndex = 0;
            ckMergePrint.Checked = Renrafen.CommonUtil.DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "PrintInitValueSet", "ifMerge", "false"));
            // Setting Checked in code does not raise the Click event, so the merge count label has
            // to be filled here; the count is the number of orders the presenter put into merged
            // groups.
            if (ckMergePrint.Checked)
            {
                IList<Dy_order> _outList = new List<Dy_order>();
                IList<string> _outParam = null;
                PrintPresenter.GetDyOrderList(_orderIdList, ref _outList, ref _outParam);
                lblResult.Visible = true;
                lblResult.Text = _outList.Count + "条已合并";
            }
            else
            {
                lblResult.Visible = false;
            }
        }

        /// <summary>
        /// Saves the template id, fill mode, merge flag and next start number under the same keys
        /// that IntialView reads, so the next opening restores them; it is called only after a
        /// successful print.
        /// </summary>
        private void SetUserConfig()
        {
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PrintInitValueSet", "selectPrintModel", cbmTemplate.SelectedValue.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PrintInitValueSet", "OrdercodeFillMode", rbAllLine.Checked.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PrintInitValueSet", "ifMerge", ckMergePrint.Checked.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PrintInitValueSet", "txtStartShipNum", txtStartShipNum.Text.Trim());
        }

        #region  “打印”按钮触发事件
        /// <summary>
        ///  “打印”按钮触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butPrint_Click(object sender, EventArgs e)
        {
            // Validation comes before any data is loaded; if any check fails, VerifyViewValue has
            // already shown its messages and nothing is printed.
            IList<DyOrderItem> dyOrderList = new List<DyOrderItem>();
            IList<DyOrderItem> needPrintList = new List<DyOrderItem>();
            IList<Dy_order> dyOrderPhyList = new List<Dy_order>();
            //验证视图上控件选项或值是否有效
            if (!VerifyViewValue())
            {
                return;
            }
            string errorInfo = string.Empty;
            // The true flag makes GetOrderItemList run the receiver check; dyOrderPhyList receives
            // the real orders in the same order as the label items, so they can be updated after
            // printing.
            dyOrderList = GetOrderItemList(out errorInfo, out dyOrderPhyList, true);
            // Missing receiver data closes the dialog, and the flagged ids in _needEditOrderIdList
            // go back to the caller of ShowView.
            if (!string.IsNullOrEmpty(errorInfo))
            {
                XtraMessageBox.Show(errorInfo);
                this.Close();
                return;
            }
            // This repeats a check already made in VerifyViewValue, so it can only be reached with
            // the placeholder selected if that check passed.
            if (CommonUtil.DataConvert.ToInt(cbmTemplate.SelectedValue) == -1)
            {
                XtraMessageBox.Show("请选择快递单模板！");
                return;
            }
            // A template without a print program string cannot make labels, so printing stops here
            // and points the user to the template settings.
            Dy_Template dyTemplate = PrintPresenter.GetDyTemplateByTempId(CommonUtil.DataConvert.ToInt(cbmTemplate.SelectedValue));
            if (dyTemplate == null || string.IsNullOrEmpty(dyTemplate.Cnprintencryptionstring))
            {
                XtraMessageBox.Show("请选择快递单模板！并点击'模板设置'设置运单打印项！");
                return;
            }
            // Every label gets the sender loaded by RefreshSendInfo, including labels for merged
            // groups.
            foreach (DyOrderItem item in dyOrderList)
            {
                item.Sendername = _sendName;
                item.Sendertel = _sendTel;
                item.Sendercompanyname = _senderCompanyName;
                item.Senderaddress = _sendAddress;
                item.Senderpostcode = _sendPostCode;
                needPrintList.Add(item);
            }
            {
                {
                    try
                    {
                        // Printing comes before any order is changed. If it throws, the catch
                        // below logs and shows a message, nothing is saved, and the dialog stays open.
                        PrintOrPreview(needPrintList, dyTemplate, true);
                        // startValue is the number given to the current order; it moves forward
                        // after each order and, after saving, becomes the text box value for the
                        // next run.
                        string startValue = string.Empty;
                        startValue = txtStartShipNum.Text.Trim();
                        IList<Dy_order> needEditList = new List<Dy_order>();
                        foreach (Dy_order item in dyOrderPhyList)
                        {
                            item.Sendername = _sendName;
                            item.Sendertel = _sendTel;
                            item.Sendercompanyname = _senderCompanyName;
                            item.Senderpostcode = _sendPostCode;
                            item.Senderaddress = _sendAddress;
                            // With auto fill off, existing waybill numbers stay as they are and
                            // only the sender, template, state and print time change.
                            if (chkAutoFillShipId.Checked)//启用运单号填充规则
                            {
                                // In fill-empty-rows mode an order that already has a waybill
                                // number keeps it, but the number sequence still moves forward for
                                // that order because the advance step below runs for every order.
                                if (rbNullLine.Checked && string.IsNullOrEmpty(item.Waybillid))//填充空行
                                {
                                    item.Waybillid = startValue;
                                }
                                else if (rbAllLine.Checked)//填充所有行
                                {
                                    item.Waybillid = startValue;
                                }
                                // Replaces startValue through the ref argument with the next
                                // number for the selected template's carrier, using the chosen
                                // increment; the same carrier and start number were checked in
                                // VerifyViewValue.
                                LogisticNoTool.GetLogistNums(cbmTemplate.Text, startValue, cmbRule.SelectedItem.ToString(), ref startValue, true);

                            }
                            // Saving the chosen template on the order lets IntialView preselect it
                            // the next time these orders are printed.
                            item.Expresstemplateid = CommonUtil.DataConvert.ToInt(cbmTemplate.SelectedValue);
                            item.State = 1;
                            item.Printtime = DateTime.Now;
                            item.AddState = false;
                            needEditList.Add(item);
                        }
                        // The write happens in one batch after the loop; the text box is updated
                        // only when orders were saved, so the next run starts after the last
                        // number given out.
                        if (needEditList != null && needEditList.Count > 0)
                        {
                            PrintPresenter.BatchRefreshOrderInfo(needEditList);
                            // This value is then stored by SetUserConfig, so the sequence carries
                            // on in the next session.
                            txtStartShipNum.Text = startValue;
                        }
                        // Settings are saved only on the success path; if printing or saving
                        // throws, the catch skips this step and the dialog stays open.
                        SetUserConfig();
                        XtraMessageBox.Show("打印完成！");
                        this.Close();
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("打印快递单出错！" + ex.Message);
                        XtraMessageBox.Show("打印快递单出错！" + ex.Message);
                    }
                }
            }
        }
        #endregion

        #region “预览”按钮触发事件
        /// <summary>
        /// “预览”按钮触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butPrew_Click(object sender, EventArgs e)
        {
            // Preview only shows labels: it skips VerifyViewValue and the receiver check, changes
            // no orders and saves no settings.
            IList<DyOrderItem> dyOrderList = new List<DyOrderItem>();
            IList<DyOrderItem> needPrintList = new List<DyOrderItem>();
            IList<Dy_order> dyOrderPhyList = new List<Dy_order>();
            string errorInfo = string.Empty;
            // The false flag skips VerifyOrderInfo, so the error text stays empty and preview goes
            // ahead even with incomplete receiver data.
            dyOrderList = GetOrderItemList(out errorInfo, out dyOrderPhyList, false);
            if (CommonUtil.DataConvert.ToInt(cbmTemplate.SelectedValue) == -1)
            {
                XtraMessageBox.Show("请选择快递单模板！");
                return;
            }
            // If the template is missing or has no print program, PrintOrPreview does nothing, so
            // no preview window opens.
            Dy_Template dyTemplate = PrintPresenter.GetDyTemplateByTempId(CommonUtil.DataConvert.ToInt(cbmTemplate.SelectedValue.ToString()));
            foreach (DyOrderItem item in dyOrderList)
            {
                item.Sendername = _sendName;
                item.Sendertel = _sendTel;
                item.Sendercompanyname = _senderCompanyName;
                item.Senderaddress = _sendAddress;
                item.Senderpostcode = _sendPostCode;
                needPrintList.Add(item);
            }
            PrintOrPreview(needPrintList, dyTemplate, false);
        }
        #endregion

        #region “选择”按钮触发事件
        /// <summary>
        /// “选择”按钮触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butSelectSender_Click(object sender, EventArgs e)
        {
            // When the sender dialog closes, the default sender is loaded again so the text box
            // and the sender fields match any changes made there.
            SenderMsgView senderMsgView = new SenderMsgView();
            senderMsgView.ShowDialog();
            RefreshSendInfo();
        }
        #endregion

        #region “模板设置”按钮触发事件
        /// <summary>
        /// “模板设置”按钮触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butTemplate_Click(object sender, EventArgs e)
        {
            // The template is passed by its display name; the list is not reloaded afterwards, but
            // print and preview fetch the template by id again each time.
            TemplateSetView tplSetView = new TemplateSetView(cbmTemplate.Text);
            tplSetView.ShowDialog();
        }
        #endregion

        #region “取消”按钮触发事件
        /// <summary>
        /// “取消”按钮触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butCancel_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, whose handler calls UpdateDyOrderAddState again after this
            // call.
            PrintPresenter.UpdateDyOrderAddState();
            this.Close();
        }
        #endregion

        #region 组装打印/预览快递单信息
        /// <summary>
        /// Builds one label item per merged group and one per order left over, and fills
        /// outDyOrderList with the real orders in the same order. When the receiver check runs and
        /// fails, it returns an empty list and sets errorInfo. If an exception is thrown during the
        /// build, it is logged and the items built so far are returned.
        /// </summary>
        private IList<DyOrderItem> GetOrderItemList(out string errorInfo, out IList<Dy_order> outDyOrderList, bool isPreview)
        {
            errorInfo = string.Empty;
            outDyOrderList = new List<Dy_order>();
            IList<DyOrderItem> dyOrderItemList = new List<DyOrderItem>();
            DyOrderItem dyOrderItem = null;
            IList<Dy_order> _outList = null;
            IList<string> _outParam = null;
            // Besides the orders for the ids, this fills _outList with the orders that were merged
            // and _outParam with one comma-separated id string per merge group.
            IList<Dy_order> dyOrderList = PrintPresenter.GetDyOrderList(_orderIdList, ref _outList, ref _outParam);
            string needEditInfo = string.Empty;
            if (dyOrderList != null || dyOrderList.Count > 0)
            {
                if (isPreview)
                {
                    needEditInfo = VerifyOrderInfo(dyOrderList);
                }
            }
            // The message lists each incomplete order; returning here skips the label build, so
            // the caller prints nothing.
            if (!string.IsNullOrEmpty(needEditInfo))
            {
                errorInfo += "以下快递单：\n" + needEditInfo + "请到主界面中进行编辑保存！";
                return dyOrderItemList;
            }
            // The template's data items decide which order fields go into the detail text and in
            // what order.
            IList<Dy_dataItem> dataItemList = PrintPresenter.GetDataItemListByTempIdList(CommonUtil.DataConvert.ToInt(cbmTemplate.SelectedValue));
            try
            {
                // Each group gets one label; merging needs the box checked and at least one group
                // from the presenter.
                if (this.ckMergePrint.Checked && _outParam.Count > 0)//合并打印
                {
                    foreach (var item in _outParam)
                    {
                        string orderDetail = string.Empty;
                        string userDefine = string.Empty;
                        // Each id in the group is looked up in _outList; the first order gives the
                        // receiver fields, and every order adds one detail line.
                        var orderIds = item.Split(',');
                        dyOrderItem = new DyOrderItem();
                        for (int i = 0; i < orderIds.Length; i++)
                        {
                            // Find returns null when an id is not in _outList; the next member
                            // access then throws, the catch logs it, and the labels built so far
                            // are returned.
                            var eachDyOrder = (_outList as List<Dy_order>).Find(dyOrder => dyOrder.Id == CommonUtil.DataConvert.ToInt(orderIds[i]));
                            if (i == 0)
                            {
                                dyOrderItem.Receivername = eachDyOrder.Receivername;
                                dyOrderItem.Receivertel = eachDyOrder.Receivertel;
                                dyOrderItem.Receiverarea = eachDyOrder.Receiverarea;
                                dyOrderItem.Receiveraddress = eachDyOrder.Receiveraddress;
                                dyOrderItem.Receiverpostcode = eachDyOrder.Receiverpostcode;
                            }
                            string tempStr = string.Empty;
                            // Fields are joined with '/' in data item order. For example, with the
                            // order code and count items and an order with code A1 and count 2,
                            // tempStr becomes "A1/2/", and the line added is "A1/2" followed by
                            // ";\n".
                            foreach (Dy_dataItem dataItem in dataItemList)
                            {
                                switch (dataItem.Itemcode)
                                {
                                    case "dy_orderId":
                                        tempStr = tempStr + eachDyOrder.Ordercode + "/";
                                        break;
                                    case "dy_orderPrice":
                                        tempStr = tempStr + eachDyOrder.Orderprice + "/";
                                        break;
                                    case "dy_orderNum":
                                        tempStr = tempStr + eachDyOrder.Productcount + "/";
                                        break;
                                    case "dy_productName":
                                        tempStr = tempStr + eachDyOrder.Productname + "/";
                                        break;
                                    case "dy_productBrife":
                                        tempStr = tempStr + eachDyOrder.Abbreviation + "/";
                                        break;
                                    case "dy_sellPro":
                                        tempStr = tempStr + eachDyOrder.Sellpro + "/";
                                        break;
                                    case "dy_userDefine":
                                        userDefine = userDefine + eachDyOrder.Userdefine + ";\n";
                                        break;
                                    default://不存在于数据库中订单信息的字段直接跳过
                                        break;
                                }
                            }
                            // The last '/' is removed; an order whose template selects none of
                            // these fields adds no detail line.
                            if (tempStr.Contains("/"))
                            {
                                orderDetail = orderDetail + tempStr.Remove(tempStr.LastIndexOf('/'), 1) + ";\n";
                            }
                            // The real orders are collected so that printing can update each
                            // merged order, even though they share one label.
                            outDyOrderList.Add(eachDyOrder);
                        }
                        // For a group, user-defined text is one line per order, each ending with
                        // ";\n".
                        dyOrderItem.Userdefine = userDefine;
                        dyOrderItem.OrderDetail = orderDetail;
                        dyOrderItemList.Add(dyOrderItem);
                    }
                }
                //从物理订单Id中去除合并过的记录
                if (ckMergePrint.Checked)
                {
                    // Without this step each merged order would also get its own single label in
                    // the loop below.
                    foreach (Dy_order item in _outList)
                    {
                        dyOrderList.Remove(item);
                    }
                }
                if (dyOrderList != null && dyOrderList.Count > 0)
                {
                    foreach (Dy_order dyOrder in dyOrderList)
                    {
                        dyOrderItem = new DyOrderItem();
                        dyOrderItem.Receivername = dyOrder.Receivername;
                        dyOrderItem.Receivertel = dyOrder.Receivertel;
                        dyOrderItem.Receiverarea = dyOrder.Receiverarea;
                        dyOrderItem.Receiveraddress = dyOrder.Receiveraddress;
                        dyOrderItem.Receiverpostcode = dyOrder.Receiverpostcode;
                        string tempStr = string.Empty;
                        string userDefine = string.Empty;
                        foreach (Dy_dataItem dataItem in dataItemList)
                        {
                            switch (dataItem.Itemcode)
                            {
                                case "dy_orderId":
                                    tempStr = tempStr + dyOrder.Ordercode + "/";
                                    break;
                                case "dy_orderPrice":
                                    tempStr = tempStr + dyOrder.Orderprice + "/";
                                    break;
                                case "dy_orderNum":
                                    tempStr = tempStr + dyOrder.Productcount + "/";
                                    break;
                                case "dy_productName":
                                    tempStr = tempStr + dyOrder.Productname + "/";
                                    break;
                                case "dy_productBrife":
                                    tempStr = tempStr + dyOrder.Abbreviation + "/";
                                    break;
                                case "dy_sellPro":
                                    tempStr = tempStr + dyOrder.Sellpro + "/";
                                    break;
                                case "dy_userDefine":
                                    // A single order's user-defined text is assigned, not
                                    // appended, and has no line ending, unlike in merged groups.
                                    userDefine = dyOrder.Userdefine;
                                    break;
                                default://不存在于数据库中订单信息的字段直接跳过
                                    break;
                            }
                        }
                        dyOrderItem.Userdefine = userDefine;
                        if (tempStr.Contains("/"))
                        {
                            // A single order's detail is the '/'-joined fields with no ";\n" line
                            // ending, so a one-order label shows a single line.
                            dyOrderItem.OrderDetail = tempStr.Remove(tempStr.LastIndexOf('/'), 1);
                        }
                        dyOrderItemList.Add(dyOrderItem);
                        outDyOrderList.Add(dyOrder);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged only, so the caller can get a partial or empty list and no
                // error text.
                Log.WriteLog("组装打印快递单信息时出错！" + ex);
            }
            return dyOrderItemList;
        }
        #endregion

        #region 验证视图上控件选项或值是否有效
        /// <summary>
        /// 验证视图上控件选项或值是否有效
        /// </summary>
        /// <returns></returns>
        private bool VerifyViewValue()
        {
            // Every check runs and shows its own message, so several message boxes can appear one
            // after another; the result is false if any check failed.
            bool returnValue = true;
            string errorInfo = string.Empty;
            // Name, telephone, address and postcode are required; the company name is not checked.
            if (string.IsNullOrEmpty(_sendName) || string.IsNullOrEmpty(_sendTel) || string.IsNullOrEmpty(_sendAddress) || string.IsNullOrEmpty(_sendPostCode))
            {
                errorInfo = "发货人信息";
            }
            if (!string.IsNullOrEmpty(errorInfo))
            {
                XtraMessageBox.Show(errorInfo + "为必填项，不允许有信息未填，请点击'选择'进行编辑！");
                returnValue = false;
            }
            // The -1 value is the placeholder added in IntialView.
            if (CommonUtil.DataConvert.ToInt(cbmTemplate.SelectedValue) == -1)
            {
                XtraMessageBox.Show("请选择打印快递单模板！并点击'模板设置'设置运单打印项！");
                returnValue = false;
            }
            if (chkAutoFillShipId.Checked && string.IsNullOrEmpty(txtStartShipNum.Text.Trim()))
            {
                XtraMessageBox.Show("请输入起始运单号！");
                returnValue = false;
            }
            // The carrier rule is found by the selected template's display name, so the same start
            // number can pass for one template and fail for another.
            if (chkAutoFillShipId.Checked)//检验起始运单号是否符合其快递规则
            {
                if (!LogisticNoTool.CheckLogisticsNo(cbmTemplate.Text, txtStartShipNum.Text.Trim(), true))
                {
                    XtraMessageBox.Show("起始运单号不符合选择的快递模板公司规则！");
                    returnValue = false;
                }
            }
            // The designer's fixed items are 1 to 9, so this fails only if a non-numeric item
            // turns into a value below 1.
            if (chkAutoFillShipId.Checked && CommonUtil.DataConvert.ToInt(cmbRule.SelectedItem.ToString()) < 1)
            {
                XtraMessageBox.Show("请输入运单号递增值！");
                returnValue = false;
            }
            return returnValue;
        }
        #endregion

        #region
        private string GetWaybillIdByTempId(int tempId, string startValue, string stepUpValue)
        {
            return string.Empty;
        }
        #endregion

        #region 跳转并视窗打印或预览
        /// <summary>
        /// Each order item becomes its own program string through GetPrintCnpStr; all of them go to
        /// StartPrintOrPreview together, so one print or preview covers every label.
        /// </summary>
        private void PrintOrPreview(IList<DyOrderItem> orderList, Dy_Template template, bool isPrint)
        {
            IList<string> netList = new List<string>();
            // An empty list, a missing template or a template without a print program makes this a
            // silent no-op, which is how preview ends when no template was found.
            if (orderList != null && orderList.Count > 0 && template != null && !string.IsNullOrEmpty(template.Cnprintencryptionstring))
            {
                string netStr = string.Empty;
                for (int i = 0; i < orderList.Count; i++)
                {
                    netStr = GetPrintCnpStr(template, orderList[i]);
                    netList.Add(netStr);
                }
                StartPrintOrPreview(netList, template, isPrint);
            }
        }

        /// <summary>
        /// A new print control is set up with the template's page layout and background; each
        /// label's program string is added, followed by a page break, so every label prints on its
        /// own page.
        /// </summary>
        private void StartPrintOrPreview(IList<string> cnpStrs, Dy_Template template, bool isPrint)
        {
            CaiNiaoPrintX caiNiaoPrint = new CaiNiaoPrintX();
            // The template's offsets and size are passed as millimetre strings; for example, a
            // width of 230 becomes "230mm".
            caiNiaoPrint.PRINT_INITA(template.Horizontaloff + "mm",
                template.Verticaloff + "mm",
                template.Width + "mm",
                template.Height + "mm",
                "快递单打印");

            // The background image path is the app base directory followed by the template's
            // Imagepath, wrapped in the full-page HTML from the fields above.
            caiNiaoPrint.ADD_PRINT_SETUP_BKIMG(_suffixStr + string.Format(_imgStr, CurrentDomain + template.Imagepath) + _postffixStr);
            foreach (var item in cnpStrs)
            {
                caiNiaoPrint.ADD_PRINT_DATA("ProgramData", item);
                caiNiaoPrint.NewPageA();
            }
            // Printing first asks the user to choose a printer; preview turns on the background
            // image, which printing leaves off.
            if (isPrint)
            {
                caiNiaoPrint.SELECT_PRINTER();
                caiNiaoPrint.PRINT();
            }
            else
            {
                caiNiaoPrint.SET_SHOW_MODE("BKIMG_IN_PREVIEW", true);
                caiNiaoPrint.PREVIEW();
            }
        }

        /// <summary>
        /// Loads the template's print program into a new control, fills each named field with the
        /// item's sender, receiver and order values, and reads the result back as a program string.
        /// The field names must match the names used in the template's program; otherwise the
        /// values do not appear on the label.
        /// </summary>
        private string GetPrintCnpStr(Dy_Template template, DyOrderItem dyOrderItem)
        {
            CaiNiaoPrintX caiNiaoPrint = new CaiNiaoPrintX();
            caiNiaoPrint.PRINT_INITA(template.Horizontaloff + "mm",
                template.Verticaloff + "mm",
                template.Width + "mm",
                template.Height + "mm",
                "快递单打印");

            caiNiaoPrint.ADD_PRINT_SETUP_BKIMG(_suffixStr + string.Format(_imgStr, CurrentDomain + template.Imagepath) + _postffixStr);

            // The template program must be loaded before SET_PRINT_CONTENT is called, because the
            // named fields are defined by this program.
            caiNiaoPrint.ADD_PRINT_DATA("ProgramData", template.Cnprintencryptionstring);

            //发货人信息
            caiNiaoPrint.SET_PRINT_CONTENT("dy_senderName", dyOrderItem.Sendername);
            caiNiaoPrint.SET_PRINT_CONTENT("dy_senderTel", dyOrderItem.Sendertel);
            caiNiaoPrint.SET_PRINT_CONTENT("dy_senderCompanyName", dyOrderItem.Sendercompanyname);
            caiNiaoPrint.SET_PRINT_CONTENT("dy_senderAddress", dyOrderItem.Senderaddress);
            caiNiaoPrint.SET_PRINT_CONTENT("dy_senderPostCode", dyOrderItem.Senderpostcode);

            //收件人信息
            caiNiaoPrint.SET_PRINT_CONTENT("dy_receiverName", dyOrderItem.Receivername);
            caiNiaoPrint.SET_PRINT_CONTENT("dy_receiverTel", dyOrderItem.Receivertel);
            caiNiaoPrint.SET_PRINT_CONTENT("dy_receiverAddress", dyOrderItem.Receiveraddress);
            caiNiaoPrint.SET_PRINT_CONTENT("dy_destinat", dyOrderItem.Receiverarea);
            caiNiaoPrint.SET_PRINT_CONTENT("dy_receiverPostCode", dyOrderItem.Receiverpostcode);

            //订单信息
            caiNiaoPrint.SET_PRINT_CONTENT("dy_userDefine", dyOrderItem.Userdefine);
            caiNiaoPrint.SET_PRINT_CONTENT("dy_oderDetail", dyOrderItem.OrderDetail);
            // The filled program is read back so that StartPrintOrPreview can replay it on its own
            // control.
            return caiNiaoPrint.GET_VALUE("CustomProgramData", 0).ToString();
        }

        private void SetPrintStyle(CaiNiaoPrintX cnprit)
        {
            cnprit.SET_PRINT_STYLEA("dy_destinat", "FontSize", 11);//地区设置字体大小


            //加粗
            cnprit.SET_PRINT_STYLEA("dy_senderName", "Bold", 1);
            cnprit.SET_PRINT_STYLEA("dy_senderTel", "Bold", 1);
            cnprit.SET_PRINT_STYLEA("dy_senderCompanyName", "Bold", 1);
            cnprit.SET_PRINT_STYLEA("dy_senderAddress", "Bold", 1);
            cnprit.SET_PRINT_STYLEA("dy_senderPostCode", "Bold", 1);
            //收件人信息
            cnprit.SET_PRINT_STYLEA("dy_receiverName", "Bold", 1);
            cnprit.SET_PRINT_STYLEA("dy_receiverTel", "Bold", 1);
            cnprit.SET_PRINT_STYLEA("dy_receiverAddress", "Bold", 1);
            cnprit.SET_PRINT_STYLEA("dy_receiverPostCode", "Bold", 1);
            //订单信息
            cnprit.SET_PRINT_STYLEA("dy_userDefine", "Bold", 1);
            cnprit.SET_PRINT_STYLEA("dy_oderDetail", "Bold", 1);
            cnprit.SET_PRINT_STYLEA("dy_destinat", "Bold", 1);
        }
        #endregion

        #region 刷新发件人信息
        /// <summary>
        /// 刷新发件人信息
        /// </summary>
        private void RefreshSendInfo()
        {
            // The records come from the presenter's sender list; only records marked default are
            // used, and if several are default, the last one wins.
            IList<Dy_receiver> dyReceiverList = PrintPresenter.GetDyReceiverList();
            //判断发件人集合中的数据是否为空，如果为空在加载数据时文本框的内容设置为空。
            if (dyReceiverList.Count <= 0)
            {
                txtSender.Text = string.Empty;
            }
            string sendStr = string.Empty;
            // When the list has records but none is default, the sender fields and the text box
            // keep their previous values.
            foreach (Dy_receiver item in dyReceiverList)
            {
                if (item.Isdefalut)
                {
                    sendStr = string.Empty;
                    // The display string puts a placeholder word in place of each empty part so
                    // the user can see what is missing, while the stored field keeps the empty
                    // value so VerifyViewValue rejects it.
                    sendStr += item.Sendername == string.Empty ? "发货人/" : item.Sendername + "/";
                    _sendName = item.Sendername;
                    // _sendTel holds the telephone only, falling back to the second number. When
                    // both are empty it stays empty, so VerifyViewValue still rejects it.
                    _sendTel = item.Sendertel == string.Empty ? item.Sendertel2 : item.Sendertel;
                    sendStr += string.IsNullOrEmpty(_sendTel) ? "电话/" : _sendTel + "/";
                    // The address shown and the address stored are province, city, area and street
                    // joined with no separator.
                    sendStr += item.Senderaddress == string.Empty ? "地址/" : item.Province + item.City + item.Area + item.Senderaddress + "/";
                    _sendAddress = item.Province + item.City + item.Area + item.Senderaddress;
                    sendStr += item.Senderpostcode == string.Empty ? "邮编" : item.Senderpostcode;
                    _sendPostCode = item.Senderpostcode;
                    _senderCompanyName = item.Sendercompanyname;
                    txtSender.Text = sendStr;
                }
            }
        }
        #endregion

        /// <summary>
        /// 触发启用运单号规则按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkAutoFillShipId_Click(object sender, EventArgs e)
        {
            // The eight waybill rule controls start disabled in the designer; for a check box,
            // Click fires after Checked has changed, so this reads the new state.
            if (chkAutoFillShipId.Checked)
            {
                label3.Enabled = true;
                rbAllLine.Enabled = true;
                rbNullLine.Enabled = true;
                label4.Enabled = true;
                label5.Enabled = true;
                label6.Enabled = true;
                txtStartShipNum.Enabled = true;
                cmbRule.Enabled = true;
            }
            else
            {
                label3.Enabled = false;
                rbAllLine.Enabled = false;
                rbNullLine.Enabled = false;
                label4.Enabled = false;
                label5.Enabled = false;
                label6.Enabled = false;
                txtStartShipNum.Enabled = false;
                cmbRule.Enabled = false;
            }
        }

        /// <summary>
        /// The merge count is fetched again from the presenter on each click, because IntialView
        /// fills it only once and only when the saved setting turns merging on.
        /// </summary>
        private void ckMergePrint_Click(object sender, EventArgs e)
        {
            if (ckMergePrint.Checked)
            {
                IList<Dy_order> outList = new List<Dy_order>();
                IList<string> outParam = null;
                PrintPresenter.GetDyOrderList(_orderIdList, ref outList, ref outParam);
                lblResult.Text = outList.Count + "条已合并";
                lblResult.Visible = true;
            }
            else
            {
                lblResult.Visible = false;
            }
        }

        private void PrintView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This runs on every close, including the Close calls after printing, after an order
            // error and after Cancel.
            PrintPresenter.UpdateDyOrderAddState();
            this.Close();
        }

        /// <summary>
        /// Checks each order's receiver name, telephone, area and address (not the postcode) and
        /// returns one message line per incomplete order, such as the receiver's name followed by
        /// the missing fields, separated by tabs.
        /// </summary>
        private string VerifyOrderInfo(IList<Dy_order> dyOrderList)
        {
            string msg = string.Empty;
            // Clearing first means the list handed back by ShowView holds only the orders flagged
            // in the most recent check.
            _needEditOrderIdList.Clear();
            string tdMsg = string.Empty;
            foreach (var dyOrder in dyOrderList)
            {
                tdMsg = string.Empty;
                if (string.IsNullOrEmpty(dyOrder.Receivername))
                {
                    tdMsg += "收件人姓名\t";
                }
                if (string.IsNullOrEmpty(dyOrder.Receivertel))
                {
                    tdMsg += "收件人电话\t";
                }
                if (string.IsNullOrEmpty(dyOrder.Receiverarea))
                {
                    tdMsg += "收件人所在地区\t";
                }
                if (string.IsNullOrEmpty(dyOrder.Receiveraddress))
                {
                    tdMsg += "收件人地址\t";
                }
                // An order is flagged once, however many fields it is missing; its id is what the
                // caller receives to edit.
                if (!string.IsNullOrEmpty(tdMsg))
                {
                    _needEditOrderIdList.Add(dyOrder.Id);
                    msg += "收件人：" + dyOrder.Receivername + "；" + tdMsg + "是必填项未填！\n";
                }
            }
            return msg;
        }
        #endregion
    }
}
