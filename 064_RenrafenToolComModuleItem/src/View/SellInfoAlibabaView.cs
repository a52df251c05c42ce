/*
 * A WinForms user control edits the selling side of a product listing: online-order support, a
 * unit of count, stock, up to three quantity price tiers, and per-spec stock or price grids.
 * InitAlibabaInfo reads a stored Sp_alibabaItem and its Sp_sellProperty rows and fills the plain
 * fields. It then builds a spec dictionary and passes it to LoadSepcificSkuInfo and
 * LoadSpecificCountInfo, which fill the two grids and overlay values parsed from the stored SKU
 * text. The selected tab page decides which grid GetSpAlibabaItem and GetSellPropertyList read
 * back. Check, CheckPrice and CheckCount validate the tiers and the unit before a save.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using HtmlAgilityPack;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Item.View
{
	/// <summary>
	/// Grid cells are addressed by position throughout: 0 and 1 hold the spec values, and later
	/// cells hold counts or prices. The column order built in InitializeComponent must therefore
	/// stay as it is.
	/// </summary>
	internal class SellInfoAlibabaView : XtraUserControl, ISellInfoAlibabaView, IViewBase
	{
		private Dictionary<string, List<string>> currentDic = new Dictionary<string, List<string>>();

		/// <summary>
		/// Saved rows of the count grid as "tag:value," strings, written by SaveCurrentInfo. While
		/// this list is non-empty, LoadSpecificCountInfo restores stock from it instead of looking
		/// the stock up again.
		/// </summary>
		private List<string> dgvSpecificCountrowInfoList = new List<string>();

		/// <summary>
		/// Saved rows for the price grid in the same "tag:value," form. LoadSepcificSkuInfo copies
		/// UnitPrice, CanSellCount and RecommendPrice from any entry that names the row's spec
		/// values.
		/// </summary>
		private List<string> dgvSpecificPriceRowInfoList = new List<string>();

		/// <summary>
		/// Set true by InitAlibabaInfo when the item trades per SKU. It makes the price grid, not
		/// the count grid, take stock and prices parsed from skuArry.
		/// </summary>
		private bool Isskutradesupported;

		/// <summary>
		/// Copied from the item's Isskuoffer flag. The count grid parses skuArry only when this is
		/// false, and the price grid only when it is true.
		/// </summary>
		private bool isSkuOffer;

		/// <summary>
		/// Raw SKU text of the item, kept between InitAlibabaInfo and the grid loaders. When it is
		/// empty, no SKU values are overlaid on either grid.
		/// </summary>
		private string skuArry = string.Empty;

		/// <summary>
		/// Id of the item being edited. It is passed to the presenter's stock lookup and stamped on
		/// every Sp_sellProperty built by GetSellPropertyList.
		/// </summary>
		private int _itemId;

		private ISellInfoAlibabaPresenter _sellAlibabaViewPresenter;

		/// <summary>
		/// Editing text box of the count grid, captured when editing starts so the key filter can
		/// be attached to it.
		/// </summary>
		public DataGridViewTextBoxEditingControl CellEdit;

		/// <summary>
		/// Editing text box of the price grid, captured when editing starts so its per-column key
		/// filter can be attached.
		/// </summary>
		public DataGridViewTextBoxEditingControl gdvspecificPriceCellEdit;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Panel sellInfoExtPanel;

		private Renrafen.ToolBox.Controls.RenrafenLabel lblMixStartCountUnit;

		private TextEdit txtStartMixCount;

		private Renrafen.ToolBox.Controls.RenrafenLabel lblMixStartCount;

		private SimpleButton btnMixSet;

		private System.Windows.Forms.CheckBox chkSuportMix;

		private System.Windows.Forms.CheckBox chkPriceToVipVisiable;

		private System.Windows.Forms.Panel SellInfoPanel;

		private ComboBox cmbCountUnit;

		private Renrafen.ToolBox.Controls.RenrafenLabel lblStartTradeCountUnit;

		private System.Windows.Forms.TextBox txtCountUnit;

		private TextEdit txtStartTradeCount;

		private Renrafen.ToolBox.Controls.RenrafenLabel lblStartTradeCount;

		private Renrafen.ToolBox.Controls.RenrafenLabel label1;

		private TextEdit txtCanSellCount;

		private Renrafen.ToolBox.Controls.RenrafenLabel lblCanSellCount;

		private Renrafen.ToolBox.Controls.RenrafenLabel lblCountUnit;

		private DevExpress.XtraTab.XtraTabControl tbPriceReglure;

		private DevExpress.XtraTab.XtraTabPage tpCountPrice;

		private System.Windows.Forms.GroupBox gbSpecificCount;

		private System.Windows.Forms.Panel specificCountPanel;

		private System.Windows.Forms.Panel panel1;

		private System.Windows.Forms.DataGridView dgvspecificPro;

		private System.Windows.Forms.DataGridViewTextBoxColumn colFirstProPerty;

		private System.Windows.Forms.DataGridViewTextBoxColumn colSecondProperty;

		private System.Windows.Forms.DataGridViewTextBoxColumn colCanSellCount;

		private System.Windows.Forms.DataGridViewTextBoxColumn colAllOrderCount;

		private System.Windows.Forms.CheckBox chkSetAllCanSellNumSame;

		private System.Windows.Forms.GroupBox gbPriceArea;

		private Renrafen.ToolBox.Controls.RenrafenLabel lblRecommenPriceUnit;

		private TextEdit txtRecommenPrice;

		private Renrafen.ToolBox.Controls.RenrafenLabel lblRecommenPrice;

		private System.Windows.Forms.TableLayoutPanel tabPriceRange;

		private System.Windows.Forms.Panel CountPrice3;

		private TextEdit txtPrice3;

		private Renrafen.ToolBox.Controls.RenrafenLabel lblPriceUnit3;

		private System.Windows.Forms.Panel CountPanel3;

		private TextEdit txtBuyCount3;

		private Renrafen.ToolBox.Controls.RenrafenLabel lblLarge3;

		private System.Windows.Forms.Panel CountPrice2;

		private TextEdit txtPrice2;

		private Renrafen.ToolBox.Controls.RenrafenLabel lblPriceUnit2;

		private System.Windows.Forms.Panel CountPanel2;

		private TextEdit txtBuyCount2;

		private Renrafen.ToolBox.Controls.RenrafenLabel lblLarge2;

		private System.Windows.Forms.Panel CountPrice1;

		private TextEdit txtPrice1;

		private Renrafen.ToolBox.Controls.RenrafenLabel lblPriceUnit1;

		private System.Windows.Forms.Panel CountPanel1;

		private TextEdit txtBuyCount1;

		private Renrafen.ToolBox.Controls.RenrafenLabel lblLarge1;

		private System.Windows.Forms.Panel ByCountPricePanel;

		private Renrafen.ToolBox.Controls.RenrafenLabel lblBuyPrice;

		private System.Windows.Forms.Panel ByCountTitlePanel;

		private Renrafen.ToolBox.Controls.RenrafenLabel lblbuyCount;

		private DevExpress.XtraTab.XtraTabPage tpSpecificPrice;

		private System.Windows.Forms.Panel specifiPanel;

		private System.Windows.Forms.Panel panel2;

		private System.Windows.Forms.DataGridView gdvspecificPrice;

		private System.Windows.Forms.DataGridViewTextBoxColumn colFirstPro;

		private System.Windows.Forms.DataGridViewTextBoxColumn colSencondPro;

		private System.Windows.Forms.DataGridViewTextBoxColumn colPrice;

		private System.Windows.Forms.DataGridViewTextBoxColumn colCanSellCountForSpec;

		private System.Windows.Forms.DataGridViewTextBoxColumn colAllOrderCountForSpec;

		private System.Windows.Forms.DataGridViewTextBoxColumn colRecomSellPrice;

		private System.Windows.Forms.Label lblSpecificPrice;

		private System.Windows.Forms.CheckBox chkSamePrice;

		private System.Windows.Forms.CheckBox chkSameCanSellCount;

		private System.Windows.Forms.CheckBox chkSameRecomPrice;

		private System.Windows.Forms.RadioButton rdbNotSuport;

		private System.Windows.Forms.RadioButton rdbSuport;

		private Renrafen.ToolBox.Controls.RenrafenLabel lblIsSuportOnlineTrade;

		/// <summary>
		/// The presenter is fetched lazily from ObjectGetter on the first read. Assigning one
		/// beforehand replaces that lookup.
		/// </summary>
		public ISellInfoAlibabaPresenter SellInfoAlibabaPresenter
		{
			get
			{
				if (_sellAlibabaViewPresenter == null)
				{
					_sellAlibabaViewPresenter = ObjectGetter.GetPresenter<ISellInfoAlibabaPresenter>();
				}
				return _sellAlibabaViewPresenter;
			}
			set
			{
				_sellAlibabaViewPresenter = value;
			}
		}

		public SellInfoAlibabaView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Rebuilds the count grid from resultDic, whose first key labels column 0 and second key
		/// column 1; each value is a quoted "tag":"value" string. Rows are the cross product of the
		/// two value lists, or one row per first value when the second list is empty, so two
		/// colours and three sizes give six rows. Stock comes from saved row info if there is any,
		/// otherwise from skuArry or the presenter. It is then overlaid from skuArry for items that
		/// are neither SKU-traded nor SKU offers.
		/// </summary>
		public void LoadSpecificCountInfo(Dictionary<string, List<string>> resultDic)
		{
			// Rows are removed from the end so that the indexes still to be removed stay valid
			// while deleting.
			for (int i = dgvspecificPro.Rows.Count; i > 0; i--)
			{
				dgvspecificPro.Rows.RemoveAt(i - 1);
			}
			// Both spec columns start hidden and are shown again only when a dictionary key names
			// them. Later code uses their visibility to tell how many specs there are.
			foreach (DataGridViewColumn column in dgvspecificPro.Columns)
			{
				if (column.Index == 0 || column.Index == 1)
				{
					column.Visible = false;
				}
			}
			// An empty dictionary leaves the grid with no rows; the overlay and total below still
			// run.
			if (resultDic.Count > 0)
			{
				// Keys are walked in dictionary order, so the first key fills column 0 and the
				// second fills column 1.
				int columnIndex = 0;
				List<string> firstValues = new List<string>();
				List<string> secondValues = new List<string>();
				foreach (KeyValuePair<string, List<string>> pair in resultDic)
				{
					dgvspecificPro.Columns[columnIndex].Visible = true;
					dgvspecificPro.Columns[columnIndex].HeaderText = pair.Key;
					if (columnIndex == 0)
					{
						firstValues = pair.Value;
					}
					else if (columnIndex == 1)
					{
						secondValues = pair.Value;
					}
					columnIndex++;
				}
				// One pass is made for each first value; the inner loop pairs it with each second
				// value.
				foreach (string firstValue in firstValues)
				{
					// Example: "450":"L" splits into tag "450" and value "L" with their quotes,
					// and the quotes are stripped wherever the parts are used.
					string[] firstParts = firstValue.Split(':');
					if (secondValues.Count != 0)
					{
						foreach (string secondValue in secondValues)
						{
							string[] secondParts = secondValue.Split(':');
							int rowIndex = dgvspecificPro.Rows.Add();
							dgvspecificPro.Rows[rowIndex].Cells[0].Tag = firstParts[0].Replace("\"", "");
							dgvspecificPro.Rows[rowIndex].Cells[0].Value = firstParts[1].Replace("\"", "");
							dgvspecificPro.Rows[rowIndex].Cells[1].Tag = secondParts[0].Replace("\"", "");
							dgvspecificPro.Rows[rowIndex].Cells[1].Value = secondParts[1].Replace("\"", "");
							// The cell tags name the fields so that SaveCurrentInfo writes entries
							// such as CanSellCount:5, which the restore branch below finds again.
							dgvspecificPro.Rows[rowIndex].Cells[2].Tag = "CanSellCount";
							dgvspecificPro.Rows[rowIndex].Cells[2].Value = string.Empty;
							// With no saved rows, stock is looked up fresh; otherwise the saved
							// value is restored.
							if (dgvSpecificCountrowInfoList.Count == 0)
							{
								// Builds the same "tag_value:tag:value|tag_value:tag:value" key
								// that GetSellPropertyList writes to Sellproinfos, e.g.
								// 3216_X:3216:X|450_L:450:L, for the presenter lookup.
								string skuPro = firstParts[0].Replace("\"", "") + "_" + firstParts[1].Replace("\"", "") + ":" + firstParts[0].Replace("\"", "") + ":" + firstParts[1].Replace("\"", "") + "|" + secondParts[0].Replace("\"", "") + "_" + secondParts[1].Replace("\"", "") + ":" + secondParts[0].Replace("\"", "") + ":" + secondParts[1].Replace("\"", "");
								// skuArry is deserialized again for every row. Null or empty text
								// yields null, and the scan is skipped.
								List<AlibabaSku> skuList = GetAlibabaSkuFormSkuArry(skuArry);
								int canSellCount = 0;
								if (skuList != null && skuList.Count > 0)
								{
									// A SKU must carry both spec tag/value pairs in SpecAttributes
									// to match. When several SKUs match, the last one's
									// AmountOnSale wins.
									foreach (AlibabaSku sku in skuList)
									{
										if (sku.SpecAttributes.ContainsKey(firstParts[0].Replace("\"", "")) && sku.SpecAttributes.ContainsKey(secondParts[0].Replace("\"", "")) && sku.SpecAttributes[firstParts[0].Replace("\"", "")].Equals(firstParts[1].Replace("\"", "")) && sku.SpecAttributes[secondParts[0].Replace("\"", "")].Equals(secondParts[1].Replace("\"", "")))
										{
											canSellCount = DataConvert.ToInt(sku.AmountOnSale);
										}
									}
								}
								// Zero, whether from no match or from a real zero amount, falls
								// back to the presenter's stored count.
								if (canSellCount == 0)
								{
									canSellCount = SellInfoAlibabaPresenter.GetCanSellCount(skuPro, _itemId);
								}
								dgvspecificPro.Rows[rowIndex].Cells[2].Value = canSellCount;
							}
							else
							{
								foreach (string rowInfo in dgvSpecificCountrowInfoList)
								{
									// Matching is on the saved "tag:name," fields, so a name
									// contained in another name does not pick the wrong saved row.
									if (rowInfo.Contains(firstParts[0].Replace("\"", "") + ":" + firstParts[1].Replace("\"", "") + ",") && rowInfo.Contains(secondParts[0].Replace("\"", "") + ":" + secondParts[1].Replace("\"", "") + ","))
									{
										// Scans the saved "tag:value," fields for the one tagged
										// CanSellCount and takes the text after its colon.
										string[] fields = rowInfo.Split(',');
										foreach (string field in fields)
										{
											if (field.Contains("CanSellCount"))
											{
												dgvspecificPro.Rows[rowIndex].Cells[2].Value = field.Split(':')[1].Replace(",", "");
												break;
											}
										}
										break;
									}
								}
							}
							dgvspecificPro.Rows[rowIndex].Cells[3].Tag = "AllCount";
							dgvspecificPro.Rows[rowIndex].Cells[3].Value = "0";
						}
						// Skips the single-spec row code below, which applies only when the second
						// list is empty.
						continue;
					}
					// In a single-spec row, column 1 stays empty and carries an empty tag.
					int singleRowIndex = dgvspecificPro.Rows.Add();
					dgvspecificPro.Rows[singleRowIndex].Cells[0].Tag = firstParts[0].Replace("\"", "");
					dgvspecificPro.Rows[singleRowIndex].Cells[0].Value = firstParts[1].Replace("\"", "");
					dgvspecificPro.Rows[singleRowIndex].Cells[1].Tag = string.Empty;
					dgvspecificPro.Rows[singleRowIndex].Cells[1].Value = string.Empty;
					dgvspecificPro.Rows[singleRowIndex].Cells[2].Tag = "CanSellCount";
					dgvspecificPro.Rows[singleRowIndex].Cells[2].Value = string.Empty;
					if (dgvSpecificCountrowInfoList.Count == 0)
					{
						// This key holds only the first spec, e.g. 3216_X:3216:X.
						string singleSkuPro = firstParts[0].Replace("\"", "") + "_" + firstParts[1].Replace("\"", "") + ":" + firstParts[0].Replace("\"", "") + ":" + firstParts[1].Replace("\"", "");
						List<AlibabaSku> singleSkuList = GetAlibabaSkuFormSkuArry(skuArry);
						int singleCanSellCount = 0;
						if (singleSkuList != null && singleSkuList.Count > 0)
						{
							foreach (AlibabaSku singleSku in singleSkuList)
							{
								if (singleSku.SpecAttributes.ContainsKey(firstParts[0].Replace("\"", "")) && singleSku.SpecAttributes[firstParts[0].Replace("\"", "")].Equals(firstParts[1].Replace("\"", "")))
								{
									singleCanSellCount = DataConvert.ToInt(singleSku.AmountOnSale);
								}
							}
						}
						if (singleCanSellCount == 0)
						{
							singleCanSellCount = SellInfoAlibabaPresenter.GetCanSellCount(singleSkuPro, _itemId);
						}
						dgvspecificPro.Rows[singleRowIndex].Cells[2].Value = singleCanSellCount;
					}
					else
					{
						foreach (string singleRowInfo in dgvSpecificCountrowInfoList)
						{
							// A single-spec restore matches on the value text alone.
							if (singleRowInfo.Contains(firstParts[1].Replace("\"", "")))
							{
								string[] singleFields = singleRowInfo.Split(',');
								foreach (string singleField in singleFields)
								{
									if (singleField.Contains("CanSellCount"))
									{
										dgvspecificPro.Rows[singleRowIndex].Cells[2].Value = singleField.Split(':')[1].Replace(",", "");
										break;
									}
								}
								break;
							}
						}
					}
					dgvspecificPro.Rows[singleRowIndex].Cells[3].Tag = "AllCount";
					dgvspecificPro.Rows[singleRowIndex].Cells[3].Value = "0";
				}
			}
			// SKU-traded items get their SKU overlay in the price grid instead. The count grid
			// returns here without recomputing the total.
			if (Isskutradesupported)
			{
				return;
			}
			// Overlays stock from skuArry only for offers that are not SKU offers.
			if (!string.IsNullOrEmpty(skuArry) && !isSkuOffer)
			{
				// Swaps each "},{" between entries for one θ character, so that Split(char) can
				// cut the text into entries.
				string[] skuEntries = skuArry.Replace("},{", "θ").Split('θ');
				string amount = string.Empty;
				foreach (string skuEntry in skuEntries)
				{
					// Cuts the entry just after its specAttributes object, so part 1 begins with
					// the amount field.
					string[] entryParts = skuEntry.Replace("},\"", "θ").Split('θ');
					// Takes the specAttributes object from its opening brace through the first
					// "}," inclusive. Example:
					// {"specAttributes":{"3216":"X","450":"L"},"amountOnSale":"5" yields
					// {"3216":"X","450":"L"}, which splits on ',' into one pair per spec.
					string specText = skuEntry.Substring(skuEntry.IndexOf(":{") + 1, skuEntry.IndexOf("},") - skuEntry.IndexOf(":{"));
					string[] specPairs = specText.Split(',');
					if (entryParts.Length > 1)
					{
						// Example: part 1 of the last entry, amountOnSale":"5"}], splits on ':'
						// into "5"}]. It then loses its quotes and the "}]", giving 5.
						amount = entryParts[1].Split(':')[1].Replace("\"", "").Replace("}]", "");
					}
					else
					{
						amount = string.Empty;
					}
					// Which spec columns are shown decides how entries are matched to rows.
					if (dgvspecificPro.Columns[0].Visible && dgvspecificPro.Columns[1].Visible)
					{
						foreach (DataGridViewRow row in dgvspecificPro.Rows)
						{
							// A row matches when one spec pair holds the row's column 0 tag and
							// value and the other holds column 1's, in either order.
							if ((specPairs[0].Contains(row.Cells[0].Tag.ToString()) && specPairs[0].Contains(row.Cells[0].Value.ToString()) && specPairs[1].Contains(row.Cells[1].Tag.ToString()) && specPairs[1].Contains(row.Cells[1].Value.ToString())) || (specPairs[1].Contains(row.Cells[0].Tag.ToString()) && specPairs[1].Contains(row.Cells[0].Value.ToString()) && specPairs[0].Contains(row.Cells[1].Tag.ToString()) && specPairs[0].Contains(row.Cells[1].Value.ToString())))
							{
								row.Cells[2].Value = amount;
							}
						}
					}
					else if (dgvspecificPro.Columns[0].Visible && !dgvspecificPro.Columns[1].Visible)
					{
						foreach (DataGridViewRow row in dgvspecificPro.Rows)
						{
							// With a single spec, the whole entry is searched for the row's tag.
							if (skuEntry.Contains(row.Cells[0].Tag.ToString()))
							{
								row.Cells[2].Value = amount;
							}
						}
					}
					else
					{
						// This branch is reached with column 0 hidden. If column 1 is hidden too,
						// there is nothing to match and the loop ends.
						if (dgvspecificPro.Columns[0].Visible || !dgvspecificPro.Columns[1].Visible)
						{
							break;
						}
						foreach (DataGridViewRow row in dgvspecificPro.Rows)
						{
							if (skuEntry.Contains(row.Cells[1].Tag.ToString()))
							{
								row.Cells[2].Value = amount;
							}
						}
					}
				}
			}
			// Sums the stock column, skipping blank cells.
			int total = 0;
			foreach (DataGridViewRow row in dgvspecificPro.Rows)
			{
				if (row.Cells["colCanSellCount"].Value != null && !string.IsNullOrEmpty(row.Cells["colCanSellCount"].Value.ToString()))
				{
					total += DataConvert.ToInt(row.Cells["colCanSellCount"].Value);
				}
			}
			// A zero total leaves the stock box unchanged.
			if (total != 0)
			{
				txtCanSellCount.Text = total.ToString();
			}
		}

		/// <summary>
		/// Rebuilds the price grid the same way as the count grid, with six cells per row: spec 1,
		/// spec 2, UnitPrice, CanSellCount, AllCount and RecommendPrice. Saved price rows fill the
		/// matching rows. Then, for SKU-traded SKU offers only, price, stock and retail price are
		/// parsed from skuArry.
		/// </summary>
		public void LoadSepcificSkuInfo(Dictionary<string, List<string>> resultDic)
		{
			for (int i = gdvspecificPrice.Rows.Count; i > 0; i--)
			{
				gdvspecificPrice.Rows.RemoveAt(i - 1);
			}
			foreach (DataGridViewColumn column in gdvspecificPrice.Columns)
			{
				if (column.Index == 0 || column.Index == 1)
				{
					column.Visible = false;
				}
			}
			int columnIndex = 0;
			List<string> firstValues = new List<string>();
			List<string> secondValues = new List<string>();
			if (resultDic.Count > 0)
			{
				foreach (KeyValuePair<string, List<string>> pair in resultDic)
				{
					gdvspecificPrice.Columns[columnIndex].Visible = true;
					// The header drops the colon that ends keys such as the ones InitAlibabaInfo
					// builds.
					gdvspecificPrice.Columns[columnIndex].HeaderText = pair.Key.Replace(":", "");
					if (columnIndex == 0)
					{
						firstValues = pair.Value;
					}
					else if (columnIndex == 1)
					{
						secondValues = pair.Value;
					}
					columnIndex++;
				}
				foreach (string firstValue in firstValues)
				{
					string[] firstParts = firstValue.Split(':');
					if (secondValues.Count != 0)
					{
						foreach (string secondValue in secondValues)
						{
							string[] secondParts = secondValue.Split(':');
							int rowIndex = gdvspecificPrice.Rows.Add();
							gdvspecificPrice.Rows[rowIndex].Cells[0].Tag = firstParts[0].Replace("\"", "");
							gdvspecificPrice.Rows[rowIndex].Cells[0].Value = firstParts[1].Replace("\"", "");
							gdvspecificPrice.Rows[rowIndex].Cells[1].Tag = secondParts[0].Replace("\"", "");
							gdvspecificPrice.Rows[rowIndex].Cells[1].Value = secondParts[1].Replace("\"", "");
							gdvspecificPrice.Rows[rowIndex].Cells[2].Tag = "UnitPrice";
							gdvspecificPrice.Rows[rowIndex].Cells[2].Value = string.Empty;
							gdvspecificPrice.Rows[rowIndex].Cells[3].Tag = "CanSellCount";
							gdvspecificPrice.Rows[rowIndex].Cells[3].Value = string.Empty;
							gdvspecificPrice.Rows[rowIndex].Cells[4].Tag = "AllCount";
							gdvspecificPrice.Rows[rowIndex].Cells[4].Value = "0";
							gdvspecificPrice.Rows[rowIndex].Cells[5].Tag = "RecommendPrice";
							gdvspecificPrice.Rows[rowIndex].Cells[5].Value = string.Empty;
							// Every saved entry that names both spec values is applied, so a later
							// match overwrites an earlier one.
							if (dgvSpecificPriceRowInfoList.Count != 0)
							{
								foreach (string rowInfo in dgvSpecificPriceRowInfoList)
								{
									// Matching is on the value texts alone, not on the tags.
									if (!rowInfo.Contains(firstParts[1].Replace("\"", "")) || !rowInfo.Contains(secondParts[1].Replace("\"", "")))
									{
										continue;
									}
									string[] fields = rowInfo.Split(',');
									foreach (string field in fields)
									{
										if (field.Contains("UnitPrice"))
										{
											gdvspecificPrice.Rows[rowIndex].Cells[2].Value = field.Split(':')[1].Replace(",", "");
										}
										if (field.Contains("CanSellCount"))
										{
											gdvspecificPrice.Rows[rowIndex].Cells[3].Value = field.Split(':')[1].Replace(",", "");
										}
										if (field.Contains("RecommendPrice"))
										{
											gdvspecificPrice.Rows[rowIndex].Cells[5].Value = field.Split(':')[1].Replace(",", "");
										}
									}
								}
							}
						}
						continue;
					}
					// Single-spec row, built only when the second list is empty.
					int singleRowIndex = gdvspecificPrice.Rows.Add();
					gdvspecificPrice.Rows[singleRowIndex].Cells[0].Tag = firstParts[0].Replace("\"", "");
					gdvspecificPrice.Rows[singleRowIndex].Cells[0].Value = firstParts[1].Replace("\"", "");
					gdvspecificPrice.Rows[singleRowIndex].Cells[1].Tag = string.Empty;
					gdvspecificPrice.Rows[singleRowIndex].Cells[1].Value = string.Empty;
					gdvspecificPrice.Rows[singleRowIndex].Cells[2].Tag = "UnitPrice";
					gdvspecificPrice.Rows[singleRowIndex].Cells[2].Value = string.Empty;
					gdvspecificPrice.Rows[singleRowIndex].Cells[3].Tag = "CanSellCount";
					gdvspecificPrice.Rows[singleRowIndex].Cells[3].Value = string.Empty;
					gdvspecificPrice.Rows[singleRowIndex].Cells[4].Tag = "AllCount";
					gdvspecificPrice.Rows[singleRowIndex].Cells[4].Value = "0";
					gdvspecificPrice.Rows[singleRowIndex].Cells[5].Tag = "RecommendPrice";
					gdvspecificPrice.Rows[singleRowIndex].Cells[5].Value = string.Empty;
					if (dgvSpecificPriceRowInfoList.Count == 0)
					{
						continue;
					}
					foreach (string singleRowInfo in dgvSpecificPriceRowInfoList)
					{
						// Any saved entry that contains the first value's text is applied.
						if (!singleRowInfo.Contains(firstParts[1].Replace("\"", "")))
						{
							continue;
						}
						string[] singleFields = singleRowInfo.Split(',');
						foreach (string singleField in singleFields)
						{
							if (singleField.Contains("UnitPrice"))
							{
								gdvspecificPrice.Rows[singleRowIndex].Cells[2].Value = singleField.Split(':')[1].Replace(",", "");
							}
							if (singleField.Contains("CanSellCount"))
							{
								gdvspecificPrice.Rows[singleRowIndex].Cells[3].Value = singleField.Split(':')[1].Replace(",", "");
							}
							if (singleField.Contains("RecommendPrice"))
							{
								gdvspecificPrice.Rows[singleRowIndex].Cells[5].Value = singleField.Split(':')[1].Replace(",", "");
							}
						}
					}
				}
			}
			// Items not traded per SKU keep the saved or empty prices and return before the total
			// is computed.
			if (!Isskutradesupported)
			{
				return;
			}
			// Both flags must hold: the item trades per SKU and is a SKU offer.
			if (!string.IsNullOrEmpty(skuArry) && isSkuOffer)
			{
				string[] skuEntries = skuArry.Replace("},{", "θ").Split('θ');
				string amount = string.Empty;
				string price = string.Empty;
				string retailPrice = string.Empty;
				// These values are cleared only when an entry has no part after its spec object.
				foreach (string skuEntry in skuEntries)
				{
					string[] entryParts = skuEntry.Replace("},\"", "θ").Split('θ');
					string specText = string.Empty;
					// Spec text is taken only from entries that carry amountOnSale; other entries
					// leave it empty.
					if (skuEntry.Contains("amountOnSale"))
					{
						specText = skuEntry.Substring(skuEntry.IndexOf(":{") + 1, skuEntry.IndexOf("},") - skuEntry.IndexOf(":{"));
					}
					string[] specPairs = specText.Split(',');
					if (entryParts.Length > 1)
					{
						// Each field after the spec object is read by name. The tests are
						// case-sensitive, so "retailPrice" is not caught by the "price" test.
						string[] valueFields = entryParts[1].Split(',');
						foreach (string valueField in valueFields)
						{
							if (valueField.Contains("amountOnSale"))
							{
								amount = valueField.Split(':')[1].Replace("\"", "").Replace("}]", "");
							}
							else if (valueField.Contains("price"))
							{
								price = valueField.Split(':')[1].Replace("\"", "").Replace("}]", "");
							}
							else if (valueField.Contains("retailPrice"))
							{
								retailPrice = valueField.Split(':')[1].Replace("\"", "").Replace("}]", "");
							}
						}
					}
					else
					{
						amount = string.Empty;
						price = string.Empty;
						retailPrice = string.Empty;
					}
					if (specPairs.Length <= 0)
					{
						continue;
					}
					// With two specs shown, tag and value are matched with their quotes, so they
					// must equal whole quoted tokens; "L" does not match inside "XL".
					if (gdvspecificPrice.Columns[0].Visible && gdvspecificPrice.Columns[1].Visible)
					{
						foreach (DataGridViewRow row in gdvspecificPrice.Rows)
						{
							if (specPairs.Length >= 2)
							{
								if ((specPairs[0].Contains("\"" + row.Cells[0].Tag.ToString() + "\"") && specPairs[0].Contains("\"" + row.Cells[0].Value.ToString() + "\"") && specPairs[1].Contains("\"" + row.Cells[1].Tag.ToString() + "\"") && specPairs[1].Contains("\"" + row.Cells[1].Value.ToString() + "\"")) || (specPairs[1].Contains("\"" + row.Cells[0].Tag.ToString() + "\"") && specPairs[1].Contains("\"" + row.Cells[0].Value.ToString() + "\"") && specPairs[0].Contains("\"" + row.Cells[1].Tag.ToString() + "\"") && specPairs[0].Contains("\"" + row.Cells[1].Value.ToString() + "\"")))
								{
									row.Cells[2].Value = price;
									row.Cells[3].Value = amount;
									row.Cells[5].Value = retailPrice;
								}
							}
							else if (specPairs.Length == 1 && ((specPairs[0].Contains("\"" + row.Cells[0].Tag.ToString() + "\"") && specPairs[0].Contains("\"" + row.Cells[0].Value.ToString() + "\"")) || (specPairs[0].Contains("\"" + row.Cells[1].Tag.ToString() + "\"") && specPairs[0].Contains("\"" + row.Cells[1].Value.ToString() + "\""))))
							{
								row.Cells[2].Value = price;
								row.Cells[3].Value = amount;
								row.Cells[5].Value = retailPrice;
							}
						}
						continue;
					}
					// With only column 0 shown, the whole entry is searched for the row's value
					// text.
					if (gdvspecificPrice.Columns[0].Visible && !gdvspecificPrice.Columns[1].Visible)
					{
						foreach (DataGridViewRow row in gdvspecificPrice.Rows)
						{
							if (skuEntry.Contains(row.Cells[0].Value.ToString()))
							{
								row.Cells[2].Value = price;
								row.Cells[3].Value = amount;
								row.Cells[5].Value = retailPrice;
							}
						}
						continue;
					}
					// Column 0 is hidden here. If column 1 is hidden too, there is nothing to
					// match and the loop ends.
					if (gdvspecificPrice.Columns[0].Visible || !gdvspecificPrice.Columns[1].Visible)
					{
						break;
					}
					foreach (DataGridViewRow row in gdvspecificPrice.Rows)
					{
						if (skuEntry.Contains(row.Cells[1].Value.ToString()))
						{
							row.Cells[2].Value = price;
							row.Cells[3].Value = amount;
							row.Cells[5].Value = retailPrice;
						}
					}
				}
			}
			// Sums the stock column as the count grid does; a zero total leaves the box unchanged.
			int total = 0;
			foreach (DataGridViewRow row in gdvspecificPrice.Rows)
			{
				if (row.Cells["colCanSellCountForSpec"].Value != null && !string.IsNullOrEmpty(row.Cells["colCanSellCountForSpec"].Value.ToString()))
				{
					total += DataConvert.ToInt(row.Cells["colCanSellCountForSpec"].Value.ToString());
				}
			}
			if (total != 0)
			{
				txtCanSellCount.Text = total.ToString();
			}
		}

		/// <summary>
		/// Returns null for null or empty text. Otherwise Json.NET must parse the text as a JSON
		/// array of AlibabaSku, and malformed text throws.
		/// </summary>
		private List<AlibabaSku> GetAlibabaSkuFormSkuArry(string skuArry)
		{
			if (string.IsNullOrEmpty(skuArry))
			{
				return null;
			}
			return JsonConvert.DeserializeObject<List<AlibabaSku>>(skuArry);
		}

		/// <summary>
		/// The order of steps matters. InitCountUnit binds the unit list before a stored unit is
		/// selected. skuArry, isSkuOffer and Isskutradesupported are set before the grid loaders
		/// read them. The stored Amountonsale is written last, replacing any totals the loaders
		/// computed.
		/// </summary>
		public void InitAlibabaInfo(BaseInfoAlibabaViewEntity viewEntity)
		{
			if (viewEntity.sp_AlibabaItem.Isoffersupportonlinetrade)
			{
				rdbSuport.Checked = true;
			}
			else
			{
				rdbNotSuport.Checked = true;
			}
			chkPriceToVipVisiable.Checked = viewEntity.sp_AlibabaItem.Ispriceauthoffer;
			chkSuportMix.Checked = viewEntity.sp_AlibabaItem.Issupportmix;
			InitCountUnit(viewEntity.SysSortId);
			_itemId = viewEntity.sp_AlibabaItem.Itemid;
			skuArry = viewEntity.sp_AlibabaItem.Skuarray;
			// The list's closing brace is trimmed and the list is split on "," between quoted
			// values, so each part holds one "id":"value" pair.
			string[] features = viewEntity.sp_AlibabaItem.Productfeaturelist.TrimEnd('}').Replace("\",\"", "θ").Split('θ');
			isSkuOffer = viewEntity.sp_AlibabaItem.Isskuoffer;
			string priceRangeFeature = string.Empty;
			// Switching to the spec tab raises SelectedPageChanged when the page actually changes.
			// That handler clears and disables the VIP-only price box set above.
			if (viewEntity.sp_AlibabaItem.Isskutradesupported)
			{
				tbPriceReglure.SelectedTabPage = tpSpecificPrice;
				Isskutradesupported = true;
			}
			// Each feature is found by its id followed by ":\"". Its value is the text after the
			// first colon, with quotes removed.
			foreach (string feature in features)
			{
				if (feature.Contains("4341\":\""))
				{
					// Example: a part such as 4341":"10,,5.00;20,,4.50 yields 10,,5.00;20,,4.50,
					// the tier format that GetSpAlibabaItem writes.
					priceRangeFeature = feature.Substring(feature.IndexOf(':') + 1).Replace("\"", "");
				}
				if (feature.Contains("100020186\":\""))
				{
					txtStartMixCount.Text = feature.Substring(feature.IndexOf(':') + 1).Replace("\"", "");
				}
				if (feature.Contains("1459\":\""))
				{
					// ValueMember is Name, so a unit name absent from the bound list leaves
					// SelectedValue null. The unit then goes into the free text box instead.
					cmbCountUnit.SelectedValue = feature.Substring(feature.IndexOf(':') + 1).Replace("\"", "");
					if (cmbCountUnit.SelectedValue == null || string.IsNullOrEmpty(cmbCountUnit.SelectedValue.ToString()))
					{
						cmbCountUnit.Visible = false;
						txtCountUnit.Visible = true;
						txtCountUnit.Text = feature.Substring(feature.IndexOf(':') + 1).Replace("\"", "");
					}
					else
					{
						cmbCountUnit.Visible = true;
						txtCountUnit.Visible = false;
					}
					if (cmbCountUnit.SelectedValue != null)
					{
						lblMixStartCountUnit.Text = cmbCountUnit.SelectedValue.ToString();
					}
				}
				if (feature.Contains("3939\":\""))
				{
					txtStartTradeCount.Text = feature.Substring(feature.IndexOf(':') + 1).Replace("\"", "").Replace("}", "");
				}
			}
			// Without a tier feature containing ",," the tier feature is cleared, so price tiers
			// are skipped while both spec grids are still loaded.
			if (!priceRangeFeature.Contains(",,"))
			{
				priceRangeFeature = string.Empty;
			}
			// The tiers themselves come from Priceranges, "count:price" entries joined by
			// backticks, e.g. 10:5.00`20:4.50. At most three are shown, and any extra ones are
			// ignored.
			if (!string.IsNullOrEmpty(priceRangeFeature))
			{
				string[] priceRanges = viewEntity.sp_AlibabaItem.Priceranges.Split('`');
				if (priceRanges.Length <= 0)
				{
					txtBuyCount1.Text = string.Empty;
					txtPrice1.Text = string.Empty;
					txtBuyCount2.Text = string.Empty;
					txtPrice2.Text = string.Empty;
					txtBuyCount3.Text = string.Empty;
					txtPrice3.Text = string.Empty;
					return;
				}
				// Fewer than three tiers leave the remaining boxes empty.
				if (priceRanges.Length == 1)
				{
					txtBuyCount1.Text = priceRanges[0].Split(':')[0].Replace("\"", "");
					txtPrice1.Text = priceRanges[0].Split(':')[1].Replace("\"", "");
					txtBuyCount2.Text = string.Empty;
					txtPrice2.Text = string.Empty;
					txtBuyCount3.Text = string.Empty;
					txtPrice3.Text = string.Empty;
				}
				else if (priceRanges.Length == 2)
				{
					txtBuyCount1.Text = priceRanges[0].Split(':')[0].Replace("\"", "");
					txtPrice1.Text = priceRanges[0].Split(':')[1].Replace("\"", "");
					txtBuyCount2.Text = priceRanges[1].Split(':')[0].Replace("\"", "");
					txtPrice2.Text = priceRanges[1].Split(':')[1].Replace("\"", "");
					txtBuyCount3.Text = string.Empty;
					txtPrice3.Text = string.Empty;
				}
				else
				{
					txtBuyCount1.Text = priceRanges[0].Split(':')[0].Replace("\"", "");
					txtPrice1.Text = priceRanges[0].Split(':')[1].Replace("\"", "");
					txtBuyCount2.Text = priceRanges[1].Split(':')[0].Replace("\"", "");
					txtPrice2.Text = priceRanges[1].Split(':')[1].Replace("\"", "");
					txtBuyCount3.Text = priceRanges[2].Split(':')[0].Replace("\"", "");
					txtPrice3.Text = priceRanges[2].Split(':')[1].Replace("\"", "");
				}
			}
			// Collects spec values from the saved sell properties for both grids.
			Dictionary<string, List<string>> specDic = new Dictionary<string, List<string>>();
			if (viewEntity.SpSellProList != null)
			{
				foreach (Sp_sellProperty spSellPro in viewEntity.SpSellProList)
				{
					string sellproinfos = spSellPro.Sellproinfos;
					// Each Sellproinfos part looks like 3216_X:3216:X. Parts without exactly three
					// colon-separated fields are skipped.
					string[] proInfos = sellproinfos.Split('|');
					foreach (string proInfo in proInfos)
					{
						string[] proParts = proInfo.Split(':');
						if (proParts.Length != 3)
						{
							continue;
						}
						// The value is rebuilt as a quoted "tag":"value" string, the form the grid
						// loaders split on ':'.
						string specValue = "\"" + proParts[1] + "\":\"" + proParts[2] + "\"";
						// Values with id 3216 go under the 颜色: key and those with id 450 under
						// 尺码:. Other ids are ignored, and a value already in its list is not added
						// twice.
						if (proParts[1] == "3216")
						{
							if (specDic.ContainsKey("颜色:"))
							{
								if (!specDic["颜色:"].Contains(specValue))
								{
									specDic["颜色:"].Add(specValue);
								}
							}
							else
							{
								specDic["颜色:"] = new List<string>();
								specDic["颜色:"].Add(specValue);
							}
						}
						else if (proParts[1] == "450")
						{
							if (specDic.ContainsKey("尺码:"))
							{
								if (!specDic["尺码:"].Contains(specValue))
								{
									specDic["尺码:"].Add(specValue);
								}
							}
							else
							{
								specDic["尺码:"] = new List<string>();
								specDic["尺码:"].Add(specValue);
							}
						}
					}
				}
			}
			// The price grid is loaded first, then the count grid; both read the same dictionary.
			LoadSepcificSkuInfo(specDic);
			LoadSpecificCountInfo(specDic);
			// Replaces any total the loaders put in the stock box with the stored amount.
			txtCanSellCount.Text = DataConvert.ToString(viewEntity.sp_AlibabaItem.Amountonsale);
		}

		/// <summary>
		/// Records each count grid row as its visible cells' "tag:value," pairs, e.g.
		/// 3216:X,450:L,CanSellCount:5,AllCount:0, so that a later LoadSpecificCountInfo keeps the
		/// edited stock. Every visible cell needs a Tag, as the loaders set.
		/// </summary>
		public void SaveCurrentInfo()
		{
			dgvSpecificCountrowInfoList = new List<string>();
			foreach (DataGridViewRow row in dgvspecificPro.Rows)
			{
				string rowInfo = string.Empty;
				foreach (DataGridViewCell cell in row.Cells)
				{
					if (cell.Visible)
					{
						rowInfo = rowInfo + cell.Tag.ToString() + ":" + cell.Value + ",";
					}
				}
				dgvSpecificCountrowInfoList.Add(rowInfo);
			}
		}

		/// <summary>
		/// When checked, the first non-blank stock from the top is copied into every row, and rows
		/// after the first are greyed and locked, so only row 0 stays editable. Unchecking unlocks
		/// the rows and takes their back colour from the order-count column.
		/// </summary>
		private void chkSetAllCanSellNumSame_CheckedChanged(object sender, EventArgs e)
		{
			if (chkSetAllCanSellNumSame.Checked)
			{
				string canSellCount = string.Empty;
				foreach (DataGridViewRow row in dgvspecificPro.Rows)
				{
					canSellCount = ((row.Cells["colCanSellCount"].Value == null) ? string.Empty : row.Cells["colCanSellCount"].Value.ToString());
					if (!string.IsNullOrEmpty(canSellCount))
					{
						break;
					}
				}
				foreach (DataGridViewRow row in dgvspecificPro.Rows)
				{
					if (row.Index != 0)
					{
						row.Cells["colCanSellCount"].Style.BackColor = Color.Gray;
						row.Cells["colCanSellCount"].ReadOnly = true;
					}
					row.Cells["colCanSellCount"].Value = canSellCount;
				}
				return;
			}
			foreach (DataGridViewRow row in dgvspecificPro.Rows)
			{
				row.Cells["colCanSellCount"].Style.BackColor = row.Cells["colAllOrderCount"].Style.BackColor;
				row.Cells["colCanSellCount"].ReadOnly = false;
			}
		}

		/// <summary>
		/// The spec-price tab forces the VIP-only price box off, disables it and shows the minimum
		/// order fields. The count tab re-enables and checks the box and hides those fields.
		/// </summary>
		private void tbPriceReglure_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
		{
			if (tbPriceReglure.SelectedTabPage.Name == "tpSpecificPrice")
			{
				chkPriceToVipVisiable.Checked = false;
				chkPriceToVipVisiable.Enabled = false;
				lblStartTradeCount.Visible = true;
				txtStartTradeCount.Visible = true;
				lblStartTradeCountUnit.Visible = true;
			}
			else
			{
				chkPriceToVipVisiable.Enabled = true;
				chkPriceToVipVisiable.Checked = true;
				lblStartTradeCount.Visible = false;
				txtStartTradeCount.Visible = false;
				lblStartTradeCountUnit.Visible = false;
			}
		}

		/// <summary>
		/// Shared by the three same-value boxes on the price tab, which are told apart by control
		/// name. For the toggled column it copies the shared value to all rows and locks rows after
		/// the first; unchecking unlocks that column only.
		/// </summary>
		private void SpecificPrice_CheckBoxChanged(object sender, EventArgs e)
		{
			CheckBox checkBox = sender as CheckBox;
			string canSellCount = string.Empty;
			string price = string.Empty;
			string recomPrice = string.Empty;
			// The first non-blank value of each column, from the top, becomes its shared value.
			foreach (DataGridViewRow row in gdvspecificPrice.Rows)
			{
				if (string.IsNullOrEmpty(canSellCount))
				{
					canSellCount = ((row.Cells["colCanSellCountForSpec"].Value == null) ? string.Empty : row.Cells["colCanSellCountForSpec"].Value.ToString());
				}
				if (string.IsNullOrEmpty(price))
				{
					price = ((row.Cells["colPrice"].Value == null) ? string.Empty : row.Cells["colPrice"].Value.ToString());
				}
				if (string.IsNullOrEmpty(recomPrice))
				{
					recomPrice = ((row.Cells["colRecomSellPrice"].Value == null) ? string.Empty : row.Cells["colRecomSellPrice"].Value.ToString());
				}
			}
			if (checkBox.Checked && checkBox.Name == "chkSameCanSellCount")
			{
				foreach (DataGridViewRow row in gdvspecificPrice.Rows)
				{
					if (row.Index != 0)
					{
						row.Cells["colCanSellCountForSpec"].Style.BackColor = Color.Gray;
						row.Cells["colCanSellCountForSpec"].ReadOnly = true;
					}
					row.Cells["colCanSellCountForSpec"].Value = canSellCount;
				}
			}
			else if (checkBox.Name == "chkSameCanSellCount")
			{
				foreach (DataGridViewRow row in gdvspecificPrice.Rows)
				{
					row.Cells["colCanSellCountForSpec"].Style.BackColor = row.Cells["colAllOrderCountForSpec"].Style.BackColor;
					row.Cells["colCanSellCountForSpec"].ReadOnly = false;
				}
			}
			if (checkBox.Checked && checkBox.Name == "chkSamePrice")
			{
				foreach (DataGridViewRow row in gdvspecificPrice.Rows)
				{
					if (row.Index != 0)
					{
						row.Cells["colPrice"].Style.BackColor = Color.Gray;
						row.Cells["colPrice"].ReadOnly = true;
					}
					row.Cells["colPrice"].Value = price;
				}
			}
			else if (checkBox.Name == "chkSamePrice")
			{
				foreach (DataGridViewRow row in gdvspecificPrice.Rows)
				{
					row.Cells["colPrice"].Style.BackColor = row.Cells["colAllOrderCountForSpec"].Style.BackColor;
					row.Cells["colPrice"].ReadOnly = false;
				}
			}
			if (checkBox.Checked && checkBox.Name == "chkSameRecomPrice")
			{
				foreach (DataGridViewRow row in gdvspecificPrice.Rows)
				{
					if (row.Index != 0)
					{
						row.Cells["colRecomSellPrice"].Style.BackColor = Color.Gray;
						row.Cells["colRecomSellPrice"].ReadOnly = true;
					}
					row.Cells["colRecomSellPrice"].Value = recomPrice;
				}
			}
			else if (checkBox.Name == "chkSameRecomPrice")
			{
				foreach (DataGridViewRow row in gdvspecificPrice.Rows)
				{
					row.Cells["colRecomSellPrice"].Style.BackColor = row.Cells["colAllOrderCountForSpec"].Style.BackColor;
					row.Cells["colRecomSellPrice"].ReadOnly = false;
				}
			}
		}

		/// <summary>
		/// After an edit in row 0 with the matching same-value box checked, the value is copied
		/// down its column. The stock box is then recomputed from the stock column.
		/// </summary>
		private void gdvspecificPrice_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			int total = 0;
			string value = gdvspecificPrice.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
			foreach (DataGridViewRow row in gdvspecificPrice.Rows)
			{
				if (e.RowIndex == 0 && e.ColumnIndex == 2 && chkSamePrice.Checked)
				{
					row.Cells[2].Value = value;
				}
				else if (e.RowIndex == 0 && e.ColumnIndex == 3 && chkSameCanSellCount.Checked)
				{
					row.Cells[3].Value = value;
				}
				else
				{
					if (e.RowIndex != 0 || e.ColumnIndex != 5 || !chkSameRecomPrice.Checked)
					{
						break;
					}
					row.Cells[5].Value = value;
				}
			}
			if (chkSameCanSellCount.Checked && e.ColumnIndex == 3)
			{
				// Only a stock edit uses the edited value; other edits sum the stock column
				// below.
				txtCanSellCount.Text = (DataConvert.ToInt(value) * gdvspecificPrice.Rows.Count).ToString();
				return;
			}
			foreach (DataGridViewRow row in gdvspecificPrice.Rows)
			{
				// Blank stock cells count as 0.
				total += ((row.Cells[3].Value == null) ? 0 : DataConvert.ToInt(row.Cells[3].Value));
			}
			txtCanSellCount.Text = total.ToString();
		}

		/// <summary>
		/// With shared stock and an edit in row 0, the value is copied to every row and the total
		/// is value times rows, e.g. 5 × 6 = 30. Otherwise each row's stock is summed, counting
		/// blanks as 0.
		/// </summary>
		private void dgvspecificPro_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			int total = 0;
			if (e.RowIndex == 0 && e.ColumnIndex == 2 && chkSetAllCanSellNumSame.Checked)
			{
				string value = dgvspecificPro.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
				foreach (DataGridViewRow row in dgvspecificPro.Rows)
				{
					row.Cells[2].Value = value;
				}
				total = DataConvert.ToInt(value) * dgvspecificPro.Rows.Count;
			}
			else
			{
				foreach (DataGridViewRow row in dgvspecificPro.Rows)
				{
					total += ((row.Cells[2].Value == null) ? 0 : DataConvert.ToInt(row.Cells[2].Value));
				}
			}
			txtCanSellCount.Text = total.ToString();
		}

		/// <summary>
		/// The mix start count is editable only while mixing is allowed.
		/// </summary>
		private void chkSuportMix_CheckedChanged(object sender, EventArgs e)
		{
			if (chkSuportMix.Checked)
			{
				txtStartMixCount.Enabled = true;
			}
			else
			{
				txtStartMixCount.Enabled = false;
			}
		}

		/// <summary>
		/// Finds the property whose Keys is "1459" for the category; if several match, the last
		/// wins, and none leaves id 0. That property's values are bound to the unit combo. An empty
		/// list shows the free text box instead.
		/// </summary>
		private void InitCountUnit(int sortId)
		{
			int propertyId = 0;
			IList<Sys_sysProperty> properties = ToolServer.ProductData.GetPropertyBySortId(sortId);
			foreach (Sys_sysProperty property in properties)
			{
				if (property.Keys == "1459")
				{
					propertyId = property.Id;
				}
			}
			IList<Sys_sysPropertyValue> propertyValues = ToolServer.ProductData.GetPropertyValuesByPropertyId(propertyId);
			List<Bean> beans = new List<Bean>();
			Bean bean = null;
			foreach (Sys_sysPropertyValue propertyValue in propertyValues)
			{
				bean = new Bean();
				bean.Name = propertyValue.Name;
				bean.Value = propertyValue.Value;
				beans.Add(bean);
			}
			if (beans.Count <= 0)
			{
				txtCountUnit.Visible = true;
				cmbCountUnit.Visible = false;
			}
			else
			{
				txtCountUnit.Visible = false;
				cmbCountUnit.Visible = true;
			}
			// Both display and value are the Name, so SelectedValue is the unit text itself.
			cmbCountUnit.DataSource = beans;
			cmbCountUnit.DisplayMember = "Name";
			cmbCountUnit.ValueMember = "Name";
		}

		/// <summary>
		/// Passes the chosen unit to the presenter's ChangeLabelText and to the mix start count
		/// unit label.
		/// </summary>
		private void cmbCountUnit_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cmbCountUnit.SelectedValue != null)
			{
				SellInfoAlibabaPresenter.ChangeLabelText(cmbCountUnit.SelectedValue.ToString());
				lblMixStartCountUnit.Text = cmbCountUnit.SelectedValue.ToString();
			}
		}

		/// <summary>
		/// Product features are appended as ,"id":"value" pieces, e.g. ,"100020186":"5","3939":"2".
		/// The tier feature and Priceranges come from the three tier rows, and Skuarray comes from
		/// the grid on the selected tab.
		/// </summary>
		public Sp_alibabaItem GetSpAlibabaItem()
		{
			string priceRanges = string.Empty;
			string priceFeature = string.Empty;
			Sp_alibabaItem sp_alibabaItem = new Sp_alibabaItem();
			// Stock is read from the stock box, which the grid edits keep as a total.
			sp_alibabaItem.Isoffersupportonlinetrade = rdbSuport.Checked;
			sp_alibabaItem.Amountonsale = DataConvert.ToInt(txtCanSellCount.Text);
			sp_alibabaItem.Ispriceauthoffer = chkPriceToVipVisiable.Checked;
			sp_alibabaItem.Issupportmix = chkSuportMix.Checked;
			// The selected tab decides the SKU trading flag and, further down, which grid becomes
			// Skuarray.
			if (tbPriceReglure.SelectedTabPage.Name == "tpSpecificPrice")
			{
				sp_alibabaItem.Isskutradesupported = true;
			}
			else
			{
				sp_alibabaItem.Isskutradesupported = false;
			}
			// Productfeaturelist stays null until a piece is appended; C# string concatenation
			// treats that null as empty.
			if (chkSuportMix.Checked)
			{
				sp_alibabaItem.Productfeaturelist = ",\"100020186\":\"" + txtStartMixCount.Text.Trim() + "\"";
			}
			if (!string.IsNullOrEmpty(txtStartTradeCount.Text))
			{
				sp_alibabaItem.Productfeaturelist = sp_alibabaItem.Productfeaturelist + ",\"3939\":\"" + txtStartTradeCount.Text.Trim() + "\"";
			}
			// The unit is taken from whichever of the combo and the text box is visible.
			if (cmbCountUnit.Visible && cmbCountUnit.SelectedValue != null && !string.IsNullOrEmpty(cmbCountUnit.SelectedValue.ToString()))
			{
				sp_alibabaItem.Productfeaturelist = sp_alibabaItem.Productfeaturelist + ",\"1459\":\"" + cmbCountUnit.SelectedValue.ToString() + "\"";
			}
			else if (txtCountUnit.Visible && !string.IsNullOrEmpty(txtCountUnit.Text))
			{
				sp_alibabaItem.Productfeaturelist = sp_alibabaItem.Productfeaturelist + ",\"1459\":\"" + txtCountUnit.Text.Trim() + "\"";
			}
			// A tier row counts only when both its count and price are filled. Example: tiers
			// 10/5.00 and 20/4.50 give the feature 10,,5.00;20,,4.50 and Priceranges
			// 10:5.00`20:4.50 once the trailing separators are trimmed.
			if (!string.IsNullOrEmpty(txtBuyCount1.Text) && !string.IsNullOrEmpty(txtPrice1.Text))
			{
				priceFeature = priceFeature + txtBuyCount1.Text + ",," + txtPrice1.Text + ";";
				priceRanges = priceRanges + txtBuyCount1.Text + ":" + txtPrice1.Text + "`";
			}
			if (!string.IsNullOrEmpty(txtBuyCount2.Text) && !string.IsNullOrEmpty(txtPrice2.Text))
			{
				priceFeature = priceFeature + txtBuyCount2.Text + ",," + txtPrice2.Text + ";";
				priceRanges = priceRanges + txtBuyCount2.Text + ":" + txtPrice2.Text + "`";
			}
			if (!string.IsNullOrEmpty(txtBuyCount3.Text) && !string.IsNullOrEmpty(txtPrice3.Text))
			{
				priceFeature = priceFeature + txtBuyCount3.Text + ",," + txtPrice3.Text + ";";
				priceRanges = priceRanges + txtBuyCount3.Text + ":" + txtPrice3.Text + "`";
			}
			if (!string.IsNullOrEmpty(priceFeature))
			{
				priceFeature = ",\"4341\":\"" + priceFeature.TrimEnd(';') + "\"";
				sp_alibabaItem.Productfeaturelist += priceFeature;
			}
			if (!string.IsNullOrEmpty(priceRanges))
			{
				sp_alibabaItem.Priceranges = priceRanges.TrimEnd('`');
			}
			// Each row becomes {"specAttributes":{"tag":"value",...},"amountOnSale":"n"}, and rows
			// are joined with commas.
			string skuArray = string.Empty;
			string specAttributes = string.Empty;
			string skuValues = string.Empty;
			if (tbPriceReglure.SelectedTabPage.Name == "tpCountPrice")
			{
				foreach (DataGridViewRow row in dgvspecificPro.Rows)
				{
					skuValues = string.Empty;
					specAttributes = string.Empty;
					foreach (DataGridViewCell cell in row.Cells)
					{
						// Cell position decides the role: 0 opens the spec object, 1 adds to it
						// with a leading comma, and 2 holds the stock.
						if (cell.Visible && row.Cells.IndexOf(cell) == 0 && cell.Value != null && !string.IsNullOrEmpty(cell.Value.ToString()))
						{
							specAttributes = specAttributes + "\"" + cell.Tag.ToString() + "\":\"" + cell.Value.ToString() + "\"";
						}
						else if (cell.Visible && row.Cells.IndexOf(cell) == 1 && cell.Value != null && !string.IsNullOrEmpty(cell.Value.ToString()))
						{
							specAttributes = specAttributes + ",\"" + cell.Tag.ToString() + "\":\"" + cell.Value.ToString() + "\"";
						}
						else if (cell.Visible && row.Cells.IndexOf(cell) == 2 && cell.Value != null && !string.IsNullOrEmpty(cell.Value.ToString()))
						{
							skuValues = skuValues + "\"amountOnSale\":\"" + cell.Value.ToString() + "\"";
						}
					}
					if (!string.IsNullOrEmpty(specAttributes))
					{
						skuArray = skuArray + "{\"specAttributes\":{" + specAttributes + "},";
					}
					// With no stock, the comma after the spec object is dropped before the entry
					// is closed, giving {"specAttributes":{...}}.
					skuArray = ((string.IsNullOrEmpty(skuValues) ? (skuArray.TrimEnd(',') + "},") : (skuArray + skuValues + "},")));
				}
				sp_alibabaItem.Skuarray = skuArray.TrimEnd(',');
			}
			else if (tbPriceReglure.SelectedTabPage.Name == "tpSpecificPrice")
			{
				// Price tab rows add price, amountOnSale and retailPrice from cells 2, 3 and 5;
				// the order-count cell 4 is not written.
				foreach (DataGridViewRow row in gdvspecificPrice.Rows)
				{
					skuValues = string.Empty;
					specAttributes = string.Empty;
					foreach (DataGridViewCell cell in row.Cells)
					{
						if (cell.Visible && row.Cells.IndexOf(cell) == 0 && cell.Value != null && !string.IsNullOrEmpty(cell.Value.ToString()))
						{
							specAttributes = specAttributes + "\"" + cell.Tag.ToString() + "\":\"" + cell.Value.ToString() + "\"";
						}
						else if (cell.Visible && row.Cells.IndexOf(cell) == 1 && cell.Value != null && !string.IsNullOrEmpty(cell.Value.ToString()))
						{
							specAttributes = specAttributes + ",\"" + cell.Tag.ToString() + "\":\"" + cell.Value.ToString() + "\"";
						}
						else if (cell.Visible && row.Cells.IndexOf(cell) == 2 && cell.Value != null && !string.IsNullOrEmpty(cell.Value.ToString()))
						{
							skuValues = skuValues + "\"price\":\"" + cell.Value.ToString() + "\"";
						}
						else if (cell.Visible && row.Cells.IndexOf(cell) == 3 && cell.Value != null && !string.IsNullOrEmpty(cell.Value.ToString()))
						{
							skuValues = skuValues + ",\"amountOnSale\":\"" + cell.Value.ToString() + "\"";
						}
						else if (cell.Visible && row.Cells.IndexOf(cell) == 5 && cell.Value != null && !string.IsNullOrEmpty(cell.Value.ToString()))
						{
							skuValues = skuValues + ",\"retailPrice\":\"" + cell.Value.ToString() + "\"";
						}
					}
					if (!string.IsNullOrEmpty(specAttributes))
					{
						skuArray = skuArray + "{\"specAttributes\":{" + specAttributes + "},";
					}
					skuArray = ((string.IsNullOrEmpty(skuValues) ? (skuArray.TrimEnd(',') + "},") : (skuArray + skuValues + "},")));
				}
				sp_alibabaItem.Skuarray = skuArray.TrimEnd(',');
			}
			return sp_alibabaItem;
		}

		/// <summary>
		/// Runs when a price box loses focus.
		/// </summary>
		private void txtPrice_Leave(object sender, EventArgs e)
		{
			if (!CheckPrice())
			{
				XtraMessageBox.Show("价格区间的单价必须下面的价格小于上面的价格", "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Prices must not rise from tier to tier: each filled price must be at least the filled
		/// ones below it, and equal prices pass. Example: 5.00, 4.50, 4.00 passes, while 5.00, 6.00
		/// fails. With only one price filled, nothing is compared. On failure, the method shows the
		/// message itself before returning false.
		/// </summary>
		public bool CheckPrice()
		{
			bool result = true;
			if (!string.IsNullOrEmpty(txtPrice1.Text) && !string.IsNullOrEmpty(txtPrice2.Text) && !string.IsNullOrEmpty(txtPrice3.Text))
			{
				if (DataConvert.ToDecimal(txtPrice1.Text) < DataConvert.ToDecimal(txtPrice2.Text) || DataConvert.ToDecimal(txtPrice2.Text) < DataConvert.ToDecimal(txtPrice3.Text) || DataConvert.ToDecimal(txtPrice1.Text) < DataConvert.ToDecimal(txtPrice3.Text))
				{
					result = false;
				}
			}
			else if (string.IsNullOrEmpty(txtPrice1.Text) && !string.IsNullOrEmpty(txtPrice2.Text) && !string.IsNullOrEmpty(txtPrice3.Text))
			{
				if (DataConvert.ToDecimal(txtPrice2.Text) < DataConvert.ToDecimal(txtPrice3.Text))
				{
					result = false;
				}
			}
			else if (!string.IsNullOrEmpty(txtPrice1.Text) && string.IsNullOrEmpty(txtPrice2.Text) && !string.IsNullOrEmpty(txtPrice3.Text))
			{
				if (DataConvert.ToDecimal(txtPrice1.Text) < DataConvert.ToDecimal(txtPrice3.Text))
				{
					result = false;
				}
			}
			else if (!string.IsNullOrEmpty(txtPrice1.Text) && !string.IsNullOrEmpty(txtPrice2.Text) && string.IsNullOrEmpty(txtPrice3.Text) && DataConvert.ToDecimal(txtPrice1.Text) < DataConvert.ToDecimal(txtPrice2.Text))
			{
				result = false;
			}
			if (!result)
			{
				XtraMessageBox.Show("价格区间的单价必须下面的价格小于上面的价格", "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			return result;
		}

		/// <summary>
		/// Counts must not fall from tier to tier, and equal counts are allowed; e.g. 10, 20, 50
		/// passes and 20, 10 fails. Unlike CheckPrice, it shows no message.
		/// </summary>
		public bool CheckCount()
		{
			bool result = true;
			if (!string.IsNullOrEmpty(txtBuyCount1.Text) && !string.IsNullOrEmpty(txtBuyCount2.Text) && !string.IsNullOrEmpty(txtBuyCount3.Text))
			{
				if (DataConvert.ToDecimal(txtBuyCount1.Text) > DataConvert.ToDecimal(txtBuyCount2.Text) || DataConvert.ToDecimal(txtBuyCount2.Text) > DataConvert.ToDecimal(txtBuyCount3.Text) || DataConvert.ToDecimal(txtBuyCount1.Text) > DataConvert.ToDecimal(txtBuyCount3.Text))
				{
					result = false;
				}
			}
			else if (string.IsNullOrEmpty(txtBuyCount1.Text) && !string.IsNullOrEmpty(txtBuyCount2.Text) && !string.IsNullOrEmpty(txtBuyCount3.Text))
			{
				if (DataConvert.ToDecimal(txtBuyCount2.Text) > DataConvert.ToDecimal(txtBuyCount3.Text))
				{
					result = false;
				}
			}
			else if (!string.IsNullOrEmpty(txtBuyCount1.Text) && string.IsNullOrEmpty(txtBuyCount2.Text) && !string.IsNullOrEmpty(txtBuyCount3.Text))
			{
				if (DataConvert.ToDecimal(txtBuyCount1.Text) > DataConvert.ToDecimal(txtBuyCount3.Text))
				{
					result = false;
				}
			}
			else if (!string.IsNullOrEmpty(txtBuyCount1.Text) && !string.IsNullOrEmpty(txtBuyCount2.Text) && string.IsNullOrEmpty(txtBuyCount3.Text) && DataConvert.ToDecimal(txtBuyCount1.Text) > DataConvert.ToDecimal(txtBuyCount2.Text))
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Wired to the Leave event of the three count boxes.
		/// </summary>
		private void txtBuyCount_Layout(object sender, EventArgs e)
		{
			if (!CheckCount())
			{
				XtraMessageBox.Show("价格区间的数量必须下面的数量大于上面的数量", "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void dgvspecificPro_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			CellEdit = (DataGridViewTextBoxEditingControl)e.Control;
			CellEdit.SelectAll();
			CellEdit.KeyPress += Cells_KeyPress;
		}

		/// <summary>
		/// In the stock column only digits, backspace and Enter get through; the second test also
		/// blocks '.', so stock stays a whole number. Keys in other columns are not filtered.
		/// </summary>
		private void Cells_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (dgvspecificPro.CurrentCellAddress.X == 2 && (Convert.ToInt32(e.KeyChar) < 48 || Convert.ToInt32(e.KeyChar) > 57) && Convert.ToInt32(e.KeyChar) != 46 && Convert.ToInt32(e.KeyChar) != 8 && Convert.ToInt32(e.KeyChar) != 13)
			{
				e.Handled = true;
			}
			if (dgvspecificPro.CurrentCellAddress.X == 2 && Convert.ToInt32(e.KeyChar) == 46)
			{
				e.Handled = true;
			}
		}

		private void gdvspecificPrice_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			gdvspecificPriceCellEdit = (DataGridViewTextBoxEditingControl)e.Control;
			gdvspecificPriceCellEdit.SelectAll();
			gdvspecificPriceCellEdit.KeyPress += gdvspecificPriceCells_KeyPress;
		}

		/// <summary>
		/// Filters keys by column. Unit price (2) and retail price (5) take digits, backspace,
		/// Enter and one decimal point, while stock (3) takes no point at all. Keys in other
		/// columns all pass.
		/// </summary>
		private void gdvspecificPriceCells_KeyPress(object sender, KeyPressEventArgs e)
		{
			TextBox textBox = sender as TextBox;
			Point currentCellAddress = gdvspecificPrice.CurrentCellAddress;
			if (currentCellAddress.X == 2)
			{
				if (Convert.ToInt32(e.KeyChar) < 48 || Convert.ToInt32(e.KeyChar) > 57)
				{
					if (Convert.ToInt32(e.KeyChar) != 46 && Convert.ToInt32(e.KeyChar) != 8 && Convert.ToInt32(e.KeyChar) != 13)
					{
						e.Handled = true;
						return;
					}
				}
				// A second '.' is refused once the text already holds one.
				if (Convert.ToInt32(e.KeyChar) == 46 && textBox.Text.IndexOf(".") != -1)
				{
					e.Handled = true;
				}
				return;
			}
			Point currentCellAddress2 = gdvspecificPrice.CurrentCellAddress;
			if (currentCellAddress2.X == 3)
			{
				if (Convert.ToInt32(e.KeyChar) < 48 || Convert.ToInt32(e.KeyChar) > 57)
				{
					if (Convert.ToInt32(e.KeyChar) != 46 && Convert.ToInt32(e.KeyChar) != 8 && Convert.ToInt32(e.KeyChar) != 13)
					{
						e.Handled = true;
						return;
					}
				}
				if (Convert.ToInt32(e.KeyChar) == 46)
				{
					e.Handled = true;
				}
			}
			else
			{
				if (gdvspecificPrice.CurrentCellAddress.X != 5)
				{
					return;
				}
				if (Convert.ToInt32(e.KeyChar) < 48 || Convert.ToInt32(e.KeyChar) > 57)
				{
					if (Convert.ToInt32(e.KeyChar) != 46 && Convert.ToInt32(e.KeyChar) != 8 && Convert.ToInt32(e.KeyChar) != 13)
					{
						e.Handled = true;
						return;
					}
				}
				if (Convert.ToInt32(e.KeyChar) == 46 && textBox.Text.IndexOf(".") != -1)
				{
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Opens a fixed sign-in page in the default browser.
		/// </summary>
		private void btnMixSet_Click(object sender, EventArgs e)
		{
			string url = "https://login.1688.com/member/signin.htm";
			if (!string.IsNullOrEmpty(url))
			{
				UrlUtil.OpenUrlUseDefaultBrowser(url);
			}
		}

		/// <summary>
		/// Runs both tier checks and the unit check, shows one box listing every failure, and
		/// returns true only if all three pass. CheckPrice also shows its own box when the prices
		/// fail.
		/// </summary>
		public bool Check()
		{
			string message = string.Empty;
			List<string> errors = new List<string>();
			bool priceValid = CheckPrice();
			if (!priceValid)
			{
				errors.Add("价格区间的单价必须下面的价格小于上面的价格");
			}
			bool countValid = CheckCount();
			if (!countValid)
			{
				errors.Add("价格区间的数量必须下面的数量大于上面的数量");
			}
			bool unitValid = true;
			// Only the free text unit is checked for being empty; a visible combo is not checked
			// here.
			if (txtCountUnit.Visible && string.IsNullOrEmpty(txtCountUnit.Text))
			{
				unitValid = false;
				errors.Add("计量单位不能为空!");
			}
			foreach (string error in errors)
			{
				message = message + error + "\n";
			}
			if (!string.IsNullOrEmpty(message))
			{
				XtraMessageBox.Show("保存不成功，请检查以下必填属性是否填写\n" + message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			if (priceValid && countValid)
			{
				return unitValid;
			}
			return false;
		}

		/// <summary>
		/// Typed units reach the presenter and the mix label just as a chosen combo unit does;
		/// clearing the box leaves both as they were.
		/// </summary>
		private void txtCountUnit_TextChanged(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(txtCountUnit.Text))
			{
				SellInfoAlibabaPresenter.ChangeLabelText(txtCountUnit.Text.Trim());
				lblMixStartCountUnit.Text = txtCountUnit.Text.Trim();
			}
		}

		/// <summary>
		/// Builds one Sp_sellProperty per row of the grid on the selected tab. Sellproinfos joins
		/// the spec cells as tag_value:tag:value, with '|' before the second spec, e.g.
		/// 3216_X:3216:X|450_L:450:L, which is the form InitAlibabaInfo parses back. The price tab
		/// also sets Price, Nums and Saleprice from cells 2, 3 and 5; the count tab sets only Nums
		/// from cell 2.
		/// </summary>
		public IList<Sp_sellProperty> GetSellPropertyList()
		{
			IList<Sp_sellProperty> list = new List<Sp_sellProperty>();
			if (tbPriceReglure.SelectedTabPage.Name == "tpSpecificPrice")
			{
				foreach (DataGridViewRow row in gdvspecificPrice.Rows)
				{
					Sp_sellProperty sp_sellProperty = new Sp_sellProperty();
					sp_sellProperty.Itemid = _itemId;
					sp_sellProperty.Sysid = 7;
					string sellProInfos = string.Empty;
					foreach (DataGridViewCell cell in row.Cells)
					{
						if (cell.Visible && row.Cells.IndexOf(cell) == 0 && cell.Value != null && !string.IsNullOrEmpty(cell.Value.ToString()))
						{
							sellProInfos = sellProInfos + cell.Tag.ToString() + "_" + cell.Value.ToString() + ":" + cell.Tag.ToString() + ":" + cell.Value.ToString();
						}
						else if (cell.Visible && row.Cells.IndexOf(cell) == 1 && cell.Value != null && !string.IsNullOrEmpty(cell.Value.ToString()))
						{
							sellProInfos = sellProInfos + "|" + cell.Tag.ToString() + "_" + cell.Value.ToString() + ":" + cell.Tag.ToString() + ":" + cell.Value.ToString();
						}
						else if (cell.Visible && row.Cells.IndexOf(cell) == 2 && cell.Value != null && !string.IsNullOrEmpty(cell.Value.ToString()))
						{
							sp_sellProperty.Price += DataConvert.ToDecimal(cell.Value);
						}
						else if (cell.Visible && row.Cells.IndexOf(cell) == 3 && cell.Value != null && !string.IsNullOrEmpty(cell.Value.ToString()))
						{
							sp_sellProperty.Nums = DataConvert.ToInt(cell.Value);
						}
						else if (cell.Visible && row.Cells.IndexOf(cell) == 5 && cell.Value != null && !string.IsNullOrEmpty(cell.Value.ToString()))
						{
							sp_sellProperty.Saleprice = DataConvert.ToDecimal(cell.Value);
						}
					}
					sp_sellProperty.Sellproinfos = sellProInfos;
					sp_sellProperty.Modifytime = DateTime.Now;
					sp_sellProperty.State = 0;
					list.Add(sp_sellProperty);
				}
			}
			else
			{
				foreach (DataGridViewRow row in dgvspecificPro.Rows)
				{
					Sp_sellProperty sp_sellProperty = new Sp_sellProperty();
					sp_sellProperty.Itemid = _itemId;
					sp_sellProperty.Sysid = 7;
					string sellProInfos = string.Empty;
					foreach (DataGridViewCell cell in row.Cells)
					{
						if (cell.Visible && row.Cells.IndexOf(cell) == 0 && cell.Value != null && !string.IsNullOrEmpty(cell.Value.ToString()))
						{
							sellProInfos = sellProInfos + cell.Tag.ToString() + "_" + cell.Value.ToString() + ":" + cell.Tag.ToString() + ":" + cell.Value.ToString();
						}
						else if (cell.Visible && row.Cells.IndexOf(cell) == 1 && cell.Value != null && !string.IsNullOrEmpty(cell.Value.ToString()))
						{
							sellProInfos = sellProInfos + "|" + cell.Tag.ToString() + "_" + cell.Value.ToString() + ":" + cell.Tag.ToString() + ":" + cell.Value.ToString();
						}
						else if (cell.Visible && row.Cells.IndexOf(cell) == 2 && cell.Value != null && !string.IsNullOrEmpty(cell.Value.ToString()))
						{
							sp_sellProperty.Nums = DataConvert.ToInt(cell.Value);
						}
					}
					sp_sellProperty.Sellproinfos = sellProInfos;
					sp_sellProperty.Modifytime = DateTime.Now;
					sp_sellProperty.State = 0;
					list.Add(sp_sellProperty);
				}
			}
			return list;
		}

		/// <summary>
		/// Disposes the designer container along with the control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-built layout of the two tab pages, the three tier rows and the two grids, with
		/// each event handler of this class wired here. The grids' column order fixes the cell
		/// indexes used elsewhere: 0 to 3 in the count grid and 0 to 5 in the price grid.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			this.sellInfoExtPanel = new System.Windows.Forms.Panel();
			this.lblMixStartCountUnit = new Renrafen.ToolBox.Controls.RenrafenLabel();
			this.txtStartMixCount = new DevExpress.XtraEditors.TextEdit();
			this.lblMixStartCount = new Renrafen.ToolBox.Controls.RenrafenLabel();
			this.btnMixSet = new DevExpress.XtraEditors.SimpleButton();
			this.chkSuportMix = new System.Windows.Forms.CheckBox();
			this.chkPriceToVipVisiable = new System.Windows.Forms.CheckBox();
			this.SellInfoPanel = new System.Windows.Forms.Panel();
			this.cmbCountUnit = new System.Windows.Forms.ComboBox();
			this.lblStartTradeCountUnit = new Renrafen.ToolBox.Controls.RenrafenLabel();
			this.txtCountUnit = new System.Windows.Forms.TextBox();
			this.txtStartTradeCount = new DevExpress.XtraEditors.TextEdit();
			this.lblStartTradeCount = new Renrafen.ToolBox.Controls.RenrafenLabel();
			this.label1 = new Renrafen.ToolBox.Controls.RenrafenLabel();
			this.txtCanSellCount = new DevExpress.XtraEditors.TextEdit();
			this.lblCanSellCount = new Renrafen.ToolBox.Controls.RenrafenLabel();
			this.lblCountUnit = new Renrafen.ToolBox.Controls.RenrafenLabel();
			this.tbPriceReglure = new DevExpress.XtraTab.XtraTabControl();
			this.tpCountPrice = new DevExpress.XtraTab.XtraTabPage();
			this.gbSpecificCount = new System.Windows.Forms.GroupBox();
			this.specificCountPanel = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.dgvspecificPro = new System.Windows.Forms.DataGridView();
			this.colFirstProPerty = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colSecondProperty = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colCanSellCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colAllOrderCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.chkSetAllCanSellNumSame = new System.Windows.Forms.CheckBox();
			this.gbPriceArea = new System.Windows.Forms.GroupBox();
			this.lblRecommenPriceUnit = new Renrafen.ToolBox.Controls.RenrafenLabel();
			this.txtRecommenPrice = new DevExpress.XtraEditors.TextEdit();
			this.lblRecommenPrice = new Renrafen.ToolBox.Controls.RenrafenLabel();
			this.tabPriceRange = new System.Windows.Forms.TableLayoutPanel();
			this.CountPrice3 = new System.Windows.Forms.Panel();
			this.txtPrice3 = new DevExpress.XtraEditors.TextEdit();
			this.lblPriceUnit3 = new Renrafen.ToolBox.Controls.RenrafenLabel();
			this.CountPanel3 = new System.Windows.Forms.Panel();
			this.txtBuyCount3 = new DevExpress.XtraEditors.TextEdit();
			this.lblLarge3 = new Renrafen.ToolBox.Controls.RenrafenLabel();
			this.CountPrice2 = new System.Windows.Forms.Panel();
			this.txtPrice2 = new DevExpress.XtraEditors.TextEdit();
			this.lblPriceUnit2 = new Renrafen.ToolBox.Controls.RenrafenLabel();
			this.CountPanel2 = new System.Windows.Forms.Panel();
			this.txtBuyCount2 = new DevExpress.XtraEditors.TextEdit();
			this.lblLarge2 = new Renrafen.ToolBox.Controls.RenrafenLabel();
			this.CountPrice1 = new System.Windows.Forms.Panel();
			this.txtPrice1 = new DevExpress.XtraEditors.TextEdit();
			this.lblPriceUnit1 = new Renrafen.ToolBox.Controls.RenrafenLabel();
			this.CountPanel1 = new System.Windows.Forms.Panel();
			this.txtBuyCount1 = new DevExpress.XtraEditors.TextEdit();
			this.lblLarge1 = new Renrafen.ToolBox.Controls.RenrafenLabel();
			this.ByCountPricePanel = new System.Windows.Forms.Panel();
			this.lblBuyPrice = new Renrafen.ToolBox.Controls.RenrafenLabel();
			this.ByCountTitlePanel = new System.Windows.Forms.Panel();
			this.lblbuyCount = new Renrafen.ToolBox.Controls.RenrafenLabel();
			this.tpSpecificPrice = new DevExpress.XtraTab.XtraTabPage();
			this.specifiPanel = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.gdvspecificPrice = new System.Windows.Forms.DataGridView();
			this.colFirstPro = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colSencondPro = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colCanSellCountForSpec = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colAllOrderCountForSpec = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colRecomSellPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.chkSameRecomPrice = new System.Windows.Forms.CheckBox();
			this.chkSameCanSellCount = new System.Windows.Forms.CheckBox();
			this.chkSamePrice = new System.Windows.Forms.CheckBox();
			this.lblSpecificPrice = new System.Windows.Forms.Label();
			this.rdbNotSuport = new System.Windows.Forms.RadioButton();
			this.rdbSuport = new System.Windows.Forms.RadioButton();
			this.lblIsSuportOnlineTrade = new Renrafen.ToolBox.Controls.RenrafenLabel();
			this.sellInfoExtPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtStartMixCount.Properties)).BeginInit();
			this.SellInfoPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtStartTradeCount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtCanSellCount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbPriceReglure)).BeginInit();
			this.tbPriceReglure.SuspendLayout();
			this.tpCountPrice.SuspendLayout();
			this.gbSpecificCount.SuspendLayout();
			this.specificCountPanel.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvspecificPro)).BeginInit();
			this.gbPriceArea.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtRecommenPrice.Properties)).BeginInit();
			this.tabPriceRange.SuspendLayout();
			this.CountPrice3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtPrice3.Properties)).BeginInit();
			this.CountPanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtBuyCount3.Properties)).BeginInit();
			this.CountPrice2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtPrice2.Properties)).BeginInit();
			this.CountPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtBuyCount2.Properties)).BeginInit();
			this.CountPrice1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtPrice1.Properties)).BeginInit();
			this.CountPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtBuyCount1.Properties)).BeginInit();
			this.ByCountPricePanel.SuspendLayout();
			this.ByCountTitlePanel.SuspendLayout();
			this.tpSpecificPrice.SuspendLayout();
			this.specifiPanel.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gdvspecificPrice)).BeginInit();
			base.SuspendLayout();
			this.sellInfoExtPanel.Controls.Add(this.lblMixStartCountUnit);
			this.sellInfoExtPanel.Controls.Add(this.txtStartMixCount);
			this.sellInfoExtPanel.Controls.Add(this.lblMixStartCount);
			this.sellInfoExtPanel.Controls.Add(this.btnMixSet);
			this.sellInfoExtPanel.Controls.Add(this.chkSuportMix);
			this.sellInfoExtPanel.Controls.Add(this.chkPriceToVipVisiable);
			this.sellInfoExtPanel.Location = new System.Drawing.Point(638, 4);
			this.sellInfoExtPanel.Name = "sellInfoExtPanel";
			this.sellInfoExtPanel.Size = new System.Drawing.Size(218, 446);
			this.sellInfoExtPanel.TabIndex = 3;
			this.lblMixStartCountUnit.AutoSize = true;
			this.lblMixStartCountUnit.Location = new System.Drawing.Point(191, 76);
			this.lblMixStartCountUnit.Name = "lblMixStartCountUnit";
			this.lblMixStartCountUnit.ShowSuffix = false;
			this.lblMixStartCountUnit.Size = new System.Drawing.Size(19, 14);
			this.lblMixStartCountUnit.SuffixColor = System.Drawing.Color.Red;
			this.lblMixStartCountUnit.SuffixText = "";
			this.lblMixStartCountUnit.TabIndex = 5;
			this.lblMixStartCountUnit.Text = "件";
			this.txtStartMixCount.Enabled = false;
			this.txtStartMixCount.Location = new System.Drawing.Point(84, 72);
			this.txtStartMixCount.Name = "txtStartMixCount";
			this.txtStartMixCount.Properties.Mask.EditMask = "##########";
			this.txtStartMixCount.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.txtStartMixCount.Properties.MaxLength = 10;
			this.txtStartMixCount.Size = new System.Drawing.Size(100, 21);
			this.txtStartMixCount.TabIndex = 4;
			this.lblMixStartCount.AutoSize = true;
			this.lblMixStartCount.Location = new System.Drawing.Point(15, 76);
			this.lblMixStartCount.Name = "lblMixStartCount";
			this.lblMixStartCount.ShowSuffix = false;
			this.lblMixStartCount.Size = new System.Drawing.Size(67, 14);
			this.lblMixStartCount.SuffixColor = System.Drawing.Color.Red;
			this.lblMixStartCount.SuffixText = "";
			this.lblMixStartCount.TabIndex = 3;
			this.lblMixStartCount.Text = "混批起批量";
			this.btnMixSet.Appearance.Font = new System.Drawing.Font("Tahoma", 8f);
			this.btnMixSet.Appearance.Options.UseFont = true;
			this.btnMixSet.Location = new System.Drawing.Point(89, 42);
			this.btnMixSet.Name = "btnMixSet";
			this.btnMixSet.Size = new System.Drawing.Size(75, 21);
			this.btnMixSet.TabIndex = 2;
			this.btnMixSet.Text = "混批设置";
			this.btnMixSet.Click += new System.EventHandler(btnMixSet_Click);
			this.chkSuportMix.AutoSize = true;
			this.chkSuportMix.Location = new System.Drawing.Point(11, 42);
			this.chkSuportMix.Name = "chkSuportMix";
			this.chkSuportMix.Size = new System.Drawing.Size(74, 18);
			this.chkSuportMix.TabIndex = 1;
			this.chkSuportMix.Text = "支持混批";
			this.chkSuportMix.UseVisualStyleBackColor = true;
			this.chkSuportMix.CheckedChanged += new System.EventHandler(chkSuportMix_CheckedChanged);
			this.chkPriceToVipVisiable.AutoSize = true;
			this.chkPriceToVipVisiable.Location = new System.Drawing.Point(11, 19);
			this.chkPriceToVipVisiable.Name = "chkPriceToVipVisiable";
			this.chkPriceToVipVisiable.Size = new System.Drawing.Size(122, 18);
			this.chkPriceToVipVisiable.TabIndex = 0;
			this.chkPriceToVipVisiable.Text = "价格只对会员可见";
			this.chkPriceToVipVisiable.UseVisualStyleBackColor = true;
			this.SellInfoPanel.Controls.Add(this.cmbCountUnit);
			this.SellInfoPanel.Controls.Add(this.lblStartTradeCountUnit);
			this.SellInfoPanel.Controls.Add(this.txtCountUnit);
			this.SellInfoPanel.Controls.Add(this.txtStartTradeCount);
			this.SellInfoPanel.Controls.Add(this.lblStartTradeCount);
			this.SellInfoPanel.Controls.Add(this.label1);
			this.SellInfoPanel.Controls.Add(this.txtCanSellCount);
			this.SellInfoPanel.Controls.Add(this.lblCanSellCount);
			this.SellInfoPanel.Controls.Add(this.lblCountUnit);
			this.SellInfoPanel.Controls.Add(this.rdbNotSuport);
			this.SellInfoPanel.Controls.Add(this.rdbSuport);
			this.SellInfoPanel.Controls.Add(this.lblIsSuportOnlineTrade);
			this.SellInfoPanel.Controls.Add(this.tbPriceReglure);
			this.SellInfoPanel.Location = new System.Drawing.Point(8, 4);
			this.SellInfoPanel.Name = "SellInfoPanel";
			this.SellInfoPanel.Size = new System.Drawing.Size(624, 446);
			this.SellInfoPanel.TabIndex = 2;
			this.cmbCountUnit.FormattingEnabled = true;
			this.cmbCountUnit.Location = new System.Drawing.Point(71, 417);
			this.cmbCountUnit.Name = "cmbCountUnit";
			this.cmbCountUnit.Size = new System.Drawing.Size(100, 20);
			this.cmbCountUnit.TabIndex = 15;
			this.cmbCountUnit.SelectedIndexChanged += new System.EventHandler(cmbCountUnit_SelectedIndexChanged);
			this.lblStartTradeCountUnit.AutoSize = true;
			this.lblStartTradeCountUnit.Location = new System.Drawing.Point(507, 421);
			this.lblStartTradeCountUnit.Name = "lblStartTradeCountUnit";
			this.lblStartTradeCountUnit.ShowSuffix = false;
			this.lblStartTradeCountUnit.Size = new System.Drawing.Size(19, 14);
			this.lblStartTradeCountUnit.SuffixColor = System.Drawing.Color.Red;
			this.lblStartTradeCountUnit.SuffixText = "";
			this.lblStartTradeCountUnit.TabIndex = 14;
			this.lblStartTradeCountUnit.Text = "件";
			this.lblStartTradeCountUnit.Visible = false;
			this.txtCountUnit.Location = new System.Drawing.Point(71, 417);
			this.txtCountUnit.Name = "txtCountUnit";
			this.txtCountUnit.Size = new System.Drawing.Size(100, 21);
			this.txtCountUnit.TabIndex = 16;
			this.txtCountUnit.Visible = false;
			this.txtCountUnit.TextChanged += new System.EventHandler(txtCountUnit_TextChanged);
			this.txtStartTradeCount.Location = new System.Drawing.Point(402, 418);
			this.txtStartTradeCount.Name = "txtStartTradeCount";
			this.txtStartTradeCount.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.txtStartTradeCount.Properties.MaxLength = 10;
			this.txtStartTradeCount.Size = new System.Drawing.Size(100, 21);
			this.txtStartTradeCount.TabIndex = 13;
			this.txtStartTradeCount.Visible = false;
			this.lblStartTradeCount.AutoSize = true;
			this.lblStartTradeCount.Location = new System.Drawing.Point(346, 421);
			this.lblStartTradeCount.Name = "lblStartTradeCount";
			this.lblStartTradeCount.ShowSuffix = false;
			this.lblStartTradeCount.Size = new System.Drawing.Size(55, 14);
			this.lblStartTradeCount.SuffixColor = System.Drawing.Color.Red;
			this.lblStartTradeCount.SuffixText = "";
			this.lblStartTradeCount.TabIndex = 12;
			this.lblStartTradeCount.Text = "最小起订";
			this.lblStartTradeCount.Visible = false;
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(326, 421);
			this.label1.Name = "label1";
			this.label1.ShowSuffix = false;
			this.label1.Size = new System.Drawing.Size(19, 14);
			this.label1.SuffixColor = System.Drawing.Color.Red;
			this.label1.SuffixText = "";
			this.label1.TabIndex = 11;
			this.label1.Text = "件";
			this.txtCanSellCount.Enabled = false;
			this.txtCanSellCount.Location = new System.Drawing.Point(223, 417);
			this.txtCanSellCount.Name = "txtCanSellCount";
			this.txtCanSellCount.Properties.Mask.EditMask = "##########";
			this.txtCanSellCount.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.txtCanSellCount.Properties.MaxLength = 10;
			this.txtCanSellCount.Size = new System.Drawing.Size(100, 21);
			this.txtCanSellCount.TabIndex = 10;
			this.lblCanSellCount.AutoSize = true;
			this.lblCanSellCount.Location = new System.Drawing.Point(170, 421);
			this.lblCanSellCount.Name = "lblCanSellCount";
			this.lblCanSellCount.ShowSuffix = false;
			this.lblCanSellCount.Size = new System.Drawing.Size(55, 14);
			this.lblCanSellCount.SuffixColor = System.Drawing.Color.Red;
			this.lblCanSellCount.SuffixText = "";
			this.lblCanSellCount.TabIndex = 9;
			this.lblCanSellCount.Text = "可售数量";
			this.lblCountUnit.AutoSize = true;
			this.lblCountUnit.Location = new System.Drawing.Point(5, 421);
			this.lblCountUnit.Name = "lblCountUnit";
			this.lblCountUnit.ShowSuffix = true;
			this.lblCountUnit.Size = new System.Drawing.Size(62, 14);
			this.lblCountUnit.SuffixColor = System.Drawing.Color.Red;
			this.lblCountUnit.SuffixText = "*";
			this.lblCountUnit.TabIndex = 7;
			this.lblCountUnit.Text = "计量单位*";
			this.tbPriceReglure.Location = new System.Drawing.Point(3, 42);
			this.tbPriceReglure.Name = "tbPriceReglure";
			this.tbPriceReglure.SelectedTabPage = this.tpCountPrice;
			this.tbPriceReglure.Size = new System.Drawing.Size(619, 370);
			this.tbPriceReglure.TabIndex = 3;
			this.tbPriceReglure.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[2]
			{
				this.tpCountPrice,
				this.tpSpecificPrice
			});
			this.tbPriceReglure.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(tbPriceReglure_SelectedPageChanged);
			this.tpCountPrice.Controls.Add(this.gbSpecificCount);
			this.tpCountPrice.Controls.Add(this.gbPriceArea);
			this.tpCountPrice.Name = "tpCountPrice";
			this.tpCountPrice.Padding = new System.Windows.Forms.Padding(3);
			this.tpCountPrice.Size = new System.Drawing.Size(610, 338);
			this.tpCountPrice.Text = "按产品数量报价";
			this.gbSpecificCount.Controls.Add(this.specificCountPanel);
			this.gbSpecificCount.Location = new System.Drawing.Point(323, 3);
			this.gbSpecificCount.Name = "gbSpecificCount";
			this.gbSpecificCount.Size = new System.Drawing.Size(287, 335);
			this.gbSpecificCount.TabIndex = 1;
			this.gbSpecificCount.TabStop = false;
			this.gbSpecificCount.Text = "规格数量";
			this.specificCountPanel.Controls.Add(this.panel1);
			this.specificCountPanel.Controls.Add(this.chkSetAllCanSellNumSame);
			this.specificCountPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.specificCountPanel.Location = new System.Drawing.Point(3, 18);
			this.specificCountPanel.Name = "specificCountPanel";
			this.specificCountPanel.Size = new System.Drawing.Size(281, 314);
			this.specificCountPanel.TabIndex = 0;
			this.panel1.Controls.Add(this.dgvspecificPro);
			this.panel1.Location = new System.Drawing.Point(0, 30);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(281, 284);
			this.panel1.TabIndex = 4;
			this.dgvspecificPro.AllowUserToAddRows = false;
			this.dgvspecificPro.AllowUserToResizeColumns = false;
			this.dgvspecificPro.AllowUserToResizeRows = false;
			this.dgvspecificPro.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvspecificPro.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dgvspecificPro.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dgvspecificPro.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvspecificPro.Columns.AddRange(this.colFirstProPerty, this.colSecondProperty, this.colCanSellCount, this.colAllOrderCount);
			this.dgvspecificPro.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvspecificPro.Location = new System.Drawing.Point(0, 0);
			this.dgvspecificPro.Name = "dgvspecificPro";
			this.dgvspecificPro.RowHeadersVisible = false;
			this.dgvspecificPro.RowTemplate.Height = 23;
			this.dgvspecificPro.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dgvspecificPro.Size = new System.Drawing.Size(281, 284);
			this.dgvspecificPro.TabIndex = 0;
			this.dgvspecificPro.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(dgvspecificPro_CellEndEdit);
			this.dgvspecificPro.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(dgvspecificPro_EditingControlShowing);
			this.colFirstProPerty.HeaderText = "颜色";
			this.colFirstProPerty.Name = "colFirstProPerty";
			this.colFirstProPerty.ReadOnly = true;
			this.colFirstProPerty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.colFirstProPerty.Visible = false;
			this.colSecondProperty.HeaderText = "尺寸";
			this.colSecondProperty.Name = "colSecondProperty";
			this.colSecondProperty.ReadOnly = true;
			this.colSecondProperty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.colSecondProperty.Visible = false;
			dataGridViewCellStyle.Format = "N0";
			dataGridViewCellStyle.NullValue = null;
			this.colCanSellCount.DefaultCellStyle = dataGridViewCellStyle;
			this.colCanSellCount.HeaderText = "可售数量";
			this.colCanSellCount.Name = "colCanSellCount";
			this.colCanSellCount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.colAllOrderCount.HeaderText = "累计订购数量";
			this.colAllOrderCount.Name = "colAllOrderCount";
			this.colAllOrderCount.ReadOnly = true;
			this.colAllOrderCount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.chkSetAllCanSellNumSame.AutoSize = true;
			this.chkSetAllCanSellNumSame.Location = new System.Drawing.Point(6, 8);
			this.chkSetAllCanSellNumSame.Name = "chkSetAllCanSellNumSame";
			this.chkSetAllCanSellNumSame.Size = new System.Drawing.Size(146, 18);
			this.chkSetAllCanSellNumSame.TabIndex = 1;
			this.chkSetAllCanSellNumSame.Text = "设置所有可售数量相同";
			this.chkSetAllCanSellNumSame.UseVisualStyleBackColor = true;
			this.chkSetAllCanSellNumSame.CheckedChanged += new System.EventHandler(chkSetAllCanSellNumSame_CheckedChanged);
			this.gbPriceArea.Controls.Add(this.lblRecommenPriceUnit);
			this.gbPriceArea.Controls.Add(this.txtRecommenPrice);
			this.gbPriceArea.Controls.Add(this.lblRecommenPrice);
			this.gbPriceArea.Controls.Add(this.tabPriceRange);
			this.gbPriceArea.Location = new System.Drawing.Point(0, 3);
			this.gbPriceArea.Name = "gbPriceArea";
			this.gbPriceArea.Size = new System.Drawing.Size(320, 335);
			this.gbPriceArea.TabIndex = 0;
			this.gbPriceArea.TabStop = false;
			this.gbPriceArea.Text = "价格区间";
			this.lblRecommenPriceUnit.AutoSize = true;
			this.lblRecommenPriceUnit.Location = new System.Drawing.Point(185, 149);
			this.lblRecommenPriceUnit.Name = "lblRecommenPriceUnit";
			this.lblRecommenPriceUnit.ShowSuffix = false;
			this.lblRecommenPriceUnit.Size = new System.Drawing.Size(19, 14);
			this.lblRecommenPriceUnit.SuffixColor = System.Drawing.Color.Red;
			this.lblRecommenPriceUnit.SuffixText = "";
			this.lblRecommenPriceUnit.TabIndex = 3;
			this.lblRecommenPriceUnit.Text = "元";
			this.lblRecommenPriceUnit.Visible = false;
			this.txtRecommenPrice.Location = new System.Drawing.Point(79, 146);
			this.txtRecommenPrice.Name = "txtRecommenPrice";
			this.txtRecommenPrice.Properties.Mask.EditMask = "########.##";
			this.txtRecommenPrice.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.txtRecommenPrice.Properties.MaxLength = 10;
			this.txtRecommenPrice.Size = new System.Drawing.Size(100, 21);
			this.txtRecommenPrice.TabIndex = 2;
			this.txtRecommenPrice.Visible = false;
			this.lblRecommenPrice.AutoSize = true;
			this.lblRecommenPrice.Location = new System.Drawing.Point(6, 149);
			this.lblRecommenPrice.Name = "lblRecommenPrice";
			this.lblRecommenPrice.ShowSuffix = false;
			this.lblRecommenPrice.Size = new System.Drawing.Size(71, 14);
			this.lblRecommenPrice.SuffixColor = System.Drawing.Color.Red;
			this.lblRecommenPrice.SuffixText = "";
			this.lblRecommenPrice.TabIndex = 1;
			this.lblRecommenPrice.Text = "建议零售价:";
			this.lblRecommenPrice.Visible = false;
			this.tabPriceRange.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
			this.tabPriceRange.ColumnCount = 2;
			this.tabPriceRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
			this.tabPriceRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
			this.tabPriceRange.Controls.Add(this.CountPrice3, 1, 3);
			this.tabPriceRange.Controls.Add(this.CountPanel3, 0, 3);
			this.tabPriceRange.Controls.Add(this.CountPrice2, 1, 2);
			this.tabPriceRange.Controls.Add(this.CountPanel2, 0, 2);
			this.tabPriceRange.Controls.Add(this.CountPrice1, 1, 1);
			this.tabPriceRange.Controls.Add(this.CountPanel1, 0, 1);
			this.tabPriceRange.Controls.Add(this.ByCountPricePanel, 1, 0);
			this.tabPriceRange.Controls.Add(this.ByCountTitlePanel, 0, 0);
			this.tabPriceRange.Dock = System.Windows.Forms.DockStyle.Top;
			this.tabPriceRange.Location = new System.Drawing.Point(3, 18);
			this.tabPriceRange.Name = "tabPriceRange";
			this.tabPriceRange.RowCount = 4;
			this.tabPriceRange.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
			this.tabPriceRange.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30f));
			this.tabPriceRange.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30f));
			this.tabPriceRange.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30f));
			this.tabPriceRange.Size = new System.Drawing.Size(314, 120);
			this.tabPriceRange.TabIndex = 0;
			this.CountPrice3.Controls.Add(this.txtPrice3);
			this.CountPrice3.Controls.Add(this.lblPriceUnit3);
			this.CountPrice3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CountPrice3.Location = new System.Drawing.Point(160, 92);
			this.CountPrice3.Name = "CountPrice3";
			this.CountPrice3.Size = new System.Drawing.Size(150, 24);
			this.CountPrice3.TabIndex = 7;
			this.txtPrice3.Location = new System.Drawing.Point(29, 1);
			this.txtPrice3.Name = "txtPrice3";
			this.txtPrice3.Properties.Mask.EditMask = "#######0.00";
			this.txtPrice3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.txtPrice3.Properties.MaxLength = 10;
			this.txtPrice3.Size = new System.Drawing.Size(75, 21);
			this.txtPrice3.TabIndex = 6;
			this.txtPrice3.Leave += new System.EventHandler(txtPrice_Leave);
			this.lblPriceUnit3.AutoSize = true;
			this.lblPriceUnit3.Location = new System.Drawing.Point(108, 6);
			this.lblPriceUnit3.Name = "lblPriceUnit3";
			this.lblPriceUnit3.ShowSuffix = false;
			this.lblPriceUnit3.Size = new System.Drawing.Size(19, 14);
			this.lblPriceUnit3.SuffixColor = System.Drawing.Color.Red;
			this.lblPriceUnit3.SuffixText = "";
			this.lblPriceUnit3.TabIndex = 1;
			this.lblPriceUnit3.Text = "元";
			this.CountPanel3.Controls.Add(this.txtBuyCount3);
			this.CountPanel3.Controls.Add(this.lblLarge3);
			this.CountPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CountPanel3.Location = new System.Drawing.Point(4, 92);
			this.CountPanel3.Name = "CountPanel3";
			this.CountPanel3.Size = new System.Drawing.Size(149, 24);
			this.CountPanel3.TabIndex = 6;
			this.txtBuyCount3.Location = new System.Drawing.Point(42, 1);
			this.txtBuyCount3.Name = "txtBuyCount3";
			this.txtBuyCount3.Properties.Mask.EditMask = "##########";
			this.txtBuyCount3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.txtBuyCount3.Properties.MaxLength = 10;
			this.txtBuyCount3.Size = new System.Drawing.Size(75, 21);
			this.txtBuyCount3.TabIndex = 5;
			this.txtBuyCount3.Leave += new System.EventHandler(txtBuyCount_Layout);
			this.lblLarge3.AutoSize = true;
			this.lblLarge3.Location = new System.Drawing.Point(22, 6);
			this.lblLarge3.Name = "lblLarge3";
			this.lblLarge3.ShowSuffix = false;
			this.lblLarge3.Size = new System.Drawing.Size(16, 14);
			this.lblLarge3.SuffixColor = System.Drawing.Color.Red;
			this.lblLarge3.SuffixText = "";
			this.lblLarge3.TabIndex = 1;
			this.lblLarge3.Text = "≥";
			this.CountPrice2.Controls.Add(this.txtPrice2);
			this.CountPrice2.Controls.Add(this.lblPriceUnit2);
			this.CountPrice2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CountPrice2.Location = new System.Drawing.Point(160, 61);
			this.CountPrice2.Name = "CountPrice2";
			this.CountPrice2.Size = new System.Drawing.Size(150, 24);
			this.CountPrice2.TabIndex = 5;
			this.txtPrice2.Location = new System.Drawing.Point(29, 2);
			this.txtPrice2.Name = "txtPrice2";
			this.txtPrice2.Properties.Mask.EditMask = "#######0.00";
			this.txtPrice2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.txtPrice2.Properties.MaxLength = 10;
			this.txtPrice2.Size = new System.Drawing.Size(75, 21);
			this.txtPrice2.TabIndex = 4;
			this.txtPrice2.Leave += new System.EventHandler(txtPrice_Leave);
			this.lblPriceUnit2.AutoSize = true;
			this.lblPriceUnit2.Location = new System.Drawing.Point(108, 6);
			this.lblPriceUnit2.Name = "lblPriceUnit2";
			this.lblPriceUnit2.ShowSuffix = false;
			this.lblPriceUnit2.Size = new System.Drawing.Size(19, 14);
			this.lblPriceUnit2.SuffixColor = System.Drawing.Color.Red;
			this.lblPriceUnit2.SuffixText = "";
			this.lblPriceUnit2.TabIndex = 1;
			this.lblPriceUnit2.Text = "元";
			this.CountPanel2.Controls.Add(this.txtBuyCount2);
			this.CountPanel2.Controls.Add(this.lblLarge2);
			this.CountPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CountPanel2.Location = new System.Drawing.Point(4, 61);
			this.CountPanel2.Name = "CountPanel2";
			this.CountPanel2.Size = new System.Drawing.Size(149, 24);
			this.CountPanel2.TabIndex = 4;
			this.txtBuyCount2.Location = new System.Drawing.Point(42, 1);
			this.txtBuyCount2.Name = "txtBuyCount2";
			this.txtBuyCount2.Properties.Mask.EditMask = "##########";
			this.txtBuyCount2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.txtBuyCount2.Properties.MaxLength = 10;
			this.txtBuyCount2.Size = new System.Drawing.Size(75, 21);
			this.txtBuyCount2.TabIndex = 3;
			this.txtBuyCount2.Leave += new System.EventHandler(txtBuyCount_Layout);
			this.lblLarge2.AutoSize = true;
			this.lblLarge2.Location = new System.Drawing.Point(22, 6);
			this.lblLarge2.Name = "lblLarge2";
			this.lblLarge2.ShowSuffix = false;
			this.lblLarge2.Size = new System.Drawing.Size(16, 14);
			this.lblLarge2.SuffixColor = System.Drawing.Color.Red;
			this.lblLarge2.SuffixText = "";
			this.lblLarge2.TabIndex = 1;
			this.lblLarge2.Text = "≥";
			this.CountPrice1.Controls.Add(this.txtPrice1);
			this.CountPrice1.Controls.Add(this.lblPriceUnit1);
			this.CountPrice1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CountPrice1.Location = new System.Drawing.Point(160, 30);
			this.CountPrice1.Name = "CountPrice1";
			this.CountPrice1.Size = new System.Drawing.Size(150, 24);
			this.CountPrice1.TabIndex = 3;
			this.txtPrice1.Location = new System.Drawing.Point(29, 1);
			this.txtPrice1.Name = "txtPrice1";
			this.txtPrice1.Properties.Mask.EditMask = "#######0.00";
			this.txtPrice1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.txtPrice1.Properties.MaxLength = 10;
			this.txtPrice1.Size = new System.Drawing.Size(75, 21);
			this.txtPrice1.TabIndex = 2;
			this.txtPrice1.Leave += new System.EventHandler(txtPrice_Leave);
			this.lblPriceUnit1.AutoSize = true;
			this.lblPriceUnit1.Location = new System.Drawing.Point(108, 6);
			this.lblPriceUnit1.Name = "lblPriceUnit1";
			this.lblPriceUnit1.ShowSuffix = false;
			this.lblPriceUnit1.Size = new System.Drawing.Size(19, 14);
			this.lblPriceUnit1.SuffixColor = System.Drawing.Color.Red;
			this.lblPriceUnit1.SuffixText = "";
			this.lblPriceUnit1.TabIndex = 1;
			this.lblPriceUnit1.Text = "元";
			this.CountPanel1.Controls.Add(this.txtBuyCount1);
			this.CountPanel1.Controls.Add(this.lblLarge1);
			this.CountPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CountPanel1.Location = new System.Drawing.Point(4, 30);
			this.CountPanel1.Name = "CountPanel1";
			this.CountPanel1.Size = new System.Drawing.Size(149, 24);
			this.CountPanel1.TabIndex = 2;
			this.txtBuyCount1.Location = new System.Drawing.Point(42, 1);
			this.txtBuyCount1.Name = "txtBuyCount1";
			this.txtBuyCount1.Properties.Mask.EditMask = "##########";
			this.txtBuyCount1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.txtBuyCount1.Properties.MaxLength = 10;
			this.txtBuyCount1.Size = new System.Drawing.Size(75, 21);
			this.txtBuyCount1.TabIndex = 1;
			this.txtBuyCount1.Leave += new System.EventHandler(txtBuyCount_Layout);
			this.lblLarge1.AutoSize = true;
			this.lblLarge1.Location = new System.Drawing.Point(22, 6);
			this.lblLarge1.Name = "lblLarge1";
			this.lblLarge1.ShowSuffix = false;
			this.lblLarge1.Size = new System.Drawing.Size(16, 14);
			this.lblLarge1.SuffixColor = System.Drawing.Color.Red;
			this.lblLarge1.SuffixText = "";
			this.lblLarge1.TabIndex = 1;
			this.lblLarge1.Text = "≥";
			this.ByCountPricePanel.Controls.Add(this.lblBuyPrice);
			this.ByCountPricePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ByCountPricePanel.Location = new System.Drawing.Point(160, 4);
			this.ByCountPricePanel.Name = "ByCountPricePanel";
			this.ByCountPricePanel.Size = new System.Drawing.Size(150, 19);
			this.ByCountPricePanel.TabIndex = 1;
			this.lblBuyPrice.AutoSize = true;
			this.lblBuyPrice.Location = new System.Drawing.Point(54, 3);
			this.lblBuyPrice.Name = "lblBuyPrice";
			this.lblBuyPrice.ShowSuffix = false;
			this.lblBuyPrice.Size = new System.Drawing.Size(55, 14);
			this.lblBuyPrice.SuffixColor = System.Drawing.Color.Red;
			this.lblBuyPrice.SuffixText = "";
			this.lblBuyPrice.TabIndex = 1;
			this.lblBuyPrice.Text = "产品单价";
			this.ByCountTitlePanel.Controls.Add(this.lblbuyCount);
			this.ByCountTitlePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ByCountTitlePanel.Location = new System.Drawing.Point(4, 4);
			this.ByCountTitlePanel.Name = "ByCountTitlePanel";
			this.ByCountTitlePanel.Size = new System.Drawing.Size(149, 19);
			this.ByCountTitlePanel.TabIndex = 0;
			this.lblbuyCount.AutoSize = true;
			this.lblbuyCount.Location = new System.Drawing.Point(48, 3);
			this.lblbuyCount.Name = "lblbuyCount";
			this.lblbuyCount.ShowSuffix = false;
			this.lblbuyCount.Size = new System.Drawing.Size(55, 14);
			this.lblbuyCount.SuffixColor = System.Drawing.Color.Red;
			this.lblbuyCount.SuffixText = "";
			this.lblbuyCount.TabIndex = 1;
			this.lblbuyCount.Text = "购买数量";
			this.tpSpecificPrice.Controls.Add(this.specifiPanel);
			this.tpSpecificPrice.Name = "tpSpecificPrice";
			this.tpSpecificPrice.Padding = new System.Windows.Forms.Padding(3);
			this.tpSpecificPrice.Size = new System.Drawing.Size(610, 338);
			this.tpSpecificPrice.Text = "按产品规格报价";
			this.specifiPanel.Controls.Add(this.panel2);
			this.specifiPanel.Controls.Add(this.chkSameRecomPrice);
			this.specifiPanel.Controls.Add(this.chkSameCanSellCount);
			this.specifiPanel.Controls.Add(this.chkSamePrice);
			this.specifiPanel.Controls.Add(this.lblSpecificPrice);
			this.specifiPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.specifiPanel.Location = new System.Drawing.Point(3, 3);
			this.specifiPanel.Name = "specifiPanel";
			this.specifiPanel.Size = new System.Drawing.Size(604, 332);
			this.specifiPanel.TabIndex = 0;
			this.panel2.Controls.Add(this.gdvspecificPrice);
			this.panel2.Location = new System.Drawing.Point(1, 48);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(602, 282);
			this.panel2.TabIndex = 6;
			this.gdvspecificPrice.AllowUserToAddRows = false;
			this.gdvspecificPrice.AllowUserToResizeColumns = false;
			this.gdvspecificPrice.AllowUserToResizeRows = false;
			this.gdvspecificPrice.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.gdvspecificPrice.BackgroundColor = System.Drawing.SystemColors.Control;
			this.gdvspecificPrice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.gdvspecificPrice.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gdvspecificPrice.Columns.AddRange(this.colFirstPro, this.colSencondPro, this.colPrice, this.colCanSellCountForSpec, this.colAllOrderCountForSpec, this.colRecomSellPrice);
			this.gdvspecificPrice.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gdvspecificPrice.Location = new System.Drawing.Point(0, 0);
			this.gdvspecificPrice.Name = "gdvspecificPrice";
			this.gdvspecificPrice.RowHeadersVisible = false;
			this.gdvspecificPrice.RowTemplate.Height = 23;
			this.gdvspecificPrice.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.gdvspecificPrice.Size = new System.Drawing.Size(602, 282);
			this.gdvspecificPrice.TabIndex = 1;
			this.gdvspecificPrice.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(gdvspecificPrice_CellEndEdit);
			this.gdvspecificPrice.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(gdvspecificPrice_EditingControlShowing);
			this.colFirstPro.HeaderText = "颜色";
			this.colFirstPro.Name = "colFirstPro";
			this.colFirstPro.ReadOnly = true;
			this.colFirstPro.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.colFirstPro.Visible = false;
			this.colSencondPro.HeaderText = "尺码";
			this.colSencondPro.Name = "colSencondPro";
			this.colSencondPro.ReadOnly = true;
			this.colSencondPro.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.colSencondPro.Visible = false;
			dataGridViewCellStyle2.Format = "N2";
			dataGridViewCellStyle2.NullValue = null;
			this.colPrice.DefaultCellStyle = dataGridViewCellStyle2;
			this.colPrice.HeaderText = "单价";
			this.colPrice.Name = "colPrice";
			this.colPrice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			dataGridViewCellStyle3.Format = "N0";
			dataGridViewCellStyle3.NullValue = null;
			this.colCanSellCountForSpec.DefaultCellStyle = dataGridViewCellStyle3;
			this.colCanSellCountForSpec.HeaderText = "可售数量";
			this.colCanSellCountForSpec.Name = "colCanSellCountForSpec";
			this.colCanSellCountForSpec.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.colAllOrderCountForSpec.HeaderText = "累计订购数量";
			this.colAllOrderCountForSpec.Name = "colAllOrderCountForSpec";
			this.colAllOrderCountForSpec.ReadOnly = true;
			this.colAllOrderCountForSpec.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			dataGridViewCellStyle4.Format = "N2";
			dataGridViewCellStyle4.NullValue = null;
			this.colRecomSellPrice.DefaultCellStyle = dataGridViewCellStyle4;
			this.colRecomSellPrice.HeaderText = "建议零售价";
			this.colRecomSellPrice.Name = "colRecomSellPrice";
			this.colRecomSellPrice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.chkSameRecomPrice.AutoSize = true;
			this.chkSameRecomPrice.Location = new System.Drawing.Point(240, 24);
			this.chkSameRecomPrice.Name = "chkSameRecomPrice";
			this.chkSameRecomPrice.Size = new System.Drawing.Size(134, 18);
			this.chkSameRecomPrice.TabIndex = 5;
			this.chkSameRecomPrice.Text = "建议零售价全部相同";
			this.chkSameRecomPrice.UseVisualStyleBackColor = true;
			this.chkSameRecomPrice.CheckedChanged += new System.EventHandler(SpecificPrice_CheckBoxChanged);
			this.chkSameCanSellCount.AutoSize = true;
			this.chkSameCanSellCount.Location = new System.Drawing.Point(112, 24);
			this.chkSameCanSellCount.Name = "chkSameCanSellCount";
			this.chkSameCanSellCount.Size = new System.Drawing.Size(122, 18);
			this.chkSameCanSellCount.TabIndex = 4;
			this.chkSameCanSellCount.Text = "可售数量全部相同";
			this.chkSameCanSellCount.UseVisualStyleBackColor = true;
			this.chkSameCanSellCount.CheckedChanged += new System.EventHandler(SpecificPrice_CheckBoxChanged);
			this.chkSamePrice.AutoSize = true;
			this.chkSamePrice.Location = new System.Drawing.Point(7, 24);
			this.chkSamePrice.Name = "chkSamePrice";
			this.chkSamePrice.Size = new System.Drawing.Size(98, 18);
			this.chkSamePrice.TabIndex = 3;
			this.chkSamePrice.Text = "单价全部相同";
			this.chkSamePrice.UseVisualStyleBackColor = true;
			this.chkSamePrice.CheckedChanged += new System.EventHandler(SpecificPrice_CheckBoxChanged);
			this.lblSpecificPrice.AutoSize = true;
			this.lblSpecificPrice.Location = new System.Drawing.Point(4, 5);
			this.lblSpecificPrice.Name = "lblSpecificPrice";
			this.lblSpecificPrice.Size = new System.Drawing.Size(55, 14);
			this.lblSpecificPrice.TabIndex = 2;
			this.lblSpecificPrice.Text = "规格报价";
			this.rdbNotSuport.AutoSize = true;
			this.rdbNotSuport.Location = new System.Drawing.Point(191, 13);
			this.rdbNotSuport.Name = "rdbNotSuport";
			this.rdbNotSuport.Size = new System.Drawing.Size(61, 18);
			this.rdbNotSuport.TabIndex = 2;
			this.rdbNotSuport.Text = "不支持";
			this.rdbNotSuport.UseVisualStyleBackColor = true;
			this.rdbSuport.AutoSize = true;
			this.rdbSuport.Checked = true;
			this.rdbSuport.Location = new System.Drawing.Point(138, 13);
			this.rdbSuport.Name = "rdbSuport";
			this.rdbSuport.Size = new System.Drawing.Size(49, 18);
			this.rdbSuport.TabIndex = 1;
			this.rdbSuport.TabStop = true;
			this.rdbSuport.Text = "支持";
			this.rdbSuport.UseVisualStyleBackColor = true;
			this.lblIsSuportOnlineTrade.Location = new System.Drawing.Point(10, 15);
			this.lblIsSuportOnlineTrade.Name = "lblIsSuportOnlineTrade";
			this.lblIsSuportOnlineTrade.ShowSuffix = true;
			this.lblIsSuportOnlineTrade.Size = new System.Drawing.Size(112, 14);
			this.lblIsSuportOnlineTrade.SuffixColor = System.Drawing.Color.Red;
			this.lblIsSuportOnlineTrade.SuffixText = "*";
			this.lblIsSuportOnlineTrade.TabIndex = 0;
			this.lblIsSuportOnlineTrade.Text = "是否支持网上订购*";
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.sellInfoExtPanel);
			base.Controls.Add(this.SellInfoPanel);
			base.Name = "SellInfoAlibabaView";
			base.Size = new System.Drawing.Size(864, 454);
			this.sellInfoExtPanel.ResumeLayout(false);
			this.sellInfoExtPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtStartMixCount.Properties)).EndInit();
			this.SellInfoPanel.ResumeLayout(false);
			this.SellInfoPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtStartTradeCount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtCanSellCount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbPriceReglure)).EndInit();
			this.tbPriceReglure.ResumeLayout(false);
			this.tpCountPrice.ResumeLayout(false);
			this.gbSpecificCount.ResumeLayout(false);
			this.specificCountPanel.ResumeLayout(false);
			this.specificCountPanel.PerformLayout();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvspecificPro)).EndInit();
			this.gbPriceArea.ResumeLayout(false);
			this.gbPriceArea.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtRecommenPrice.Properties)).EndInit();
			this.tabPriceRange.ResumeLayout(false);
			this.CountPrice3.ResumeLayout(false);
			this.CountPrice3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtPrice3.Properties)).EndInit();
			this.CountPanel3.ResumeLayout(false);
			this.CountPanel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtBuyCount3.Properties)).EndInit();
			this.CountPrice2.ResumeLayout(false);
			this.CountPrice2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtPrice2.Properties)).EndInit();
			this.CountPanel2.ResumeLayout(false);
			this.CountPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtBuyCount2.Properties)).EndInit();
			this.CountPrice1.ResumeLayout(false);
			this.CountPrice1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtPrice1.Properties)).EndInit();
			this.CountPanel1.ResumeLayout(false);
			this.CountPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtBuyCount1.Properties)).EndInit();
			this.ByCountPricePanel.ResumeLayout(false);
			this.ByCountPricePanel.PerformLayout();
			this.ByCountTitlePanel.ResumeLayout(false);
			this.ByCountTitlePanel.PerformLayout();
			this.tpSpecificPrice.ResumeLayout(false);
			this.specifiPanel.ResumeLayout(false);
			this.specifiPanel.PerformLayout();
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gdvspecificPrice)).EndInit();
			base.ResumeLayout(false);
		}
	}
}
