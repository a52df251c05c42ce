/*
 * Builds the right-click menu for batch editing Taobao items and turns each menu choice into a
 * BatchEditViewEntity that it passes to ContextMenuStripPresenter.OnClickBatchEdit. The
 * constructor creates a fixed set of items. Most top-level items send only an edit type. The five
 * items under the "其它" group get child entries from enum item lists through the Initialize
 * methods, and each child carries its own entity with an EditValue. InitializeItemsVisible then
 * hides every item and shows only those whose type codes the caller passes in. The presenter
 * property must be assigned before the user clicks anything, because every click path calls it
 * without a null check.
 */
namespace Renrafen.Tool.ComModule.Batch.View
{
    #region using

    using Renrafen.Tool.ComModule.Batch.IView;
    using Renrafen.Tool.ComModule.Batch.ViewEntity;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Renrafen.ToolBox.DbEntity;
    using System.Drawing;

    #endregion

    #region 淘宝右键菜单

    /// <summary>
    /// 淘宝右键菜单
    /// </summary>
    internal class ContextMenuStripTaobaoView : ContextMenuStrip, IContextMenuStripTaobaoView
    {
        #region  窗体创建的对象
        /// <summary>
        /// Menu items created in the constructor; they stay for the life of the menu, and
        /// InitializeItemsVisible and the Initialize methods change them later.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem tsMenuEditName;
        private System.Windows.Forms.ToolStripMenuItem tsMentEditSellPoint;
        private System.Windows.Forms.ToolStripMenuItem tsMenuPrice;
        private System.Windows.Forms.ToolStripMenuItem tsMenuSysSortId;
        private System.Windows.Forms.ToolStripMenuItem tsMenuSysProperty;
        private System.Windows.Forms.ToolStripMenuItem tsMenuShipSort;
        private System.Windows.Forms.ToolStripMenuItem tsMenuContent;
        private System.Windows.Forms.ToolStripMenuItem tsMenuNums;
        private System.Windows.Forms.ToolStripMenuItem tsMenuCode;
        private System.Windows.Forms.ToolStripMenuItem tsMenuOnSell;
        private System.Windows.Forms.ToolStripMenuItem tsMenuValidDate;
        private System.Windows.Forms.ToolStripMenuItem tsMenuAddress;
        private System.Windows.Forms.ToolStripMenuItem tsMenuNewOrOld;
        private System.Windows.Forms.ToolStripMenuItem tsMenuSellType;
        private System.Windows.Forms.ToolStripMenuItem tsMenuShipWay;
        private System.Windows.Forms.ToolStripMenuItem tsMenuShipEMS;
        private System.Windows.Forms.ToolStripMenuItem tsMenuShipFast;
        private System.Windows.Forms.ToolStripMenuItem tsMenuShipSlow;
        private System.Windows.Forms.ToolStripMenuItem tsMenuWeightOrSize;
        /// <summary>
        /// Group parent for the five yes/no style options. It has no Click handler of its own; it
        /// only opens its drop-down, and InitializeItemsVisible shows it whenever one of its
        /// children is shown.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem tsMenuOthers;
        /// <summary>
        /// The five children of tsMenuOthers get no Click handler here; their own drop-down
        /// entries, built by InitializeItems from enum lists, are what the user clicks.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem tsMenuFP;
        private System.Windows.Forms.ToolStripMenuItem tsMenuBX;
        private System.Windows.Forms.ToolStripMenuItem tsMenuTJ;
        private System.Windows.Forms.ToolStripMenuItem tsMenuReturn;
        private System.Windows.Forms.ToolStripMenuItem tsMenuDiscount;
        private ToolStripMenuItem tsMenuFoodProperty;


        #endregion
        
        /// <summary>
        /// Creates all 26 items, adds 21 of them to the top level and 5 to the "其它" drop-down, and
        /// wires each top-level edit item to its handler. All items start visible until
        /// InitializeItemsVisible runs.
        /// </summary>
        public ContextMenuStripTaobaoView()
        {
            //初始化右键菜单
            this.SuspendLayout();

            // Every item is created before the AddRange call below, because AddRange needs the
            // references to be non-null. The order of the array in AddRange, not the order of
            // creation, sets the display order, so tsMenuFoodProperty appears just above
            // tsMenuOthers.
            tsMenuEditName = new System.Windows.Forms.ToolStripMenuItem(); //改标题菜单
            tsMentEditSellPoint = new System.Windows.Forms.ToolStripMenuItem();//改卖点菜单
            tsMenuPrice = new System.Windows.Forms.ToolStripMenuItem();//改价格菜单
            tsMenuSysSortId = new System.Windows.Forms.ToolStripMenuItem();//改类目
            tsMenuSysProperty = new System.Windows.Forms.ToolStripMenuItem();
            tsMenuShipSort = new System.Windows.Forms.ToolStripMenuItem();
            tsMenuContent = new System.Windows.Forms.ToolStripMenuItem();
            tsMenuNums = new System.Windows.Forms.ToolStripMenuItem();
            tsMenuCode = new System.Windows.Forms.ToolStripMenuItem();
            tsMenuOnSell = new System.Windows.Forms.ToolStripMenuItem();
            tsMenuValidDate = new System.Windows.Forms.ToolStripMenuItem();
            tsMenuAddress = new System.Windows.Forms.ToolStripMenuItem();
            tsMenuNewOrOld = new System.Windows.Forms.ToolStripMenuItem();
            tsMenuSellType = new System.Windows.Forms.ToolStripMenuItem();
            tsMenuShipWay = new System.Windows.Forms.ToolStripMenuItem();
            tsMenuShipEMS = new System.Windows.Forms.ToolStripMenuItem();
            tsMenuShipFast = new System.Windows.Forms.ToolStripMenuItem();
            tsMenuShipSlow = new System.Windows.Forms.ToolStripMenuItem();
            tsMenuWeightOrSize = new System.Windows.Forms.ToolStripMenuItem();
            tsMenuOthers = new System.Windows.Forms.ToolStripMenuItem();
            tsMenuFP = new System.Windows.Forms.ToolStripMenuItem();
            tsMenuBX = new System.Windows.Forms.ToolStripMenuItem();
            tsMenuTJ = new System.Windows.Forms.ToolStripMenuItem();
            tsMenuReturn = new System.Windows.Forms.ToolStripMenuItem();
            tsMenuDiscount = new System.Windows.Forms.ToolStripMenuItem();
            tsMenuFoodProperty = new ToolStripMenuItem();




            //
            // 右键菜单项
            //
            this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsMenuEditName, 
            tsMentEditSellPoint, tsMenuPrice, tsMenuSysSortId, tsMenuSysProperty, tsMenuShipSort,
            tsMenuContent,tsMenuNums,tsMenuCode,tsMenuOnSell,tsMenuValidDate,
            tsMenuAddress,tsMenuNewOrOld,tsMenuSellType,tsMenuShipWay,tsMenuShipEMS,
            tsMenuShipFast,tsMenuShipSlow,tsMenuWeightOrSize,tsMenuFoodProperty,tsMenuOthers});

            
            //
            // 改标题菜单
            //
            tsMenuEditName.Name = "tsMenuEditName";
            // Top-level items are 160 by 22 pixels; the children of tsMenuOthers use 152 so their
            // drop-down is a little narrower.
            tsMenuEditName.Size = new System.Drawing.Size(160, 22);
            // The character after "&" becomes the keyboard mnemonic, so pressing N while the menu
            // is open picks this item.
            tsMenuEditName.Text = "名称(&N)";
            // Each top-level edit item has its own handler, and each handler differs only in the
            // BatchEditTypeEnum value it sends.
            tsMenuEditName.Click += new System.EventHandler(this.tsMenuEditName_Click);
            //
            //改卖点菜单
            //
            tsMentEditSellPoint.Name = "tsMentEditSellPoint";
            tsMentEditSellPoint.Size = new System.Drawing.Size(160, 22);
            tsMentEditSellPoint.Text = "卖点";
            tsMentEditSellPoint.Click += new System.EventHandler(this.tsMentEditSellPoint_Click);

            //
            // 改价格菜单
            //
            tsMenuPrice.Name = "tsMenuPrice";
            tsMenuPrice.Size = new System.Drawing.Size(160, 22);
            tsMenuPrice.Text = "价格(&P)";
            tsMenuPrice.Click += new System.EventHandler(this.tsMenuPrice_Click);

            tsMenuSysSortId.Name = "tsMenuSysSortId";
            tsMenuSysSortId.Size = new System.Drawing.Size(160, 22);
            tsMenuSysSortId.Text = "类目(&C)";
            tsMenuSysSortId.Click += new System.EventHandler(this.tsMenuSysSortId_Click);

            tsMenuSysProperty.Name = "tsMenuSysProperty";
            tsMenuSysProperty.Size = new System.Drawing.Size(160, 22);
            tsMenuSysProperty.Text = "属性(&V)";
            tsMenuSysProperty.Click += new System.EventHandler(this.tsMenuSysProperty_Click);

            tsMenuShipSort.Name = "tsMenuShipSort";
            tsMenuShipSort.Size = new System.Drawing.Size(160, 22);
            tsMenuShipSort.Tag = "";
            tsMenuShipSort.Text = "自定义分类(&S)";
            // The handler bound here sends BatchEdit_ShopSort_Taobao, and InitializeItemsVisible
            // keys this item's visibility to that same value.
            tsMenuShipSort.Click += new System.EventHandler(this.tsMenuShopSort_Click);

            tsMenuContent.Name = "tsMenuContent";
            tsMenuContent.Size = new System.Drawing.Size(160, 22);
            tsMenuContent.Text = "描述(&R)";
            tsMenuContent.Click += new System.EventHandler(this.tsMenuContent_Click);

            tsMenuNums.Name = "tsMenuNums";
            tsMenuNums.Size = new System.Drawing.Size(160, 22);
            tsMenuNums.Text = "数量(&U)";
            tsMenuNums.Click += new System.EventHandler(this.tsMenuNums_Click);

            tsMenuCode.Name = "tsMenuCode";
            tsMenuCode.Size = new System.Drawing.Size(160, 22);
            tsMenuCode.Text = "商家编码";
            tsMenuCode.Click += new System.EventHandler(this.tsMenuCode_Click);

            tsMenuOnSell.Name = "tsMenuOnSell";
            tsMenuOnSell.Size = new System.Drawing.Size(160, 22);
            tsMenuOnSell.Text = "上架时间(&A)";
            tsMenuOnSell.Click += new System.EventHandler(this.tsMenuOnSell_Click);

            tsMenuValidDate.Name = "tsMenuValidDate";
            tsMenuValidDate.Size = new System.Drawing.Size(160, 22);
            tsMenuValidDate.Text = "有效期(&Y)";
            tsMenuValidDate.Click += new System.EventHandler(this.tsMenuValidDate_Click);

            tsMenuAddress.Name = "tsMenuAddress";
            tsMenuAddress.Size = new System.Drawing.Size(160, 22);
            tsMenuAddress.Text = "所在地(&D)";
            tsMenuAddress.Click += new System.EventHandler(this.tsMenuAddress_Click);

            tsMenuNewOrOld.Name = "tsMenuNewOrOld";
            tsMenuNewOrOld.Size = new System.Drawing.Size(160, 22);
            tsMenuNewOrOld.Text = "新旧程度(&X)";
            tsMenuNewOrOld.Click += new System.EventHandler(this.tsMenuNewOrOld_Click);

            tsMenuSellType.Name = "tsMenuSellType";
            tsMenuSellType.Size = new System.Drawing.Size(160, 22);
            tsMenuSellType.Text = "出售方式(&M)";
            tsMenuSellType.Click += new System.EventHandler(this.tsMenuSellType_Click);

            tsMenuShipWay.Name = "tsMenuShipWay";
            tsMenuShipWay.Size = new System.Drawing.Size(160, 22);
            tsMenuShipWay.Text = "运费承担(&F)";
            tsMenuShipWay.Click += new System.EventHandler(this.tsMenuShipWay_Click);

            tsMenuShipEMS.Name = "tsMenuShipEMS";
            tsMenuShipEMS.Size = new System.Drawing.Size(160, 22);
            tsMenuShipEMS.Text = "EMS邮费(&E)";
            tsMenuShipEMS.Click += new System.EventHandler(this.tsMenuShipEMS_Click);

            tsMenuShipFast.Name = "tsMenuShipFast";
            tsMenuShipFast.Size = new System.Drawing.Size(160, 22);
            tsMenuShipFast.Text = "快递邮费(&K)";
            tsMenuShipFast.Click += new System.EventHandler(this.tsMenuShipFast_Click);

            tsMenuShipSlow.Name = "tsMenuShipSlow";
            tsMenuShipSlow.Size = new System.Drawing.Size(160, 22);
            tsMenuShipSlow.Text = "平邮邮费(&O)";
            tsMenuShipSlow.Click += new System.EventHandler(this.tsMenuShipSlow_Click);

            tsMenuWeightOrSize.Name = "tsMenuWeightOrSize";
            tsMenuWeightOrSize.Size = new System.Drawing.Size(160, 22);
            tsMenuWeightOrSize.Text = "体积重量(&W)";
            tsMenuWeightOrSize.Click += new System.EventHandler(this.tsMenuWeightOrSize_Click);

            tsMenuFoodProperty.Name = "tsMenuFoodProperty";
            tsMenuFoodProperty.Size = new System.Drawing.Size(160, 22);
            tsMenuFoodProperty.Text = "食品相关(&F)";
            tsMenuFoodProperty.Click += new System.EventHandler(this.tsMenuFoodProperty_Click);
            //
            // 杂项菜单
            //
            tsMenuOthers.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tsMenuFP,tsMenuBX,tsMenuTJ,tsMenuReturn,tsMenuDiscount});
            // The five option items are attached as this item's drop-down, so hiding this item
            // also hides all of them, whatever their own Visible values are.
            tsMenuOthers.Name = "tsMenuOthers";
            tsMenuOthers.Size = new System.Drawing.Size(160, 22);
            tsMenuOthers.Text = "其它(&Q)";
            //
            //开发票
            //
            tsMenuFP.Name = "tsMenuFP";
            // No handler is wired to these children; a click on one only opens the entries that
            // InitializeFP and the other Initialize methods add beneath it.
            tsMenuFP.Size = new System.Drawing.Size(152, 22);
            tsMenuFP.Text = "有发票";
            //
            //开保修
            //
            tsMenuBX.Name = "tsMenuBX";
            tsMenuBX.Size = new System.Drawing.Size(152, 22);
            tsMenuBX.Text = "有保修";
            //
            //橱窗推荐
            //
            tsMenuTJ.Name = "tsMenuTJ";
            tsMenuTJ.Size = new System.Drawing.Size(152, 22);
            tsMenuTJ.Text = "橱窗推荐";
            //
            //开退换货
            //
            tsMenuReturn.Name = "tsMenuReturn";
            tsMenuReturn.Size = new System.Drawing.Size(152, 22);
            tsMenuReturn.Text = "退换货承诺";
            //
            //会员打折
            //
            tsMenuDiscount.Name = "tsMenuDiscount";
            tsMenuDiscount.Size = new System.Drawing.Size(152, 22);
            tsMenuDiscount.Text = "会员打折";

            // Layout stays suspended while the items are added and set up, so the menu lays itself
            // out once here rather than after every change.
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 批量编辑淘宝宝贝的卖点
        /// </summary>
        private void tsMentEditSellPoint_Click(object sender, System.EventArgs e)
        {
            // A new entity is made on every click, so the presenter never gets an object it saw
            // before. Only BatchEditType is set here; EditValue keeps its default, unlike the
            // entries InitializeItems builds.
            BatchEditViewEntity editViewEntity = new BatchEditViewEntity();
            // This is the only handler whose enum value begins with BatchSellEdit rather than
            // BatchEdit.
            editViewEntity.BatchEditType = BatchEditTypeEnum.BatchSellEdit_SellPoint_Taobao;  //编辑卖点

            // Throws NullReferenceException if ContextMenuStripPresenter has not been assigned
            // yet.
            ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
        }

        /// <summary>
        /// 批量编辑名称事件
        /// </summary>
        private void tsMenuEditName_Click(object sender, System.EventArgs e)
        {
            // Same pattern as the sell-point handler: a fresh entity that carries only the edit
            // type for names.
            BatchEditViewEntity editViewEntity = new BatchEditViewEntity();
            editViewEntity.BatchEditType = BatchEditTypeEnum.BatchEdit_Name_Taobao;  //编辑名称

            ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
        }

        /// <summary>
        /// 批量编辑价格事件
        /// </summary>
        private void tsMenuPrice_Click(object sender, System.EventArgs e)
        {
            BatchEditViewEntity editViewEntity = new BatchEditViewEntity();
            editViewEntity.BatchEditType = BatchEditTypeEnum.BatchEdit_Price_Taobao;  //编辑价格

            ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
        }

        /// <summary>
        /// 批量编辑类目事件
        /// </summary>
        private void tsMenuSysSortId_Click(object sender, System.EventArgs e)
        {
            BatchEditViewEntity editViewEntity = new BatchEditViewEntity();
            editViewEntity.BatchEditType = BatchEditTypeEnum.BatchEdit_Sort_Taobao;  //编辑类目

            ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
        }
        /// <summary>
        /// 批量编辑属性事件
        /// </summary>
        private void tsMenuSysProperty_Click(object sender, System.EventArgs e)
        {
            BatchEditViewEntity editViewEntity = new BatchEditViewEntity();
            editViewEntity.BatchEditType = BatchEditTypeEnum.BatchEdit_Property_Taobao;  //编辑属性

            ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
        }
        /// <summary>
        /// 批量店铺内分类事件
        /// </summary>
        private void tsMenuShopSort_Click(object sender, System.EventArgs e)
        {
            BatchEditViewEntity editViewEntity = new BatchEditViewEntity();
            editViewEntity.BatchEditType = BatchEditTypeEnum.BatchEdit_ShopSort_Taobao;  //编辑店铺内分类

            ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
        }
        /// <summary>
        /// 批量描述事件
        /// </summary>
        private void tsMenuContent_Click(object sender, System.EventArgs e)
        {
            BatchEditViewEntity editViewEntity = new BatchEditViewEntity();
            editViewEntity.BatchEditType = BatchEditTypeEnum.BatchEdit_Content_Taobao;  //编辑描述

            ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
        }
        /// <summary>
        /// 批量数量事件
        /// </summary>
        private void tsMenuNums_Click(object sender, System.EventArgs e)
        {
            BatchEditViewEntity editViewEntity = new BatchEditViewEntity();
            editViewEntity.BatchEditType = BatchEditTypeEnum.BatchEdit_Nums_Taobao;  //编辑数量

            ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
        }
        /// <summary>
        /// 批量编辑商家编码事件
        /// </summary>
        private void tsMenuCode_Click(object sender, System.EventArgs e)
        {
            BatchEditViewEntity editViewEntity = new BatchEditViewEntity();
            editViewEntity.BatchEditType = BatchEditTypeEnum.BatchEdit_Code_Taobao;  //编辑商家编码

            ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
        }
        /// <summary>
        /// 批量编辑上架日期事件
        /// </summary>
        private void tsMenuOnSell_Click(object sender, System.EventArgs e)
        {
           BatchEditViewEntity  editViewEntity = new BatchEditViewEntity();
           editViewEntity.BatchEditType = BatchEditTypeEnum.BatchEdit_OnSellDate_Taobao;  //编辑上架日期

           ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
        }
        /// <summary>
        /// 批量编辑有效日期事件
        /// </summary>
        private void tsMenuValidDate_Click(object sender, System.EventArgs e)
        {
            BatchEditViewEntity editViewEntity = new BatchEditViewEntity();
            editViewEntity.BatchEditType = BatchEditTypeEnum.BatchEdit_ValidDate_Taobao;  //编辑有效日期

            ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
        }
        /// <summary>
        /// 批量编辑所在地事件
        /// </summary>
        private void tsMenuAddress_Click(object sender, System.EventArgs e)
        {
            BatchEditViewEntity editViewEntity = new BatchEditViewEntity();
            // The "所在地" item sends BatchEdit_City_Taobao, the same value that
            // InitializeItemsVisible uses to show this item.
            editViewEntity.BatchEditType = BatchEditTypeEnum.BatchEdit_City_Taobao;  //编辑城市

            ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
        }
        /// <summary>
        /// 批量编辑新旧程度事件
        /// </summary>
        private void tsMenuNewOrOld_Click(object sender, System.EventArgs e)
        {
            BatchEditViewEntity editViewEntity = new BatchEditViewEntity();
            editViewEntity.BatchEditType = BatchEditTypeEnum.BatchEdit_NewOrOld_Taobao;  //编辑新旧程度

            ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
        }
        /// <summary>
        /// 批量编辑出售方式事件
        /// </summary>
        private void tsMenuSellType_Click(object sender, System.EventArgs e)
        {
            BatchEditViewEntity editViewEntity = new BatchEditViewEntity();
            editViewEntity.BatchEditType = BatchEditTypeEnum.BatchEdit_SellType_Taobao;  //编辑销售方式

            ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
        }
        /// <summary>
        /// 批量编辑运费承担方式事件
        /// </summary>
        private void tsMenuShipWay_Click(object sender, System.EventArgs e)
        {
            BatchEditViewEntity editViewEntity = new BatchEditViewEntity();
            editViewEntity.BatchEditType = BatchEditTypeEnum.BatchEdit_ShipWay_Taobao;  //编辑淘宝运费承担方式

            ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
        }
        /// <summary>
        /// 批量EMS运费事件
        /// </summary>
        private void tsMenuShipEMS_Click(object sender, System.EventArgs e)
        {
            BatchEditViewEntity editViewEntity = new BatchEditViewEntity();
            editViewEntity.BatchEditType = BatchEditTypeEnum.BatchEdit_ShipEMS_Taobao;  //编辑EMS运费

            ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity); 
        }
        /// <summary>
        /// 批量快递运费事件
        /// </summary>
        private void tsMenuShipFast_Click(object sender, System.EventArgs e)
        {
            BatchEditViewEntity editViewEntity = new BatchEditViewEntity();
            editViewEntity.BatchEditType = BatchEditTypeEnum.BatchEdit_ShipFast_Taobao;  //编辑快递运费

            ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
        }
        /// <summary>
        /// 批量平邮运费事件
        /// </summary>
        private void tsMenuShipSlow_Click(object sender, System.EventArgs e)
        {
            BatchEditViewEntity editViewEntity = new BatchEditViewEntity();
            editViewEntity.BatchEditType = BatchEditTypeEnum.BatchEdit_ShipSlow_Taobao;  //编辑平邮运费

            ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
        }
        /// <summary>
        /// 批量体积重量事件
        /// </summary>
        private void tsMenuWeightOrSize_Click(object sender, System.EventArgs e)
        {
            BatchEditViewEntity editViewEntity = new BatchEditViewEntity();
            editViewEntity.BatchEditType = BatchEditTypeEnum.BatchEdit_WeightOrSize_Taobao;  //编辑体积重量

            ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
        }
        /// <summary>
        /// 批量食品相关事件
        /// </summary>
        private void tsMenuFoodProperty_Click(object sender, System.EventArgs e)
        {
            BatchEditViewEntity editViewEntity = new BatchEditViewEntity();
            // Sends the food-property type; the item that fires this handler sits last before "其它"
            // in the top-level order.
            editViewEntity.BatchEditType = BatchEditTypeEnum.BatchEdit_FoodProperty_Taobao;  //编辑食品相关属性

            ContextMenuStripPresenter.OnClickBatchEdit(editViewEntity);
        }

        #region Property
        /// <summary>
        /// The presenter that receives every BatchEditViewEntity this menu produces. Nothing in
        /// this class assigns it, so the owner has to set it before the menu is shown.
        /// </summary>
        public Renrafen.Tool.ComModule.Batch.IPresenter.IContextMenuStripPresenter ContextMenuStripPresenter
        {
            get;
            set;
        }




        /// <summary>
        /// Takes integer codes of BatchEditTypeEnum and shows only the matching items. For example,
        /// codes for BatchEdit_Price_Taobao and BatchEdit_Discount_Taobao leave only "价格" at the
        /// top level plus "其它" with just "会员打折" inside it. An empty list hides everything.
        /// Duplicate codes are harmless because they only set Visible to true again.
        /// </summary>
        public void InitializeItemsVisible(IList<int> batchEditTypeList)
        {
            // A null list returns before anything is hidden, so the visibility from the previous
            // call, or from construction, stays as it was.
            if (batchEditTypeList == null)
            {
                return;
            }

            //先置顶级菜单为不可见
            foreach (ToolStripMenuItem childItem in this.Items)
            {
                // The loop casts each top-level item to ToolStripMenuItem, so every entry in Items
                // must be one; a separator or any other ToolStripItem type would throw
                // InvalidCastException here.
                childItem.Visible = false;
            }
            foreach (ToolStripItem subItem in this.tsMenuOthers.DropDownItems)
            {
                // Children of "其它" are hidden too, so a call shows only the options named in this
                // call, not any that an earlier call left visible.
                subItem.Visible = false;
            }


            //进行可见性处理
            foreach (var type in batchEditTypeList)
            {
                // The int is cast without a range check; a code that matches no case falls through
                // to default and changes nothing.
                BatchEditTypeEnum batchType = (BatchEditTypeEnum)type;
                switch (batchType)
                {
                    //淘宝
                    case BatchEditTypeEnum.BatchEdit_IsTicket_Taobao:
                        // Options inside the "其它" group need their parent shown as well, or they
                        // would stay out of reach in a hidden drop-down.
                        this.tsMenuOthers.Visible = true;
                        this.tsMenuFP.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_IsRepair_Taobao:
                        this.tsMenuOthers.Visible = true;
                        this.tsMenuBX.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_IsAutoPub_Taobao:
                        this.tsMenuOthers.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_IsRmd_Taobao:
                        this.tsMenuOthers.Visible = true;
                        this.tsMenuTJ.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_IsReturn_Taobao:
                        this.tsMenuOthers.Visible = true;
                        this.tsMenuReturn.Visible = true;
                        break;
                    // Types with a top-level item just show that item; the other items keep the
                    // hidden state set above.
                    case BatchEditTypeEnum.BatchEdit_Name_Taobao:
                        this.tsMenuEditName.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_Price_Taobao:
                        this.tsMenuPrice.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_Code_Taobao:
                        this.tsMenuCode.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_Nums_Taobao:
                        this.tsMenuNums.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_OnSellDate_Taobao:
                        this.tsMenuOnSell.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_ValidDate_Taobao:
                        this.tsMenuValidDate.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_City_Taobao:
                        this.tsMenuAddress.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_NewOrOld_Taobao:
                        this.tsMenuNewOrOld.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_Content_Taobao:
                        this.tsMenuContent.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_SellType_Taobao:
                        this.tsMenuSellType.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_ShipFast_Taobao:
                        this.tsMenuShipFast.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_ShipEMS_Taobao:
                        this.tsMenuShipEMS.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_ShipSlow_Taobao:
                        this.tsMenuShipSlow.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_WeightOrSize_Taobao:
                        this.tsMenuWeightOrSize.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_FoodProperty_Taobao:
                        this.tsMenuFoodProperty.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_Sort_Taobao:
                        this.tsMenuSysSortId.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_Property_Taobao:
                        this.tsMenuSysProperty.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_ShipWay_Taobao:
                        this.tsMenuShipWay.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_ShopSort_Taobao:
                        this.tsMenuShipSort.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_Discount_Taobao:
                        this.tsMenuOthers.Visible = true;
                        this.tsMenuDiscount.Visible = true;
                        break;
                    // These types have no item in this menu, so they are listed only to make clear
                    // that they change nothing.
                    case BatchEditTypeEnum.BatchEdit_None:
                        break;
                    case BatchEditTypeEnum.BatchEdit_PayType_Taobao:
                        break;
                    case BatchEditTypeEnum.BatchEdit_Photo_Taobao:
                        break;
                    case BatchEditTypeEnum.BatchEdit_PriceRise_Taobao:
                        break;
                    // Any other value, including codes outside the enum, is ignored.
                    default:
                        break;
                }
            }



        }




        /// <summary>
        /// Fills the "有发票" option with one entry per enum item. Each entry, when clicked, sends
        /// BatchEdit_IsTicket_Taobao with that item's Value.
        /// </summary>
        public void InitializeFP(IList<Sys_sysEnumItem> enumItemList)
        {
            InitializeItems(BatchEditTypeEnum.BatchEdit_IsTicket_Taobao, tsMenuFP, enumItemList);
        }

        /// <summary>
        /// Same as InitializeFP, for the "有保修" option with BatchEdit_IsRepair_Taobao.
        /// </summary>
        public void InitializeBX(IList<Sys_sysEnumItem> enumItemList)
        {
            InitializeItems(BatchEditTypeEnum.BatchEdit_IsRepair_Taobao, tsMenuBX, enumItemList);
        }

        /// <summary>
        /// Same as InitializeFP, for the "橱窗推荐" option with BatchEdit_IsRmd_Taobao.
        /// </summary>
        public void InitializeTJ(IList<Sys_sysEnumItem> enumItemList)
        {
            InitializeItems(BatchEditTypeEnum.BatchEdit_IsRmd_Taobao, tsMenuTJ, enumItemList);
        }

        /// <summary>
        /// Same as InitializeFP, for the "退换货承诺" option with BatchEdit_IsReturn_Taobao.
        /// </summary>
        public void InitializeReturn(IList<Sys_sysEnumItem> enumItemList)
        {
            InitializeItems(BatchEditTypeEnum.BatchEdit_IsReturn_Taobao, tsMenuReturn, enumItemList);
        }

        /// <summary>
        /// Same as InitializeFP, for the "会员打折" option with BatchEdit_Discount_Taobao.
        /// </summary>
        public void InitializeDiscount(IList<Sys_sysEnumItem> enumItemList)
        {
            InitializeItems(BatchEditTypeEnum.BatchEdit_Discount_Taobao, tsMenuDiscount, enumItemList);
        }

        #endregion Property

        #region private method

        /// <summary>
        /// Shared builder for the five option drop-downs. For example, two enum items A (Value v1)
        /// and B (Value v2) with BatchEdit_IsTicket_Taobao give two entries under "有发票", whose Tags
        /// are entities holding IsTicket/v1 and IsTicket/v2. Clicking B sends the IsTicket/v2
        /// entity to the presenter.
        /// </summary>
        private void InitializeItems(BatchEditTypeEnum batchEditType,ToolStripMenuItem toolStripMenuItem, IList<Sys_sysEnumItem> enumItemList)
        {
            // A null target or a null list adds nothing. An empty list also adds nothing, because
            // the loop does not run and AddRange receives an empty array.
            if (toolStripMenuItem == null || enumItemList == null)
            {
                return;
            }

            // Entries are collected first and added in one AddRange call, so the drop-down changes
            // once instead of once per item.
            List<ToolStripItem> collectionItems = new List<ToolStripItem>();
            ToolStripMenuItem childItem = null;
            BatchEditViewEntity editViewEntity = null;
            foreach (Sys_sysEnumItem enumItem in enumItemList)
            {
                // Each enum item gets its own entity, so the entries never share edit values.
                editViewEntity = new BatchEditViewEntity();
                editViewEntity.BatchEditType = batchEditType;
                // The enum item's Value is what the presenter receives as the value to apply,
                // while its name is only the text the user sees.
                editViewEntity.EditValue = enumItem.Value;

                childItem = new ToolStripMenuItem();
                childItem.Text = enumItem.Enumitemname;
                // The entity rides on the item's Tag, and childItem_Click reads it back from there
                // instead of looking it up.
                childItem.Tag = editViewEntity;
                // All generated entries share one handler; what each one sends comes only from its
                // Tag.
                childItem.Click += new System.EventHandler(this.childItem_Click);
                collectionItems.Add(childItem);
            }

            // Entries are appended, not swapped in, so calling the same Initialize method twice
            // leaves two sets of entries in that drop-down.
            toolStripMenuItem.DropDownItems.AddRange(collectionItems.ToArray());
        }

        /// <summary>
        /// Handles clicks on every entry that InitializeItems built and forwards that entry's
        /// stored entity.
        /// </summary>
        private void childItem_Click(object sender, System.EventArgs e)
        {
            // Only a ToolStripMenuItem whose Tag holds a BatchEditViewEntity is forwarded; any
            // other sender or Tag is ignored without error.
            if (sender is ToolStripMenuItem)
            {
                ToolStripMenuItem selectItem = sender as ToolStripMenuItem;
                if (selectItem.Tag is BatchEditViewEntity)
                {
                    BatchEditViewEntity viewEntity = selectItem.Tag as BatchEditViewEntity;
                    // The same entity object from the Tag is passed on every click of this entry.
                    // Any change the presenter makes to it carries over into later clicks.
                    ContextMenuStripPresenter.OnClickBatchEdit(viewEntity);
                }
            }
        }


        #endregion private method
    }

    #endregion
}
