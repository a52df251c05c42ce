/*
 * Lists the collected items under a summary line and offers two actions: start over, or save the
 * items as a Taobao assistant CSV package through the presenter. ShowItem fills the list first and
 * then places the view in the tool's tab.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SupplyOfGoods.Common;
using Renrafen.Tool.SupplyOfGoods.IPresenter;
using Renrafen.Tool.SupplyOfGoods.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SupplyOfGoods.View
{
    /// <summary>
    /// 已采集的商品：导出淘宝助理数据包、重新开始
    /// </summary>
    public class ShowDownloadItemsView : XtraUserControl, IShowDownloadItemsView
    {
        private LabelControl lblMessage;
        private ListBox lstItems;
        private SimpleButton btnRestart;
        private SimpleButton btnExport;

        public ShowDownloadItemsView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblMessage = new LabelControl();
            this.lstItems = new ListBox();
            this.btnRestart = new SimpleButton();
            this.btnExport = new SimpleButton();
            this.SuspendLayout();

            this.lblMessage.Location = new Point(20, 15);
            this.lblMessage.Size = new Size(600, 20);

            this.lstItems.Location = new Point(20, 40);
            this.lstItems.Size = new Size(620, 300);

            this.btnRestart.Location = new Point(20, 350);
            this.btnRestart.Size = new Size(100, 26);
            this.btnRestart.Text = "重新开始";
            this.btnRestart.Click += new EventHandler(this.btnRestart_Click);

            this.btnExport.Location = new Point(140, 350);
            this.btnExport.Size = new Size(160, 26);
            this.btnExport.Text = "导出淘宝助理数据包";
            this.btnExport.Click += new EventHandler(this.btnExport_Click);

            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lstItems);
            this.Controls.Add(this.btnRestart);
            this.Controls.Add(this.btnExport);
            this.Name = "ShowDownloadItemsView";
            this.Size = new Size(660, 390);
            this.ResumeLayout(false);
        }

        public IShowDownloadItemsPresenter Presenter { get; set; }

        public void ShowItem(string downloadMsg, IList<Sp_item> itemList, bool isExcludeHistoryData)
        {
            // A given download message takes priority; with none, the label shows the count, e.g.
            // 3 items give "共3个商品".
            this.lblMessage.Text = string.IsNullOrEmpty(downloadMsg) ? "共" + itemList.Count + "个商品" : downloadMsg;
            this.lstItems.Items.Clear();
            foreach (Sp_item item in itemList)
            {
                // Each row shows the item's name followed by its price.
                this.lstItems.Items.Add(item.Name + "  ￥" + item.Price);
            }
            // The view is placed only if the tool's tab is found.
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            Presenter.OnRestart();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "淘宝助理数据包(*.csv)|*.csv";
                // Export runs only after a file name is confirmed; cancelling the dialog does
                // nothing.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    Presenter.Export(dialog.FileName);
                }
            }
        }
    }
}
