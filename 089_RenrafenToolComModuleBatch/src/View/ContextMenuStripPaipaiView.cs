/*
 * Builds a context menu of batch-edit commands and turns each click into a BatchEditViewEntity
 * handed to the presenter's OnClickBatchEdit. Eighteen top-level items are created, and seventeen
 * of them send one fixed edit type when clicked. The eighteenth, tsMenuOthers, only opens a
 * sub-menu of six flag items, whose clickable children are built at run time from enum item lists,
 * each child carrying its edit type and value in its Tag. ContextMenuStripPresenter must be
 * assigned before any item is clicked. The Initialize methods fill the flag sub-menus, and
 * InitializeItemsVisible picks which entries show, replacing whatever set was shown before.
 */
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// Acts both as the menu control and as the view behind IContextMenuStripPaipaiView, so the
    /// presenter drives it through that interface while Windows Forms shows it as an ordinary
    /// ContextMenuStrip.
    /// </summary>
    internal class ContextMenuStripPaipaiView : ContextMenuStrip, IContextMenuStripPaipaiView, IViewBase
    {
        private ToolStripMenuItem tsMenuEditName;

        private ToolStripMenuItem tsMenuPrice;

        private ToolStripMenuItem tsMenuSysSortId;

        private ToolStripMenuItem tsMenuSysProperty;

        private ToolStripMenuItem tsMenuShipSort;

        private ToolStripMenuItem tsMenuContent;

        private ToolStripMenuItem tsMenuNums;

        private ToolStripMenuItem tsMenuCode;

        private ToolStripMenuItem tsMenuOnSell;

        private ToolStripMenuItem tsMenuValidDate;

        private ToolStripMenuItem tsMenuAddress;

        private ToolStripMenuItem tsMenuNewOrOld;

        private ToolStripMenuItem tsMenuSellType;

        private ToolStripMenuItem tsMenuShipWay;

        private ToolStripMenuItem tsMenuShipEMS;

        private ToolStripMenuItem tsMenuShipFast;

        private ToolStripMenuItem tsMenuShipSlow;

        /// <summary>
        /// Parent of the six flag items; it has no Click handler, so clicking it only opens its
        /// dropdown.
        /// </summary>
        private ToolStripMenuItem tsMenuOthers;

        /// <summary>
        /// The six flag items under tsMenuOthers get no Click handler of their own; their
        /// selectable children are appended later by InitializeItems.
        /// </summary>
        private ToolStripMenuItem tsMenuFP;

        private ToolStripMenuItem tsMenuBX;

        private ToolStripMenuItem tsMenuTJ;

        /// <summary>
        /// These three items live only under tsMenuOthers, not in this.Items, so InitializeItemsVisible
        /// resets them through the dropdown of tsMenuOthers.
        /// </summary>
        private ToolStripMenuItem tsMenuAutoPub;
        private ToolStripMenuItem tsMenuReturn;
        private ToolStripMenuItem tsMenuXN;

        public ContextMenuStripPaipaiView()
        {
            // Layout is suspended while items are created and configured, so the strip is measured
            // once at the end instead of after every change.
            this.SuspendLayout();

            this.tsMenuEditName = new ToolStripMenuItem();
            this.tsMenuPrice = new ToolStripMenuItem();
            this.tsMenuSysSortId = new ToolStripMenuItem();
            this.tsMenuSysProperty = new ToolStripMenuItem();
            this.tsMenuShipSort = new ToolStripMenuItem();
            this.tsMenuContent = new ToolStripMenuItem();
            this.tsMenuNums = new ToolStripMenuItem();
            this.tsMenuCode = new ToolStripMenuItem();
            this.tsMenuOnSell = new ToolStripMenuItem();
            this.tsMenuValidDate = new ToolStripMenuItem();
            this.tsMenuAddress = new ToolStripMenuItem();
            this.tsMenuNewOrOld = new ToolStripMenuItem();
            this.tsMenuSellType = new ToolStripMenuItem();
            this.tsMenuShipWay = new ToolStripMenuItem();
            this.tsMenuShipEMS = new ToolStripMenuItem();
            this.tsMenuShipFast = new ToolStripMenuItem();
            this.tsMenuShipSlow = new ToolStripMenuItem();
            this.tsMenuOthers = new ToolStripMenuItem();
            this.tsMenuFP = new ToolStripMenuItem();
            this.tsMenuBX = new ToolStripMenuItem();
            this.tsMenuTJ = new ToolStripMenuItem();
            tsMenuXN = new ToolStripMenuItem();
            this.tsMenuAutoPub = new ToolStripMenuItem();
            this.tsMenuReturn=new ToolStripMenuItem();
            // The order of this array is the order the entries appear in the menu, with
            // tsMenuOthers last.
            this.Items.AddRange(new ToolStripItem[] {
            this.tsMenuEditName,
            this.tsMenuPrice,
            this.tsMenuSysSortId,
            this.tsMenuSysProperty,
            this.tsMenuShipSort,
            this.tsMenuContent,
            this.tsMenuNums,
            this.tsMenuCode,
            this.tsMenuOnSell,
            this.tsMenuValidDate,
            this.tsMenuAddress,
            this.tsMenuNewOrOld,
            this.tsMenuSellType,
            this.tsMenuShipWay,
            this.tsMenuShipEMS,
            this.tsMenuShipFast,
            this.tsMenuShipSlow,
            this.tsMenuOthers});
            //
            // tsMenuEditName
            //
            this.tsMenuEditName.Name = "tsMenuEditName";
            // Top-level entries are sized 160 by 22, while the entries under tsMenuOthers use 152
            // by 22.
            this.tsMenuEditName.Size = new System.Drawing.Size(160, 22);
            // The character after the ampersand becomes the keyboard access key for the entry,
            // here N.
            this.tsMenuEditName.Text = "名称(&N)";
            this.tsMenuEditName.Click += new System.EventHandler(this.tsMenuEditName_Click);
            //
            // tsMenuPrice
            //
            this.tsMenuPrice.Name = "tsMenuPrice";
            this.tsMenuPrice.Size = new System.Drawing.Size(160, 22);
            this.tsMenuPrice.Text = "价格(&P)";
            this.tsMenuPrice.Click += new System.EventHandler(this.tsMenuPrice_Click);
            //
            // tsMenuSysSortId
            //
            this.tsMenuSysSortId.Name = "tsMenuSysSortId";
            this.tsMenuSysSortId.Size = new System.Drawing.Size(160, 22);
            this.tsMenuSysSortId.Text = "类目(&C)";
            this.tsMenuSysSortId.Click += new System.EventHandler(this.tsMenuSysSortId_Click);
            //
            // tsMenuSysProperty
            //
            this.tsMenuSysProperty.Name = "tsMenuSysProperty";
            this.tsMenuSysProperty.Size = new System.Drawing.Size(160, 22);
            this.tsMenuSysProperty.Text = "属性(&V)";
            this.tsMenuSysProperty.Click += new System.EventHandler(this.tsMenuSysProperty_Click);
            //
            // tsMenuShipSort
            //
            this.tsMenuShipSort.Name = "tsMenuShipSort";
            this.tsMenuShipSort.Size = new System.Drawing.Size(160, 22);
            // This empty-string Tag is never read, because only the run-time children built in
            // InitializeItems are handled by a Tag-reading click handler.
            this.tsMenuShipSort.Tag = "";
            this.tsMenuShipSort.Text = "自定义分类(&S)";
            // The handler name says Shop while the field says Ship; the handler sends the ShopSort
            // edit type.
            this.tsMenuShipSort.Click += new System.EventHandler(this.tsMenuShopSort_Click);
            //
            // tsMenuContent
            //
            this.tsMenuContent.Name = "tsMenuContent";
            this.tsMenuContent.Size = new System.Drawing.Size(160, 22);
            this.tsMenuContent.Text = "描述(&R)";
            this.tsMenuContent.Click += new System.EventHandler(this.tsMenuContent_Click);
            //
            // tsMenuNums
            //
            this.tsMenuNums.Name = "tsMenuNums";
            this.tsMenuNums.Size = new System.Drawing.Size(160, 22);
            this.tsMenuNums.Text = "数量(&U)";
            this.tsMenuNums.Click += new System.EventHandler(this.tsMenuNums_Click);
            //
            // tsMenuCode
            //
            this.tsMenuCode.Name = "tsMenuCode";
            this.tsMenuCode.Size = new System.Drawing.Size(160, 22);
            // This label has no ampersand, so the entry has no access key.
            this.tsMenuCode.Text = "商家编码";
            this.tsMenuCode.Click += new System.EventHandler(this.tsMenuCode_Click);
            //
            // tsMenuOnSell
            //
            this.tsMenuOnSell.Name = "tsMenuOnSell";
            this.tsMenuOnSell.Size = new System.Drawing.Size(160, 22);
            this.tsMenuOnSell.Text = "上架时间(&A)";
            this.tsMenuOnSell.Click += new System.EventHandler(this.tsMenuOnSell_Click);
            //
            // tsMenuValidDate
            //
            this.tsMenuValidDate.Name = "tsMenuValidDate";
            this.tsMenuValidDate.Size = new System.Drawing.Size(160, 22);
            this.tsMenuValidDate.Text = "有效期(&Y)";
            this.tsMenuValidDate.Click += new System.EventHandler(this.tsMenuValidDate_Click);
            //
            // tsMenuAddress
            //
            this.tsMenuAddress.Name = "tsMenuAddress";
            this.tsMenuAddress.Size = new System.Drawing.Size(160, 22);
            this.tsMenuAddress.Text = "所在地(&D)";
            this.tsMenuAddress.Click += new System.EventHandler(this.tsMenuAddress_Click);
            //
            // tsMenuNewOrOld
            //
            this.tsMenuNewOrOld.Name = "tsMenuNewOrOld";
            this.tsMenuNewOrOld.Size = new System.Drawing.Size(160, 22);
            this.tsMenuNewOrOld.Text = "新旧程度(&X)";
            this.tsMenuNewOrOld.Click += new System.EventHandler(this.tsMenuNewOrOld_Click);
            //
            // tsMenuSellType
            //
            this.tsMenuSellType.Name = "tsMenuSellType";
            this.tsMenuSellType.Size = new System.Drawing.Size(160, 22);
            this.tsMenuSellType.Text = "出售方式(&M)";
            this.tsMenuSellType.Click += new System.EventHandler(this.tsMenuSellType_Click);
            //
            // tsMenuShipWay
            //
            this.tsMenuShipWay.Name = "tsMenuShipWay";
            this.tsMenuShipWay.Size = new System.Drawing.Size(160, 22);
            this.tsMenuShipWay.Text = "运费承担(&F)";
            this.tsMenuShipWay.Click += new System.EventHandler(this.tsMenuShipWay_Click);
            //
            // tsMenuShipEMS
            //
            this.tsMenuShipEMS.Name = "tsMenuShipEMS";
            this.tsMenuShipEMS.Size = new System.Drawing.Size(160, 22);
            this.tsMenuShipEMS.Text = "EMS邮费(&E)";
            this.tsMenuShipEMS.Click += new System.EventHandler(this.tsMenuShipEMS_Click);
            //
            // tsMenuShipFast
            //
            this.tsMenuShipFast.Name = "tsMenuShipFast";
            this.tsMenuShipFast.Size = new System.Drawing.Size(160, 22);
            this.tsMenuShipFast.Text = "快递邮费(&K)";
            this.tsMenuShipFast.Click += new System.EventHandler(this.tsMenuShipFast_Click);
            //
            // tsMenuShipSlow
            //
            this.tsMenuShipSlow.Name = "tsMenuShipSlow";
            this.tsMenuShipSlow.Size = new System.Drawing.Size(160, 22);
            this.tsMenuShipSlow.Text = "平邮邮费(&O)";
            this.tsMenuShipSlow.Click += new System.EventHandler(this.tsMenuShipSlow_Click);
            //
            // tsMenuOthers
            //
            this.tsMenuOthers.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsMenuFP,
            this.tsMenuBX,
            this.tsMenuTJ,
            this.tsMenuAutoPub,
            this.tsMenuReturn,
            this.tsMenuXN});
            // No Click handler is attached here, unlike the other seventeen top-level entries.
            this.tsMenuOthers.Name = "tsMenuOthers";
            this.tsMenuOthers.Size = new System.Drawing.Size(160, 22);
            this.tsMenuOthers.Text = "其它(&Q)";
            //
            // tsMenuFP
            //
            this.tsMenuFP.Name = "tsMenuFP";
            // Sub-items start with empty dropdowns; until InitializeFP and its sibling methods
            // run, they offer nothing to click.
            this.tsMenuFP.Size = new System.Drawing.Size(152, 22);
            this.tsMenuFP.Text = "有发票";
            //
            // tsMenuBX
            //
            this.tsMenuBX.Name = "tsMenuBX";
            this.tsMenuBX.Size = new System.Drawing.Size(152, 22);
            this.tsMenuBX.Text = "有保修";
            //
            // tsMenuTJ
            //
            this.tsMenuTJ.Name = "tsMenuTJ";
            this.tsMenuTJ.Size = new System.Drawing.Size(152, 22);
            this.tsMenuTJ.Text = "橱窗推荐";
            //
            // tsMenuAutoPub
            //
            this.tsMenuAutoPub.Name = "tsMenuAutoPub";
            this.tsMenuAutoPub.Size = new System.Drawing.Size(152, 22);
            this.tsMenuAutoPub.Text = "自动上架";

            //
            //tsMenuReturn
            //
            this.tsMenuReturn.Name = "tsMenuReturn";
            this.tsMenuReturn.Size = new System.Drawing.Size(152,22);
            tsMenuReturn.Text = "7天包退";

            //
            //tsMenuXN
            //
            this.tsMenuXN.Name = "tsMenuXN";
            this.tsMenuXN.Size = new System.Drawing.Size(152, 22);
            this.tsMenuXN.Text = "虚拟商品";

            // ResumeLayout(false) ends the suspension without laying out, and PerformLayout then
            // lays out once with all items in place.
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region 事件

        /// <summary>
        /// Every top-level handler follows the same pattern: it creates a fresh entity holding only
        /// the edit type, with no EditValue, and leaves the editing itself to the presenter.
        /// </summary>
        private void tsMenuEditName_Click(object sender, System.EventArgs e)
        {
            var editViewEntity = new BatchEditViewEntity { BatchEditType = BatchEditTypeEnum.BatchEdit_Name_Paipai };
            // The property is dereferenced without a check, so a click before
            // ContextMenuStripPresenter is assigned raises a NullReferenceException.
            this.ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
        }

        private void tsMenuPrice_Click(object sender, System.EventArgs e)
        {
            var editViewEntity = new BatchEditViewEntity { BatchEditType = BatchEditTypeEnum.BatchEdit_Price_Paipai };
            this.ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
        }

        private void tsMenuSysSortId_Click(object sender, System.EventArgs e)
        {
            var editViewEntity = new BatchEditViewEntity { BatchEditType = BatchEditTypeEnum.BatchEdit_Sort_Paipai };
            this.ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
        }

        private void tsMenuSysProperty_Click(object sender, System.EventArgs e)
        {
            var editViewEntity = new BatchEditViewEntity { BatchEditType = BatchEditTypeEnum.BatchEdit_Property_Paipai };
            this.ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
        }

        private void tsMenuShopSort_Click(object sender, System.EventArgs e)
        {
            // Reached from tsMenuShipSort; the field and the handler differ in name but belong to
            // the same entry.
            BatchEditViewEntity editViewEntity = new BatchEditViewEntity { BatchEditType = BatchEditTypeEnum.BatchEdit_ShopSort_Paipai };
            this.ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
        }

        private void tsMenuContent_Click(object sender, System.EventArgs e)
        {
            BatchEditViewEntity editViewEntity = new BatchEditViewEntity { BatchEditType = BatchEditTypeEnum.BatchEdit_Content_Paipai };
            this.ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
        }

        private void tsMenuNums_Click(object sender, System.EventArgs e)
        {

            // Each click builds a new entity, so nothing from an earlier click carries over to the
            // presenter.
            BatchEditViewEntity editViewEntity = new BatchEditViewEntity { BatchEditType = BatchEditTypeEnum.BatchEdit_Nums_Paipai };
            this.ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
        }

        private void tsMenuCode_Click(object sender, System.EventArgs e)
        {
            BatchEditViewEntity editViewEntity = new BatchEditViewEntity { BatchEditType = BatchEditTypeEnum.BatchEdit_Code_Paipai };
            this.ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
        }

        private void tsMenuOnSell_Click(object sender, System.EventArgs e)
        {
            BatchEditViewEntity editViewEntity = new BatchEditViewEntity { BatchEditType = BatchEditTypeEnum.BatchEdit_OnSellDate_Paipai };
            this.ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
        }

        private void tsMenuValidDate_Click(object sender, System.EventArgs e)
        {
            BatchEditViewEntity editViewEntity = new BatchEditViewEntity { BatchEditType = BatchEditTypeEnum.BatchEdit_ValidDate_Paipai };
            this.ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
        }

        private void tsMenuAddress_Click(object sender, System.EventArgs e)
        {
            BatchEditViewEntity editViewEntity = new BatchEditViewEntity { BatchEditType = BatchEditTypeEnum.BatchEdit_City_Paipai };
            this.ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
        }

        private void tsMenuNewOrOld_Click(object sender, System.EventArgs e)
        {
            BatchEditViewEntity editViewEntity = new BatchEditViewEntity { BatchEditType = BatchEditTypeEnum.BatchEdit_NewOrOld_Paipai };
            this.ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
        }

        private void tsMenuSellType_Click(object sender, System.EventArgs e)
        {
            BatchEditViewEntity editViewEntity = new BatchEditViewEntity { BatchEditType = BatchEditTypeEnum.BatchEdit_SellType_Paipai };
            // The presenter alone decides what happens next; this view keeps no record of which
            // edit was requested.
            this.ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);

        }

        private void tsMenuShipWay_Click(object sender, System.EventArgs e)
        {
            BatchEditViewEntity editViewEntity = new BatchEditViewEntity { BatchEditType = BatchEditTypeEnum.BatchEdit_ShipWay_Paipai };
            this.ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
        }

        private void tsMenuShipEMS_Click(object sender, System.EventArgs e)
        {
            BatchEditViewEntity editViewEntity = new BatchEditViewEntity { BatchEditType = BatchEditTypeEnum.BatchEdit_ShipEMS_Paipai };
            this.ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
        }

        private void tsMenuShipFast_Click(object sender, System.EventArgs e)
        {
            BatchEditViewEntity editViewEntity = new BatchEditViewEntity { BatchEditType = BatchEditTypeEnum.BatchEdit_ShipFast_Paipai };
            this.ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
        }

        private void tsMenuShipSlow_Click(object sender, System.EventArgs e)
        {
            BatchEditViewEntity editViewEntity = new BatchEditViewEntity { BatchEditType = BatchEditTypeEnum.BatchEdit_ShipSlow_Paipai };
            this.ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
        }
        #endregion

        /// <summary>
        /// Set by the presenter or its creator; every click handler, including childItem_Click,
        /// forwards through it.
        /// </summary>
        public IContextMenuStripPresenter ContextMenuStripPresenter { get; set; }

        /// <summary>
        /// Shows only the entries whose edit types appear in the list and hides all the others. For
        /// example, a list holding Name and IsTicket leaves tsMenuEditName visible and shows
        /// tsMenuOthers with only tsMenuFP beneath it.
        /// </summary>
        public void InitializeItemsVisible(IList<int> batchEditTypeList)
        {
            // A null list returns before the reset, so whatever visibility was set earlier stays
            // as it was; an empty list, by contrast, hides every entry.
            if (batchEditTypeList == null)
            {
                return;
            }

            // Reset first so entries shown for an earlier listing do not carry over. The reset
            // covers top-level items and the sub-items under tsMenuOthers.
            foreach (ToolStripMenuItem tsMenu in this.Items)
            {
                // The loop variable is typed ToolStripMenuItem, which matches because every entry
                // added to Items in the constructor is a ToolStripMenuItem.
                tsMenu.Visible = false;
            }
            // Sub-items must be hidden separately, since the loop above only touches the top level
            // and would leave a flag entry visible from an earlier call.
            foreach (ToolStripItem tsSubMenu in this.tsMenuOthers.DropDownItems)
            {
                tsSubMenu.Visible = false;
            }

            // Duplicates in the list are harmless, because setting Visible to true again changes
            // nothing.
            foreach (int enumValue in batchEditTypeList)
            {
                // The cast accepts any integer; a value that names no enum member falls through to
                // the default branch and shows nothing.
                BatchEditTypeEnum batchEditType = (BatchEditTypeEnum)enumValue;
                switch (batchEditType)
                {
                    // Each flag type makes both tsMenuOthers and its own sub-item visible, so
                    // tsMenuOthers appears only when at least one flag type is listed and shows
                    // just those flags.
                    case BatchEditTypeEnum.BatchEdit_IsXn_Paipai:
                        tsMenuOthers.Visible = true;
                        tsMenuXN.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_IsTicket_Paipai:
                        tsMenuOthers.Visible = true;
                        tsMenuFP.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_IsRepair_Paipai:
                        tsMenuOthers.Visible = true;
                        tsMenuBX.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_IsAutoPub_Paipai:
                        tsMenuOthers.Visible = true;
                        tsMenuAutoPub.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_IsRmd_Paipai:
                        tsMenuOthers.Visible = true;
                        tsMenuTJ.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_IsReturn_Paipai:
                        tsMenuOthers.Visible = true;
                        tsMenuReturn.Visible = true;
                        break;
                    // The remaining field types map one-to-one onto top-level entries and need no
                    // parent to be shown.
                    case BatchEditTypeEnum.BatchEdit_Name_Paipai:
                        tsMenuEditName.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_Price_Paipai:
                        tsMenuPrice.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_Code_Paipai:
                        tsMenuCode.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_Nums_Paipai:
                        tsMenuNums.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_OnSellDate_Paipai:
                        tsMenuOnSell.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_ValidDate_Paipai:
                        tsMenuValidDate.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_City_Paipai:
                        tsMenuAddress.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_NewOrOld_Paipai:
                        tsMenuNewOrOld.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_Content_Paipai:
                        tsMenuContent.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_SellType_Paipai:
                        tsMenuSellType.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_ShipFast_Paipai:
                        tsMenuShipFast.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_ShipEMS_Paipai:
                        tsMenuShipEMS.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_ShipSlow_Paipai:
                        tsMenuShipSlow.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_Sort_Paipai:
                        tsMenuSysSortId.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_Property_Paipai:
                        tsMenuSysProperty.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_ShipWay_Paipai:
                        tsMenuShipWay.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_ShopSort_Paipai:
                        tsMenuShipSort.Visible = true;
                        break;
                    // These types have no entry in this menu, so listing them has no effect.
                    case BatchEditTypeEnum.BatchEdit_None:
                    case BatchEditTypeEnum.BatchEdit_PayType_Paipai:
                    case BatchEditTypeEnum.BatchEdit_Photo_Paipai:
                    case BatchEditTypeEnum.BatchEdit_PriceRise_Paipai:
                    case BatchEditTypeEnum.BatchEdit_Discount_Paipai:
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// InitializeFP and the five methods after it differ only in the edit type and the sub-item
        /// they pass to InitializeItems.
        /// </summary>
        public void InitializeFP(IList<Sys_sysEnumItem> enumItemList)
        {
            InitializeItems(BatchEditTypeEnum.BatchEdit_IsTicket_Paipai, tsMenuFP, enumItemList);
        }

        public void InitializeBX(IList<Sys_sysEnumItem> enumItemList)
        {
            InitializeItems(BatchEditTypeEnum.BatchEdit_IsRepair_Paipai, tsMenuBX, enumItemList);
        }

        public void InitializeTJ(IList<Sys_sysEnumItem> enumItemList)
        {
            InitializeItems(BatchEditTypeEnum.BatchEdit_IsRmd_Paipai, tsMenuTJ, enumItemList);
        }

        public void InitializeAutoPub(IList<Sys_sysEnumItem> enumItemList)
        {
            InitializeItems(BatchEditTypeEnum.BatchEdit_IsAutoPub_Paipai, tsMenuAutoPub, enumItemList);
        }

        public void InitializeXN(IList<Sys_sysEnumItem> enumItemList)
        {
            InitializeItems(BatchEditTypeEnum.BatchEdit_IsXn_Paipai, tsMenuXN, enumItemList);
        }

        public void InitializeReturn(IList<Sys_sysEnumItem> enumItemList)
        {
            InitializeItems(BatchEditTypeEnum.BatchEdit_IsReturn_Paipai, tsMenuReturn, enumItemList);
        }

        /// <summary>
        /// Turns each enum item into a clickable child of the given sub-item. For example, two enum
        /// items yield two children, and each child sends batchEditType together with that item's
        /// Value.
        /// </summary>
        private void InitializeItems(BatchEditTypeEnum batchEditType, ToolStripMenuItem toolStripMenuItem, IList<Sys_sysEnumItem> enumItemList)
        {
            // A null sub-item or list leaves the menu untouched; an empty list adds nothing.
            if (toolStripMenuItem == null || enumItemList == null)
            {
                return;
            }
            
            // Children are collected first and added in one AddRange call, and they are appended
            // after whatever the dropdown already holds, since nothing is cleared first.
            var tollItemList = new List<ToolStripItem>();
            ToolStripMenuItem menuItem = null;
            BatchEditViewEntity editViewEntity = null;
            foreach (Sys_sysEnumItem enumItem in enumItemList)
            {
                // Each child gets its own entity, because the entity stored in a Tag is what the
                // presenter receives; sharing one entity would make every child send the last
                // EditValue.
                editViewEntity = new BatchEditViewEntity();
                editViewEntity.BatchEditType = batchEditType;
                editViewEntity.EditValue = enumItem.Value;

                menuItem = new ToolStripMenuItem();
                // The menu shows the enum item's name, while the value sent to the presenter comes
                // from Value.
                menuItem.Text = enumItem.Enumitemname;
                menuItem.Tag = editViewEntity;
                // Every child shares the same handler, which tells children apart only through
                // their Tag.
                menuItem.Click += childItem_Click;
                tollItemList.Add(menuItem);
            }
            // Calling the same Initialize method twice would therefore list each value twice.
            toolStripMenuItem.DropDownItems.AddRange(tollItemList.ToArray());
        }

        /// <summary>
        /// Handles clicks on the run-time children and forwards the entity stored in the child's
        /// Tag to the presenter.
        /// </summary>
        private void childItem_Click(object sender, System.EventArgs e)
        {
            // Clicks from anything other than a menu item, or from an item whose Tag holds no
            // BatchEditViewEntity, are ignored without an error.
            if (sender is ToolStripMenuItem)
            {
                var menuItem = sender as ToolStripMenuItem;
                if (menuItem.Tag is BatchEditViewEntity)
                {
                    var editViewEntity = menuItem.Tag as BatchEditViewEntity;
                    // The same Tag instance is passed on every click of a given child, so any
                    // change the presenter makes to it stays on that child for later clicks.
                    this.ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
                }
            }
        }
    }
}
