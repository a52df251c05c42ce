/*
 * Shows the old and new colour and size property values side by side for confirmation, one
 * bordered label per value, in four auto-scrolling panels. The caller assigns the four lists
 * before the control loads. The Load handler then passes each list through AddNewLabel, which lays
 * labels out left to right and wraps to a new row using the panel's row counter, passed by
 * reference. After filling, Load shows or hides each panel's vertical scrollbar depending on
 * whether its last label extends past the panel's bottom.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Renrafen.Tool.ComModule.Item.View;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.Presenter;

using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.CollectionBrowser;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;

using RenrafenDataUtil;
using RenrafenCommonUtil;
using Autofac;

using Renrafen.Tool.ComModule.Item;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.RuleAnalyze;
using Renrafen.Tool.ComModule.Item.RuleHandler;
using Renrafen.Tool.ComModule.Item.ViewModule;



namespace Renrafen.Tool.ComModule.Item.View
{
    public partial class CheckTransedPaipaiSellProDataUCLView : DevExpress.XtraEditors.XtraUserControl, ICheckTransedPaipaiSellProDataUCLView
    {
        #region 属性

        /// <summary>
        /// The hosting wizard fills these before the control is added. Load enumerates all four, so
        /// each must be non-null by then; an empty list just adds no labels.
        /// </summary>
        public IList<Sp_customPropertyValue> oldColorEntityList { get; set; }
        public IList<Sp_customPropertyValue> newColorEntityList { get; set; }

        public IList<Sp_customPropertyValue> oldSizeEntityList { get; set; }
        public IList<Sp_customPropertyValue> newSizeEntityList { get; set; }

        //每个颜色Panel记录的行数
        private int oldColorRowNumber = 1;
        /// <summary>
        /// These start at 1 because the designer's caption label occupies row one. AddNewLabel
        /// increments the counter it receives by ref each time it wraps, and the row number fixes
        /// the new row's Y offset.
        /// </summary>
        private int newColorRowNumber = 1;

        //每个尺码Panel记录的行数
        private int oldSizeRowNumber = 1;
        private int newSizeRowNumber = 1;

      #endregion

      

        public CheckTransedPaipaiSellProDataUCLView()
        {
           
            InitializeComponent();
           
        }

        private void CheckTransedPaipaiSellProDataUCLView_Load(object sender, EventArgs e)
        {
            foreach (Sp_customPropertyValue entity in this.oldColorEntityList)
            {
                AddNewLabel(this.oldColorPanel, ref oldColorRowNumber,  entity);
            }

            foreach (Sp_customPropertyValue entity in this.newColorEntityList)
            {
                AddNewLabel(this.newColorPanel, ref newColorRowNumber, entity);
            }

            foreach (Sp_customPropertyValue entity in this.oldSizeEntityList)
            {
                AddNewLabel(this.oldSizePanel, ref oldSizeRowNumber, entity);
            }

            foreach (Sp_customPropertyValue entity in this.newSizeEntityList)
            {
                AddNewLabel(this.newSizePanel, ref newSizeRowNumber, entity);
            }

            //判断 各个Panel是否出现滚动条
            Control oldColorLastCell = oldColorPanel.Controls[oldColorPanel.Controls.Count - 1];
            // Only the last control is checked because labels are appended in row order, so it
            // lies in the lowest row. The designer's caption label means Controls is not empty
            // here.
            if (oldColorLastCell.Location.Y + oldColorLastCell.Height > oldColorPanel.Height)
            {
                this.oldColorPanel.VerticalScroll.Visible = true;
            }
            else
            {
                this.oldColorPanel.VerticalScroll.Visible = false;
            }

            Control newColorLastCell = newColorPanel.Controls[newColorPanel.Controls.Count - 1];
            if (newColorLastCell.Location.Y + newColorLastCell.Height > newColorPanel.Height)
            {
                this.newColorPanel.VerticalScroll.Visible = true;
            }
            else
            {
                this.newColorPanel.VerticalScroll.Visible = false;
            }

            Control oldSizeLastCell = oldSizePanel.Controls[oldSizePanel.Controls.Count - 1];
            if (oldSizeLastCell.Location.Y + oldSizeLastCell.Height > oldSizePanel.Height)
            {
                this.oldSizePanel.VerticalScroll.Visible = true;
            }
            else
            {
                this.oldSizePanel.VerticalScroll.Visible = false;
            }

            Control newSizeLastCell = newSizePanel.Controls[newSizePanel.Controls.Count - 1];
            if (newSizeLastCell.Location.Y + newSizeLastCell.Height > newSizePanel.Height)
            {
                this.newSizePanel.VerticalScroll.Visible = true;
            }
            else
            {
                this.newSizePanel.VerticalScroll.Visible = false;
            }
        }

        //为当前的Panel添加一个新的Label
        private void AddNewLabel(Panel currentPanel, ref int rowNumber, Sp_customPropertyValue entity)
        {
            // The previous label, initially the designer's caption, is the reference point for
            // placing the new one.
            int count = currentPanel.Controls.Count;
            Label lblLast = currentPanel.Controls[count - 1] as Label;

            Label lblNew = new Label();
            //设置Label名称
            if (!string.IsNullOrEmpty(entity.Custompropertyaliasname))
            {
                lblNew.Text = entity.Custompropertyaliasname;
            }
            else
            {
                lblNew.Text = entity.Custompropertyvalue;
            }

            // The name prefix follows the panel, and any panel not matching the first three names
            // gets the new-size prefix. The entity Id is appended and also kept in Tag.
            if (currentPanel.Name == "oldColorPanel")
            {
                lblNew.Name = "lblOldColor" + entity.Id;
            }
            else if (currentPanel.Name == "newColorPanel")
            {
                lblNew.Name = "lblNewColor" + entity.Id;
            }
            else if (currentPanel.Name == "oldSizePanel")
            {
                lblNew.Name = "lblOldSize" + entity.Id;
            }
            else
            {
                lblNew.Name = "lblNewSize" + entity.Id;
            }

            lblNew.Tag = entity.Id;
            lblNew.BorderStyle = BorderStyle.FixedSingle;
          

            //控制Label所在的位置
            if (lblLast.Location.X + lblLast.Width + lblNew.Width + 10  >= currentPanel.Width)  //另起一行
            {
                rowNumber++;
                lblNew.Location = new Point(lblOldSize.Location.X, lblOldSize.Location.Y + (lblNew.Height+5) * (rowNumber-1));
            }
            else
            {
                // On the same row, the new label goes 10 pixels right of the previous one.
                lblNew.Location = new Point(lblLast.Location.X + lblLast.Width + 10, lblLast.Location.Y);
            }

            currentPanel.Controls.Add(lblNew);
            
            //固定属性值的label，如果超出了panel需要出现滚动条
            if (lblNew.Location.Y + lblNew.Height > oldSizePanel.Height)
            {
                currentPanel.VerticalScroll.Enabled = true;
                currentPanel.VerticalScroll.Visible = true;
            }
            

        }
    }
}
