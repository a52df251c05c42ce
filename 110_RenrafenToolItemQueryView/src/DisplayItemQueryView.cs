/*
 * A user control that takes a product link and, in one mode, typed keywords, pulls a numeric item
 * id out of the link and asks the presenter to run a PC or mobile ranking search. The presenter
 * reports back through ShowSearchItemInfo and ShowSearchOrderInfo, which move the work onto the UI
 * thread and fill the item grid and the ranking grid. The _inQuery flag is shared by both search
 * buttons and by ShowOrderInfo. It decides whether a button click starts or stops a search, and
 * whether a ranking callback is drawn. GetSearchItemId must succeed before a search starts,
 * because it clears the grids and sets _inQuery. Clicking a row's link cell asks the presenter for
 * that keyword's detail.
 */
using System;
using System.Text.RegularExpressions;
using Renrafen.CommonUtil;
using Renrafen.Tool.ItemQuery.Common;
using Renrafen.Tool.ItemQuery.Entity;
using Renrafen.Tool.ItemQuery.IPresenter;
using Renrafen.Tool.ItemQuery.IView;
using Renrafen.ToolBox.Tool;
using DevExpress.XtraEditors;
using System.Drawing;
using System.Windows.Forms;

namespace Renrafen.Tool.ItemQuery.View
{
    public partial class DisplayItemQueryView : UserControl, IDisplayItemQueryView, Renrafen.ToolBox.Common.IViewBase
    {
        /// <summary>
        /// True from a successful GetSearchItemId until a stop click or a ShowOrderInfo call that
        /// sees isFinished or a stopped query. While it is false, ranking rows are not added.
        /// </summary>
        private bool _inQuery = false;
        public DisplayItemQueryView()
        {
            InitializeComponent();
            // The grid columns are added after InitializeComponent has created the grids.
            // ShowItemInfo and ShowOrderInfo look cells up by these column names, so the names
            // must stay in step with those methods.
            Initi_dgv_itemInfo();
            Initi_dgv_orderInfo();
        }
        /// <summary>
        /// Builds the ten named columns of the item grid, which holds one row per ShowItemInfo
        /// call: image columns for picture, credit, Tmall and new-product icons, and text columns
        /// for the rest.
        /// </summary>
        private void Initi_dgv_itemInfo()
        {
            this.dgv_ItemInfo.AllowUserToAddRows = false;
            this.dgv_ItemInfo.RowHeadersVisible = false;
            // Scroll bars are turned off because ShowItemInfo makes its row as tall as the grid's
            // free area.
            this.dgv_ItemInfo.ScrollBars = System.Windows.Forms.ScrollBars.None;
            //添加图片列
            this.dgv_ItemInfo.Columns.Add(
                new System.Windows.Forms.DataGridViewImageColumn { Name = "Pic", Visible = true, HeaderText = "图片", AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Width = 85 });
            //添加宝贝名称列
            this.dgv_ItemInfo.Columns.Add(
                new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "Title", Visible = true, HeaderText = "宝贝名称", AutoSizeMode = DataGridViewAutoSizeColumnMode.None });

            //添加店铺信誉列
            this.dgv_ItemInfo.Columns.Add(
                new System.Windows.Forms.DataGridViewImageColumn { Name = "SellerCredit", Visible = true, HeaderText = "店铺信誉", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            //添加天猫店列
            this.dgv_ItemInfo.Columns.Add(
                new System.Windows.Forms.DataGridViewImageColumn { Name = "IsTmall", Visible = true, HeaderText = "天猫店", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            //添加售价列
            this.dgv_ItemInfo.Columns.Add(
                new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "Price", Visible = true, HeaderText = "售价", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            //添加成交列
            this.dgv_ItemInfo.Columns.Add(
                new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "ViewSales", Visible = true, HeaderText = "成交", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            //添加是否是新品列
            this.dgv_ItemInfo.Columns.Add(
                new System.Windows.Forms.DataGridViewImageColumn { Name = "IsNewProduct", Visible = true, HeaderText = "是否新品", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            //添加描述相符列
            this.dgv_ItemInfo.Columns.Add(
                new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "Description", Visible = true, HeaderText = "描述相符", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            //添加服务态度列
            this.dgv_ItemInfo.Columns.Add(
                new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "Service", Visible = true, HeaderText = "服务态度", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            //添加发货速度列
            this.dgv_ItemInfo.Columns.Add(
                new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "Delivery", Visible = true, HeaderText = "发货速度", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
        }
        /// <summary>
        /// Builds the five named columns of the ranking grid. The last one is a link column, and
        /// clicks on it are handled in dgv_orderInfo_CellClick.
        /// </summary>
        private void Initi_dgv_orderInfo()
        {
            this.dgv_orderInfo.AllowUserToAddRows = false;
            this.dgv_orderInfo.RowHeadersVisible = false;
            //添加关键词列
            this.dgv_orderInfo.Columns.Add(
                new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "key", Visible = true, HeaderText = "关键词", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            this.dgv_orderInfo.Columns.Add(
                new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "order", Visible = true, HeaderText = "排名", AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Width = 150 });
            this.dgv_orderInfo.Columns.Add(
                new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "pageCount", Visible = true, HeaderText = "查询页数", AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Width = 150 });
            this.dgv_orderInfo.Columns.Add(
                new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "totalCount", Visible = true, HeaderText = "查询宝贝数", AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Width = 150 });
            // This cell only gets text in ShowOrderInfo when the keyword's search returned at
            // least one item.
            this.dgv_orderInfo.Columns.Add(
                new System.Windows.Forms.DataGridViewLinkColumn { Name = "detail", Visible = true, HeaderText = "对比分析及建议", AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Width = 130 });

        }

        #region IDisplayItemQueryView 成员

        public IDisplayItemQueryPresenter Presenter { get; set; }

        /// <summary>
        /// Shows the control through CommonData.ViewBase when one is set, then resets the inputs to
        /// automatic keyword mode.
        /// </summary>
        public void InitiView()
        {
            ToolViewBase toolbase = CommonData.ViewBase;
            if (toolbase != null)
                toolbase.DisplayView(this);
             // Setting Checked only raises CheckedChanged when the value changes, so the keyword
             // box is also disabled directly below, for the case where auto mode was already
             // selected.
             this.rb_autoSelect.Checked = true;
            this.rb_inputSelect.Checked = false;
            this.txtBox_KeyWords.Enabled = false;
            this.lb_warningKeywords.Visible = true;
        }

        #endregion

        #region HTTP Response
        //视图组件回调主题时,必须要存在.NET2.0的委托
        private delegate void ShowSearchItemInfoDel(ItemEntity entity, bool success, string error);
        /// <summary>
        /// These delegate types let Invoke call ShowItemInfo and ShowOrderInfo with their exact
        /// parameter lists.
        /// </summary>
        private delegate void ShowSearchOrderDele(WordOrderDetailEntity wordsOrderDetail, bool isFinished);
        public void ShowSearchItemInfo(ItemEntity entity, bool success, string error)
        {
            // When the presenter calls from a non-UI thread, Invoke runs ShowItemInfo on the UI
            // thread and blocks the caller until it returns.
            if (this.dgv_ItemInfo.InvokeRequired)
            {
                ShowSearchItemInfoDel handler = new ShowSearchItemInfoDel(ShowItemInfo);
                this.Invoke(handler, entity, success, error);
            }
            else
            {
                ShowItemInfo(entity, success, error);
            }
        }
        //视图组件回调主题时,必须要存在.NET2.0的委托
        public void ShowSearchOrderInfo(WordOrderDetailEntity wordsOrderDetail, bool isFinished)
        {
            // Same marshalling as ShowSearchItemInfo, for ranking rows; the caller waits while
            // each row is drawn.
            if (this.dgv_orderInfo.InvokeRequired)
            {
                ShowSearchOrderDele handler = new ShowSearchOrderDele(ShowOrderInfo);
                this.Invoke(handler, wordsOrderDetail, isFinished);
            }
            else
            {
                ShowOrderInfo(wordsOrderDetail, isFinished);
            }
        }
        #endregion

        #region
        private void rb_autoSelect_CheckedChanged(object sender, EventArgs e)
        {
            // Automatic mode does not read typed keywords during validation, so the box is
            // disabled.
            this.txtBox_KeyWords.Enabled = false;
        }

        private void rb_inputSelect_CheckedChanged(object sender, EventArgs e)
        {
            // Manual mode needs keywords; GetSearchItemId rejects an empty box when this radio is
            // checked.
            this.txtBox_KeyWords.Enabled = true;
        }

        private void btn_search_Click(object sender, EventArgs e)
        {
            try
            {
                // One button both starts and stops a search, depending on _inQuery.
                if (this._inQuery)//正在查询,则停止查询
                {
                    this.btn_pc_search.Text = "查询电脑端排名";
                    this._inQuery = false;
                    // The other button is re-enabled here. The full reset of both buttons happens
                    // in ShowOrderInfo when the next callback arrives with _inQuery false.
                    this.Presenter.Stop();
                    this.btn_mobile_search.Enabled = true;
                    this.lblSearchProgress.ForeColor = System.Drawing.Color.Red;
                    this.lblSearchProgress.Text = "查询已终止";
                }
                else//其他情况相应查询
                {
                    // An empty result means validation failed and a message was already shown. On
                    // success, GetSearchItemId has already set _inQuery and cleared both grids.
                    string itemId = GetSearchItemId();
                    if (!string.IsNullOrEmpty(itemId))
                    {
                        this.btn_pc_search.Text = "停止查询";
                        this.btn_mobile_search.Enabled = false;
                        // The trimmed keyword text is passed even in automatic mode; the auto flag
                        // goes along with it.
                        this.Presenter.OnSearchPC(itemId, this.rb_autoSelect.Checked, this.txtBox_KeyWords.Text.Trim());
                    }
                }
            }
            catch (Exception err)
            {
                // Any exception from the presenter is logged and shown instead of being thrown out
                // of the click handler.
                Log.WriteLog(err);
                XtraMessageBox.Show("查询时出现异常，" + err.Message + "，请联系客服解决问题");
            }
        }

        /// <summary>
        /// 显示查询到完整的宝贝信息
        /// </summary>
        /// <param name="entity">宝贝实体</param>
        private void ShowItemInfo(ItemEntity entity, bool success, string error)
        {
            // Adds one row per call. Each image load reuses the error variable as its out value,
            // so a failed load leaves only that cell empty and the other cells are still filled.
            try
            {
                if (success)
                {
                    if (this.dgv_ItemInfo == null)
                    {
                        return;
                    }
                    int rowIndex = this.dgv_ItemInfo.Rows.Add();
                    System.Windows.Forms.DataGridViewRow newRow = this.dgv_ItemInfo.Rows[rowIndex];
                    // The single row fills the grid below the header. For example, a grid 200 high
                    // with a 23-high header gives a row height of 177.
                    newRow.Height = this.dgv_ItemInfo.Height - this.dgv_ItemInfo.ColumnHeadersHeight;

                    //加载图片
                    Image inculdeInfoImg = CommonUtils.GetWebImage(entity.Pic, 85, 85, out error);
                    // The web picture is scaled to 85 by 85, which matches the Pic column width.
                    if (string.IsNullOrEmpty(error))
                    {
                        newRow.Cells["Pic"].Value = inculdeInfoImg;
                    }

                    //加载卖家天猫信息和卖家信誉
                    if (entity.IsTmall)
                    {
                        // Icons are read from Icon folders under the tool's directory, found
                        // through CommonData.ToolCode. A Tmall seller gets the Tmall icon, and its
                        // credit column gets a blank white image.
                        inculdeInfoImg = CommonUtils.GetLocalImage(AppConfig.CurrentDomainDirectory + "Tool\\" + CommonData.ToolCode + "\\Icon\\Tmall\\tmall.jpg", out error);
                        if (string.IsNullOrEmpty(error))
                        {
                            newRow.Cells["IsTmall"].Value = inculdeInfoImg;
                        }
                        inculdeInfoImg = CommonUtils.GetLocalImage(AppConfig.CurrentDomainDirectory + "Tool\\" + CommonData.ToolCode + "\\Icon\\white.png", 85, 85, out error);
                        if (string.IsNullOrEmpty(error))
                        {
                            newRow.Cells["SellerCredit"].Value = inculdeInfoImg;
                        }
                    }
                    else
                    {
                        inculdeInfoImg = CommonUtils.GetLocalImage(AppConfig.CurrentDomainDirectory + "Tool\\" + CommonData.ToolCode + "\\Icon\\white.png", 85, 85, out error);
                        if (string.IsNullOrEmpty(error))
                        {
                            newRow.Cells["IsTmall"].Value = inculdeInfoImg;
                        }
                        // A non-Tmall seller's credit icon file is named after SellerCredit; for
                        // example, a value of 5 loads Icon\SellerCredit\5.gif. If the file fails
                        // to load, the cell stays empty.
                        inculdeInfoImg = CommonUtils.GetLocalImage(AppConfig.CurrentDomainDirectory + "Tool\\" + CommonData.ToolCode + "\\Icon\\SellerCredit\\" + entity.SellerCredit + ".gif", out error);
                        if (string.IsNullOrEmpty(error))
                        {
                            newRow.Cells["SellerCredit"].Value = inculdeInfoImg;
                        }
                    }

                    //加载新品信息
                    inculdeInfoImg = null;
                    // New products get new.jpg, and others get the blank white image. The error
                    // check below covers whichever load ran.
                    if (entity.IsNewProduct)
                    {
                        inculdeInfoImg = CommonUtils.GetLocalImage(AppConfig.CurrentDomainDirectory + "Tool\\" + CommonData.ToolCode + "\\Icon\\NewProduct\\new.jpg", out error);
                    }
                    else
                    {
                        inculdeInfoImg = CommonUtils.GetLocalImage(AppConfig.CurrentDomainDirectory + "Tool\\" + CommonData.ToolCode + "\\Icon\\white.png", 85, 85, out error);
                    }
                    if (string.IsNullOrEmpty(error))
                    {
                        newRow.Cells["IsNewProduct"].Value = inculdeInfoImg;
                    }

                    //宝贝标题
                    newRow.Cells["Title"].Value = entity.Title;
                    //售价
                    newRow.Cells["Price"].Value = entity.Price;
                    //成交量
                    newRow.Cells["ViewSales"].Value = entity.ViewSales;
                    //描述相符
                    newRow.Cells["Description"].Value = entity.Description;
                    //服务相符
                    newRow.Cells["Service"].Value = entity.Service;
                    //发货相符
                    newRow.Cells["Delivery"].Value = entity.Delivery;
                }
                else
                {
                    // When success is false, the presenter's error text is shown in a message box
                    // and no row is added.
                    this.ShowGetKeyWordsError(error);
                }
            }
            catch (Exception err)
            {
                Log.WriteLog(err);
                this.ShowGetKeyWordsError("查询宝贝详细信息出错：" + err.Message);
            }
        }

        /// <summary>
        /// 显示查询到的排名信息
        /// </summary>
        /// <param name="wordsOrderDetail">排名实体</param>
        /// <param name="isFinished">查询是否已完成</param>
        private void ShowOrderInfo(WordOrderDetailEntity wordsOrderDetail, bool isFinished)
        {
            // Callbacks that arrive after a stop add no row, but they still reach the reset block
            // below.
            try
            {
                //加载当前查到的关键词的排名信息
                if (this._inQuery)//当查询状态为正在查询时
                {
                    if (this.dgv_orderInfo == null)
                    {
                        return;
                    }

                    int rowIndex = this.dgv_orderInfo.Rows.Add();

                    // A successful row shows the keyword, the rank, and counts with unit suffixes;
                    // for example, PageCount 3 and ItemCount 120 display as "3页" and "120条".
                    if (wordsOrderDetail.Success)//返回查询成功信息
                    {
                        this.dgv_orderInfo.Rows[rowIndex].Cells["key"].Value = wordsOrderDetail.Wrod;
                        this.dgv_orderInfo.Rows[rowIndex].Cells["order"].Value = wordsOrderDetail.SearchItemOrder;
                        this.dgv_orderInfo.Rows[rowIndex].Cells["pageCount"].Value = wordsOrderDetail.PageCount + "页";
                        this.dgv_orderInfo.Rows[rowIndex].Cells["totalCount"].Value = wordsOrderDetail.ItemCount + "条";
                        if (wordsOrderDetail.ItemCount > 0)
                        {
                            this.dgv_orderInfo.Rows[rowIndex].Cells["detail"].Value = "查看对比分析及建议";
                        }
                    }
                    else//返回查询失败信息
                    {
                        // A failed keyword puts its error text in the rank column, in red.
                        this.dgv_orderInfo.Rows[rowIndex].Cells["key"].Value = wordsOrderDetail.Wrod;
                        this.dgv_orderInfo.Rows[rowIndex].Cells["order"].Value = wordsOrderDetail.Error;
                        this.dgv_orderInfo.Rows[rowIndex].Cells["order"].Style = new DataGridViewCellStyle { ForeColor = Color.Red };
                    }
                }
                //当查询完成或查询状态为停止查询时，更新按钮信息
                if (isFinished || this._inQuery == false)
                {
                    //当查询完成后把按钮改为可查询的状态
                    this.btn_pc_search.Text = "查询电脑端排名";
                    // Both buttons get their start texts back and are re-enabled, however the
                    // query ended. This also undoes the stop-button text set by either search
                    // click.
                    this.btn_pc_search.Enabled = true;
                    this.btn_mobile_search.Text = "查询手机端排名";
                    this.btn_mobile_search.Enabled = true;
                    this._inQuery = false;
                    this.lblSearchProgress.ForeColor = System.Drawing.Color.Blue;
                    this.lblSearchProgress.Text = "查询完成";
                }
            }
            catch (Exception err)
            {
                Log.WriteLog(err);
                // Errors are logged and shown here rather than thrown back to the presenter, which
                // is waiting on Invoke.
                XtraMessageBox.Show("查询排名信息出错：" + err.Message);
            }
        }

        //dgv_orderInfo绑定的事件，用于处理点击详情。
        private void dgv_orderInfo_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks come with row index -1 and are ignored; only cells in the detail
            // column react.
            if (e.RowIndex >= 0 && e.ColumnIndex == this.dgv_orderInfo.Columns["detail"].Index)
            {
                try
                {
                    //根据选择的关键词得到查看详情的结果。
                    System.Windows.Forms.DataGridViewRow currentRow = this.dgv_orderInfo.Rows[e.RowIndex];
                    // The keyword cell's value is sent to the presenter. If that cell is null,
                    // ToString throws, and the catch shows the error.
                    string key = currentRow.Cells["key"].Value.ToString();
                    this.Presenter.OnGetDetailOrderClick(key);
                }
                catch (Exception err)
                {
                    XtraMessageBox.Show("工具遇到错误：" + err + ", 请联系客服解决！");
                }
            }
        }
        /// <summary>
        /// Stops the presenter's work and then disposes this control, so callers must not use the
        /// view afterwards.
        /// </summary>
        public void Stop()
        {
            this.Presenter.Stop();
            if (this != null)
            {
                this.Dispose();
            }
        }

        public void ShowGetKeyWordsError(string error)
        {
            XtraMessageBox.Show(error);
        }
        #endregion

        private void btn_mobile_search_Click(object sender, EventArgs e)
        {
            try
            {
                if (this._inQuery)//正在查询,则停止查询
                {
                    // Mirrors the PC button: stopping restores this button's text and re-enables
                    // the PC button.
                    this.btn_mobile_search.Text = "查询手机端排名";
                    this._inQuery = false;
                    this.Presenter.Stop();
                    this.btn_pc_search.Enabled = true;
                    this.lblSearchProgress.ForeColor = System.Drawing.Color.Red;
                    this.lblSearchProgress.Text = "查询已终止";
                }
                else//其他情况相应查询
                {
                    string itemId = GetSearchItemId();
                    if (!string.IsNullOrEmpty(itemId))
                    {
                        this.btn_mobile_search.Text = "停止查询";
                        this.btn_pc_search.Enabled = false;
                        // Same as the PC search, but the request goes to OnSearchMobile; the PC
                        // button stays disabled until ShowOrderInfo resets it.
                        this.Presenter.OnSearchMobile(itemId, this.rb_autoSelect.Checked, this.txtBox_KeyWords.Text.Trim());
                    }
                }
            }
            catch (Exception err)
            {
                Log.WriteLog(err);
                XtraMessageBox.Show("查询时出现异常，" + err.Message + "，请联系客服解决问题");
            }
        }
        /// <summary>
        /// 从输入商品链接中解析出itemid
        /// </summary>
        /// <returns></returns>
        private string GetSearchItemId()
        {
            // Reads the link text, validates it and returns the item id. On any failure it shows a
            // message, focuses the bad field and returns an empty string.
            string input = this.txtBox_itemUrl.Text;
            if (string.IsNullOrEmpty(input))
            {
                XtraMessageBox.Show("请先输入商品链接，再进行查询");
                this.txtBox_itemUrl.Focus();
                return "";
            }
            // The pattern is case-insensitive. It matches ? or &, then a known id parameter name,
            // an optional =, and digits captured as numIid. For example, "...item.htm?id=12345"
            // matches "?id=12345" with numIid "12345".
            Regex r = new Regex(@"(?is)[?&](item_num_id|ItemId|item_id|default_item_id|id|mallstItemId|com/item/)=?(?<numIid>\d+)", RegexOptions.Multiline);
            MatchCollection mc = r.Matches(input);
            // Exactly one match is required; for example, "?id=1&item_id=2" yields two matches and
            // is rejected.
            if (mc.Count != 1 || mc[0].Groups.Count <= 0)
            {
                XtraMessageBox.Show("输入的商品链接无效，请输入正确的淘宝商品链接后，再进行查询");
                this.txtBox_itemUrl.Focus();
                return "";
            }
            GroupCollection gp = mc[0].Groups;
            //获得mc[0]里面的内容
            string str = gp[0].Value;
            string temp = string.Empty;
            for (int i = 0; i < str.Length; i++)
            {
                // Keeps only the characters '0' to '9' (codes 48 to 57) from the whole match. For
                // "?id=12345" that gives "12345".
                if (str[i] > 47 && str[i] < 58)
                    temp += str[i];
            }

            //如果temp中的数字不在组内则视为无效链接
            bool flag = false;
            // The link is accepted only if the collected digits equal one of the group values,
            // which is normally the numIid group.
            for (int i = 0; i < gp.Count; i++)
            {
                if (temp == gp[i].Value)
                    flag = true;
            }
            if (!flag)
            {
                XtraMessageBox.Show("输入的商品链接无效，请输入正确的淘宝商品链接后，再进行查询");
                this.txtBox_itemUrl.Focus();
                return "";
            }

            //是否需要自动生成查询关键词
            string keyWords = this.txtBox_KeyWords.Text.Trim();
            // Manual keyword mode with an empty box is rejected before any state changes.
            if (this.rb_inputSelect.Checked && string.IsNullOrEmpty(keyWords))
            {
                XtraMessageBox.Show("请输入查询关键词后，再进行查询");
                this.txtBox_KeyWords.Focus();
                return "";
            }
            // These steps run only after all validation has passed: old results are cleared, and
            // _inQuery is set so the coming callbacks are drawn.
            this.dgv_ItemInfo.Rows.Clear();
            this.dgv_orderInfo.Rows.Clear();
            this._inQuery = true;
            this.lblSearchProgress.ForeColor = System.Drawing.Color.Blue;
            this.lblSearchProgress.Text = "正在查询，请稍候...";
            return temp;
        }
    }
}
