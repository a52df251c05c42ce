/*
 * Modal editor for one order. ShowView stores the order, fills the fields and the template list
 * from it, then blocks in ShowDialog. Save checks the four required receiver fields, writes every
 * field back onto the stored order and stamps the time. It then hands the order to the presenter
 * for update and closes. Cancel closes without changing the order. EditPrintDataPresenter must be
 * set before ShowView, because filling the template list calls it.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.Print.DbEntity;
using Renrafen.Tool.Print.IPresenter;
using Renrafen.Tool.Print.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.Print.View
{
    /// <summary>
    /// 修改一条快递单的收件人、订单信息、模板和运单号
    /// </summary>
    public partial class EditPrintDataView : XtraForm, IEditPrintDataView, IViewBase
    {
        /// <summary>
        /// 正在编辑的运单
        /// </summary>
        private Dy_order _dyOrder = null;

        public EditPrintDataView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        #region IView成员
        /// <summary>
        /// Set by the caller before ShowView; both IntialView and Save call it.
        /// </summary>
        public IEditPrintDataPresenter EditPrintDataPresenter { get; set; }

        /// <summary>
        /// 显示运单的编辑界面
        /// </summary>
        public void ShowView(Dy_order dyOrder)
        {
            // Must be stored before IntialView, which reads every field from it.
            _dyOrder = dyOrder;
            IntialView();
            this.ShowDialog();
        }
        #endregion

        #region 私有方法
        private void IntialView()
        {
            txtReceiverName.Text = _dyOrder.Receivername;
            txtReceiverTel.Text = _dyOrder.Receivertel;
            txtReceiverArea.Text = _dyOrder.Receiverarea;
            txtReceiverAddress.Text = _dyOrder.Receiveraddress;
            txtReceiverPostCode.Text = _dyOrder.Receiverpostcode;
            txtOrderCode.Text = _dyOrder.Ordercode;
            txtProductName.Text = _dyOrder.Productname;
            // Shown as text and parsed back with DataConvert.ToInt on save.
            txtProductCount.Text = _dyOrder.Productcount.ToString();
            txtUserDefine.Text = _dyOrder.Userdefine;
            txtWaybillId.Text = _dyOrder.Waybillid;

            // Id为0表示运单还没有模板
            IList<Dy_Template> temList = EditPrintDataPresenter.GetAllDyTempInfo() ?? new List<Dy_Template>();
            // The placeholder goes at index 0 of the list the presenter returned, so the template
            // list starts with "请选择模板".
            temList.Insert(0, new Dy_Template() { Templatename = "请选择模板", Id = 0 });
            // DataSource and the member names are set before SelectedValue, so the order's
            // template Id is matched against each template's Id.
            cmbTemplate.DataSource = temList;
            cmbTemplate.DisplayMember = "Templatename";
            cmbTemplate.ValueMember = "Id";
            cmbTemplate.SelectedValue = _dyOrder.Expresstemplateid;
        }

        /// <summary>
        /// 收件人姓名、电话、地区和地址为必填项（打印前也检查这四项）
        /// </summary>
        private string VerifyViewValue()
        {
            // Builds a list of the missing field names, each followed by a space; an empty result
            // means all four are present. For example, a missing name and address give "收件人姓名
            // 收件人地址 ".
            string errorInfo = string.Empty;
            if (string.IsNullOrEmpty(txtReceiverName.Text.Trim()))
            {
                errorInfo += "收件人姓名 ";
            }
            if (string.IsNullOrEmpty(txtReceiverTel.Text.Trim()))
            {
                errorInfo += "收件人电话 ";
            }
            if (string.IsNullOrEmpty(txtReceiverArea.Text.Trim()))
            {
                errorInfo += "收件人所在地区 ";
            }
            if (string.IsNullOrEmpty(txtReceiverAddress.Text.Trim()))
            {
                errorInfo += "收件人地址 ";
            }
            return errorInfo;
        }
        #endregion

        #region 事件
        private void butSave_Click(object sender, EventArgs e)
        {
            string errorInfo = VerifyViewValue();
            if (!string.IsNullOrEmpty(errorInfo))
            {
                // One message names every missing field at once, and the order is left unchanged.
                XtraMessageBox.Show(errorInfo + "为必填项,不能为空！");
                return;
            }
            _dyOrder.Receivername = txtReceiverName.Text.Trim();
            _dyOrder.Receivertel = txtReceiverTel.Text.Trim();
            _dyOrder.Receiverarea = txtReceiverArea.Text.Trim();
            _dyOrder.Receiveraddress = txtReceiverAddress.Text.Trim();
            _dyOrder.Receiverpostcode = txtReceiverPostCode.Text.Trim();
            _dyOrder.Ordercode = txtOrderCode.Text.Trim();
            _dyOrder.Productname = txtProductName.Text.Trim();
            _dyOrder.Productcount = DataConvert.ToInt(txtProductCount.Text.Trim());
            _dyOrder.Userdefine = txtUserDefine.Text.Trim();
            _dyOrder.Waybillid = txtWaybillId.Text.Trim();
            // Choosing the placeholder stores 0, which marks the order as having no template.
            _dyOrder.Expresstemplateid = DataConvert.ToInt(cmbTemplate.SelectedValue);
            _dyOrder.Modifytime = DateTime.Now;
            // The presenter receives the same order object that ShowView stored, now holding the
            // edited values.
            EditPrintDataPresenter.UpdateEditDyOrderInfo(_dyOrder);
            this.Close();
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
