/*
 * Drives a form for editing courier-slip print templates. A tree lists the templates from the data
 * presenter. Selecting a node fills the size and offset boxes and rebuilds an AxCaiNiaoPrintX
 * design control inside panel1 from the template's background image and stored layout string.
 * Check boxes pick the data items; while _isStartCheckBoxClick is true, toggling them adds or
 * deletes text items on the live control. Preview and Save both go through ResetView, which reads
 * the edited layout back from the control before rebuilding it; Save then stores the template and
 * its checked items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.Tool.Print.DbEntity;
using DevExpress.XtraEditors;
using AxCaiNiaoPrint;
using Renrafen.CommonUtil;
using Renrafen.Tool.Print.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Print.View
{
    public partial class TemplateSetView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Gate for the check box handlers: false while LoadShipTemplate resets and restores the
        /// boxes, so setting Checked from code does not add or delete print items on the control.
        /// It starts false and becomes true only after the first template has loaded.
        /// </summary>
        private bool _isStartCheckBoxClick = false;
        /// <summary>
        /// Cache for the presenter property below; do not read it directly, since it stays null
        /// until the property fetches it.
        /// </summary>
        private IDataOperatePresenter _dataOperatePresenter;
        /// <summary>
        /// Opening HTML for the background page; its style makes the div and the image inside it
        /// fill 100% of width and height, so the picture stretches to the template size.
        /// </summary>
        private string _suffixStr = @"<!DOCTYPE html> <html> <head> <style> .divcss5{ width:100%; height:100%} .divcss5 img{width:100%; height:100%} </style> </head> <body><div class='divcss5'>";
        /// <summary>
        /// The {0} placeholder receives CurrentDomain plus the template's relative Imagepath in
        /// ShowShipTemplate.
        /// </summary>
        private string _imgStr = @"<img src='{0}' />";
        /// <summary>
        /// Closes the div, body and html that _suffixStr opens; the three strings are always joined
        /// in that order.
        /// </summary>
        private string _postffixStr = "</div> </body> </html> ";

        /// <summary>
        /// Replaced by a fresh control each time ShowShipTemplate runs, so every handler that reads
        /// this field acts on the control built most recently.
        /// </summary>
        private AxCaiNiaoPrintX CNPrint = new AxCaiNiaoPrintX();

        public TemplateSetView(string pemplateName)
        {
            InitializeComponent();
            // Fills the tree and selects a node, which raises AfterSelect and loads that template
            // into the preview before the form is shown.
            ShowView(pemplateName);

            this.Icon = ToolBox.Tool.ToolServer.ToolBoxIcon;
        }
        #region 属性及方法
        public IDataOperatePresenter DataOperatePresenter
        {
            get
            {
                if (_dataOperatePresenter == null)
                {
                    // Fetched on first use only and reused for the rest of the form's life.
                    _dataOperatePresenter = ObjectGetter.GetPresenter<IDataOperatePresenter>();
                }
                return _dataOperatePresenter;
            }
        }

        public string CurrentDomain
        {
            // Used as the prefix for a template's relative image path when the preview page is
            // built.
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        private void ShowView(string templateName)
        {
            // Clearing first lets ShowView also serve as a full reload after a delete.
            tvTemplate.Nodes.Clear();
            IList<Dy_Template> templates = DataOperatePresenter.GetTemplateList();
            if (templates != null && templates.Count > 0)
            {
                // One node per template, added in list order with a single AddRange call.
                TreeNode[] childTreeNode = new TreeNode[templates.Count];

                for (int i = 0; i < templates.Count; i++)
                {
                    childTreeNode[i] = AddTreeNode(templates[i]);
                }
                tvTemplate.Nodes.AddRange(childTreeNode);
 
                // Nodes[key] matches the node Name, which AddTreeNode sets to the template name;
                // with duplicate names the first match wins, and an unknown name selects nothing.
                if (!string.IsNullOrEmpty(templateName))
                {
                    tvTemplate.SelectedNode = tvTemplate.Nodes[templateName];
                }
                else
                {
                    // With no name given, the first template is selected; on an empty list no node
                    // is selected at all.
                    tvTemplate.SelectedNode = tvTemplate.Nodes[0];
                }
            }
        }

        private void butAddTemplate_Click(object sender, EventArgs e)
        {
            AddTemplateView view = new AddTemplateView();
            // Only an OK result with a non-null template changes the tree; the new node goes to
            // the top and is selected, which triggers AfterSelect to load it.
            if (DialogResult.OK == view.ShowDialog())
            {
                Dy_Template template = view.Template;
                if (template != null)
                {
                    tvTemplate.Nodes.Insert(0, AddTreeNode(template));
                    tvTemplate.SelectedNode = tvTemplate.Nodes[0];
                }
            }
        }

        /// <summary>
        /// 节点赋值
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        private TreeNode AddTreeNode(Dy_Template entity)
        {
            TreeNode childTreeNode = new TreeNode();
            // Text and Name both take the template name, so the name is the lookup key for
            // ShowView, while Tag holds the Id that every handler converts back to look up the
            // template.
            childTreeNode.Text = entity.Templatename;
            childTreeNode.Name = entity.Templatename;
            childTreeNode.Tag = entity.Id;
            return childTreeNode;
        }
        /// <summary>
        /// 设置网页页面值
        /// </summary>
        /// <param name="template"></param>
        private void SetTemplateView(Dy_Template template)
        {
            // Only copies numbers into the text boxes; nothing reaches the print control until
            // LoadShipTemplate or ResetView rebuilds it.
            txtHztoff.Text = template.Horizontaloff.ToString();
            txtVtOff.Text = template.Verticaloff.ToString();
            txtTemplateHeigth.Text = template.Height.ToString();
            txtTemplateWidth.Text = template.Width.ToString();
        }

        private void LoadShipTemplate(Dy_Template templeate)
        {
            if (templeate != null)
            {
                // The gate closes before the boxes change and reopens after, so the reset and
                // restore below do not add or delete print items on the newly built control.
                _isStartCheckBoxClick = false;
                ShowShipTemplate(templeate.Verticaloff, templeate.Horizontaloff, templeate.Width, templeate.Height, templeate.Cnprintencryptionstring, templeate.Imagepath);
                // The boxes must be cleared before SelectPrintItem, because SelectPrintItem only
                // sets boxes to true and would otherwise keep the previous template's ticks.
                RestartPrintItem();//重置打印控件
                SelectPrintItem(CNPrint, templeate.Id);
                _isStartCheckBoxClick = true;
            }
        }
        /// <summary>
        /// 展示选择的单据
        /// </summary>
        private void ShowShipTemplate(int leftOff, int topOff, int width, int heigth, string Cnprintencryptionstring,string imagePath)
        {
            #region 菜鸟打印页面
            // The old control is disposed before it is replaced. Anything not read from it first,
            // such as the edited layout in ResetView, is lost here.
            if (CNPrint != null && !CNPrint.IsDisposed)
            {
                CNPrint.Dispose();
            }
            CNPrint = new AxCaiNiaoPrintX();
            CNPrint.Enabled = true;
            CNPrint.Location = new System.Drawing.Point(3, 0);
            this.CNPrint.Name = "CNPrint";
            this.CNPrint.Size = new System.Drawing.Size(803, 486);
            this.CNPrint.TabIndex = 4;
            // Clearing panel1 leaves the new control as its only child, filling the panel's 803 x
            // 486 area.
            panel1.Controls.Clear();
            panel1.Controls.Add(CNPrint);
            ((System.ComponentModel.ISupportInitialize)(this.CNPrint)).EndInit();
            this.CNPrint.Visible = true;

            // Each number becomes a millimetre string, so 5 becomes "5mm". The vertical value is
            // passed first here, as LoadShipTemplate and ResetView supply it.
            CNPrint.PRINT_INITA(leftOff + "mm", topOff + "mm", width + "mm", heigth + "mm", "快递单打印");
            // An empty layout string skips both the background image and the stored layout,
            // leaving a blank design page of the given size.
            if (!string.IsNullOrEmpty(Cnprintencryptionstring))
            {
                //一定先添加背景图
                CNPrint.ADD_PRINT_SETUP_BKIMG(_suffixStr + string.Format(_imgStr, (CurrentDomain + imagePath)) + _postffixStr);
                // Loads the template's saved layout string into the control under the
                // "ProgramData" key.
                CNPrint.ADD_PRINT_DATA("ProgramData", Cnprintencryptionstring);
            }
            //设置控件可以在ie中做所见即所得的修改，勿动
            CNPrint.SET_SHOW_MODE("DESIGN_IN_BROWSE", true);
            CNPrint.SET_SHOW_MODE("HIDE_TOOLS_DESIGN", true);
            //最后一定调用该方法执行预览，勿动
            CNPrint.PRINT_DESIGN();
            #endregion
        }
        /// <summary>
        /// 获取设置模板值，修改快递单模板
        /// </summary>
        private Dy_Template ResetView()
        {
            // Serves both Preview and Save: it copies the text boxes and the control's current
            // layout into the template, then rebuilds the preview from them.
            TreeNode node = tvTemplate.SelectedNode;
            // Returns null when no node is selected; ShowView leaves none when the list is empty.
            if (node == null)
            {
                return null;
            }
            // Reloads the template by the Id in the node Tag, so the name, image path and Id come
            // from the presenter and the rest from the form.
            int tid = DataConvert.ToInt(node.Tag);
            Dy_Template template = DataOperatePresenter.GetTemplate(tid);
            int off = DataConvert.ToInt(txtVtOff.Text);
            int hztoff = DataConvert.ToInt(txtHztoff.Text);
            int width = DataConvert.ToInt(txtTemplateWidth.Text);
            int heigth = DataConvert.ToInt(txtTemplateHeigth.Text);

            if (template != null)
            {
                // Must run before ShowShipTemplate below, which disposes this control; reading
                // afterwards would lose the user's design changes.
                string Cnprintencryptionstring = CNPrint.GET_VALUE("CustomProgramData", 0).ToString();

                template.Verticaloff = off;
                template.Horizontaloff = hztoff;
                template.Width = width;
                template.Height = heigth;
                template.Cnprintencryptionstring = Cnprintencryptionstring;

                // Rebuilds the preview from the new values. The check boxes are left untouched,
                // since LoadShipTemplate is not called.
                ShowShipTemplate(off, hztoff, width, heigth, template.Cnprintencryptionstring, template.Imagepath);
            }
            return template;
        }
        private void SelectPrintItem(AxCaiNiaoPrintX CNPrint, int templateId)
        {
            // Each stored Itemcode is matched against the seven codes below and ticks the box of
            // the same name; any other code is ignored.
            IList<Dy_dataItem> dataItemList = DataOperatePresenter.GetDataItemListByTemplateId(templateId);
            string strItemName = string.Empty;
            if (dataItemList != null && dataItemList.Count > 0)
            {
                foreach (Dy_dataItem item in dataItemList)
                {
                    strItemName = item.Itemcode;
                    if (strItemName == "dy_userDefine")
                    {
                        dy_userDefine.Checked = true;
                    }
                    if (strItemName == "dy_orderId")
                    {
                        dy_orderId.Checked = true;
                    }
                    if (strItemName == "dy_orderPrice")
                    {
                        dy_orderPrice.Checked = true;
                    }
                    if (strItemName == "dy_orderNum")
                    {
                        dy_orderNum.Checked = true;
                    }
                     if (strItemName == "dy_productName")
                    {
                        dy_productName.Checked = true;
                    }
                     if (strItemName == "dy_productBrife")
                    {
                        dy_productBrife.Checked = true;
                    }
                     if (strItemName == "dy_sellPro")
                    {
                        dy_sellPro.Checked = true;
                    }
                }
            }
        }
        /// <summary>
        /// 保存打印控件状态
        /// </summary>
        /// <param name="templateId"></param>
        private void SavePrintItem(int templateId)
        {
            // Builds one entry per ticked box, pairing the box's code with its PrintDataItemEnum
            // value. With nothing ticked, an empty list is passed to the presenter.
            IList<Dy_dataItem> dataItemList = new List<Dy_dataItem>();
            Dy_dataItem dataitem = null;

            if (dy_userDefine.Checked)
            {
                dataitem = new Dy_dataItem();
                dataitem.Templateid = templateId;
                dataitem.Itemcode = "dy_userDefine";
                dataitem.Dataitemid = (int)PrintDataItemEnum.备注信息;
                dataItemList.Add(dataitem);
            }
            if (dy_orderId.Checked)
            {
                dataitem = new Dy_dataItem();
                dataitem.Templateid = templateId;
                dataitem.Itemcode = "dy_orderId";
                dataitem.Dataitemid = (int)PrintDataItemEnum.订单编号;
                dataItemList.Add(dataitem);
            }
            if (dy_orderPrice.Checked)
            {
                dataitem = new Dy_dataItem();
                dataitem.Templateid = templateId;
                dataitem.Itemcode = "dy_orderPrice";
                dataitem.Dataitemid = (int)PrintDataItemEnum.商品单价;
                dataItemList.Add(dataitem);
            }
            if (dy_orderNum.Checked)
            {
                dataitem = new Dy_dataItem();
                dataitem.Templateid = templateId;
                dataitem.Itemcode = "dy_orderNum";
                dataitem.Dataitemid = (int)PrintDataItemEnum.商品数量;
                dataItemList.Add(dataitem);
            }
            if (dy_productName.Checked)
            {
                dataitem = new Dy_dataItem();
                dataitem.Templateid = templateId;
                dataitem.Itemcode = "dy_productName";
                dataitem.Dataitemid = (int)PrintDataItemEnum.商品名称;
                dataItemList.Add(dataitem);
            }
            if (dy_productBrife.Checked)
            {
                dataitem = new Dy_dataItem();
                dataitem.Templateid = templateId;
                dataitem.Itemcode = "dy_productBrife";
                dataitem.Dataitemid = (int)PrintDataItemEnum.商品简介;
                dataItemList.Add(dataitem);
            }

            if (dy_sellPro.Checked)
            {
                dataitem = new Dy_dataItem();
                dataitem.Templateid = templateId;
                dataitem.Itemcode = "dy_sellPro";
                dataitem.Dataitemid = (int)PrintDataItemEnum.销售属性;
                dataItemList.Add(dataitem);
            }
            // Called by butSave_Click after UpdateTemplate, using the saved template's Id.
            DataOperatePresenter.UpdateDataItemList(templateId, dataItemList);
        }

        private void RestartPrintItem()
        {
            // Clears all seven boxes. Callers close the _isStartCheckBoxClick gate first so these
            // changes do not edit the control.
            dy_userDefine.Checked = false;
            dy_orderId.Checked = false;
            dy_orderPrice.Checked = false;
            dy_orderNum.Checked = false;
            dy_productName.Checked = false;
            dy_productBrife.Checked = false;
            dy_sellPro.Checked = false;
        }

        //删除打印数据项
        private void DeletePrintItem(AxCaiNiaoPrintX CNPrint, string name)
        {
            // Marks the control item with this name as deleted; callers also use it before adding
            // an item so the same name is never added twice.
            CNPrint.SET_PRINT_STYLEA(name, "Deleted", true);
        }

     
        #endregion

        #region 事件

        private void tvTemplate_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode node = tvTemplate.SelectedNode;
            // The selected node's Tag supplies the template Id; only a found template with a
            // positive Id refreshes the boxes and the preview.
            int tid = DataConvert.ToInt(node.Tag);
            Dy_Template template = DataOperatePresenter.GetTemplate(tid);
            if (template != null && template.Id>0)
            {
                SetTemplateView(template);
                LoadShipTemplate(template);
            }
        }

        /// <summary>
        /// Keeps a single shared "dy_oderDetail" text item on the control for the six order-detail
        /// boxes. It is added when the first box is ticked and removed when the last one is
        /// cleared.
        /// </summary>
        private void ckbPrintItem_CheckedChanged(object sender, EventArgs e)
        {
            if (_isStartCheckBoxClick)
            {
                CheckBox ckb = sender as CheckBox;
                if (ckb != null)
                {
                    // Counts the boxes after this change. For example, ticking the first box gives
                    // 1, and the item is added. Ticking a second gives 2, so nothing happens.
                    int index = CheckOrderDetail();
                    if (index > 0)
                    {
                        if (!ckb.Checked)
                        {
                            // After an untick, adding one makes the count 2 or more, so the item
                            // is not re-added. Dropping from 2 ticked to 1 gives 1 + 1 = 2, and
                            // the existing item stays.
                            index += 1;
                        }
                        if (index == 1)
                        {
                            DeletePrintItem(CNPrint, "dy_oderDetail");
                            CNPrint.ADD_PRINT_TEXTA("dy_oderDetail", 35, 4, 250, 60,"订单明细");
                        }
                    }
                    else
                    {
                        // A count of 0 means the last order-detail box was just cleared, so the
                        // shared item is removed.
                        DeletePrintItem(CNPrint, "dy_oderDetail");
                    } 
                }
            }
        }

        /// <summary>
        /// Returns 0 to 6. dy_userDefine is left out because it has its own handler and its own
        /// print item.
        /// </summary>
        private int CheckOrderDetail()
        {
            int index = 0;
            if (dy_orderId.Checked)
            {
                index += 1;
            }
            if (dy_orderNum.Checked)
            {
                index += 1;
            }
            if (dy_orderPrice.Checked)
            {
                index += 1;
            }
            if (dy_productBrife.Checked)
            {
                index += 1;
            }
            if (dy_productName.Checked)
            {
                index += 1;
            }
            if (dy_sellPro.Checked)
            {
                index += 1;
            }
            return index;
        }

        private void butSave_Click(object sender, EventArgs e)
        {
            // Stops here when no template is selected or the presenter returns null for the
            // selected Id.
            Dy_Template template = ResetView();
            if (template != null)
            {
                //修改打印数据项状态
                DataOperatePresenter.UpdateTemplate(template);
                // Sets DialogResult, which closes the form when it was opened with ShowDialog.
                SavePrintItem(template.Id);
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // Reached when no template is selected or it could not be fetched.
                XtraMessageBox.Show("保存失败！", "提示消息");
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void butCanel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        private void butPvw_Click(object sender, EventArgs e)
        {
             // Applies the edited size, offsets and current layout to the preview. UpdateTemplate
             // is not called, so nothing is saved.
             ResetView();
        }

        private void dy_userDefine_CheckedChanged(object sender, EventArgs e)
        {
            // The print item takes the box's Name, so dy_userDefine adds an item called
            // "dy_userDefine" whose text is the box's caption.
            if (_isStartCheckBoxClick)
            {
                CheckBox ckb = sender as CheckBox;
                if (ckb != null)
                {
                    string name = ckb.Name;
                    string nameTitle = ckb.Text;
                    if (ckb.Checked)
                    {
                        // Deleting first keeps a single item with this name even when the box is
                        // ticked again.
                        DeletePrintItem(CNPrint, name);
                        CNPrint.ADD_PRINT_TEXTA(name, 35, 4, 100, 60, nameTitle);
                    }
                    else
                    {
                        DeletePrintItem(CNPrint, name);
                    }
                }
            }
        }
  
        //节点右键点击事件
        private void tvTemplate_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only a right click opens the menu; left clicks are left to the normal selection and
            // AfterSelect.
            if (e.Button == MouseButtons.Right)
            {
                //获取当前鼠标指定节点的位置
                Point level = new Point(e.Node.Bounds.X + e.Node.Bounds.Width, e.Node.Bounds.Y + e.Node.Bounds.Height / 2);
                var currentNode = tvTemplate.GetNodeAt(level);
                if (currentNode == null)
                {
                    return;
                }
                var selectedNode = tvTemplate.SelectedNode;

                int tid = DataConvert.ToInt(currentNode.Tag);
                var template = DataOperatePresenter.GetTemplate(tid);
                //非编辑状态下右键菜单失效
                if (!template.IsSystemTemplate)
                {
                    this.cmsFolderMenu.Items[0].Enabled = false;
                    this.cmsFolderMenu.Items[1].Enabled = false;
                }
                else
                {
                    this.cmsFolderMenu.Items[0].Enabled = true;
                    this.cmsFolderMenu.Items[1].Enabled = true;
                }
                // A right click on a node other than the selected one loads that template and
                // selects it before the menu appears, so the menu handlers below work on the
                // clicked node.
                if (template != null && template.Id > 0 && currentNode != selectedNode)
                {
                    SetTemplateView(template);
                    LoadShipTemplate(template);
                    tvTemplate.SelectedNode = currentNode;
                }
               
                cmsFolderMenu.Show(this.tvTemplate, level);
           }
        }

        //菜单项删除快递单模板
        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = tvTemplate.SelectedNode;
            int tid = DataConvert.ToInt(node.Tag);
            var template = DataOperatePresenter.GetTemplate(tid);
            // Combines the application startup folder with the template's relative image path. The
            // path is passed to the presenter along with the Id on delete.
            string filename = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, template.Imagepath);
            if (XtraMessageBox.Show("请确认是否删除当前运单模板？", "提示信息", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                DataOperatePresenter.DeleteTemplateToTid(tid, filename);
                // Rebuilds the tree from the presenter and selects the first remaining template,
                // if there is one.
                ShowView(string.Empty);
            }
        }
        //菜单项更名
        private void 更名ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //获取需修改的节点
            TreeNode node = tvTemplate.SelectedNode;
            tvTemplate.SelectedNode = node;
            // Turns on label editing for the tree so BeginEdit can open the edit box on the
            // selected node.
            tvTemplate.LabelEdit = true;
            if (!node.IsEditing)
            {
                node.BeginEdit();
            }
        }
        //当选中节点任务名后，修改
        private void tvTemplate_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            TreeNode node = tvTemplate.SelectedNode;
            int tid = DataConvert.ToInt(node.Tag);
            var template = DataOperatePresenter.GetTemplate(tid);
            // A null Label means the edit was cancelled, so nothing is saved. Only the stored name
            // changes; the node's Name key stays as it was.
            if (template.IsSystemTemplate && e.Label != null)//非系统模板不可修改
            {
                template.Templatename = e.Label;
                DataOperatePresenter.UpdateTemplate(template);
            }
        }
       
        private void tvTemplate_MouseDown(object sender, MouseEventArgs e)
        {
        }
        //改变字体
        private void butChangeFont_Click(object sender, EventArgs e)
        {
            // Asks the control for the name of the item selected in the design view. A null answer
            // becomes an empty string, and no font dialog opens.
            string ItemName = CNPrint.GET_VALUE("ItemName", "selected") == null ? string.Empty : CNPrint.GET_VALUE("ItemName", "selected").ToString();
            if (!string.IsNullOrEmpty(ItemName))
            {
                FontDialog fontDialog = new FontDialog();
                DialogResult dr = fontDialog.ShowDialog();

                if (dr == DialogResult.OK)
                {
                    float size = fontDialog.Font.Size;
                    string name = fontDialog.Font.Name;
                    // The control's style takes 1 or 0 for Bold and Italic, not true or false.
                    int bold = fontDialog.Font.Bold ? 1 : 0;//粗体
                    int italic = fontDialog.Font.Italic ? 1 : 0;//斜体

                    CNPrint.SET_PRINT_STYLEA(ItemName, "FontSize", size);
                    CNPrint.SET_PRINT_STYLEA(ItemName, "FontName", name);
                    CNPrint.SET_PRINT_STYLEA(ItemName, "Bold", bold);
                    CNPrint.SET_PRINT_STYLEA(ItemName, "Italic", italic);
                }
            }
            else
            {
                XtraMessageBox.Show("未选择页签，请选择要修改的页签！", "提示消息");
            }
        }

        //修改字体为默认字体
        private void butDefalutSize_Click(object sender, EventArgs e)
        {
            SetPrintStyle(CNPrint);
        }

        private void SetPrintStyle(AxCaiNiaoPrintX cnprit)
        {
            // Items are counted and numbered from 1, so the loop runs from 1 to ItemCount
            // inclusive. A count of 0 changes nothing.
            int itemCount = DataConvert.ToInt(cnprit.GET_VALUE("ItemCount", 0));
            string itemName = string.Empty;
            if (itemCount > 0)
            {
                for (int i = 1; i <= itemCount; i++)
                {
                    itemName = CNPrint.GET_VALUE("ItemName", i).ToString();
                    // The item named "dy_destinat" gets size 11 and every other item size 9. All
                    // items then get the same font name, bold on and italic off.
                    if (itemName == "dy_destinat")
                    {
                        cnprit.SET_PRINT_STYLEA(itemName, "FontSize", 11);
                    }
                    else
                    {
                        cnprit.SET_PRINT_STYLEA(itemName, "FontSize", 9);
                    }
                   
                    cnprit.SET_PRINT_STYLEA(itemName, "FontName", "宋体");
                    cnprit.SET_PRINT_STYLEA(itemName, "Bold", 1);
                    cnprit.SET_PRINT_STYLEA(itemName, "Italic", 0);
                }
            }
        }
        #endregion
    }
}
