/*
 * Right-click menu for batch editing Alibaba listings. It holds six menu items, and each click
 * builds a BatchEditViewEntity tagged with one edit type and passes it to the presenter held in
 * ContextMenuStripPresenter. InitializeItemsVisible takes the supported edit types, hides every
 * item and reveals only those matching the list. The presenter must be assigned before the menu is
 * used, because the click handlers call it without a null check.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.View
{
    //阿里巴巴右键菜单栏
    class ContextMenuStripAlibabaView : ContextMenuStrip, IContextMenuStripAlibabaView
    {
        #region 控件
        /// <summary>
        /// One field per menu entry. All six are created and wired in the constructor and added to
        /// Items, so every entry in Items is a ToolStripMenuItem.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem tsMenuEditName;
        private System.Windows.Forms.ToolStripMenuItem tsMenuPrice;
        private System.Windows.Forms.ToolStripMenuItem tsMenuIsSupportMix;
        private System.Windows.Forms.ToolStripMenuItem tsMenuContent;
        private System.Windows.Forms.ToolStripMenuItem tsMenuIsPicAndPriceAuthOffer;
        private System.Windows.Forms.ToolStripMenuItem tsMenuNums;
        /// <summary>
        /// Builds the items by hand in the shape of designer code: create each one, set its name,
        /// size, caption and Click handler, then add them all to the strip.
        /// </summary>
        public ContextMenuStripAlibabaView()
        {
            // Layout is suspended while the items are configured and resumed once after they are
            // added, which avoids a layout pass for each change.
            this.SuspendLayout();
            tsMenuEditName = new System.Windows.Forms.ToolStripMenuItem();
            tsMenuPrice = new System.Windows.Forms.ToolStripMenuItem();
            tsMenuContent = new System.Windows.Forms.ToolStripMenuItem();
            tsMenuNums = new System.Windows.Forms.ToolStripMenuItem();
            tsMenuIsSupportMix = new System.Windows.Forms.ToolStripMenuItem();
            tsMenuIsPicAndPriceAuthOffer = new System.Windows.Forms.ToolStripMenuItem();
            // 
            // tsMenuEditName
            // 
            this.tsMenuEditName.Name = "tsMenuEditName";
            this.tsMenuEditName.Size = new System.Drawing.Size(160, 22);
            // The & before a letter marks the keyboard mnemonic, so that letter selects the item
            // while the menu is open.
            this.tsMenuEditName.Text = "商品名称(&N)";
            this.tsMenuEditName.Click += new System.EventHandler(this.tsMenuEditName_Click);
            // 
            // tsMenuPrice
            // 
            this.tsMenuPrice.Name = "tsMenuPrice";
            this.tsMenuPrice.Size = new System.Drawing.Size(160, 22);
            this.tsMenuPrice.Text = "产品价格(&P)";
            this.tsMenuPrice.Click += new System.EventHandler(this.tsMenuPrice_Click);
            // 
            // tsMenuContent
            // 
            this.tsMenuContent.Name = "tsMenuContent";
            this.tsMenuContent.Size = new System.Drawing.Size(160, 22);
            this.tsMenuContent.Text = "描述详情(&R)";
            this.tsMenuContent.Click += new System.EventHandler(this.tsMenuContent_Click);
            // 
            // tsMenuNums
            // 
            this.tsMenuNums.Name = "tsMenuNums";
            this.tsMenuNums.Size = new System.Drawing.Size(160, 22);
            this.tsMenuNums.Text = "可售数量(&U)";
            this.tsMenuNums.Click += new System.EventHandler(this.tsMenuNums_Click);
            // 
            // tsMenuIsSupportMix
            // 
            this.tsMenuIsSupportMix.Name = "tsMenuIsSupportMix";
            this.tsMenuIsSupportMix.Size = new System.Drawing.Size(160, 22);
            this.tsMenuIsSupportMix.Text = "混批设置(&M)";
            this.tsMenuIsSupportMix.Click += new System.EventHandler(this.tsMenuIsSupportMix_Click);
            // 
            // tsMenuIsPicAndPriceAuthOffer
            // 
            this.tsMenuIsPicAndPriceAuthOffer.Name = "tsMenuIsPicAndPriceAuthOffer";
            this.tsMenuIsPicAndPriceAuthOffer.Size = new System.Drawing.Size(160, 22);
            this.tsMenuIsPicAndPriceAuthOffer.Text = "图片/价格私密(&Q)";
            this.tsMenuIsPicAndPriceAuthOffer.Click += new System.EventHandler(this.tsMenuIsPicAndPriceAuthOffer_Click);


            // The order in this array is the order shown in the menu, which differs from the order
            // in which the fields are declared.
            this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMenuEditName,
            this.tsMenuPrice,
            this.tsMenuContent,
            this.tsMenuNums,
            this.tsMenuIsSupportMix,
            this.tsMenuIsPicAndPriceAuthOffer
            });
            // ResumeLayout(false) skips the pending layout, and PerformLayout then runs it once
            // explicitly.
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 图片/价格 私密操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsMenuIsPicAndPriceAuthOffer_Click(object sender, EventArgs e)
        {
            // Each handler only tags the entity with its edit type; the presenter decides what
            // happens next.
            var entity = new BatchEditViewEntity
            {
                BatchEditType = BatchEditTypeEnum.BatchEdit_IsPicAndPriceAuthOffer_Alibaba
            };
            ContextMenuStripPresenter.OnClickBatchEdit(entity);
        }

        /// <summary>
        /// 混批设置操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsMenuIsSupportMix_Click(object sender, EventArgs e)
        {
            var entity = new BatchEditViewEntity
            {
                BatchEditType = BatchEditTypeEnum.BatchEdit_IsSupportMix_Alibaba
            };
            ContextMenuStripPresenter.OnClickBatchEdit(entity);
        }

        /// <summary>
        /// 编辑商品名称
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsMenuEditName_Click(object sender, EventArgs e)
        {
            var entity = new BatchEditViewEntity();
            entity.BatchEditType = BatchEditTypeEnum.BatchEdit_Name_Alibaba;

            ContextMenuStripPresenter.OnClickBatchEdit(entity);
        }

        /// <summary>
        /// 编辑价格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsMenuPrice_Click(object sender, EventArgs e)
        {
            var entity = new BatchEditViewEntity();
            entity.BatchEditType = BatchEditTypeEnum.BatchEdit_Price_Alibaba;

            ContextMenuStripPresenter.OnClickBatchEdit(entity);
        }

        /// <summary>
        /// 编辑商品详情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsMenuContent_Click(object sender, EventArgs e)
        {
            var entity = new BatchEditViewEntity();
            // This entry sends the Taobao content type, and InitializeItemsVisible reveals it for
            // that same type, so the two must stay in step if either one changes.
            entity.BatchEditType = BatchEditTypeEnum.BatchEdit_Content_Taobao;

            ContextMenuStripPresenter.OnClickBatchEdit(entity);
        }

        /// <summary>
        /// 编辑库存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsMenuNums_Click(object sender, EventArgs e)
        {
            var entity = new BatchEditViewEntity();
            entity.BatchEditType = BatchEditTypeEnum.BatchEdit_Nums_Alibaba;

            ContextMenuStripPresenter.OnClickBatchEdit(entity);
        }


        #endregion

        #region 实现接口

        /// <summary>
        /// Set from outside after construction; every click handler dereferences it directly.
        /// </summary>
        public IContextMenuStripPresenter ContextMenuStripPresenter { get; set; }

        /// <summary>
        /// 初始化操作项可见性
        /// </summary>
        /// <param name="batchEditTypeList"></param>
        public void InitializeItemsVisible(IList<int> batchEditTypeList)
        {
            // A null list leaves the current visibility untouched, unlike an empty list, which
            // hides every item.
            if (batchEditTypeList == null)
            {
                return;
            }

            foreach (var item in Items)
            {
                var menuItem = item as ToolStripMenuItem;
                // The as-cast yields a non-null item only because every entry added in the
                // constructor is a ToolStripMenuItem; adding a separator or another item type
                // would make menuItem null here.
                menuItem.Visible = false;
            }

            // Everything starts hidden and only the types listed here are shown again; items whose
            // type is not listed stay hidden.
            foreach (var item in batchEditTypeList)
            {
                // Values are cast from int without a range check. Numbers with no matching case,
                // including edit types for other platforms, hit default and show nothing, and
                // repeated values simply set the same item visible again.
                var type = (BatchEditTypeEnum)item;
                switch (type)
                {
                    //编辑标题
                    case BatchEditTypeEnum.BatchEdit_Name_Alibaba:
                        tsMenuEditName.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_Price_Alibaba:
                        tsMenuPrice.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_Content_Taobao:
                        tsMenuContent.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_Nums_Alibaba:
                        tsMenuNums.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_IsSupportMix_Alibaba:
                        tsMenuIsSupportMix.Visible = true;
                        break;
                    case BatchEditTypeEnum.BatchEdit_IsPicAndPriceAuthOffer_Alibaba:
                        tsMenuIsPicAndPriceAuthOffer.Visible = true;
                        break;

                    default:
                        break;
                }
            }
        }

        #endregion




    }
}
