/*
 * Lets the user keep a list of sender records in a grid and then write the whole list back through
 * the data presenter. The constructor builds the grid columns, fills them from the presenter and
 * loads the province list. The province, city and area combo boxes cascade: each real selection
 * loads the next level's districts. Clicking a grid link copies a row into the editor fields and
 * sets `_isEdit`, and the Add button then updates that row instead of appending one; the hidden
 * `lblId` label carries the row's id between the two. Nothing is stored until Save, which deletes
 * all stored senders and inserts every grid row again.
 */
using Renrafen.Tool.Print.DbEntity;
using Renrafen.Tool.Print.IView;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.Tool.Print.IPresenter;
using Renrafen.Tool.Print.Common;
using System.Text.RegularExpressions;

namespace Renrafen.Tool.Print.View
{
    public partial class SenderMsgView : XtraForm
    {
        #region 属性
        /// <summary>
        /// System id passed to every district lookup, so the province, city and area lists are all
        /// read for system 1.
        /// </summary>
        private int _sysId = 1;
        /// <summary>
        /// Set by the grid's edit link and read and cleared by butAdd_Click; true means the next
        /// Add updates the row whose id is in lblId rather than appending a new row.
        /// </summary>
        private bool _isEdit = false;

        /// <summary>
        /// Backing field for the lazily created presenter below.
        /// </summary>
        private IDataOperatePresenter _dataOperatePresenter;

        public IDataOperatePresenter DataOperatePresenter
        {
            get
            {
                // The first access fetches the presenter from ObjectGetter; later accesses reuse
                // the cached instance.
                if (_dataOperatePresenter == null)
                {
                    _dataOperatePresenter = ObjectGetter.GetPresenter<IDataOperatePresenter>();
                }
                return _dataOperatePresenter;
            }
        }

        #endregion

        #region 方法
        public SenderMsgView()
        {
            // InitializeComponent must run first because every later step uses controls created
            // there.
            InitializeComponent();
            this.Icon = ToolBox.Tool.ToolServer.ToolBoxIcon;
            // Columns are added before LoadData because BindDgvSender writes cells by column name,
            // and those names exist only after InitColumns.
            InitColumns();
            LoadData();
            // Parent id 0 loads the top level of districts into the province box.
            BindProvince(_sysId, 0);
        }

        public void InitColumns()
        {
            // The column names added below are the keys every other method uses to read and write
            // cells, so renaming one means changing all of them.
            this.dgvSender.Rows.Clear();
            this.dgvSender.AllowUserToAddRows = false;//禁止用户添加行
            this.dgvSender.ReadOnly = true;//禁止更改
            this.dgvSender.ColumnHeadersVisible = true;//列名可见
            this.dgvSender.RowHeadersVisible = false;//行标题不可见
            this.dgvSender.MultiSelect = false;//禁止多选
            this.dgvSender.SelectionMode = DataGridViewSelectionMode.FullRowSelect;//整行选择
            // Hidden row key. It holds the stored Id for rows loaded from the presenter and max+1
            // for rows added on this form; edit, delete and the default toggle all find rows by
            // this value.
            dgvSender.Columns.Add(new DataGridViewLinkColumn()
            {
                Name = "id",
                HeaderText = "id",
                Width = 50,
                ValueType = typeof(string),
                Visible = false
            });
            // Its cell text is "是" or "否" and marks the default sender; the rest of the form
            // compares against that exact text.
            dgvSender.Columns.Add(new DataGridViewButtonColumn()
            {
                Name = "defalut",
                HeaderText = "默认发货人",
                Width = 75,
                ValueType = typeof(bool),
                Visible = true
            });
            dgvSender.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "senderName",
                HeaderText = "发货人姓名",
                Width = 150,
                ValueType = typeof(string),
                Visible = true
            });
            // Holds province + city + area + street joined together; the edit and save paths split
            // the street part back out using the hidden province, city and area columns.
            dgvSender.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "senderAddress",
                HeaderText = "发货人地址",
                Width = 200,
                ValueType = typeof(string),
                Visible = true
            });
            dgvSender.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "remark",
                HeaderText = "备注",
                Width = 200,
                ValueType = typeof(string),
                Visible = true
            });
            // The hidden columns keep every field on the row, so a row can be reloaded into the
            // editor or saved without another query.
            dgvSender.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "senderTel",
                HeaderText = "联系电话",
                Width = 50,
                ValueType = typeof(string),
                Visible = false
            });
            dgvSender.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "senderPostcode",
                HeaderText = "邮政编码",
                Width = 50,
                ValueType = typeof(string),
                Visible = false
            });
            dgvSender.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "sendertel2",
                HeaderText = "联系电话1",
                Width = 50,
                ValueType = typeof(string),
                Visible = false
            });
            dgvSender.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "province",
                HeaderText = "省",
                Width = 50,
                ValueType = typeof(string),
                Visible = false
            });
            dgvSender.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "city",
                HeaderText = "市",
                Width = 50,
                ValueType = typeof(string),
                Visible = false
            });
            dgvSender.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "area",
                HeaderText = "区",
                Width = 50,
                ValueType = typeof(string),
                Visible = false
            });
            // Edit and delete show the link text set when each row is added;
            // dgvSender_CellMouseDown chooses what to do by the clicked column's name.
            dgvSender.Columns.Add(new DataGridViewLinkColumn()
            {
                Name = "edit",
                HeaderText = "编辑",
                Width = 50,
                ValueType = typeof(string),
                Visible = true
            });
            dgvSender.Columns.Add(new DataGridViewLinkColumn()
            {
                Name = "delete",
                HeaderText = "删除",
                Width = 50,
                ValueType = typeof(string),
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            });
            // The mouse handler is attached in code here, not in the designer.
            dgvSender.CellMouseDown += new DataGridViewCellMouseEventHandler(dgvSender_CellMouseDown);
        }

        private void dgvSender_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Header clicks have index -1 and are ignored, so only real data cells act.
                if (e.ColumnIndex > -1 && e.RowIndex > -1 && e.ColumnIndex < dgvSender.Columns.Count && e.RowIndex < dgvSender.Rows.Count)
                {
                    // Edit loads the clicked row into the input fields, including its id into
                    // lblId, and arms _isEdit so the next Add click writes back into this row.
                    if (dgvSender.Columns[e.ColumnIndex].Name == "edit")
                    {
                        int dgvSenderId = DataConvert.ToInt(dgvSender.Rows[e.RowIndex].Cells["id"].Value);
                        Dy_receiver dySender = GetDataGridViewValueToIndex(e.RowIndex);
                        ShowMsg(dySender);
                        _isEdit = true;
                    }
                    else if (dgvSender.Columns[e.ColumnIndex].Name == "delete")
                    {
                        // Delete only removes the grid row; the stored data changes only when Save
                        // rewrites everything.
                        int dgvSenderId = DataConvert.ToInt(dgvSender.Rows[e.RowIndex].Cells["id"].Value);
                        string isDefault = DataConvert.ToString(dgvSender.Rows[e.RowIndex].Cells["defalut"].Value);
                        // The default row cannot be deleted, so the list cannot lose its default
                        // this way.
                        if (isDefault == "是")
                        {
                            XtraMessageBox.Show("不能删除默认值行!", "提示消息");
                            return;
                        }
                        // Finds the row with the clicked id, removes it and stops at once, because
                        // the collection being looped over has just changed.
                        foreach (DataGridViewRow dgvRow in dgvSender.Rows)
                        {
                            if (DataConvert.ToInt(dgvRow.Cells["id"].Value) == dgvSenderId)
                            {
                                dgvSender.Rows.Remove(dgvRow);
                                dgvRow.Dispose();
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Any other column toggles the default. The clicked row flips between 是
                        // and 否 and every other row is set to 否, so at most one row is default.
                        // Example: A=是, B=否; clicking B gives A=否, B=是; clicking B again leaves
                        // both 否.
                        int dgvSenderId = DataConvert.ToInt(dgvSender.Rows[e.RowIndex].Cells["id"].Value);
                        foreach (DataGridViewRow dgvRow in dgvSender.Rows)
                        {
                            if (DataConvert.ToInt(dgvRow.Cells["id"].Value) == dgvSenderId)
                            {
                                if (DataConvert.ToString(dgvRow.Cells["defalut"].Value) == "是")
                                {
                                    dgvRow.Cells["defalut"].Value = "否";
                                }
                                else
                                {
                                    dgvRow.Cells["defalut"].Value = "是";
                                }
                            }
                            else
                            {
                                dgvRow.Cells["defalut"].Value = "否";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butAdd_Click(object sender, EventArgs e)
        {
            // Reads the current input fields, with placeholders turned into empty strings.
            SenderMsg senderMsg = GetSenderMsg();
            if (senderMsg != null)
            {
                // Both checks run before branching. CheckSenderMsg returns true when input is
                // invalid and has already shown its message; CheckRepeat returns true when some
                // row matches every field.
                bool b = CheckSenderMsg(senderMsg);
                bool isDelete = CheckRepeat(senderMsg);
                if (!b)
                {
                    // A duplicate is reported only for input that passed validation.
                    if (isDelete)
                    {
                        XtraMessageBox.Show("收货人信息重复，请修改后在添加!", "提示消息");
                        return;
                    }
                    Dy_receiver senderMsgEntity = new Dy_receiver();
                    senderMsgEntity.Sendername = senderMsg.SenderName;
                    senderMsgEntity.Province = senderMsg.Province;
                    senderMsgEntity.City = senderMsg.City;
                    senderMsgEntity.Area = senderMsg.Area;
                    senderMsgEntity.Senderaddress = senderMsg.Address;
                    senderMsgEntity.Senderpostcode = senderMsg.PostCode;
                    senderMsgEntity.Sendertel = senderMsg.Tel1;
                    senderMsgEntity.Sendertel2 = senderMsg.Tel2;
                    senderMsgEntity.Userdefine = senderMsg.Remark;
                    // The first sender added to an empty grid becomes the default; any later one
                    // starts as not default.
                    if (dgvSender != null && dgvSender.Rows != null && dgvSender.Rows.Count > 0)
                    {
                        senderMsgEntity.Isdefalut = false;
                    }
                    else
                    {
                        senderMsgEntity.Isdefalut = true;
                    }
                    // Edit path: the target row is found by the id that ShowMsg put in lblId. Its
                    // default flag and links are left unchanged, and _isEdit is cleared so the
                    // next Add appends.
                    if (_isEdit)
                    {
                        foreach (DataGridViewRow dataGridRow in dgvSender.Rows)
                        {
                            if (DataConvert.ToInt(dataGridRow.Cells["id"].Value) == senderMsg.Id)
                            {
                                dataGridRow.Cells["senderName"].Value = senderMsg.SenderName;
                                dataGridRow.Cells["senderAddress"].Value = senderMsg.Province + senderMsg.City + senderMsg.Area + senderMsg.Address;
                                dataGridRow.Cells["province"].Value = senderMsg.Province;
                                dataGridRow.Cells["city"].Value = senderMsg.City;
                                dataGridRow.Cells["area"].Value = senderMsg.Area;
                                dataGridRow.Cells["senderPostcode"].Value = senderMsg.PostCode;
                                dataGridRow.Cells["senderTel"].Value = senderMsg.Tel1;
                                dataGridRow.Cells["sendertel2"].Value = senderMsg.Tel2;
                                dataGridRow.Cells["remark"].Value = senderMsg.Remark;
                                break;
                            }
                        }
                        _isEdit = false;
                    }
                    else
                    {
                        DataGridViewRow dgvSenderRow = null;
                        // New id is the largest id in the grid plus one, or 1 when the grid is
                        // empty. Example: ids 3 and 7 give 8. Save does not copy this id into the
                        // stored entity.
                        int newId = dgvSender.Rows.Cast<DataGridViewRow>().Select(r => DataConvert.ToInt(r.Cells["id"].Value)).DefaultIfEmpty(0).Max() + 1;
                        int rowIndex = dgvSender.Rows.Add();
                        dgvSenderRow = dgvSender.Rows[rowIndex];
                        dgvSenderRow.Cells["id"].Value = newId;
                        // A true flag is shown as 是 and false as 否, the same text the toggle and
                        // save logic compare against.
                        dgvSenderRow.Cells["defalut"].Value = senderMsgEntity.Isdefalut == true ? "是" : "否";
                        dgvSenderRow.Cells["senderName"].Value = senderMsgEntity.Sendername;
                        dgvSenderRow.Cells["senderAddress"].Value = senderMsgEntity.Province + senderMsgEntity.City + senderMsgEntity.Area + senderMsgEntity.Senderaddress;
                        dgvSenderRow.Cells["province"].Value = senderMsgEntity.Province;
                        dgvSenderRow.Cells["city"].Value = senderMsgEntity.City;
                        dgvSenderRow.Cells["area"].Value = senderMsgEntity.Area;
                        dgvSenderRow.Cells["remark"].Value = senderMsgEntity.Userdefine;
                        dgvSenderRow.Cells["senderTel"].Value = senderMsgEntity.Sendertel;
                        dgvSenderRow.Cells["sendertel2"].Value = senderMsgEntity.Sendertel2;
                        dgvSenderRow.Cells["senderPostcode"].Value = senderMsgEntity.Senderpostcode;
                        dgvSenderRow.Cells["edit"].Value = "编辑";
                        dgvSenderRow.Cells["delete"].Value = "删除";
                    }
                }
            }
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        private void LoadData()
        {
            // Fetches the stored senders through the presenter and rebuilds the grid from them.
            IList<Dy_receiver> dyReceiverList = DataOperatePresenter.GetDyReceiverList();
            BindDgvSender(dyReceiverList);
        }

        /// <summary>
        /// 更改界面
        /// </summary>
        /// <param name="dySender"></param>
        private void ShowMsg(Dy_receiver dySender)
        {
            // lblId keeps the edited row's id for butAdd_Click; the other fields mirror the row's
            // hidden columns.
            lblId.Text = dySender.Id.ToString();
            txtSenderName.Text = dySender.Sendername;
            cbProvince.Text = dySender.Province;
            cbCity.Text = dySender.City;
            cbArea.Text = dySender.Area;
            txtDetailAddress.Text = dySender.Senderaddress;
            txtPostCode.Text = dySender.Senderpostcode;
            txtTel1.Text = dySender.Sendertel;
            txtTel2.Text = dySender.Sendertel2;
            txtRemark.Text = dySender.Userdefine;
        }

        /// <summary>
        /// 绑定
        /// </summary>
        /// <param name="dyReceiverList"></param>
        private void BindDgvSender(IList<Dy_receiver> dyReceiverList)
        {
            // The grid is cleared first, so a reload replaces rows instead of appending them; a
            // null or empty list leaves the grid empty.
            dgvSender.Rows.Clear();
            if (dyReceiverList != null && dyReceiverList.Count > 0)
            {
                DataGridViewRow dgvSenderRow = null;
                int rowIndex;
                foreach (Dy_receiver dyReceiver in dyReceiverList)
                {
                    rowIndex = dgvSender.Rows.Add();
                    dgvSenderRow = dgvSender.Rows[rowIndex];
                    dgvSenderRow.Cells["id"].Value = dyReceiver.Id;
                    dgvSenderRow.Cells["defalut"].Value = dyReceiver.Isdefalut == true ? "是" : "否";
                    dgvSenderRow.Cells["senderName"].Value = dyReceiver.Sendername;
                    // Shown address is the three region names followed by the street text, with no
                    // separator.
                    dgvSenderRow.Cells["senderAddress"].Value = dyReceiver.Province + dyReceiver.City + dyReceiver.Area + dyReceiver.Senderaddress;
                    dgvSenderRow.Cells["province"].Value = dyReceiver.Province;
                    dgvSenderRow.Cells["city"].Value = dyReceiver.City;
                    dgvSenderRow.Cells["area"].Value = dyReceiver.Area;
                    dgvSenderRow.Cells["remark"].Value = dyReceiver.Userdefine;
                    dgvSenderRow.Cells["senderTel"].Value = dyReceiver.Sendertel;
                    dgvSenderRow.Cells["sendertel2"].Value = dyReceiver.Sendertel2;
                    dgvSenderRow.Cells["senderPostcode"].Value = dyReceiver.Senderpostcode;
                    dgvSenderRow.Cells["edit"].Value = "编辑";
                    dgvSenderRow.Cells["delete"].Value = "删除";
                }
            }
        }

        private SenderMsg GetSenderMsg()
        {
            // lblId starts as "0" in the designer and is changed only by ShowMsg.
            int id = DataConvert.ToInt(lblId.Text);
            string senderName = txtSenderName.Text;
            // "请选择" is the placeholder item that Bind inserts; it becomes an empty string so
            // CheckSenderMsg treats that level as not chosen.
            string province = cbProvince.Text == "请选择" ? string.Empty : cbProvince.Text;
            string city = cbCity.Text == "请选择" ? string.Empty : cbCity.Text;
            string area = cbArea.Text == "请选择" ? string.Empty : cbArea.Text;
            // The designer pre-fills "街道地址" as a hint; it counts as no address and is also cleared
            // from the text box itself.
            if (txtDetailAddress.Text.Trim().Equals("街道地址"))
            {
                txtDetailAddress.Text = string.Empty;
            }
            string address = txtDetailAddress.Text;
            string postCode = txtPostCode.Text;
            string tel1 = txtTel1.Text;
            string tel2 = txtTel2.Text;
            string remark = txtRemark.Text;
            return new SenderMsg { Id = id, SenderName = senderName, Province = province, City = city, Area = area, Address = address, PostCode = postCode, Tel1 = tel1, Tel2 = tel2, Remark = remark };
        }

        /// <summary>
        /// Rebuilds an entity from one grid row. The street is recovered by removing the joined
        /// province+city+area text from the shown address. Example: province "P", city "C", area
        /// "A" and shown "PCAX1" give street "X1".
        /// </summary>
        private Dy_receiver GetDataGridViewValueToIndex(int index)
        {
            Dy_receiver dySender = new Dy_receiver();
            dySender.Id = DataConvert.ToInt(dgvSender.Rows[index].Cells["id"].Value);
            dySender.Sendername = DataConvert.ToString(dgvSender.Rows[index].Cells["senderName"].Value);
            dySender.Province = DataConvert.ToString(dgvSender.Rows[index].Cells["province"].Value);
            dySender.City = DataConvert.ToString(dgvSender.Rows[index].Cells["city"].Value);
            dySender.Area = DataConvert.ToString(dgvSender.Rows[index].Cells["area"].Value);
            dySender.Senderaddress = DataConvert.ToString(dgvSender.Rows[index].Cells["senderAddress"].Value).Replace(dySender.Province + dySender.City + dySender.Area, string.Empty);//address
            dySender.Senderpostcode = DataConvert.ToString(dgvSender.Rows[index].Cells["senderPostcode"].Value);
            dySender.Sendertel = DataConvert.ToString(dgvSender.Rows[index].Cells["senderTel"].Value);
            dySender.Sendertel2 = DataConvert.ToString(dgvSender.Rows[index].Cells["sendertel2"].Value);
            dySender.Userdefine = DataConvert.ToString(dgvSender.Rows[index].Cells["remark"].Value);
            return dySender;
        }

        private IList<Sys_sysDistrict> GetSysDistrictList(int sysId, int parentId)
        {
            // Returns the child districts of parentId for the given system id from the shared base
            // data.
            return ToolServer.BaseData.GetDistrictByParentId(sysId, parentId);
        }

        private void Bind(int sysId, int parentId, ComboBox comboBox)
        {
            // The list is bound with a leading placeholder whose Id is 0. Because of that zero Id,
            // the SelectedValueChanged handlers load no child list while the placeholder is
            // selected.
            IList<Sys_sysDistrict> sysDistrictList = GetSysDistrictList(sysId, parentId);
            Sys_sysDistrict sysDistrict = new Sys_sysDistrict();
            sysDistrict.Id = 0;
            sysDistrict.District = "请选择";
            sysDistrictList.Insert(0, sysDistrict);
            if (sysDistrictList != null && sysDistrictList.Count > 0)
            {
                // The combo box shows District and returns Id as SelectedValue; the cascade
                // handlers read that Id as the next parent.
                comboBox.DataSource = sysDistrictList;
                comboBox.DisplayMember = "District";
                comboBox.ValueMember = "Id";
            }
        }

        private void BindProvince(int sysId, int parentId)
        {
            // Province, city and area binding differ only in the target combo box.
            Bind(sysId, parentId, cbProvince);
        }

        private void BindCity(int sysId, int parentId)
        {
            Bind(sysId, parentId, cbCity);
        }

        private void BindArea(int sysId, int parentId)
        {
            Bind(sysId, parentId, cbArea);
        }

        /// <summary>
        /// Returns true when any grid row equals the input on every field. Province, city and area
        /// are parsed back out of the joined address by CommonArea.GetArea through its ref
        /// arguments. The text it returns is removed from the address before the remainder is
        /// compared with the street field.
        /// </summary>
        private bool CheckRepeat(SenderMsg senderMsg)
        {
            bool b = false;
            if (dgvSender.Rows != null && dgvSender.Rows.Count > 0 && senderMsg != null)
            {
                string province = string.Empty;
                string city = string.Empty;
                string area = string.Empty;
                string noAddress = string.Empty;
                foreach (DataGridViewRow dataGridRow in dgvSender.Rows)
                {
                    // These are reset for each row because GetArea fills them through ref.
                    province = string.Empty;
                    city = string.Empty;
                    area = string.Empty;
                    noAddress = CommonArea.GetArea(DataConvert.ToString(dataGridRow.Cells["senderAddress"].Value), ref province, ref city, ref area);
                    if (DataConvert.ToString(dataGridRow.Cells["senderName"].Value) == senderMsg.SenderName && province == senderMsg.Province && city == senderMsg.City && area == senderMsg.Area && DataConvert.ToString(dataGridRow.Cells["senderAddress"].Value).Replace(noAddress, string.Empty) == senderMsg.Address && DataConvert.ToString(dataGridRow.Cells["senderPostcode"].Value) == senderMsg.PostCode && DataConvert.ToString(dataGridRow.Cells["senderTel"].Value) == senderMsg.Tel1 && DataConvert.ToString(dataGridRow.Cells["sendertel2"].Value) == senderMsg.Tel2 && DataConvert.ToString(dataGridRow.Cells["remark"].Value) == senderMsg.Remark)
                    {
                        b = true;
                        break;
                    }
                }
            }
            return b;
        }

        /// <summary>
        /// Returns true on the first failed check, after showing its message. The order is name,
        /// region, street, postcode and phone, where either phone is enough. Format checks in
        /// CheckRight run only after all presence checks pass.
        /// </summary>
        private bool CheckSenderMsg(SenderMsg senderMsg)
        {
            bool b = false;
            if (string.IsNullOrEmpty(senderMsg.SenderName))
            {
                b = true;
                XtraMessageBox.Show("发货人姓名不能为空！", "提示消息");
            }
            else if (string.IsNullOrEmpty(senderMsg.Province) || string.IsNullOrEmpty(senderMsg.City) || string.IsNullOrEmpty(senderMsg.Area))
            {
                b = true;
                XtraMessageBox.Show("请选择省市区信息！", "提示消息");
            }
            else if (string.IsNullOrEmpty(senderMsg.Address))
            {
                b = true;
                XtraMessageBox.Show("街道地址不能为空！", "提示消息");
            }
            else if (string.IsNullOrEmpty(senderMsg.PostCode))
            {
                b = true;
                XtraMessageBox.Show("邮编不能为空！", "提示消息");
            }
            else if (string.IsNullOrEmpty(senderMsg.Tel1) && string.IsNullOrEmpty(senderMsg.Tel2))
            {
                b = true;
                XtraMessageBox.Show("联系方式不能为空！", "提示消息");
            }
            else
            {
                // CheckRight appends to this string, so it must start empty.
                string Err_Message = string.Empty;
                if (!CheckRight(ref Err_Message))
                {
                    b = true;
                    XtraMessageBox.Show(Err_Message);
                }
            }
            return b;
        }

        #endregion 

        #region 事件

        /// <summary>
        /// 检查信息是否合格
        /// </summary>
        /// <returns></returns>
        private bool CheckRight(ref string errMessage)
        {
            // Postcode must be exactly six digits after trimming. Example: "123456" passes;
            // "12345" and "12 345" fail.
            string regEx = @"^\d{6}$";
            Regex re = new Regex(regEx);
            if (!re.IsMatch(txtPostCode.Text.Trim()))
            {
                errMessage += "邮政编码填写有误，请输入6位数字；\n";
            }

            // Four cases for the two phone boxes: both empty is an error; both filled requires
            // each to match; only one filled checks just that one. Pattern is 8 to 16 digits.
            // Example: "12345678" passes; "1234567" and "1234-5678" fail.
            if ((txtTel1.Text.Trim() == string.Empty) && (txtTel2.Text.Trim() == string.Empty))
            {
                errMessage += "手机号码不能为空，请输入8到16位数字；\n";
            }
            else if ((txtTel1.Text.Trim() != string.Empty) && (txtTel2.Text.Trim() != string.Empty))
            {
                string regEx1 = @"^\d{8,16}$";
                Regex re1 = new Regex(regEx1);
                bool Result1 = re1.IsMatch(txtTel1.Text.Trim());
                bool Result2 = re1.IsMatch(txtTel2.Text.Trim());
                if (!Result1 || !Result2)
                {
                    errMessage += "手机号码填写有误，请输入8到16位数字；\n";
                }
            }
            else if ((txtTel1.Text.Trim() != string.Empty) && (txtTel2.Text.Trim() == string.Empty))
            {
                string regEx2 = @"^\d{8,16}$";
                Regex re2 = new Regex(regEx2);
                if (!re2.IsMatch(txtTel1.Text.Trim()))
                {
                    errMessage += "手机号码填写有误，请输入8到16位数字；\n";
                }

            }
            else if ((txtTel1.Text.Trim() == string.Empty) && (txtTel2.Text.Trim() != string.Empty))
            {
                string regEx3 = @"^\d{8,16}$";
                Regex re3 = new Regex(regEx3);
                if (!re3.IsMatch(txtTel2.Text.Trim()))
                {
                    errMessage += "手机号码填写有误，请输入8到16位数字；\n";
                }
            }

            // Any appended text means failure. Messages end with newlines, so a postcode error and
            // a phone error are shown together.
            if (errMessage != string.Empty)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butSave_Click(object sender, EventArgs e)
        {
            // Save replaces the stored list. All stored senders are deleted first, then every grid
            // row is inserted in grid order.
            DataOperatePresenter.DeleteAllDySender();
            Dy_receiver dySender;
            foreach (DataGridViewRow dr in dgvSender.Rows)
            {
                dySender = new Dy_receiver();
                dySender.Sendername = DataConvert.ToString(dr.Cells["senderName"].Value);
                dySender.Province = DataConvert.ToString(dr.Cells["province"].Value);
                dySender.City = DataConvert.ToString(dr.Cells["city"].Value);
                dySender.Area = DataConvert.ToString(dr.Cells["area"].Value);
                // Removes the joined region prefix to recover the street, as
                // GetDataGridViewValueToIndex does.
                dySender.Senderaddress = DataConvert.ToString(dr.Cells["senderAddress"].Value).Replace(dySender.Province + dySender.City + dySender.Area, string.Empty);
                // The 是 or 否 text is mapped to "true" or "false" before conversion to the stored
                // flag.
                dySender.Isdefalut = DataConvert.ToBoolean(DataConvert.ToString(dr.Cells["defalut"].Value) == "是" ? "true" : "false");
                dySender.Senderpostcode = DataConvert.ToString(dr.Cells["senderPostcode"].Value);
                dySender.Sendertel = DataConvert.ToString(dr.Cells["senderTel"].Value);
                dySender.Sendertel2 = DataConvert.ToString(dr.Cells["sendertel2"].Value);
                dySender.Userdefine = DataConvert.ToString(dr.Cells["remark"].Value);
                DataOperatePresenter.InsertDySender(dySender);
            }
            // Closing raises FormClosing, which sets DialogResult to OK.
            this.Close();
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            // Nothing is written, so grid changes are dropped; FormClosing still sets DialogResult
            // to OK, the same result as after saving.
            this.Close();
        }

        #endregion

        private void cbProvince_SelectedValueChanged(object sender, EventArgs e)
        {
            // A real province selection (Id > 0) reloads the city list with that province as
            // parent; the placeholder's 0 skips the reload.
            int provinceId = DataConvert.ToInt(cbProvince.SelectedValue);
            if (provinceId > 0)
            {
                BindCity(_sysId, provinceId);
            }
        }

        private void cbCity_SelectedValueChanged(object sender, EventArgs e)
        {
            // The variable holds the selected city's Id; a positive value reloads the area list
            // under that city.
            int provinceId = DataConvert.ToInt(cbCity.SelectedValue);
            if (provinceId > 0)
            {
                BindArea(_sysId, provinceId);
            }
        }

        private void SenderMsgView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every way of closing the form reports OK to the caller.
            this.DialogResult = DialogResult.OK;
        }
    }
}
