/*
 * Runs a three-step dialog inside stepPanel: step 1 hosts a colour view, step 2 a size view, and
 * step 3 a read-only comparison view. The step field decides which view each button press builds.
 * Every transition clears stepPanel and creates a fresh view, so going back starts that step's
 * view anew. Lists read from the colour and size views are kept in fields, passed to the
 * comparison view before it is added, and finally handed to the presenter on OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using RenrafenCommonUtil.Log;
using RenrafenDataUtil;
using RenrafenCommonUtil;
using Autofac;

using Renrafen.Tool.ComModule.Item.View;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.Presenter;
using Renrafen.Tool.ComModule.Item.ViewModule;
using Renrafen.Tool.ComModule.Item.RuleHandler;
using Renrafen.Tool.ComModule.Item.RuleAnalyze;


using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.CollectionBrowser;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;

using Renrafen.Tool.ComModule.Item;
using Renrafen.Tool.ComModule.Item.IView;



namespace Renrafen.Tool.ComModule.Item.View
{
    public partial class TransPaipaiSellPropertyView : Form
    {
        public int itemId { get; set; }

        /// <summary>
        /// The caller must assign this before OK is pressed, because btnOK_Click calls it without a
        /// null check.
        /// </summary>
        public ITranPaipaiSellPropPresenter TranPaipaiSellPropPresenter { get; set; }

        /// <summary>
        /// This ranges from 1 to 3. Each button changes it first, then branches on the new value.
        /// </summary>
        private int step = 1;  //步骤

        /// <summary>
        /// This is a copy of itemId taken at load time, and it is the id OK passes to the
        /// presenter.
        /// </summary>
        private int spItemId;


        private TranColorUCLView transColorUCL;

        private TranSizeUCLView transSizeUCL;

        private IList<Sp_customPropertyValue> oldColorEntityList;
        private IList<Sp_customPropertyValue> newColorEntityList;

        private IList<Sp_customPropertyValue> oldSizeEntityList;
        private IList<Sp_customPropertyValue> newSizeEntityList;

   
        public TransPaipaiSellPropertyView( )
        {
            InitializeComponent();
            
        }

    

        private void TransPaipaiSellPropertyView_Load(object sender, EventArgs e)
        {
            step = 1;
            spItemId = itemId;
            btnPreStep.Visible = false;

            transColorUCL = new TranColorUCLView();
            transColorUCL.itemId = itemId;
            transColorUCL.Dock = DockStyle.Fill;
            stepPanel.Controls.Add(transColorUCL);

        }

        private void btnPreStep_Click(object sender, EventArgs e)
        {
            step--;
            stepPanel.Controls.Clear();
            if (step == 2)
            {
                btnOK.Visible = false;
                btnNextStep.Visible = true;
                transSizeUCL = new TranSizeUCLView();
                transSizeUCL.Dock = DockStyle.Fill;
                stepPanel.Controls.Add(transSizeUCL);
            }
            else if (step == 1)
            {
                transColorUCL = new TranColorUCLView();
                transColorUCL.itemId = itemId;
                transColorUCL.Dock = DockStyle.Fill;
                stepPanel.Controls.Add(transColorUCL);
                btnPreStep.Visible = false;
            }

        }

        private void btnNextStep_Click(object sender, EventArgs e)
        {
            step++;
            btnPreStep.Visible = true;
            if (step == 2)
            {
                // A true result from Check keeps the wizard on step 1: the increment is undone and
                // Previous is hidden again before anything is cleared.
                if (transColorUCL.Check())  //颜色属性值如果出现错误直接返回
                {
                    step--;
                    btnPreStep.Visible = false;
                    return;
                }
                stepPanel.Controls.Clear();
                this.oldColorEntityList = transColorUCL.GetOldColorEntityList();//获取颜色属性老数据
                // The new colour list is the same reference as the old one, so no separate new
                // colour data is read.
                this.newColorEntityList = this.oldColorEntityList;
                transSizeUCL = new TranSizeUCLView();
                stepPanel.Controls.Add(transSizeUCL);
            }
            else if (step == 3)
            {
                // On a true result, step returns to 2 and the size view stays in place.
                if (transSizeUCL.Check())   //尺码属性值如果出现错误直接返回
                {
                    step--;
                    return;
                }
                this.oldSizeEntityList = transSizeUCL.GetOldSizeEntityList();//获取尺码属性老数据
                this.newSizeEntityList = transSizeUCL.GetNewSizeEntityList();//获取尺码属性新数据

                // The lists are assigned before the view is added because its Load handler
                // enumerates them.
                CheckTransedPaipaiSellProDataUCLView checkUCL = new CheckTransedPaipaiSellProDataUCLView();
                checkUCL.oldColorEntityList = this.oldColorEntityList;
                checkUCL.newColorEntityList = this.newColorEntityList;
                checkUCL.oldSizeEntityList = this.oldSizeEntityList;
                checkUCL.newSizeEntityList = this.newSizeEntityList;
                stepPanel.Controls.Clear();
                checkUCL.Dock = DockStyle.Fill;
                stepPanel.Controls.Add(checkUCL);
                // OK sits at the same location as Next, so toggling Visible swaps one button for
                // the other.
                btnNextStep.Visible = false;
                btnOK.Visible = true;
            }

        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            
            TranPaipaiSellPropPresenter.SaveChangeProductSellProperty(this.newColorEntityList, this.newSizeEntityList,spItemId);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
