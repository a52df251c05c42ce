/*
 * First step of the tool: it searches the supply platform for goods, lists them as checkboxes and
 * sends the checked ones to the presenter for collection, or it lets the user pick a CSV package
 * to import. The list rows and _goodList are always filled together in the same order, so a
 * checked index maps straight to its GoodView, and every refresh clears both. A package moves on
 * only after the presenter accepts it, and it goes forward with the picture folder stored by
 * ShowSysList.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.Tool.SupplyOfGoods.Common;
using Renrafen.Tool.SupplyOfGoods.DbEntity;
using Renrafen.Tool.SupplyOfGoods.IPresenter;
using Renrafen.Tool.SupplyOfGoods.IView;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SupplyOfGoods.View
{
    /// <summary>
    /// 第一步：在货源平台搜索商品并采集所选商品，或导入数据包
    /// </summary>
    public class SelectPackageView : XtraUserControl, ISelectPackageView
    {
        private LabelControl lblKeyword;
        private TextEdit txtKeyword;
        private SimpleButton btnSearch;
        private CheckedListBox lstGoods;
        private SimpleButton btnDownload;
        private SimpleButton btnImport;
        private ComboBox cboShop;
        /// <summary>
        /// Runs parallel to lstGoods.Items: entry i is the good shown in row i, which
        /// btnDownload_Click relies on.
        /// </summary>
        private IList<GoodView> _goodList = new List<GoodView>();
        /// <summary>
        /// Picture folder handed over by ShowSysList; it stays empty until that method has been
        /// called.
        /// </summary>
        private string _photoPath = string.Empty;

        public SelectPackageView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblKeyword = new LabelControl();
            this.txtKeyword = new TextEdit();
            this.btnSearch = new SimpleButton();
            this.lstGoods = new CheckedListBox();
            this.btnDownload = new SimpleButton();
            this.btnImport = new SimpleButton();
            this.cboShop = new ComboBox();
            this.SuspendLayout();

            this.lblKeyword.Location = new Point(20, 20);
            this.lblKeyword.Size = new Size(100, 20);
            this.lblKeyword.Text = "货源关键字：";
            this.txtKeyword.Location = new Point(120, 17);
            this.txtKeyword.Size = new Size(300, 22);
            this.btnSearch.Location = new Point(430, 15);
            this.btnSearch.Size = new Size(80, 26);
            this.btnSearch.Text = "搜索";
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);

            this.lstGoods.Location = new Point(20, 50);
            this.lstGoods.Size = new Size(620, 280);
            this.lstGoods.CheckOnClick = true;

            this.btnDownload.Location = new Point(20, 340);
            this.btnDownload.Size = new Size(120, 26);
            this.btnDownload.Text = "采集所选商品";
            this.btnDownload.Click += new EventHandler(this.btnDownload_Click);

            this.btnImport.Location = new Point(160, 340);
            this.btnImport.Size = new Size(120, 26);
            this.btnImport.Text = "导入数据包";
            this.btnImport.Click += new EventHandler(this.btnImport_Click);

            this.cboShop.Location = new Point(300, 342);
            this.cboShop.Size = new Size(200, 22);
            this.cboShop.DropDownStyle = ComboBoxStyle.DropDownList;

            this.Controls.Add(this.lblKeyword);
            this.Controls.Add(this.txtKeyword);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.lstGoods);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.cboShop);
            this.Name = "SelectPackageView";
            this.Size = new Size(660, 380);
            this.ResumeLayout(false);
        }

        #region ISelectPackageView 成员

        public ISelectPackagePresenter Presenter { get; set; }

        public void ShowView()
        {
            // The rows and the backing list are reset together to keep their indices aligned.
            this.lstGoods.Items.Clear();
            this._goodList = new List<GoodView>();
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        public void BindShopList(IList<BeanWithImg> shopList)
        {
            // The items are the shop objects themselves, so the combo box shows whatever their
            // ToString returns.
            this.cboShop.Items.Clear();
            foreach (BeanWithImg shop in shopList)
            {
                this.cboShop.Items.Add(shop);
            }
        }

        public void ShowMessage(string msg)
        {
            XtraMessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public bool ShowConfirm(string msg)
        {
            return XtraMessageBox.Show(msg, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// 数据包检查通过：记下图片文件夹
        /// </summary>
        public void ShowSysList(SysEnum sysEnum, IList<Sys_sysInfo> sysInfoList, string photoPath)
        {
            this._photoPath = photoPath;
        }

        #endregion

        /// <summary>
        /// 搜索货源商品（第一页，最多100个）
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            // Always asks for page 1 with a page size of 100; later pages are never requested.
            param.Add("keyword", this.txtKeyword.Text.Trim());
            param.Add("page", "1");
            param.Add("pageSize", "100");
            string jsonStr = Presenter.GetMirilioPageGoods(param);
            // Old results are cleared before the reply is checked, so a failed search leaves an
            // empty list.
            this.lstGoods.Items.Clear();
            this._goodList = new List<GoodView>();
            if (string.IsNullOrEmpty(jsonStr))
            {
                ShowMessage("货源平台没有应答，请稍后再试");
                return;
            }
            // A reply without a "goods" array leaves the list empty and shows no message.
            JArray goods = JObject.Parse(jsonStr)["goods"] as JArray;
            if (goods == null)
            {
                return;
            }
            foreach (JToken good in goods)
            {
                // Each JSON good is mapped to Goods by property name; its row reads as the name
                // plus the price, e.g. "Cup  ￥9.9", and starts checked.
                GoodView goodView = new GoodView { Goods = good.ToObject<Goods>() };
                this._goodList.Add(goodView);
                this.lstGoods.Items.Add(goodView.Goods.Name + "  ￥" + goodView.Goods.Price, true);
            }
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            IList<GoodView> checkedList = new List<GoodView>();
            // Checked indices point into _goodList, which holds because both were filled by the
            // same search.
            foreach (int index in this.lstGoods.CheckedIndices)
            {
                checkedList.Add(this._goodList[index]);
            }
            if (checkedList.Count == 0)
            {
                ShowMessage("请选择要采集的商品");
                return;
            }
            Presenter.Download(checkedList);
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "数据包(*.csv)|*.csv";
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                SysEnum sysEnum;
                // The next step runs only when the presenter accepts the file; the folder passed
                // with it may still be empty.
                if (Presenter.OnCheckFile(dialog.FileName, out sysEnum))
                {
                    Presenter.OnNextStep(dialog.FileName, this._photoPath);
                }
            }
        }
    }
}
