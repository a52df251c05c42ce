/*
 * Imports a list of rows, each a header-to-value dictionary, as express orders while a progress
 * bar shows the count, then offers print now, print later or cancel. The Load handler starts
 * Import on a background thread. For each row, Import maps configured header names onto a
 * Dy_order, resolves the receiver area through getDistrictID, inserts the order and pushes
 * progress to the UI thread through RenrafenSetCurrentProgressSafe. The shared _flag lets the
 * buttons and the closing handler stop that loop after its current row, and the two print buttons
 * turn on once the imported count reaches the counted total. Closing resets the import marks and
 * sums orders, unless print-now already did the sum and still needs those marks to choose what to
 * print.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using Renrafen.Tool.Print.DbEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.Print.View
{
    using System;
    using System.Windows.Forms;
    using Renrafen.CommonUtil;
    using Renrafen.Tool.Print.IPresenter;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.Tool;
    using DevExpress.XtraEditors;

    public partial class ImportProgressView : XtraForm
    {
        #region Private Durable Field

        /// <summary>
        /// Matches the signature of RenrafenSetCurrentProgress, so the import thread can hand a
        /// progress update to Control.Invoke and have it run on the thread that owns the bar.
        /// </summary>
        private delegate void RenrafenSetCurrentProgressDel(ProgressBarViewEntity viewEntity);
        /// <summary>
        /// 原始数据
        /// </summary>
        private List<Dictionary<string, string>> _list;

        /// <summary>
        /// Collects every order Import builds in this dialog, in row order. It is filled from the
        /// background thread and is public, so the caller can read it after the modal dialog
        /// returns.
        /// </summary>
        public IList<Dy_order> _dyOrderList = new List<Dy_order>();
        /// <summary>
        /// 窗体返回结果
        /// </summary>
        public DialogResult _dr;
        /// <summary>
        /// 开始导入标志
        /// </summary>
        private bool _flag;
        /// <summary>
        /// Only print-now sets this, and it does so before closing. ImportProgressView_FormClosed
        /// then skips its reset and sum, because print-now has already summed and still needs the
        /// AddState marks.
        /// </summary>
        private bool _sumFlag = false;

        /// <summary>
        /// 客户端业务层
        /// </summary>
        private IDataOperatePresenter _dataOperatePresenter;

        /// <summary>
        /// 打印的业务处理类
        /// </summary>
        private IPrintPresenter _printPresenter;

        #endregion 

        #region Constructor

        /// <summary>
        /// 导入数据窗体初始化
        /// </summary>
        /// <param name="list">数据集合</param>
        public ImportProgressView(List<Dictionary<string, string>> list)
        {
            // Designer setup must come first, because the lines below touch controls that it
            // creates.
            this.InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
            this._list = list;
            // Both print buttons start disabled. Import turns them on only after the imported
            // count reaches the counted total.
            this.simpleButton2.Enabled = false;
            this.simpleButton1.Enabled = false;


        }

        #endregion

        #region Private Method

        /// <summary>
        /// 安全刷新窗体
        /// </summary>
        /// <param name="viewEntity">进度</param>
        private void RenrafenSetCurrentProgressSafe(ProgressBarViewEntity viewEntity)
        {
            // Import calls this from a worker thread, where InvokeRequired is true, so the update
            // runs synchronously on the bar's owning thread. A call already made on the UI thread
            // updates directly.
            if (this.renrafenProgressBar.InvokeRequired)
            {
                RenrafenSetCurrentProgressDel _selectedNodeHandler = new RenrafenSetCurrentProgressDel(this.RenrafenSetCurrentProgress);
                this.renrafenProgressBar.Invoke(_selectedNodeHandler, new object[] { viewEntity });
            }
            else
            {
                this.RenrafenSetCurrentProgress(viewEntity);
            }
        }

        /// <summary>
        /// 刷新进度
        /// </summary>
        /// <param name="viewEntity"></param>
        private void RenrafenSetCurrentProgress(ProgressBarViewEntity viewEntity)
        {
            // Passes the maximum, the current value and both texts together on every call. Import
            // reuses one entity, so each call shows its newest values.
            this.renrafenProgressBar.SetCurrentProgress(viewEntity.MaxValue, viewEntity.CurValue, viewEntity.ProgressInfo, viewEntity.TaskInfo);
        }

        #endregion

        #region Public Method

        /// <summary>
        /// 初始化进度条
        /// </summary>
        /// <param name="taskInfo"></param>
        /// <param name="maxValue"></param>
        /// <param name="minValue"></param>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            // Forwards to the bar's own Initial. Import in this form does not call it and sets the
            // maximum through each progress update instead.
            this.renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        /// <summary>
        /// 刷新进度
        /// </summary>
        /// <param name="viewEntity"></param>
        public void ShowCurrentProgress(ProgressBarViewEntity viewEntity)
        {
            // Touches the control without marshaling, so callers must already be on the UI thread.
            // The import thread uses RenrafenSetCurrentProgressSafe instead.
            this.renrafenProgressBar.SetCurrentProgress(viewEntity.MaxValue, viewEntity.CurValue, viewEntity.ProgressInfo, viewEntity.TaskInfo);
        }

        /// <summary>
        /// 显示窗体
        /// </summary>
        public void ShowView()
        {
            // Modal: this returns only after the form closes, by which time _dr and _dyOrderList
            // hold the outcome.
            this.ShowDialog();
        }

        #endregion

        #region 界面事件

        /// <summary>
        /// 稍后打印
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            // Print later marks the result OK and closes. Since _sumFlag is still false,
            // ImportProgressView_FormClosed then stops the import, resets the import state and
            // sums orders.
            this._dr = DialogResult.OK;
            this.Close();
        }


        #region 导入模块
        /// <summary>
        /// 导入方法
        /// </summary>
        private void Import()
        {
            // Each config value is a comma-separated list of header names that may carry one
            // field. For a row, the first listed name found among its keys wins, so a value "A,B"
            // uses column A, or column B when A is absent.
            string senderName = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Print", "senderName");
            string[] SenderName = senderName.Split(',');

            string senderTel = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Print", "senderTel");
            string[] SenderTel = senderTel.Split(',');

            string senderCompanyName = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Print", "senderCompanyName");
            string[] SenderCompanyName = senderCompanyName.Split(',');

            string senderAddress = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Print", "senderAddress");
            string[] SenderAddress = senderAddress.Split(',');

            string senderPostCode = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Print", "senderPostCode");
            string[] SenderPostCode = senderPostCode.Split(',');

            string receiverName = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Print", "receiverName");
            string[] ReceiverName = receiverName.Split(',');

            string receiverTel = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Print", "receiverTel");
            string[] ReceiverTel = receiverTel.Split(',');

            string receiverArea = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Print", "ReceiverArea");
            string[] ReceiverArea = receiverArea.Split(',');

            string receiverAddress = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Print", "receiverAddress");
            string[] ReceiverAddress = receiverAddress.Split(',');

            string receiverPostCode = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Print", "receiverPostCode");
            string[] ReceiverPostCode = receiverPostCode.Split(',');

            string productName = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Print", "ProductName");
            string[] ProductName = productName.Split(',');

            string orderPrice = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Print", "orderPrice");
            string[] OrderPrice = orderPrice.Split(',');

            string productCount = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Print", "productCount");
            string[] ProductCount = productCount.Split(',');

            string Abbreviation = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Print", "Abbreviation");
            string[] AbbreviationCode = Abbreviation.Split(',');

            string SellPro = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Print", "SellPro");
            string[] SellProCode = SellPro.Split(',');

            string orderCode = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Print", "orderCode");
            string[] OrderCode = orderCode.Split(',');

            string collectMoney = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Print", "collectMoney");
            string[] CollectMoney = collectMoney.Split(',');

            string codCode = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Print", "codCode");
            string[] CodCode = codCode.Split(',');

            string userDefine = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Print", "userDefine");
            string[] UserDefine = userDefine.Split(',');

            string state = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Print", "State");
            string[] State = state.Split(',');

            string expressTemplateId = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Print", "expressTemplateId");
            string[] ExpressTemplateId =expressTemplateId.Split(',');

            string waybillId = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Print", "waybillId");
            string[] WaybillId = waybillId.Split(',');

            string modifyTime = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Print", "modifyTime");
            string[] ModifyTime = modifyTime.Split(',');

            string printTime = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Print", "PrintTime");
            string[] PrintTime = printTime.Split(',');

            string singlePrice = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Print", "singlePrice");
            string[] SinglePrice = singlePrice.Split(',');

            // Set before any row is read. Cancel, print-now and closing clear it, and the row loop
            // checks it after each inserted row.
            _flag = true;

            // One progress entity serves every row; only its counts and text change between
            // updates.
            ProgressBarViewEntity viewEntityp = new ProgressBarViewEntity();
            viewEntityp.TaskInfo = "正在导入数据";

            IList<Dy_order> newDyOrderList = new List<Dy_order>();

            // In the counting pass this single object only carries the order code matched for the
            // current row. The import pass replaces it with a new object for each row.
            Dy_order newDyOrder = new Dy_order();
            // Declared outside the row loop, so a row without a single-price column reuses the
            // price from the last row that had one.
            decimal singalPrice = 0;
            string ordercode = string.Empty;
            //批量获得快递单数
            int sumResult = 0;
            #region 批量获得快递单数
            // The counting pass works out the total shown as the bar maximum. Each row adds one
            // unless its order code equals the previous row's code, so consecutive rows of one
            // order count once. Rows with codes A, A, B give 2, while A, B, A give 3.
            foreach (Dictionary<string, string> dataRow in this._list)
            {
                // Tries the configured order-code headers in order and stops at the first one
                // present. Each miss before that sets Ordercode to empty, which the check after
                // the loop reads.
                foreach (string orderCodeEntity in OrderCode)
                {
                    if (dataRow.ContainsKey(orderCodeEntity))
                    {
                        sumResult++;
                        if (dataRow[orderCodeEntity] == ordercode)//判断订单号相同 快递单数相同 
                        {
                            sumResult--;
                        }
                        newDyOrder.Ordercode = dataRow[orderCodeEntity];
                        ordercode = dataRow[orderCodeEntity];//记录上一条订单号
                        break;
                    }
                    else
                    {
                        newDyOrder.Ordercode = "";
                    }
                }
                // A row without any order-code header counts as one row, as in the import loop.
                if (newDyOrder.Ordercode == "")
                {
                    sumResult++;
                }
            }
            #endregion

            #region 循环导入快递单
            //循环导入快递单
            {
                // orderCode1 plays the part of ordercode from the counting pass, and import plays
                // the part of sumResult. If the loop runs to the end, import finishes equal to
                // sumResult.
                string orderCode1 = string.Empty;
                int import = 0;

                // The import pass builds, stores and inserts one order per row, including rows
                // whose code repeats the previous row's code.
                foreach (Dictionary<string, string> dataRow in this._list)
                {
                    #region 数据赋值
                    // A fresh order per row. Fields whose loops have no else branch (prices,
                    // count, collect money) therefore start from what a new Dy_order holds, not
                    // from the previous row.
                    newDyOrder = new Dy_order();
                    // Most text fields follow this pattern: each header miss writes empty, and a
                    // hit writes the value and breaks. With no matching header the field ends as
                    // an empty string.
                    foreach (string receiverNameEntity in ReceiverName)
                    {
                        if (dataRow.ContainsKey(receiverNameEntity))
                        {
                            newDyOrder.Receivername = dataRow[receiverNameEntity];
                            break;
                        }
                        else
                        {
                            newDyOrder.Receivername = "";
                        }
                    }
                    foreach (string receiverTelEntity in ReceiverTel)
                    {
                        if (dataRow.ContainsKey(receiverTelEntity))
                        {
                            newDyOrder.Receivertel = dataRow[receiverTelEntity];
                            // Keeps all the digits. For example, "Tel 138-0000" gives
                            // "1380000". If there is no digit, the raw value stays. When no
                            // phone header is present, Receivertel is not assigned.
                            string pattern = @"(?is)\d+";  //这里写的是正则表达式
                            Regex rg = new Regex(pattern);  //创建正则对象
                            Match m = rg.Match(newDyOrder.Receivertel);
                            if (m == null || m.Success == false)
                            {
                                break;
                            }

                            newDyOrder.Receivertel = Regex.Replace(newDyOrder.Receivertel, @"\D+", string.Empty);
                            break;
                        }
                    }
                    foreach (string receiverAreaEntity in ReceiverArea)
                    {
                        if (dataRow.ContainsKey(receiverAreaEntity))
                        {
                            // getDistrictID returns 0 when the area text cannot be matched, which
                            // leaves Receiverarea empty.
                            int districtid = this.getDistrictID(dataRow[receiverAreaEntity]);
                            string receiverarea = "";
                            if (districtid != 0)
                            {
                                Sys_sysDistrict district = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(districtid);
                                Sys_sysDistrict district1 = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(district.Parentid);
                                if (district != null && district1 != null)
                                {
                                    // The stored area joins the parent's Parent name, the parent's
                                    // own District and the district's District. For example,
                                    // parent Parent "P", parent "C" and district "D" give "PCD".
                                    receiverarea = district1.Parent + district1.District + district.District;
                                }
                            }
                            newDyOrder.Receiverarea = receiverarea;
                            break;
                        }
                        else
                        {
                            newDyOrder.Receiverarea = "";
                        }
                    }
                    foreach (string receiverAddressEntity in ReceiverAddress)
                    {
                        if (dataRow.ContainsKey(receiverAddressEntity))
                        {
                            newDyOrder.Receiveraddress = dataRow[receiverAddressEntity];
                            break;
                        }
                        else
                        {
                            newDyOrder.Receiveraddress = "";
                        }
                    }
                    // Unlike the other fields this loop does not break: every configured header
                    // present is appended, trimmed and followed by a full-width semicolon, and
                    // blank values are skipped. Headers X = "gift" and Y = "  " give "gift；".
                    foreach (string userDefineEntity in UserDefine)
                    {
                        if (dataRow.ContainsKey(userDefineEntity))
                        {
                            newDyOrder.Userdefine = newDyOrder.Userdefine + (dataRow[userDefineEntity].Trim() == string.Empty ? "" : dataRow[userDefineEntity].Trim() + "；");
                        }
                        else
                        {
                            // Turns the initial null into empty, so a row with none of these
                            // headers stores an empty string.
                            newDyOrder.Userdefine = (newDyOrder.Userdefine ?? "");
                        }
                    }

                    // Uses the same rule as the counting pass, so import advances in step with
                    // sumResult and the bar reaches its maximum on the last row.
                    foreach (string orderCodeEntity in OrderCode)
                    {
                        if (dataRow.ContainsKey(orderCodeEntity))
                        {
                            import++;
                            if (dataRow[orderCodeEntity] == orderCode1)//判断订单是否重复导入
                            {
                                import--;
                            }
                            newDyOrder.Ordercode = dataRow[orderCodeEntity];
                            orderCode1 = dataRow[orderCodeEntity];//记录已导入的订单号
                            break;
                        }
                        else
                        {
                            newDyOrder.Ordercode = "";
                        }
                    }
                    // A row with no order code still counts one, as it does in the counting pass.
                    if (newDyOrder.Ordercode == "")
                    {
                        import++;
                    }

                    foreach (string productNameEntity in ProductName)
                    {
                        if (dataRow.ContainsKey(productNameEntity))
                        {
                            newDyOrder.Productname = dataRow[productNameEntity];
                            break;
                        }
                        else
                        {
                            newDyOrder.Productname = "";
                        }
                    }
                    foreach (string abbreviation in AbbreviationCode)
                    {
                        if (dataRow.ContainsKey(abbreviation))
                        {
                            newDyOrder.Abbreviation = dataRow[abbreviation];
                            break;
                        }
                        else
                        {
                            newDyOrder.Abbreviation = "";
                        }
                    }
                    foreach (string sellProCode in SellProCode)
                    {
                        if (dataRow.ContainsKey(sellProCode))
                        {
                            newDyOrder.Sellpro = dataRow[sellProCode];
                            break;
                        }
                        else
                        {
                            newDyOrder.Sellpro = "";
                        }
                    }

                    // Only read here. The value is used below to derive Orderprice when the row
                    // gives none.
                    foreach (string singlePriceEntity in SinglePrice)
                    {
                        if (dataRow.ContainsKey(singlePriceEntity))
                        {
                            singalPrice = DataConvert.ToDecimal(dataRow[singlePriceEntity]);
                            break;
                        }
                    }

                    // There is no else branch, so without a matching header Orderprice keeps
                    // whatever a new Dy_order holds.
                    foreach (string orderPriceEntity in OrderPrice)
                    {
                        if (dataRow.ContainsKey(orderPriceEntity))
                        {
                            newDyOrder.Orderprice = DataConvert.ToDecimal(dataRow[orderPriceEntity]);
                            break;
                        }
                    }
                    foreach (string productCountEntity in ProductCount)
                    {
                        if (dataRow.ContainsKey(productCountEntity))
                        {
                            newDyOrder.Productcount = DataConvert.ToInt(dataRow[productCountEntity]);
                            break;
                        }
                    }

                    // A missing template header stores 0.
                    foreach (string expressTemplateID in ExpressTemplateId)
                    {
                        if (dataRow.ContainsKey(expressTemplateID))
                        {
                            newDyOrder.Expresstemplateid = DataConvert.ToInt(dataRow[expressTemplateID]);
                            break;
                        }
                        else
                        {
                            newDyOrder.Expresstemplateid = 0;
                        }
                    }

                    foreach (string waybillIdEntity in WaybillId)
                    {
                        if (dataRow.ContainsKey(waybillIdEntity))
                        {
                            newDyOrder.Waybillid = dataRow[waybillIdEntity];
                            break;
                        }
                        else
                        {
                            newDyOrder.Waybillid = "";
                        }
                    }
                    foreach (string receiverPostCodeEntity in ReceiverPostCode)
                    {
                        if (dataRow.ContainsKey(receiverPostCodeEntity))
                        {
                            newDyOrder.Receiverpostcode = dataRow[receiverPostCodeEntity];
                            break;
                        }
                        else
                        {
                            newDyOrder.Receiverpostcode = "";
                        }
                    }
                    foreach (string senderNameEntity in SenderName)
                    {
                        if (dataRow.ContainsKey(senderNameEntity))
                        {
                            newDyOrder.Sendername = dataRow[senderNameEntity];
                            break;
                        }
                        else
                        {
                            newDyOrder.Sendername = "";
                        }


                    }
                    foreach (string senderTelEntity in SenderTel)
                    {
                        if (dataRow.ContainsKey(senderTelEntity))
                        {
                            newDyOrder.Sendertel = dataRow[senderTelEntity];
                            break;
                        }
                        else
                        {
                            newDyOrder.Sendertel = "";
                        }
                    }
                    foreach (string senderCompanyNameEntity in SenderCompanyName)
                    {
                        if (dataRow.ContainsKey(senderCompanyNameEntity))
                        {
                            newDyOrder.Sendercompanyname = dataRow[senderCompanyNameEntity];
                            break;
                        }
                        else
                        {
                            newDyOrder.Sendercompanyname = "";
                        }
                    }
                    foreach (string senderAddressEntity in SenderAddress)
                    {
                        if (dataRow.ContainsKey(senderAddressEntity))
                        {
                            newDyOrder.Senderaddress = dataRow[senderAddressEntity];
                            break;
                        }
                        else
                        {
                            newDyOrder.Senderaddress = "";
                        }
                    }
                    foreach (string senderPostCodeEntity in SenderPostCode)
                    {
                        if (dataRow.ContainsKey(senderPostCodeEntity))
                        {
                            newDyOrder.Senderpostcode = dataRow[senderPostCodeEntity];
                            break;
                        }
                        else
                        {
                            newDyOrder.Senderpostcode = "";
                        }
                    }

                    // There is no else branch, so Collectmoney is left as a new Dy_order holds it
                    // when no header matches.
                    foreach (string collectmoney in CollectMoney)
                    {
                        if (dataRow.ContainsKey(collectmoney))
                        {
                            newDyOrder.Collectmoney = DataConvert.ToDecimal(dataRow[collectmoney]);
                            break;
                        }
                    }
                    foreach (string codCodeEntity in CodCode)
                    {
                        if (dataRow.ContainsKey(codCodeEntity))
                        {
                            newDyOrder.Codcode = dataRow[codCodeEntity];
                            break;
                        }
                        else
                        {
                            newDyOrder.Codcode = "";
                        }
                    }
                    // Every imported order starts in state 0.
                    newDyOrder.State = 0;
                    foreach (string modifyTimeEntity in ModifyTime)
                    {
                        if (dataRow.ContainsKey(modifyTimeEntity))
                        {
                            newDyOrder.Modifytime = DataConvert.ToDateTime(dataRow[modifyTimeEntity]);
                            break;
                        }
                    }
                    // Derives a total when the row gives no order price. Count 3 and single price
                    // 12.5 give 37.5. A zero count or a zero single price leaves Orderprice
                    // unchanged.
                    if (DataConvert.ToDecimal(newDyOrder.Orderprice) == 0 && singalPrice != 0 && DataConvert.ToInt(newDyOrder.Productcount) != 0)
                    {
                        newDyOrder.Orderprice = newDyOrder.Productcount * singalPrice;
                    }
                    // When no postcode was given, looks for six digits inside ASCII parentheses in
                    // the address. "Road 1 (123456)" yields "123456"; full-width parentheses do
                    // not match.
                    if (string.IsNullOrEmpty(newDyOrder.Receiverpostcode.Trim()))
                    {
                        string pattern = @"(?is)\((?<postcode>\d{6})\)";  //这里写的是正则表达式
                        Regex rg = new Regex(pattern);  //创建正则对象
                        Match m = rg.Match(newDyOrder.Receiveraddress);
                        if (m != null && m.Success)
                        {
                            newDyOrder.Receiverpostcode = m.Groups["postcode"].Value;
                        }

                    }
                    #endregion
                    // Always replaces any modify time read from the row with the current time.
                    newDyOrder.Modifytime = System.DateTime.Now;
                    // AddState marks orders from this import. Print-now selects orders by it, and
                    // the closing handler resets it when print-now was not used.
                    newDyOrder.AddState = true;
                    newDyOrderList.Add(newDyOrder);
                    // Also kept in the public list for the dialog's caller.
                    _dyOrderList.Add(newDyOrder);

                    // Each row is stored at once, so stopping early keeps the rows already
                    // inserted.
                    DataOperatePresenter.InsertDyorder(newDyOrder);
                    // The text reports total, imported and remaining. With sumResult 5 and import
                    // 2 it shows 5 total, 2 imported and 3 remaining.
                    viewEntityp.MaxValue = sumResult;
                    viewEntityp.CurValue = import;
                    viewEntityp.ProgressInfo = "共" + DataConvert.ToString(viewEntityp.MaxValue) + "条数据,";
                    viewEntityp.ProgressInfo += "已导入" + DataConvert.ToString(viewEntityp.CurValue) + "条,";
                    viewEntityp.ProgressInfo += "剩余" + DataConvert.ToString(viewEntityp.MaxValue - viewEntityp.CurValue) + "条";
                    // Runs on this worker thread, so the update is marshaled to the UI thread.
                    this.RenrafenSetCurrentProgressSafe(viewEntityp);
                    // Computed on the worker before Invoke, so the delegate sees this row's value.
                    // The buttons stay disabled while import is below the total.
                    bool importing = import < sumResult;
                    // Invoke blocks the worker until the UI thread has applied the enable state.
                    this.Invoke((MethodInvoker)delegate
                    {
                        if (importing)
                        {
                            this.simpleButton2.Enabled = false;
                            this.simpleButton1.Enabled = false;
                        }
                        else
                        {
                            this.simpleButton2.Enabled = true;
                            this.simpleButton1.Enabled = true;
                        }
                    });
                    // Checked only after the row has been inserted, so a cancel takes effect once
                    // the current row is stored.
                    if (!_flag)
                    {
                        return;
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// 窗体加载事件
        /// </summary>
        private void ImportProgressView_Load(object sender, EventArgs e)
        {
            // Runs Import off the UI thread so the form keeps painting. IsBackground lets the
            // process exit without waiting for the thread.
            Thread importThread = new Thread(this.Import);
            importThread.IsBackground = true;
            importThread.Start();
        }

        /// <summary>
        /// 本地数据类
        /// </summary>
        public IDataOperatePresenter DataOperatePresenter
        {
            get
            {
                // Resolved through ObjectGetter on first use, unless the setter has already
                // supplied one.
                if (this._dataOperatePresenter == null)
                {
                    this._dataOperatePresenter = ObjectGetter.GetPresenter<IDataOperatePresenter>();
                }
                return _dataOperatePresenter;
            }
            set { _dataOperatePresenter = value; }
        }

        /// <summary>
        /// 取消导入事件
        /// </summary>
        private void simpleButton3_Click(object sender, EventArgs e)
        {
            // Clears _flag first so the import loop stops at its next check. Closing then triggers
            // the reset and sum in ImportProgressView_FormClosed.
            this._flag = false;
            this.Close();
        }

        /// <summary>
        /// 关闭窗体事件
        /// </summary>
        private void ImportProgressView_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Skipped after print-now, which has already summed and relies on AddState still being
            // set.
            if (!_sumFlag)
            {
                // Stops the import thread at its next check, whichever button or title-bar action
                // closed the form.
                this._flag = false;
                string result = string.Empty;
                // Passes false to reset the import state before summing. SumOrder reports back
                // through result, and only a non-empty message is shown.
                DataOperatePresenter.UpdateImpAddStateDyOrder(false);
                DataOperatePresenter.SumOrder(ref result);
                if (!string.IsNullOrEmpty(result))
                {
                    XtraMessageBox.Show(result);
                }
            }
        }

        /// <summary>
        /// Finds the id of the receiver's district from free address text and returns 0 when
        /// nothing matches. It cuts candidate names out between markers (市 or 州, then 区 or 县) and
        /// looks each one up by name. When several districts share a name, it picks the first whose
        /// Parent appears in the address.
        /// </summary>
        private int getDistrictID(string ReceiverAdd)
        {
            // Empty or null text returns 0 before any lookup.
            if (string.IsNullOrEmpty(ReceiverAdd))
            {
                return 0;
            }
            string d = "";
            IList<Sys_sysDistrict> dis = null;
            // First try: the text right after the first 市, up to and including the first 区. For
            // "A市B区C路" the 市 sits at index 1 and 区 at 3, so Substring(2, 2) gives "B区".
            if (ReceiverAdd.IndexOf("市") >= 0 && ReceiverAdd.IndexOf("区") >= 0 && ReceiverAdd.IndexOf("区") > ReceiverAdd.IndexOf("市"))
            {

                d = ReceiverAdd.Substring(ReceiverAdd.IndexOf("市") + 1, ReceiverAdd.IndexOf("区") - ReceiverAdd.IndexOf("市"));
                // Normalizes the candidate: trims it, removes ASCII and full-width spaces, and
                // turns tabs into spaces.
                d = d.Trim().Replace(" ", "").Replace("\t", " ").Replace("　", "");
                dis = ToolServer.BaseData.GetDistrictListByName(1, d);
                if (dis != null && dis.Count > 0)
                {
                    // A unique name is accepted at once. With several, the parent name found in
                    // the address decides, and if none matches, the next pattern is tried.
                    if (dis.Count == 1)
                    {
                        return dis[0].Id;
                    }
                    foreach (Sys_sysDistrict di in dis)
                    {
                        if (ReceiverAdd.IndexOf(di.Parent) >= 0)
                        {
                            return di.Id;
                        }
                    }
                }
            }

            // The same cut with 县 as the end marker.
            if (ReceiverAdd.IndexOf("市") >= 0 && ReceiverAdd.IndexOf("县") >= 0 && ReceiverAdd.IndexOf("县") > ReceiverAdd.IndexOf("市"))
            {

                d = ReceiverAdd.Substring(ReceiverAdd.IndexOf("市") + 1, ReceiverAdd.IndexOf("县") - ReceiverAdd.IndexOf("市"));
                d = d.Trim().Replace(" ", "").Replace("\t", " ").Replace("　", "");
                dis = ToolServer.BaseData.GetDistrictListByName(1, d);
                if (dis != null && dis.Count > 0)
                {
                    if (dis.Count == 1)
                    {
                        return dis[0].Id;
                    }
                    foreach (Sys_sysDistrict di in dis)
                    {
                        if (ReceiverAdd.IndexOf(di.Parent) >= 0)
                        {
                            return di.Id;
                        }
                    }
                }
            }
            // The same cut, starting after 州 and ending at 县.
            if (ReceiverAdd.IndexOf("州") >= 0 && ReceiverAdd.IndexOf("县") >= 0 && ReceiverAdd.IndexOf("县") > ReceiverAdd.IndexOf("州"))
            {

                d = ReceiverAdd.Substring(ReceiverAdd.IndexOf("州") + 1, ReceiverAdd.IndexOf("县") - ReceiverAdd.IndexOf("州"));
                d = d.Trim().Replace(" ", "").Replace("\t", " ").Replace("　", "");
                dis = ToolServer.BaseData.GetDistrictListByName(1, d);
                if (dis != null && dis.Count > 0)
                {
                    if (dis.Count == 1)
                    {
                        return dis[0].Id;
                    }
                    foreach (Sys_sysDistrict di in dis)
                    {
                        if (ReceiverAdd.IndexOf(di.Parent) >= 0)
                        {
                            return di.Id;
                        }
                    }
                }
            }
            // The same cut from 州 to 区.
            if (ReceiverAdd.IndexOf("州") >= 0 && ReceiverAdd.IndexOf("区") >= 0 && ReceiverAdd.IndexOf("区") > ReceiverAdd.IndexOf("州"))
            {

                d = ReceiverAdd.Substring(ReceiverAdd.IndexOf("州") + 1, ReceiverAdd.IndexOf("区") - ReceiverAdd.IndexOf("州"));
                d = d.Trim().Replace(" ", "").Replace("\t", " ").Replace("　", "");
                dis = ToolServer.BaseData.GetDistrictListByName(1, d);
                if (dis != null && dis.Count > 0)
                {
                    if (dis.Count == 1)
                    {
                        return dis[0].Id;
                    }
                    foreach (Sys_sysDistrict di in dis)
                    {
                        if (ReceiverAdd.IndexOf(di.Parent) >= 0)
                        {
                            return di.Id;
                        }
                    }
                }
            }
            // If no marker pair matched, d is still empty, and the candidate becomes everything
            // from the first 市, or else the first 州, to the end. When a pair matched but its
            // lookup failed, d keeps that segment and is looked up again below.
            if (string.IsNullOrEmpty(d))
            {
                if (ReceiverAdd.IndexOf("市") >= 0)
                {
                    d = ReceiverAdd.Substring(ReceiverAdd.IndexOf("市"));
                }
                else if (ReceiverAdd.IndexOf("州") >= 0)
                {
                    d = ReceiverAdd.Substring(ReceiverAdd.IndexOf("州"));
                }
            }
            if (string.IsNullOrEmpty(ReceiverAdd))
            {
                if (ReceiverAdd.Substring(ReceiverAdd.Length - 1) == "区" || ReceiverAdd.Substring(ReceiverAdd.Length - 1) == "县")
                {
                    if (ReceiverAdd.Length > 3)
                    {
                        d = ReceiverAdd.Substring(ReceiverAdd.Length - 3);
                    }
                }
            }
            // No usable markers were found, so the result is 0.
            if (string.IsNullOrEmpty(d))
            {
                return 0;
            }
            d = d.Trim().Replace(" ", "").Replace("\t", " ").Replace("　", "");

            // Main lookup: a non-empty result goes to the final else branch, and an empty one goes
            // to the fallbacks.
            dis = ToolServer.BaseData.GetDistrictListByName(1, d);

            if (dis == null || dis.Count == 0)
            {
                // Fallback for addresses containing 市 at least twice: takes the second piece plus
                // 市. "A市B市C区" splits into A, B and C区, so it tries "B市".
                string[] r1 = ReceiverAdd.Split('市');
                if (r1.Length > 2)
                {
                    d = (r1[1] + "市").Trim().Replace(" ", "").Replace("\t", " ").Replace("　", "");
                    dis = ToolServer.BaseData.GetDistrictListByName(1, d);
                    if (dis != null && dis.Count > 0)
                    {
                        if (dis.Count == 1)
                        {
                            return dis[0].Id;
                        }
                        foreach (Sys_sysDistrict di in dis)
                        {
                            if (ReceiverAdd.IndexOf(di.Parent) >= 0)
                            {
                                return di.Id;
                            }
                        }
                    }
                }
                // The same idea for two or more 区: takes the second piece, drops the text up to
                // its 市 or 州, and adds 区 back. If the piece has neither marker, d keeps its
                // previous value.
                string[] rr1 = ReceiverAdd.Split('区');
                if (rr1.Length > 2)
                {
                    string rr2 = rr1[1];
                    if (rr2.IndexOf("市") >= 0)
                    {
                        d = rr2.Substring(rr2.IndexOf("市") + 1) + "区";
                    }
                    else if (rr2.IndexOf("州") >= 0)
                    {
                        d = rr2.Substring(rr2.IndexOf("州") + 1) + "区";
                    }
                    d = d.Trim().Replace(" ", "").Replace("\t", " ").Replace("　", "");
                    dis = ToolServer.BaseData.GetDistrictListByName(1, d);
                    if (dis != null && dis.Count > 0)
                    {
                        if (dis.Count == 1)
                        {
                            return dis[0].Id;
                        }
                        foreach (Sys_sysDistrict di in dis)
                        {
                            if (ReceiverAdd.IndexOf(di.Parent) >= 0)
                            {
                                return di.Id;
                            }
                        }
                    }
                }
                // With a 省 or 自治区 marker past the first character, takes the text after 省, or
                // after 区, up to and including the next 市.
                if (ReceiverAdd.IndexOf("省") > 0 || ReceiverAdd.IndexOf("自治区") > 0)
                {
                    if (ReceiverAdd.IndexOf("市") > 0 && ReceiverAdd.IndexOf("省") > 0 && ReceiverAdd.IndexOf("市") > ReceiverAdd.IndexOf("省"))
                    {
                        d = ReceiverAdd.Substring(ReceiverAdd.IndexOf("省") + 1, ReceiverAdd.IndexOf("市") - ReceiverAdd.IndexOf("省"));
                    }
                    else if (ReceiverAdd.IndexOf("市") > 0 && ReceiverAdd.IndexOf("区") > 0 && ReceiverAdd.IndexOf("市") > ReceiverAdd.IndexOf("区"))
                    {
                        d = ReceiverAdd.Substring(ReceiverAdd.IndexOf("区") + 1, ReceiverAdd.IndexOf("市") - ReceiverAdd.IndexOf("区"));
                    }
                    d = d.Trim().Replace(" ", "").Replace("\t", " ").Replace("　", "");
                    dis = ToolServer.BaseData.GetDistrictListByName(1, d);
                }
                else
                {
                    // Otherwise treats the first two characters as a short name, looks it up, and
                    // swaps that prefix for the stored District name. It then applies the same 省
                    // or 区 up to 市 cut.
                    Sys_sysDistrict se = ToolServer.BaseData.GetDistrictByName(1, ReceiverAdd.Substring(0, 2));
                    if (se != null)
                    {
                        // These two names are three characters long, so the whole name is replaced
                        // rather than only the first two characters.
                        if (ReceiverAdd.IndexOf("黑龙江") == 0)
                        {
                            ReceiverAdd = ReceiverAdd.Replace("黑龙江", se.District);
                        }
                        else if (ReceiverAdd.IndexOf("内蒙古") == 0)
                        {
                            ReceiverAdd = ReceiverAdd.Replace("内蒙古", se.District);
                        }
                        else
                        {
                            ReceiverAdd = se.District + ReceiverAdd.Substring(2, ReceiverAdd.Length - 2);
                        }
                        if (ReceiverAdd.IndexOf("市") > 0 && ReceiverAdd.IndexOf("省") > 0 && ReceiverAdd.IndexOf("市") > ReceiverAdd.IndexOf("省"))
                        {
                            d = ReceiverAdd.Substring(ReceiverAdd.IndexOf("省") + 1, ReceiverAdd.IndexOf("市") - ReceiverAdd.IndexOf("省"));
                        }
                        else if (ReceiverAdd.IndexOf("市") > 0 && ReceiverAdd.IndexOf("区") > 0 && ReceiverAdd.IndexOf("市") > ReceiverAdd.IndexOf("区"))
                        {
                            d = ReceiverAdd.Substring(ReceiverAdd.IndexOf("区") + 1, ReceiverAdd.IndexOf("市") - ReceiverAdd.IndexOf("区"));
                        }
                        d = d.Trim().Replace(" ", "").Replace("\t", " ").Replace("　", "");
                        dis = ToolServer.BaseData.GetDistrictListByName(1, d);
                    }
                }
                if (dis != null && dis.Count > 0)
                {
                    IList<Sys_sysDistrict> dis1 = ToolServer.BaseData.GetDistrictByParentId(1, dis[0].Id);
                    if (dis != null && dis.Count > 0)
                    {
                        return dis[0].Id;
                    }
                    foreach (Sys_sysDistrict di in dis1)
                    {
                        if (ReceiverAdd.IndexOf(di.District.Substring(0, di.District.Length - 1)) >= 0)
                        {
                            return di.Id;
                        }
                    }
                }
                // The last attempts use LastIndexOf for the end marker, so the cut runs from the
                // first 市 or 州 to the last 区 or 县.
                if (ReceiverAdd.IndexOf("市") >= 0 && ReceiverAdd.LastIndexOf("区") >= 0 && ReceiverAdd.LastIndexOf("区") > ReceiverAdd.IndexOf("市"))
                {

                    d = ReceiverAdd.Substring(ReceiverAdd.IndexOf("市") + 1, ReceiverAdd.LastIndexOf("区") - ReceiverAdd.IndexOf("市"));
                    d = d.Trim().Replace(" ", "").Replace("\t", " ").Replace("　", "");
                    dis = ToolServer.BaseData.GetDistrictListByName(1, d);
                    if (dis != null && dis.Count > 0)
                    {
                        if (dis.Count == 1)
                        {
                            return dis[0].Id;
                        }
                        foreach (Sys_sysDistrict di in dis)
                        {
                            if (ReceiverAdd.IndexOf(di.Parent) >= 0)
                            {
                                return di.Id;
                            }
                        }
                    }
                }
                if (ReceiverAdd.IndexOf("市") >= 0 && ReceiverAdd.LastIndexOf("县") >= 0 && ReceiverAdd.LastIndexOf("县") > ReceiverAdd.IndexOf("市"))
                {

                    d = ReceiverAdd.Substring(ReceiverAdd.IndexOf("市") + 1, ReceiverAdd.LastIndexOf("县") - ReceiverAdd.IndexOf("市"));
                    d = d.Trim().Replace(" ", "").Replace("\t", " ").Replace("　", "");
                    dis = ToolServer.BaseData.GetDistrictListByName(1, d);
                    if (dis != null && dis.Count > 0)
                    {
                        if (dis.Count == 1)
                        {
                            return dis[0].Id;
                        }
                        foreach (Sys_sysDistrict di in dis)
                        {
                            if (ReceiverAdd.IndexOf(di.Parent) >= 0)
                            {
                                return di.Id;
                            }
                        }
                    }
                }
                if (ReceiverAdd.IndexOf("州") >= 0 && ReceiverAdd.LastIndexOf("县") >= 0 && ReceiverAdd.LastIndexOf("县") > ReceiverAdd.IndexOf("州"))
                {

                    d = ReceiverAdd.Substring(ReceiverAdd.IndexOf("州") + 1, ReceiverAdd.LastIndexOf("县") - ReceiverAdd.IndexOf("州"));
                    d = d.Trim().Replace(" ", "").Replace("\t", " ").Replace("　", "");
                    dis = ToolServer.BaseData.GetDistrictListByName(1, d);
                    if (dis != null && dis.Count > 0)
                    {
                        if (dis.Count == 1)
                        {
                            return dis[0].Id;
                        }
                        foreach (Sys_sysDistrict di in dis)
                        {
                            if (ReceiverAdd.IndexOf(di.Parent) >= 0)
                            {
                                return di.Id;
                            }
                        }
                    }
                }
                if (ReceiverAdd.IndexOf("州") >= 0 && ReceiverAdd.LastIndexOf("区") >= 0 && ReceiverAdd.LastIndexOf("区") > ReceiverAdd.IndexOf("州"))
                {

                    d = ReceiverAdd.Substring(ReceiverAdd.IndexOf("州") + 1, ReceiverAdd.LastIndexOf("区") - ReceiverAdd.IndexOf("州"));
                    d = d.Trim().Replace(" ", "").Replace("\t", " ").Replace("　", "");
                    dis = ToolServer.BaseData.GetDistrictListByName(1, d);
                    if (dis != null && dis.Count > 0)
                    {
                        if (dis.Count == 1)
                        {
                            return dis[0].Id;
                        }
                        foreach (Sys_sysDistrict di in dis)
                        {
                            if (ReceiverAdd.IndexOf(di.Parent) >= 0)
                            {
                                return di.Id;
                            }
                        }
                    }
                }
                // Every fallback failed.
                return 0;
            }
            else
            {
                // Main lookup hit: a unique name wins, otherwise the first whose Parent appears in
                // the address, else 0 below.
                if (dis != null && dis.Count > 0)
                {
                    if (dis.Count == 1)
                    {
                        return dis[0].Id;
                    }
                    foreach (Sys_sysDistrict di in dis)
                    {
                        if (ReceiverAdd.IndexOf(di.Parent) >= 0)
                        {
                            return di.Id;
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// 打印的业务处理类
        /// </summary>
        public IPrintPresenter PrintPresenter
        {
            get
            {
                // Resolved on first use, as DataOperatePresenter is.
                if (this._printPresenter == null)
                {
                    this._printPresenter = ObjectGetter.GetPresenter<IPrintPresenter>();
                }
                return _printPresenter;
            }
            set { _printPresenter = value; }
        }
        #endregion

        /// <summary>
        /// 立即打印
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Stops the import loop. This button is enabled only once import has reached the
            // total.
            _flag = false;
            string result = string.Empty;
            // Sums orders and shows any message before printing starts.
            DataOperatePresenter.SumOrder(ref result);
            if (!string.IsNullOrEmpty(result))
            {
                XtraMessageBox.Show(result);
            }
            // Set before Close so ImportProgressView_FormClosed does not reset the AddState marks
            // needed just below.
            _sumFlag = true;
            this._dr = DialogResult.OK;
            this.Close();
            // Reloads orders through GetDyorderList(0) and keeps those still carrying the AddState
            // mark. Their ids are collected and passed to StartSetAndPrintOrder.
            IList<Dy_order> newDyOrderList = (DataOperatePresenter.GetDyorderList(0) as List<Dy_order>).FindAll(delegate(Dy_order newDyOrder)
            {
                return newDyOrder.AddState;
            });
            IList<int> idList = new List<int>();
            foreach (Dy_order dyOrder in newDyOrderList)
            {
                idList.Add(dyOrder.Id);
            }
            PrintPresenter.StartSetAndPrintOrder(idList);
        }
        #endregion
    }
}
