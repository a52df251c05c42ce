/*
 * Fills a DevExpress/WinForms user control with the result of a ranking search for one item. It
 * shows the keyword, the suggested words and the frequent terms, a grid that compares the searched
 * item with an average of items ranked above it, advice text built from that comparison, and a
 * paged grid of ranking details. A presenter drives the view through the public Show methods. The
 * two grid-filling entry points use Invoke so that rows are written on the UI thread. Paging state
 * is kept in _page, which is replaced by InitView or by the page buttons and then redrawn by
 * Init_page. The detail panel stays hidden until the status label is clicked; that click builds
 * its columns and starts the presenter's detail query.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ItemQuery.Common;
using Renrafen.Tool.ItemQuery.Entity;
using Renrafen.Tool.ItemQuery.IPresenter;
using Renrafen.Tool.ItemQuery.IView;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;

namespace Renrafen.Tool.ItemQuery.View
{
	public class DisplayItemOrderInfoView : UserControl, IDisplayItemOrderInfoView, IViewBase
	{
		#region 构造

		private IContainer components;
		private TextEdit txt_searchWord;
		private LabelControl label2;
		private TextEdit txt_suggestWords;
		private LabelControl label3;
		private TextEdit txt_termFrequency;
		private DataGridView dgv_itemInfo;
		private TextBox txt_suggestions;
		private DataGridView dgv_orderInfor;
		private LabelControl lbl_pageText;
		private SimpleButton btn_pageFirst;
		private SimpleButton btn_pagePre;
		private SimpleButton btn_pageNext;
		private SimpleButton btn_pageLast;
		private RichTextBox richTextBox1;
		private PictureBox pBoxBack;
		private LabelControl lbl_showOrderState;
		private RichTextBox richTextBox2;
		private Panel panel1;
		private XtraUserControl panel2;
		/// <summary>
		/// Starts as an empty PageEntity, so it is not null before the presenter supplies one
		/// through InitView or a page click.
		/// </summary>
		private PageEntity _page = new PageEntity();

		public DisplayItemOrderInfoView()
		{
			// InitializeComponent must run first, because it creates dgv_itemInfo, which
			// Init_dgvItemInfo then configures.
			InitializeComponent();
			Init_dgvItemInfo();
			panel1.Visible = false;
			// The control is handed to the shared host only when one is registered; otherwise the
			// control is built but not shown by this constructor.
			if (CommonData.ViewBase != null)
			{
				CommonData.ViewBase.DisplayView(this);
			}
		}

		#region 初始化

		/// <summary>
		/// 显示因对象的datagridview
		/// </summary>
		private void Init_dgvItemInfo()
		{
			// Columns are added by hand with AutoGenerateColumns off, and their Name values are
			// the keys that ShowSItemAndConstAction and ShowItemConstructAction use for cells.
			// Renaming a column here breaks those lookups.
			dgv_itemInfo.AllowUserToOrderColumns = false;
			dgv_itemInfo.AllowUserToAddRows = false;
			dgv_itemInfo.AutoGenerateColumns = false;
			dgv_itemInfo.RowHeadersVisible = false;
			dgv_itemInfo.ScrollBars = ScrollBars.None;
			dgv_itemInfo.ColumnHeadersDefaultCellStyle = new DataGridViewCellStyle
															 {
																 Alignment =
																	 DataGridViewContentAlignment.MiddleCenter,
																 WrapMode = DataGridViewTriState.True
															 };
			// Eleven columns are added in a fixed order. Title is the only Fill column, so it
			// takes whatever width the fixed-width columns leave.
			dgv_itemInfo.Columns.Add(new DataGridViewTextBoxColumn
										 {
											 Name = "Order",
											 Visible = true,
											 HeaderText = "排名",
											 AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
											 Width = 130
										 });
			dgv_itemInfo.Columns.Add(new DataGridViewImageColumn
										 {
											 Name = "Pic",
											 Visible = true,
											 HeaderText = "图片",
											 AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
											 MinimumWidth = 30
										 });
			dgv_itemInfo.Columns.Add(new DataGridViewTextBoxColumn
										 {
											 Name = "Title",
											 Visible = true,
											 HeaderText = "宝贝名称",
											 AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
										 });
			dgv_itemInfo.Columns.Add(new DataGridViewImageColumn
										 {
											 Name = "SellerCredit",
											 Visible = true,
											 HeaderText = "店铺信誉",
											 AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
											 Width = 75
										 });
			dgv_itemInfo.Columns.Add(new DataGridViewTextBoxColumn
										 {
											 Name = "Price",
											 Visible = true,
											 HeaderText = "售价",
											 AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
											 Width = 60
										 });
			dgv_itemInfo.Columns.Add(new DataGridViewTextBoxColumn
										 {
											 Name = "ViewSales",
											 Visible = true,
											 HeaderText = "成交",
											 AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
											 Width = 60
										 });
			dgv_itemInfo.Columns.Add(new DataGridViewImageColumn
										 {
											 Name = "IsNewProduct",
											 Visible = true,
											 HeaderText = "是否新品",
											 AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
											 Width = 50
										 });
			dgv_itemInfo.Columns.Add(new DataGridViewTextBoxColumn
										 {
											 Name = "GoodRatePercent",
											 Visible = true,
											 HeaderText = "好评率",
											 AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
											 Width = 50
										 });
			dgv_itemInfo.Columns.Add(new DataGridViewTextBoxColumn
										 {
											 Name = "Description",
											 Visible = true,
											 HeaderText = "描述相符",
											 AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
											 Width = 60
										 });
			dgv_itemInfo.Columns.Add(new DataGridViewTextBoxColumn
										 {
											 Name = "Service",
											 Visible = true,
											 HeaderText = "服务态度",
											 AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
											 Width = 60
										 });
			dgv_itemInfo.Columns.Add(new DataGridViewTextBoxColumn
										 {
											 Name = "Delivery",
											 Visible = true,
											 HeaderText = "发货速度",
											 AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
											 Width = 60
										 });
		}

		/// <summary>
		/// 显示排序详情的datagridview
		/// </summary>
		private void Init_dgvOrderInfor()
		{
			// Uses the same eleven column names as the item grid, so ShowOrderInfo can fill cells
			// by the same keys. It differs in a fixed 30-pixel picture column, a vertical
			// scrollbar for long result lists, and header visual styles turned off so the custom
			// header style takes effect.
			dgv_orderInfor.AllowUserToOrderColumns = false;
			dgv_orderInfor.AllowUserToAddRows = false;
			dgv_orderInfor.AutoGenerateColumns = false;
			dgv_orderInfor.RowHeadersVisible = false;
			dgv_orderInfor.EnableHeadersVisualStyles = false;
			dgv_orderInfor.ScrollBars = ScrollBars.Vertical;
			dgv_orderInfor.ColumnHeadersDefaultCellStyle = new DataGridViewCellStyle
															   {
																   Alignment =
																	   DataGridViewContentAlignment.MiddleCenter,
																   WrapMode = DataGridViewTriState.True
															   };
			dgv_orderInfor.Columns.Add(new DataGridViewTextBoxColumn
										   {
											   Name = "Order",
											   Visible = true,
											   HeaderText = "排名",
											   AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
											   Width = 130
										   });
			dgv_orderInfor.Columns.Add(new DataGridViewImageColumn
										   {
											   Name = "Pic",
											   Visible = true,
											   HeaderText = "图片",
											   AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
											   Width = 30
										   });
			dgv_orderInfor.Columns.Add(new DataGridViewTextBoxColumn
										   {
											   Name = "Title",
											   Visible = true,
											   HeaderText = "宝贝名称",
											   AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
										   });
			dgv_orderInfor.Columns.Add(new DataGridViewImageColumn
										   {
											   Name = "SellerCredit",
											   Visible = true,
											   HeaderText = "店铺信誉",
											   AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
											   Width = 75
										   });
			dgv_orderInfor.Columns.Add(new DataGridViewTextBoxColumn
										   {
											   Name = "Price",
											   Visible = true,
											   HeaderText = "售价",
											   AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
											   Width = 60
										   });
			dgv_orderInfor.Columns.Add(new DataGridViewTextBoxColumn
										   {
											   Name = "ViewSales",
											   Visible = true,
											   HeaderText = "成交",
											   AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
											   Width = 60
										   });
			dgv_orderInfor.Columns.Add(new DataGridViewImageColumn
										   {
											   Name = "IsNewProduct",
											   Visible = true,
											   HeaderText = "是否新品",
											   AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
											   Width = 50
										   });
			dgv_orderInfor.Columns.Add(new DataGridViewTextBoxColumn
										   {
											   Name = "GoodRatePercent",
											   Visible = true,
											   HeaderText = "好评率",
											   AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
											   Width = 50
										   });
			dgv_orderInfor.Columns.Add(new DataGridViewTextBoxColumn
										   {
											   Name = "Description",
											   Visible = true,
											   HeaderText = "描述相符",
											   AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
											   Width = 60
										   });
			dgv_orderInfor.Columns.Add(new DataGridViewTextBoxColumn
										   {
											   Name = "Service",
											   Visible = true,
											   HeaderText = "服务态度",
											   AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
											   Width = 60
										   });
			dgv_orderInfor.Columns.Add(new DataGridViewTextBoxColumn
										   {
											   Name = "Delivery",
											   Visible = true,
											   HeaderText = "发货速度",
											   AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
											   Width = 60
										   });
		}

		/// <summary>
		/// 初始化带页码的控件
		/// </summary>
		private void Init_page()
		{
			// For example, a page with ItemCount 45, PageCount 3, CurrentPageIndex 1 and
			// CurrentItemCount 20 fills the four placeholders in that order.
			lbl_pageText.Text = string.Format("总共{0}条记录，共{1}页，当前第{2}页，当前页{3}条记录", _page.ItemCount, _page.PageCount,
											  _page.CurrentPageIndex, _page.CurrentItemCount);
			// First and Previous are enabled together and greyed out together, based only on
			// HasPrePage. The same pairing applies to Next and Last with HasNextPage below.
			if (_page.HasPrePage)
			{
				btn_pageFirst.BackColor = Color.FromKnownColor(KnownColor.Control);
				btn_pageFirst.Enabled = true;
				btn_pagePre.BackColor = Color.FromKnownColor(KnownColor.Control);
				btn_pagePre.Enabled = true;
			}
			else
			{
				btn_pageFirst.BackColor = Color.FromKnownColor(KnownColor.ControlDark);
				btn_pageFirst.Enabled = false;
				btn_pagePre.BackColor = Color.FromKnownColor(KnownColor.ControlDark);
				btn_pagePre.Enabled = false;
			}
			if (_page.HasNextPage)
			{
				btn_pageLast.BackColor = Color.FromKnownColor(KnownColor.Control);
				btn_pageLast.Enabled = true;
				btn_pageNext.BackColor = Color.FromKnownColor(KnownColor.Control);
				btn_pageNext.Enabled = true;
			}
			else
			{
				btn_pageLast.BackColor = Color.FromKnownColor(KnownColor.ControlDark);
				btn_pageLast.Enabled = false;
				btn_pageNext.BackColor = Color.FromKnownColor(KnownColor.ControlDark);
				btn_pageNext.Enabled = false;
			}
		}

		#endregion

		#endregion

		#region 接口实现

		#region 属性

		/// <summary>
		/// 排序详情的presenter
		/// </summary>
		public IDisplayItemOrderInfoPresenter DisplayItemOrderInfoPresenter { get; set; }

		#endregion

		#region 方法

		/// <summary>
		/// 初始化带页码的控件
		/// </summary>
		/// <param name="page"></param>
		public void InitView(PageEntity page)
		{
			// The supplied page replaces the current one before the label and buttons are
			// refreshed.
			_page = page;
			Init_page();
		}

		/// <summary>
		/// 显示错误信息，并弹出提示窗口
		/// </summary>
		/// <param name="error">错误信息</param>
		public void ShowError(string error)
		{
			XtraMessageBox.Show(error);
		}

		/// <summary>
		/// 显示搜索的关键词
		/// </summary>
		/// <param name="word">关键词</param>
		public void ShowKeyWord(string word)
		{
			txt_searchWord.Text = word;
		}

		/// <summary>
		/// 显示淘宝推荐词
		/// </summary>
		/// <param name="suggesWords">推荐词</param>
		public void ShowSuggestWords(string suggesWords)
		{
			txt_suggestWords.Text = suggesWords;
		}

		/// <summary>
		/// 显示宝贝集中词
		/// </summary>
		/// <param name="frequency">词</param>
		public void ShowTermFrequency(string frequency)
		{
			txt_termFrequency.Text = frequency;
		}

		/// <summary>
		/// 搜索的宝贝与最优宝贝的信息
		/// </summary>
		/// <param name="searchItem">搜索的宝贝信息</param>
		/// <param name="construct">最优宝贝信息</param>
		public void ShowItemAndConstructInfo(ItemEntity searchItem, ItemEntity construct)
		{
			// Called off the UI thread, this routes through Invoke, which runs the action on the
			// control's thread and waits for it to finish. On the UI thread it calls the action
			// directly.
			if (dgv_itemInfo.InvokeRequired)
			{
				var del = new ShowSearchItemOrConstructDel(ShowSItemAndConstAction);
				Invoke(del, searchItem, construct);
			}
			else
			{
				ShowSItemAndConstAction(searchItem, construct);
			}
		}

		/// <summary>
		/// 显示排序详情的记录
		/// </summary>
		/// <param name="item"></param>
		/// <param name="itemPicture"></param>
		/// <param name="isFinished">是否已完成</param>
		/// <param name="isAdd">是否添加</param>
		public void ShowItemOrderInfo(ItemEntity item, ItemPictureEntity itemPicture, bool isFinished, bool isAdd)
		{
			// Uses the same marshalling pattern as ShowItemAndConstructInfo, but for the detail
			// grid.
			if (dgv_orderInfor.InvokeRequired)
			{
				var del = new ShowItemOrderInfoDel(ShowOrderInfo);
				Invoke(del, item, itemPicture, isFinished, isAdd);
			}
			else
			{
				ShowOrderInfo(item, itemPicture, isFinished, isAdd);
			}
		}

		/// <summary>
		/// 清除排序信息
		/// </summary>
		public void ClearOrderInfo()
		{
			// Rows are cleared only when some exist; the columns are left in place.
			if (dgv_orderInfor.RowCount > 0)
			{
				dgv_orderInfor.Rows.Clear();
			}
		}

		/// <summary>
		/// 显示探针新商品
		/// </summary>
		/// <param name="item"></param>
		public void ShowItemInfoAppend(ItemEntity item)
		{
			try
			{
				foreach (DataGridViewRow dgvr in dgv_orderInfor.Rows)
				{
					if (dgvr.Cells["Order"].Value.ToString() == item.Order)
					{
					}
				}
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show("显示下架时间出错！");
				Log.WriteLog(ex);
			}
		}

		/// <summary>
		/// 显示新品的售出量
		/// </summary>
		/// <param name="value"></param>
		public void ShowConstructSoldQuntity(object value)
		{
			// The value is written only when the item grid has at least two rows and a column
			// named SoldQuntity exists. In any other case the call changes nothing.
			int count = dgv_itemInfo.RowCount;
			if (count > 1 && dgv_itemInfo.Columns.Contains("SoldQuntity"))
			{
				dgv_itemInfo.Rows[1].Cells["SoldQuntity"].Value = value;
			}
		}

		/// <summary>
		/// 停止
		/// </summary>
		public void Stop()
		{
			// The presenter is stopped before the control is disposed. After this call the view
			// cannot be used again.
			DisplayItemOrderInfoPresenter.Stop();
			if (this != null)
			{
				Dispose();
			}
		}

		#region 委托方法

		/// <summary>
		/// These delegate types give Invoke a signature that matches the private action methods.
		/// Their parameter lists must stay in step with ShowOrderInfo and ShowSItemAndConstAction.
		/// </summary>
		private delegate void ShowItemOrderInfoDel(ItemEntity item, ItemPictureEntity itemPicture, bool isFinished,
												   bool isAdd);

		private delegate void ShowSearchItemOrConstructDel(ItemEntity searchItem, ItemEntity Construct);

		/// <summary>
		/// 显示搜索的宝贝或者详情的宝贝
		/// </summary>
		/// <param name="searchItem"></param>
		/// <param name="construct"></param>
		private void ShowSItemAndConstAction(ItemEntity searchItem, ItemEntity construct)
		{
			try
			{
				// One error variable is reused as the out target for every image load. Each load
				// overwrites it, so each IsNullOrEmpty check below tests only the load just before
				// it.
				string error = string.Empty;
				//搜索的宝贝的信息
				int rowIndex = dgv_itemInfo.Rows.Add();
				DataGridViewRow newRow = dgv_itemInfo.Rows[rowIndex];

				// Raw values are written here. The average row gets three-decimal strings instead.
				newRow.Cells["Order"].Value = searchItem.Order;
				newRow.Cells["Title"].Value = searchItem.Title;
				newRow.Cells["Price"].Value = searchItem.Price;
				newRow.Cells["ViewSales"].Value = searchItem.ViewSales;
				newRow.Cells["GoodRatePercent"].Value = searchItem.GoodRatePercent;
				newRow.Cells["Description"].Value = searchItem.Description;
				newRow.Cells["Service"].Value = searchItem.Service;
				newRow.Cells["Delivery"].Value = searchItem.Delivery;
				// The web picture is called with 30 and 30. If the load reports an error, the Pic
				// cell is left empty rather than failing the row.
				Image imgPic = CommonUtils.GetWebImage(searchItem.Pic, 30, 30, out error);
				if (string.IsNullOrEmpty(error))
				{
					newRow.Cells["Pic"].Value = imgPic;
				}
				Image imgSeller = null;
				// Tmall items get the fixed tmall.jpg icon. Other items get a .gif named after
				// their SellerCredit value under Icon\SellerCredit.
				if (searchItem.IsTmall)
				{
					imgSeller = CommonUtils.GetLocalImage(
						AppConfig.CurrentDomainDirectory + @"Tool\" + CommonData.ToolCode + @"\Icon\Tmall\tmall.jpg",
						out error);
				}
				else
				{
					imgSeller = CommonUtils.GetLocalImage(
						AppConfig.CurrentDomainDirectory + @"Tool\" + CommonData.ToolCode + @"\Icon\SellerCredit\" +
						searchItem.SellerCredit + @".gif", out error);
				}
				if (string.IsNullOrEmpty(error))
				{
					newRow.Cells["SellerCredit"].Value = imgSeller;
				}

				Image imgNew = null;
				// Items that are not new get white.png through an overload called with 85 and 85,
				// so the cell shows a blank image instead of a missing one.
				if (searchItem.IsNewProduct)
				{
					imgNew = CommonUtils.GetLocalImage(
						AppConfig.CurrentDomainDirectory + @"Tool\" + CommonData.ToolCode + @"\Icon\NewProduct\new.jpg",
						out error);
				}
				else
				{
					imgNew = CommonUtils.GetLocalImage(
						AppConfig.CurrentDomainDirectory + @"Tool\" + CommonData.ToolCode + @"\Icon\white.png", 85, 85,
						out error);
				}
				if (string.IsNullOrEmpty(error))
				{
					newRow.Cells["IsNewProduct"].Value = imgNew;
				}
				dgv_itemInfo.ClearSelection();
				// The average row and the advice are built only after the searched row exists,
				// because the comparisons colour cells in Rows[0].
				ShowItemConstructAction(searchItem, construct);
			}
			catch (Exception ex)
			{
				// Any exception from either method ends up here or in the inner handler. The user
				// sees a message box and the exception is logged.
				XtraMessageBox.Show("获取搜索宝贝的信息出错!");
				Log.WriteLog(ex);
			}
		}

		/// <summary>
		/// 获取排名靠前的宝贝的平均信息，并给出解决方案
		/// </summary>
		/// <param name="searchItem"></param>
		/// <param name="construct"></param>
		private void ShowItemConstructAction(ItemEntity searchItem, ItemEntity construct)
		{
			try
			{
				if (searchItem != null)
				{
					// When the searched item ranks first, there are no higher-ranked items to
					// average. The method writes a fixed message and adds no average row.
					if (searchItem.Index == 1)
					{
						txt_suggestions.Text = Environment.NewLine + "您搜索的宝贝排在第一名，没有获取到任何建议！";
						return;
					}
				}
				string error = string.Empty;
				int rowIndex = dgv_itemInfo.Rows.Add();
				DataGridViewRow newRow = dgv_itemInfo.Rows[rowIndex];

				newRow.Cells["Order"].Value = "平均值";
				newRow.Cells["Title"].Value = "-";
				// The three image columns get white.png, so the average row shows blank images in
				// the picture, credit and new-product cells.
				newRow.Cells["Pic"].Value = CommonUtils.GetLocalImage(AppConfig.CurrentDomainDirectory + @"Tool\" + CommonData.ToolCode + @"\Icon\white.png", out error);
				newRow.Cells["SellerCredit"].Value = CommonUtils.GetLocalImage(AppConfig.CurrentDomainDirectory + @"Tool\" + CommonData.ToolCode+ @"\Icon\white.png", out error);
				newRow.Cells["IsNewProduct"].Value = CommonUtils.GetLocalImage(
						AppConfig.CurrentDomainDirectory + @"Tool\" + CommonData.ToolCode + @"\Icon\white.png", out error);
				var resultList = new List<string>();
				// A lower average price counts against the searched item. For example, an average
				// of 45.5 shows as "45.500"; against a searched price of 50, the searched price
				// cell turns red and the price advice is added.
				newRow.Cells["Price"].Value = construct.Price.ToString("0.000");
				if (construct.Price < searchItem.Price)
				{
					dgv_itemInfo.Rows[0].Cells["Price"].Style = new DataGridViewCellStyle { ForeColor = Color.Red };
					resultList.Add("价格比平均值高，建议您在合理的范围内，做些价格活动以冲击销量；");
				}
				newRow.Cells["GoodRatePercent"].Value = construct.GoodRatePercent.ToString("0.000");
				// For good rate, description, service and delivery the test is reversed: a higher
				// average means the searched item scores lower. For example, an average Service of
				// 4.8 against 4.6 marks the Service cell red.
				if (construct.GoodRatePercent > searchItem.GoodRatePercent)
				{
					dgv_itemInfo.Rows[0].Cells["GoodRatePercent"].Style = new DataGridViewCellStyle { ForeColor = Color.Red };
					resultList.Add("好评率比平均值低，建议您需要与买家良好沟通，或者做些好评促销活动；");
				}

				newRow.Cells["Description"].Value = construct.Description.ToString("0.000");
				if (construct.Description > searchItem.Description)
				{
					dgv_itemInfo.Rows[0].Cells["Description"].Style = new DataGridViewCellStyle { ForeColor = Color.Red };
					resultList.Add("描述相符比平均值低，建议您重新编辑下宝贝详情页，修改宝贝主图；");
				}

				newRow.Cells["Service"].Value = construct.Service.ToString("0.000");
				if (construct.Service > searchItem.Service)
				{
					dgv_itemInfo.Rows[0].Cells["Service"].Style = new DataGridViewCellStyle { ForeColor = Color.Red };
					resultList.Add("服务态度比平均值低，建议您旺旺消息及时处理，与买家沟通时提醒买家好评；");
				}

				newRow.Cells["Delivery"].Value = construct.Delivery.ToString("0.000");
				if (construct.Delivery > searchItem.Delivery)
				{
					dgv_itemInfo.Rows[0].Cells["Delivery"].Style = new DataGridViewCellStyle { ForeColor = Color.Red };
					resultList.Add("发货速度比平均值低，建议您做到库存准确，并选择取件准时，快速的物流商家合作；");
				}
				// With no flagged fields, the same message the designer puts in txt_suggestions is
				// written back. Otherwise a heading and a title tip are written, then one indented
				// line per flagged field, in the order the checks ran.
				if (resultList.Count == 0)
				{
					txt_suggestions.Text = Environment.NewLine + "您的店铺状态良好，暂未获得任何建议！";
				}
				else
				{
					txt_suggestions.Text =  Environment.NewLine+ "您的店铺在以下项需要优化：" + Environment.NewLine;
					txt_suggestions.AppendText(Environment.NewLine + "   建议您选取上面的淘宝推荐词或者宝贝集中词加入到标题中，以提高排名！" + Environment.NewLine);
					foreach (string rt in resultList)
					{
						txt_suggestions.AppendText(Environment.NewLine + "   " + rt + Environment.NewLine);
					}
				}
				dgv_itemInfo.ClearSelection();
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show("获取排名靠前宝贝的平均信息出错!");
				Log.WriteLog(ex);
			}
		}

		/// <summary>
		/// 显示排序详情
		/// </summary>
		/// <param name="item"></param>
		/// <param name="itemPicture"></param>
		/// <param name="isFinished"></param>
		/// <param name="isAdd"></param>
		private void ShowOrderInfo(ItemEntity item, ItemPictureEntity itemPicture, bool isFinished, bool isAdd)
		{
			try
			{
				// A finished notice with isAdd true only sets the status text and adds no row. A
				// finished notice with isAdd false falls through and sets the text back to
				// in-progress.
				if (isFinished)
				{
					if (isAdd)
					{
						lbl_showOrderState.Text = "查询完成";
						return;
					}
				}
				lbl_showOrderState.Text = "查询中。。。";
				if (item != null && itemPicture != null)
				{
					if (isAdd)
					{
						// Until lbl_showOrderState_Click builds the detail columns, there are
						// none, and incoming rows are dropped rather than added to an empty grid.
						if (dgv_orderInfor.ColumnCount == 0)
						{
							return;
						}

						int rowIndex = dgv_orderInfor.Rows.Add();
						DataGridViewRow newRow = dgv_orderInfor.Rows[rowIndex];

						newRow.Cells["Order"].Value = item.Order;
						newRow.Cells["Title"].Value = item.Title;
						newRow.Cells["Price"].Value = item.Price;
						newRow.Cells["ViewSales"].Value = item.ViewSales;
						newRow.Cells["GoodRatePercent"].Value = item.GoodRatePercent;
						newRow.Cells["Description"].Value = item.Description;
						newRow.Cells["Service"].Value = item.Service;
						newRow.Cells["Delivery"].Value = item.Delivery;
						// Images come ready-made from ItemPictureEntity, so this path does no file
						// or web loading, unlike the searched item's row.
						newRow.Cells["Pic"].Value = itemPicture.Pic;
						newRow.Cells["SellerCredit"].Value = itemPicture.SellerImage;
						newRow.Cells["IsNewProduct"].Value = itemPicture.NewProductImg;
						dgv_orderInfor.ClearSelection();
					}
				}
			}
			catch (Exception ex)
			{
				// Failures here are only logged, with no message box, so a failed detail row does
				// not interrupt the stream of rows.
				Log.WriteLog(ex);
			}
		}

		#endregion

		#endregion

		#endregion

		#region 事件

		#region 分页控件

		private void btn_pageFirst_Click(object sender, EventArgs e)
		{
			// The presenter returns the page entity for the requested page number. Init_page then
			// redraws the label and button states from it.
			_page = DisplayItemOrderInfoPresenter.OnPageClick(1);
			Init_page();
		}

		private void btn_pagePre_Click(object sender, EventArgs e)
		{
			// The new page number is computed from the current page. The button is enabled only
			// when HasPrePage was true at the last Init_page.
			_page = DisplayItemOrderInfoPresenter.OnPageClick(_page.CurrentPageIndex - 1);
			Init_page();
		}

		private void btn_pageNext_Click(object sender, EventArgs e)
		{
			_page = DisplayItemOrderInfoPresenter.OnPageClick(_page.CurrentPageIndex + 1);
			Init_page();
		}

		private void btn_pageLast_Click(object sender, EventArgs e)
		{
			// Jumps to the page whose number equals PageCount.
			_page = DisplayItemOrderInfoPresenter.OnPageClick(_page.PageCount);
			Init_page();
		}

		#endregion

		private void pBoxBack_Click(object sender, EventArgs e)
		{
			DisplayItemOrderInfoPresenter.OnBackClick();
		}

		private void dgv_orderInfor_CellClick(object sender, DataGridViewCellEventArgs e)
		{
		}

		private void lbl_showOrderState_Click(object sender, EventArgs e)
		{
			// The panel is shown and the columns are built before the presenter is asked for
			// details, so rows arriving from OnViewOrderClick find their columns in place.
			panel1.Visible = true;
			Init_dgvOrderInfor();
			DisplayItemOrderInfoPresenter.OnViewOrderClick();
			// The handler removes itself, so a second click cannot add the eleven columns again or
			// restart the detail query.
			lbl_showOrderState.Click -= lbl_showOrderState_Click;
		}
		#endregion

		#region ui布局

		/// <summary>
		/// Disposes the designer's component container, if one was created, before the base control
		/// is disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and places every child control and wires the click handlers. panel2 is docked
		/// Fill and added last, which puts it at the back of the z-order, behind the other
		/// controls. panel1, which holds the detail grid and the paging controls, starts hidden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayItemOrderInfoView));
			this.txt_searchWord = new DevExpress.XtraEditors.TextEdit();
			this.label2 = new DevExpress.XtraEditors.LabelControl();
			this.txt_suggestWords = new DevExpress.XtraEditors.TextEdit();
			this.label3 = new DevExpress.XtraEditors.LabelControl();
			this.txt_termFrequency = new DevExpress.XtraEditors.TextEdit();
			this.dgv_itemInfo = new System.Windows.Forms.DataGridView();
			this.txt_suggestions = new System.Windows.Forms.TextBox();
			this.dgv_orderInfor = new System.Windows.Forms.DataGridView();
			this.lbl_pageText = new DevExpress.XtraEditors.LabelControl();
			this.btn_pageFirst = new DevExpress.XtraEditors.SimpleButton();
			this.btn_pagePre = new DevExpress.XtraEditors.SimpleButton();
			this.btn_pageNext = new DevExpress.XtraEditors.SimpleButton();
			this.btn_pageLast = new DevExpress.XtraEditors.SimpleButton();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.pBoxBack = new System.Windows.Forms.PictureBox();
			this.lbl_showOrderState = new DevExpress.XtraEditors.LabelControl();
			this.richTextBox2 = new System.Windows.Forms.RichTextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new DevExpress.XtraEditors.XtraUserControl();
			((System.ComponentModel.ISupportInitialize)(this.txt_searchWord.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txt_suggestWords.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txt_termFrequency.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgv_itemInfo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgv_orderInfor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pBoxBack)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			//
			// txt_searchWord
			//
			this.txt_searchWord.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.txt_searchWord.Location = new System.Drawing.Point(100, 10);
			this.txt_searchWord.Name = "txt_searchWord";
			this.txt_searchWord.Size = new System.Drawing.Size(212, 21);
			this.txt_searchWord.TabIndex = 1;
			//
			// label2
			//
			this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label2.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
			this.label2.Appearance.Options.UseBackColor = true;
			this.label2.Location = new System.Drawing.Point(20, 82);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 14);
			this.label2.TabIndex = 2;
			this.label2.Text = "淘宝推荐词：";
			//
			// txt_suggestWords
			//
			this.txt_suggestWords.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.txt_suggestWords.Location = new System.Drawing.Point(100, 79);
			this.txt_suggestWords.Name = "txt_suggestWords";
			this.txt_suggestWords.Size = new System.Drawing.Size(739, 21);
			this.txt_suggestWords.TabIndex = 3;
			//
			// label3
			//
			this.label3.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label3.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
			this.label3.Appearance.Options.UseBackColor = true;
			this.label3.Location = new System.Drawing.Point(20, 49);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 14);
			this.label3.TabIndex = 4;
			this.label3.Text = "宝贝集中词：";
			//
			// txt_termFrequency
			//
			this.txt_termFrequency.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.txt_termFrequency.Location = new System.Drawing.Point(100, 46);
			this.txt_termFrequency.Name = "txt_termFrequency";
			this.txt_termFrequency.Size = new System.Drawing.Size(531, 21);
			this.txt_termFrequency.TabIndex = 5;
			//
			// dgv_itemInfo
			//
			this.dgv_itemInfo.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.dgv_itemInfo.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dgv_itemInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dgv_itemInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgv_itemInfo.Location = new System.Drawing.Point(20, 106);
			this.dgv_itemInfo.Name = "dgv_itemInfo";
			this.dgv_itemInfo.RowTemplate.Height = 23;
			this.dgv_itemInfo.Size = new System.Drawing.Size(926, 93);
			this.dgv_itemInfo.TabIndex = 6;
			//
			// txt_suggestions
			//
			this.txt_suggestions.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.txt_suggestions.BackColor = System.Drawing.Color.Bisque;
			this.txt_suggestions.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txt_suggestions.Location = new System.Drawing.Point(20, 243);
			this.txt_suggestions.Multiline = true;
			this.txt_suggestions.Name = "txt_suggestions";
			this.txt_suggestions.Size = new System.Drawing.Size(926, 96);
			this.txt_suggestions.TabIndex = 7;
			this.txt_suggestions.Text = "\r\n您的店铺状态良好，暂未获得任何建议！";
			//
			// dgv_orderInfor
			//
			this.dgv_orderInfor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.dgv_orderInfor.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dgv_orderInfor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dgv_orderInfor.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgv_orderInfor.Location = new System.Drawing.Point(0, 0);
			this.dgv_orderInfor.Name = "dgv_orderInfor";
			this.dgv_orderInfor.RowTemplate.Height = 23;
			this.dgv_orderInfor.Size = new System.Drawing.Size(926, 87);
			this.dgv_orderInfor.TabIndex = 8;
			this.dgv_orderInfor.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_orderInfor_CellClick);
			//
			// lbl_pageText
			//
			this.lbl_pageText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.lbl_pageText.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
			this.lbl_pageText.Appearance.Options.UseBackColor = true;
			this.lbl_pageText.Location = new System.Drawing.Point(292, 96);
			this.lbl_pageText.Name = "lbl_pageText";
			this.lbl_pageText.Size = new System.Drawing.Size(316, 14);
			this.lbl_pageText.TabIndex = 9;
			this.lbl_pageText.Text = "总共{0}条记录，共{1}页，当前第{2}页，当前页{3}条记录";
			//
			// btn_pageFirst
			//
			this.btn_pageFirst.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_pageFirst.Location = new System.Drawing.Point(614, 91);
			this.btn_pageFirst.Name = "btn_pageFirst";
			this.btn_pageFirst.Size = new System.Drawing.Size(64, 24);
			this.btn_pageFirst.TabIndex = 10;
			this.btn_pageFirst.Text = "首页";
			this.btn_pageFirst.Click += new System.EventHandler(this.btn_pageFirst_Click);
			//
			// btn_pagePre
			//
			this.btn_pagePre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_pagePre.Location = new System.Drawing.Point(695, 92);
			this.btn_pagePre.Name = "btn_pagePre";
			this.btn_pagePre.Size = new System.Drawing.Size(64, 23);
			this.btn_pagePre.TabIndex = 11;
			this.btn_pagePre.Text = "上一页";
			this.btn_pagePre.Click += new System.EventHandler(this.btn_pagePre_Click);
			//
			// btn_pageNext
			//
			this.btn_pageNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_pageNext.Location = new System.Drawing.Point(775, 92);
			this.btn_pageNext.Name = "btn_pageNext";
			this.btn_pageNext.Size = new System.Drawing.Size(64, 23);
			this.btn_pageNext.TabIndex = 12;
			this.btn_pageNext.Text = "下一页";
			this.btn_pageNext.Click += new System.EventHandler(this.btn_pageNext_Click);
			//
			// btn_pageLast
			//
			this.btn_pageLast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_pageLast.Location = new System.Drawing.Point(856, 92);
			this.btn_pageLast.Name = "btn_pageLast";
			this.btn_pageLast.Size = new System.Drawing.Size(64, 23);
			this.btn_pageLast.TabIndex = 13;
			this.btn_pageLast.Text = "末页";
			this.btn_pageLast.Click += new System.EventHandler(this.btn_pageLast_Click);
			//
			// richTextBox1
			//
			this.richTextBox1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.richTextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
			this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.richTextBox1.Location = new System.Drawing.Point(20, 481);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.ReadOnly = true;
			this.richTextBox1.Size = new System.Drawing.Size(926, 72);
			this.richTextBox1.TabIndex = 17;
			this.richTextBox1.Text = resources.GetString("richTextBox1.Text");
			//
			// pBoxBack
			//
			this.pBoxBack.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.pBoxBack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
			this.pBoxBack.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pBoxBack.Image = ((System.Drawing.Image)(resources.GetObject("pBoxBack.Image")));
			this.pBoxBack.Location = new System.Drawing.Point(866, 16);
			this.pBoxBack.Name = "pBoxBack";
			this.pBoxBack.Size = new System.Drawing.Size(80, 84);
			this.pBoxBack.TabIndex = 14;
			this.pBoxBack.TabStop = false;
			this.pBoxBack.Click += new System.EventHandler(this.pBoxBack_Click);
			//
			// lbl_showOrderState
			//
			this.lbl_showOrderState.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lbl_showOrderState.Appearance.BackColor = System.Drawing.Color.Wheat;
			this.lbl_showOrderState.Appearance.ForeColor = System.Drawing.Color.Blue;
			this.lbl_showOrderState.Appearance.Options.UseBackColor = true;
			this.lbl_showOrderState.Appearance.Options.UseForeColor = true;
			this.lbl_showOrderState.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lbl_showOrderState.Location = new System.Drawing.Point(850, 325);
			this.lbl_showOrderState.Name = "lbl_showOrderState";
			this.lbl_showOrderState.Size = new System.Drawing.Size(96, 14);
			this.lbl_showOrderState.TabIndex = 18;
			this.lbl_showOrderState.Text = "点击查看排序详情";
			this.lbl_showOrderState.Click += new System.EventHandler(this.lbl_showOrderState_Click);
			//
			// richTextBox2
			//
			this.richTextBox2.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.richTextBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
			this.richTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.richTextBox2.ForeColor = System.Drawing.Color.Red;
			this.richTextBox2.Location = new System.Drawing.Point(20, 205);
			this.richTextBox2.Name = "richTextBox2";
			this.richTextBox2.Size = new System.Drawing.Size(926, 32);
			this.richTextBox2.TabIndex = 21;
			this.richTextBox2.Text = "注：平均值是计算排名在被搜索宝贝之前宝贝的平均值，若被搜索宝贝排在第一名则无平均值，若宝贝排在十页之后则为前十页的宝贝平均值；宝贝集中词为" +
				"排名在前宝贝名称中出现次数最多的5个词语";
			//
			// panel1
			//
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
			this.panel1.Controls.Add(this.dgv_orderInfor);
			this.panel1.Controls.Add(this.btn_pageNext);
			this.panel1.Controls.Add(this.btn_pageFirst);
			this.panel1.Controls.Add(this.btn_pagePre);
			this.panel1.Controls.Add(this.lbl_pageText);
			this.panel1.Controls.Add(this.btn_pageLast);
			this.panel1.Location = new System.Drawing.Point(20, 354);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(926, 121);
			this.panel1.TabIndex = 22;
			this.panel1.Visible = false;
			//
			// panel2
			//
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(968, 577);
			this.panel2.TabIndex = 23;
			//
			// DisplayItemOrderInfoView
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoScroll = true;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.richTextBox2);
			this.Controls.Add(this.lbl_showOrderState);
			this.Controls.Add(this.pBoxBack);
			this.Controls.Add(this.txt_suggestions);
			this.Controls.Add(this.richTextBox1);
			this.Controls.Add(this.dgv_itemInfo);
			this.Controls.Add(this.txt_searchWord);
			this.Controls.Add(this.txt_termFrequency);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txt_suggestWords);
			this.Controls.Add(this.panel2);
			this.Name = "DisplayItemOrderInfoView";
			this.Size = new System.Drawing.Size(968, 577);
			((System.ComponentModel.ISupportInitialize)(this.txt_searchWord.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txt_suggestWords.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txt_termFrequency.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgv_itemInfo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgv_orderInfor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pBoxBack)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

	}
}
