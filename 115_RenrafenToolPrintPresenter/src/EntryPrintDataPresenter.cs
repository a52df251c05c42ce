/*
 * Reads order rows pasted on the clipboard, saves them, and returns the ids of the saved rows for
 * printing. The constructor links the view back to this presenter. GetCopyContent turns each
 * clipboard line into a Dy_order. DirectlyPrintOrder sends the list through BatchInsertDYData and
 * then collects Id from the orders whose AddState is true after that call. Storage goes through a
 * data operation presenter that is fetched on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.Print.IView;
using Renrafen.Tool.Print.IPresenter;
using Renrafen.Tool.Print.Common;
using Renrafen.CommonUtil;
using Renrafen.Tool.Print.DbEntity;
using System.Data;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace Renrafen.Tool.Print.Presenter
{
    public class EntryPrintDataPresenter : IEntryPrintDataPresenter, IPresenterBase
    {
        /// <summary>
        /// View this presenter drives; it is set once in the constructor.
        /// </summary>
        private IEntryPrintDataView _entryPrintDataView;
        /// <summary>
        /// Cached data operation presenter; it stays null until DataOperatePresenter is first read
        /// or assigned.
        /// </summary>
        private IDataOperatePresenter _dataOperatePresenter;

        public EntryPrintDataPresenter(IEntryPrintDataView entryPrintDataView)
        {
            this._entryPrintDataView = entryPrintDataView;
            // Gives the view a back-reference so its events can call this presenter.
            this._entryPrintDataView.EntryPrintDataPresenter = this;
        }
        /// <summary>
        /// Lazily fetches the data presenter from ObjectGetter on first read and reuses it
        /// afterwards; the setter lets a caller supply one instead.
        /// </summary>
        public IDataOperatePresenter DataOperatePresenter
        {
            get
            {
                if (this._dataOperatePresenter == null)
                {
                    this._dataOperatePresenter = ObjectGetter.GetPresenter<IDataOperatePresenter>();
                }
                return this._dataOperatePresenter;
            }
            set
            {
                this._dataOperatePresenter = value;
            }
        }
        public void StartEntryPrint()
        {
            this._entryPrintDataView.ShowView();
        }
        /// <summary>
        /// 获取剪切板中的数据
        /// </summary>
        /// <returns></returns>
        public List<Dy_order> GetCopyContent()
        {
            List<Dy_order> dyOrderList = new List<Dy_order>();
            Dy_order dyOrder = null;
            string contents = string.Empty;
            // WinForms clipboard access needs the calling thread to be in single-threaded
            // apartment mode.
            IDataObject iData = Clipboard.GetDataObject();
            if (iData.GetDataPresent(DataFormats.Text))
            {
                //字符类型数据
                contents = (string)iData.GetData(DataFormats.Text);
                // Each non-empty line becomes one order; blank lines between rows are dropped, so
                // "A\r\n\r\nB" yields two orders.
                string[] splitResult = contents.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                if (splitResult.Length > 0)
                {
                    string[] splitTemp = null;
                    foreach (string content in splitResult)
                    {
                        dyOrder = new Dy_order();
                        // Fields may be separated by ASCII comma, full-width comma or tab, so
                        // "Li，138 0000\tRoad 1,note" parses as name "Li", phone "1380000", address
                        // "Road 1", Userdefine "note". Empty fields keep their positions, and any
                        // fields after the fourth are ignored.
                        splitTemp = content.Split(new char[] { ',', '，', '\t' });
                        // Split always returns at least one element, so a line with no separator
                        // sets only Receivername.
                        if (splitTemp.Length > 0)
                        {
                            for (int i = 0; i < splitTemp.Length; i++)
                            {
                                if (i == 0)
                                {
                                    //收件人
                                    dyOrder.Receivername = splitTemp[0];
                                }
                                else if (i == 1)
                                {
                                    //收件人手机
                                    //正则匹配出收件人电话

                                    Regex r = new Regex(@"(?is)\d+");
                                    // All runs of digits are joined, so "138-0000" yields
                                    // "1380000". With no digits the phone stays unset.
                                    MatchCollection ms = r.Matches(splitTemp[1]);
                                    if (ms.Count > 0)
                                    {
                                        dyOrder.Receivertel = string.Join(string.Empty, ms.Cast<Match>().Select(x => x.Value).ToArray());
                                    }
                                }
                                else if (i == 2)
                                {
                                    //收件人地址
                                    dyOrder.Receiveraddress = splitTemp[2];
                                }
                                else if (i == 3)
                                {
                                    dyOrder.Userdefine = splitTemp[3];
                                }
                            }
                        }
                        // An order is added for every line, even when phone or address fields are
                        // missing.
                        dyOrderList.Add(dyOrder);
                    }
                }
            }
            return dyOrderList;
        }
        /// <summary>
        /// 入库
        /// </summary>
        /// <param name="dyOrderList"></param>
        public void BatchInsertDYData(IList<Dy_order> dyOrderList)
        {
            // An empty list makes no call to the data layer.
            if (dyOrderList.Count <= 0)
                return;
            this.DataOperatePresenter.InsertDyorderList(dyOrderList);
        }
        /// <summary>
        /// 直接打印
        /// </summary>
        /// <param name="dyOrderList"></param>
        /// <returns></returns>
        public IList<int> DirectlyPrintOrder(IList<Dy_order> dyOrderList)
        {
            IList<int> printOrderList = new List<int>();
            try
            {
                // With no orders there is nothing to save, so the empty id list is returned.
                if (dyOrderList == null || dyOrderList.Count <= 0)
                    return printOrderList;
                BatchInsertDYData(dyOrderList);//先入库
                // The cast assumes the caller passed a List<Dy_order>. Only orders whose AddState
                // is true after the insert call contribute ids.
                List<Dy_order> tempDyOrderList = (dyOrderList as List<Dy_order>).FindAll(delegate(Dy_order dyOrder) { return dyOrder.AddState == true; });
                if (tempDyOrderList.Count <= 0)
                    return printOrderList;
                foreach (Dy_order dyOrder in tempDyOrderList)
                {
                    printOrderList.Add(dyOrder.Id);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the caller gets whatever ids were
                // collected before the failure.
                Log.WriteLog("录入时，打印快递单出错！" + ex.Message);
            }
            return printOrderList;
        }
    }
}
