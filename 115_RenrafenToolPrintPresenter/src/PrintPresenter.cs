/*
 * Backs the print view: it opens the view with order ids and serves templates, receivers, orders
 * and template data items through a data operation presenter that is fetched on first use. It also
 * saves edited orders and looks up single orders. GetDyOrderList also finds orders that share the
 * same receiver name, phone, area and address, so that these groups can be reported next to the
 * full list.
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
using System.Windows.Forms;
using Renrafen.Tool.Print.IService;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.Print.Presenter
{
    public class PrintPresenter : IPrintPresenter, IPresenterBase
    {
        private IPrintView _printView;
        private IDataOperatePresenter _dataOperatePresenter;
        public PrintPresenter(IPrintView printView)
        {
            this._printView = printView;
            // Back-reference so the view can call this presenter.
            this._printView.PrintPresenter = this;
        }
        /// <summary>
        /// Lazily fetched data presenter, reused after the first read; the setter lets a caller
        /// supply one instead.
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
        /// <summary>
        /// 开始设置打印内容
        /// </summary>
        /// <param name="orderIdList"></param>
        /// <returns></returns>
        public IList<int> StartSetAndPrintOrder(IList<int> orderIdList)
        {            
            // Returns whatever id list the view's ShowView produces.
            return this._printView.ShowView(orderIdList);
        }
        public IList<Renrafen.Tool.Print.DbEntity.Dy_Template> GetDyTempList()
        {
            return this.DataOperatePresenter.GetTemplateList();
        }
        public IList<Renrafen.Tool.Print.DbEntity.Dy_receiver> GetDyReceiverList()
        {
            return this.DataOperatePresenter.GetDyReceiverList();
        }
        public IList<Renrafen.Tool.Print.DbEntity.Dy_order> GetDyOrderList(IList<int> orderIdList, ref IList<Renrafen.Tool.Print.DbEntity.Dy_order> sameDyOrderList, ref IList<string> sameDyOrderIdList)
        {
            // Both ref outputs are replaced with fresh lists on every call, so earlier contents
            // are discarded.
            sameDyOrderList = new List<Renrafen.Tool.Print.DbEntity.Dy_order>();
            sameDyOrderIdList = new List<string>();

            IList<Renrafen.Tool.Print.DbEntity.Dy_order> dyOrderList = new List<Renrafen.Tool.Print.DbEntity.Dy_order>();
            try
            {
                dyOrderList = this.DataOperatePresenter.GetDyOrderInfoList(orderIdList);
                string tempId = string.Empty;
                // Comma-terminated ids already placed in a group, such as "3,8,".
                string alreadySameDy = string.Empty;
                IList<Renrafen.Tool.Print.DbEntity.Dy_order> tempDyOrderList = new List<Renrafen.Tool.Print.DbEntity.Dy_order>();
                foreach (Renrafen.Tool.Print.DbEntity.Dy_order dyOrder in dyOrderList)
                {
                    
                    // The leading comma makes the check match whole ids only, so id 1 does not
                    // match inside "11,".
                    if (("," + alreadySameDy).Contains("," + dyOrder.Id.ToString() + ","))
                        continue;
                    tempId = string.Empty;
                    tempDyOrderList = (dyOrderList as List<Renrafen.Tool.Print.DbEntity.Dy_order>).FindAll(delegate(Renrafen.Tool.Print.DbEntity.Dy_order newDyOrder)
                    {
                        // The match includes the current order itself, so a group of duplicates
                        // needs a count above one.
                        return newDyOrder.Receivername == dyOrder.Receivername && newDyOrder.Receivertel == dyOrder.Receivertel && newDyOrder.Receiverarea == dyOrder.Receiverarea && newDyOrder.Receiveraddress == dyOrder.Receiveraddress;
                        
                    });
                    if (tempDyOrderList.Count > 1)
                    {
                        // Example: ids 3, 5 and 8, where 3 and 8 share a receiver. Visiting 3
                        // gives tempId "3,8,", adds both orders to sameDyOrderList and "3,8" to
                        // sameDyOrderIdList; 8 is then skipped.
                        foreach (Renrafen.Tool.Print.DbEntity.Dy_order newDyOrder in tempDyOrderList)
                        {
                            tempId += newDyOrder.Id.ToString() + ',';
                            sameDyOrderList.Add(newDyOrder);
                        }
                        alreadySameDy += tempId;
                        // Removes the trailing comma so each entry reads like "3,8".
                        sameDyOrderIdList.Add(tempId.Remove(tempId.LastIndexOf(','), 1));
                    }

                }
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown; the fetched list is still returned, and
                // the group lists may be partly filled.
                Log.WriteLog("打印处理订单明细出错！" + ex);
            }
            return dyOrderList;
        }
        public void BatchRefreshOrderInfo(IList<Renrafen.Tool.Print.DbEntity.Dy_order> dyOrderList)
        {
            // Null or empty input makes no call to the data layer.
            if (dyOrderList == null || dyOrderList.Count <= 0)
                return;
            this.DataOperatePresenter.BatchSaveChange(dyOrderList);
        }
        public IList<Dy_dataItem> GetDataItemListByTempIdList(int tempId)
        {
            // A non-positive template id returns null without querying.
            if (tempId <= 0)
                return null;
            return this.DataOperatePresenter.GetDataItemListByTemplateId(tempId);
        }
        public Renrafen.Tool.Print.DbEntity.Dy_Template GetDyTemplateByTempId(int tempId)
        {
            if (tempId <= 0)
                return null;
            return this.DataOperatePresenter.GetTemplate(tempId);
        }
        public void UpdateDyOrderAddState()
        {
            // Passes false to the data presenter's add-state update for orders.
            this.DataOperatePresenter.UpdateImpAddStateDyOrder(false);
        }
        public Dy_order GetOrder(int orderId)
        {
            Dy_order order = new Dy_order();
            // A non-positive id yields a new empty order instead of null; otherwise the data
            // presenter's result is returned.
            if (orderId <= 0)
                return order;
            return this.DataOperatePresenter.GetDyorder(orderId);
        }
    }
}
