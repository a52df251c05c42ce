/*
 * Lets the user pick one of five book-gathering sources with radio buttons and hosts the matching
 * sub-control in pnlMain, replacing whatever was there. ShowView restores the source saved under
 * the IsGather user setting, falling back to ISBN. Switching sources goes through ClickIsGather,
 * which asks before discarding already gathered data and otherwise re-checks the previous radio
 * button. On Next, btnNextStep_Click checks the chosen source's input, gathers through the
 * presenter, saves the choice and passes the result to OnNextStep. ChooseSourcesShopPresenter must
 * be set before ShowView or any radio click, because ShowPanelControl and ClickIsGather call it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.BookGather.Common;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.Tool.BookGather.IView;
using Renrafen.Tool.ComModule.CommOperate;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.Tool.BookGather.View
{
    /// <summary>
    /// 选择图书采集数据源服务
    /// </summary>
    public partial class ChooseSourcesShopView : XtraUserControl, IChooseSourcesShopView, IViewBase
    {
        /// <summary>
        /// Each sub-control field is assigned when ShowPanelControl shows that source and is not
        /// reset to null in this class, so FromInitialize resizes every one that has ever been
        /// created.
        /// </summary>
        private ISBNGatheUC _iSBNGathe;
        private ExcelGatheUC _excelGathe;
        private URLGatheUC _urlGathe;
        private ConditionGatheUC _conditionGathe;
        private DangDangActivityGatheUC _dangDangActivityGathe;
        /// <summary>
        /// These input fields come from the first element of the hosted sub-control's Tag array;
        /// each stays null until its source has been shown, and btnNextStep_Click reads them for
        /// the Excel, URL and DangDang sources.
        /// </summary>
        private CheckEdit chkIgnoreCase_CHF;
        private TextEdit rtxtBUrls_CHF;
        private TextEdit rtxtDDActiBUrls_CHF;

        public IChooseSourcesShopPresenter ChooseSourcesShopPresenter { get; set; }
        public  ChooseSourcesShopView ()
        {
           
            InitializeComponent();
            // Overrides the designer size of 580 x 320 with 575 x 505 once the layout is built.
            pnlMain.Width = 575;
            pnlMain.Height = 505;
        }
        #region IChooseSourcesShopView成员

        /// <summary>
        /// 显示视图
        /// </summary>
        public void ShowView()
        {
            // When no tool view is found for CommonData.ToolCode the control is not displayed, but
            // the source panel is still built below.
            ToolViewBase toolView = ComModule.CommOperate.Common.ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }

            //采集方式：ISBNGathe:按ISBN采集；ConditionGathe：按条件采集；URLGathe：按网址采集；ExcelGathe:导入Excel采集
            string isGather = ConfigData.GetUserConfig("AppConfig", "BookGather", "IsGather", "");
            // The value is whatever btnNextStep_Click last saved; an unknown value reaches the
            // default case of ShowPanelControl and shows the ISBN source.
            if (!string.IsNullOrEmpty(isGather))
            {
                ShowPanelControl(isGather);
            }
            else
            {
                ShowPanelControl("ISBNGathe");
            }
        }
 
        /// <summary>
        /// 刷新采集顺序
        /// </summary>
        /// <param name="orderMsg"></param>
        public void RefreshSourceOrder(string orderMsg)
        {
            // Find searches nested controls too and matches names without regard to case, so the
            // equality check keeps only labels whose name matches exactly.
            Control[] lab_sourceOrders = pnlMain.Controls.Find("lab_sourceOrder", true);
            foreach (Control item in lab_sourceOrders)
            {
                if (item.Name == "lab_sourceOrder")
                {
                    item.Text = orderMsg;
                }

            }
        }

        /// <summary>
        /// 点击下一步事件，保存采集数据源，并跳转视图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNextStep_Click(object sender, EventArgs e)
        {
            // Stays empty for the ISBN, Excel and URL sources, so OnNextStep gets an empty list
            // there; only the condition and DangDang branches replace it with presenter results.
            IList<Sp_CacheitemList> cacheItemList = new List<Sp_CacheitemList>();
            string isGather = string.Empty;
            if (rdoISBNGathe.Checked)
            {
                isGather = "ISBNGathe";
            }
            else if (rdoExcelGathe.Checked)
            {
                isGather = "ExcelGathe";

                // The checkbox exists only if ExcelGatheUC exposed it through its Tag; its state
                // is saved as "True" or "False" under IsImportDataPre.
                if (chkIgnoreCase_CHF != null)
                {
                    ConfigData.SetUserConfig("AppConfig", "BookGather", "IsImportDataPre", chkIgnoreCase_CHF.Checked.ToString());
                }
            }
            else if (rdoURLGathe.Checked)
            {
                isGather = "URLGathe";

                string bookurl = rtxtBUrls_CHF.Text.Trim();
                if (string.IsNullOrEmpty(bookurl))
                {
                    XtraMessageBox.Show("请先输入图书地址！", "提示信息", MessageBoxButtons.OK);
                    return;
                }
                string noUrl = string.Empty;
                // Rejected addresses come back in noUrl; they are only reported, and the step
                // still goes on to save the source and call OnNextStep.
                ChooseSourcesShopPresenter.UrlGather(bookurl, out noUrl);   
                if (!string.IsNullOrEmpty(noUrl))
                {
                    XtraMessageBox.Show(noUrl + ",已被丢弃！");
                }
            }
            else if (rdoConditionGathe.Checked)
            {
                isGather = "ConditionGathe";
                // The condition sub-control's default configuration is set before the presenter
                // gathers, and this order is kept here.
                _conditionGathe.SetDefalutConfigFile();
                string errMsg = string.Empty;
                cacheItemList = ChooseSourcesShopPresenter.ConditionGather(out errMsg);
                // Stops only when there is an error and nothing was gathered; for example an error
                // message with 3 gathered items still proceeds, silently, with those 3 items.
                if (!string.IsNullOrEmpty(errMsg) && cacheItemList.Count <= 0)
                {
                    XtraMessageBox.Show(errMsg, "提示信息", MessageBoxButtons.OK);
                    return;
                }
            }
            else
            {
                // DangDang is the fall-through case, taken whenever none of the other four radio
                // buttons is checked.
                isGather = "DangDangActivityGathe";
                string bookurl = rtxtDDActiBUrls_CHF.Text.Trim();
                if (string.IsNullOrEmpty(bookurl))
                {
                    XtraMessageBox.Show("请先输入当当活动地址！", "提示信息", MessageBoxButtons.OK);
                    return;
                }
                string errMsg = string.Empty;
                cacheItemList = ChooseSourcesShopPresenter.GatherDDActiUrl(bookurl, out errMsg);
                if (!string.IsNullOrEmpty(errMsg) && cacheItemList.Count <= 0)
                {
                    XtraMessageBox.Show(errMsg, "提示信息", MessageBoxButtons.OK);
                    return;
                }
            }

            // The source is saved only after its checks pass, so any early return above leaves the
            // saved choice unchanged for the next ShowView.
            ConfigData.SetUserConfig("AppConfig", "BookGather", "IsGather", isGather);
            ChooseSourcesShopPresenter.OnNextStep(cacheItemList);
        }

        /// <summary>
        /// 显示信息
        /// </summary>
        /// <param name="checkResult"></param>
        public void ShowMessage(string checkResult)
        {
            XtraMessageBox.Show(checkResult, "提示", MessageBoxButtons.OK);
        }

        /// <summary>
        /// 单击按ISBN来源，提示是否删除采集数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoISBNGathe_Click(object sender, EventArgs e)
        {
            // Clicking has already checked this radio button; ClickIsGather either approves the
            // switch so the panel is rebuilt, or restores the previous button, and FromInitialize
            // resizes in both cases.
            if (ClickIsGather())
            {
                ShowPanelControl("ISBNGathe");
            }
            FromInitialize();
        }

        /// <summary>
        /// 单击Excel来源，提示是否删除采集数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoExcelGathe_Click(object sender, EventArgs e)
        {
            if (ClickIsGather())
            {
                ShowPanelControl("ExcelGathe");
            }
            FromInitialize();
        }
        

        /// <summary>
        /// 单击URL来源,提示是否删除采集数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoURLGathe_Click(object sender, EventArgs e)
        {
            if (ClickIsGather())
            {
                ShowPanelControl("URLGathe");
            }
            FromInitialize();
        }
        /// <summary>
        /// 单击按条件采集来源，提示是否删除采集数据
        /// </summary>
        private void rdoConditionGathe_Click(object sender, EventArgs e)
        {
            if (ClickIsGather())
            {
                ShowPanelControl("ConditionGathe");
            }
            FromInitialize();
        }

        /// <summary>
        /// 单击按当当采集来源，提示是否删除采集数据
        /// </summary>
        private void rdoDangDangActivityGathe_Click(object sender, EventArgs e)
        {
            if (ClickIsGather())
            {
                ShowPanelControl("DangDangActivityGathe");
            }
            FromInitialize();
        }

        /// <summary>
        /// 根据单选按钮显示控件
        /// </summary>
        /// <param name="rbValue"></param>
        private void ShowPanelControl(string rbValue)
        {
            // Only one sub-control is kept in pnlMain at a time. Each case also checks its radio
            // button so the selection matches when called from ShowView, creates a new sub-control
            // and, for Excel, URL and DangDang, takes the first Tag control into the matching
            // input field.
            pnlMain.Controls.Clear();
            switch (rbValue)
            {
                case "ISBNGathe":
                    {
                        rdoISBNGathe.Checked = true;
                        pnlMain.Controls.Add(_iSBNGathe = new ISBNGatheUC(ChooseSourcesShopPresenter));
                    } break;
                case "ExcelGathe":
                    {
                        rdoExcelGathe.Checked = true;
                        pnlMain.Controls.Add(_excelGathe = new ExcelGatheUC(ChooseSourcesShopPresenter));
                        // The as cast yields null when Tag is not a Control array, and then the
                        // earlier field value is left as it was.
                        Control[] Tags = _excelGathe.Tag as Control[];
                        if (Tags != null && Tags.Length > 0)
                        {

                            chkIgnoreCase_CHF = Tags[0] as CheckEdit;
                        }
                    } break;
                case "URLGathe":
                    {
                        rdoURLGathe.Checked = true;
                        pnlMain.Controls.Add(_urlGathe = new URLGatheUC(ChooseSourcesShopPresenter));
                        Control[] Tags = _urlGathe.Tag as Control[];
                        if (Tags != null && Tags.Length > 0)
                        {

                            rtxtBUrls_CHF = Tags[0] as TextEdit;
                        }

                    } break;
                case "ConditionGathe":
                    {
                        rdoConditionGathe.Checked = true;
                        // Unlike the ISBN, Excel and URL sub-controls, this one is built without
                        // the presenter.
                        pnlMain.Controls.Add(_conditionGathe = new ConditionGatheUC());

                    } break;
                case "DangDangActivityGathe":
                    {
                        rdoDangDangActivityGathe.Checked = true;
                        pnlMain.Controls.Add(_dangDangActivityGathe = new DangDangActivityGatheUC());
                        Control[] Tags = _dangDangActivityGathe.Tag as Control[];
                        if (Tags != null && Tags.Length > 0)
                        {
                            rtxtDDActiBUrls_CHF = Tags[0] as TextEdit;
                        }

                    } break;
                default:
                    {
                        rdoISBNGathe.Checked = true;
                        pnlMain.Controls.Add(_iSBNGathe = new ISBNGatheUC(ChooseSourcesShopPresenter));
                    } break;
            }
            // The new sub-control is already in pnlMain at this point, so a lab_sourceOrder label
            // inside it can be found by RefreshSourceOrder.
            ChooseSourcesShopPresenter.RefreshSourceOrder();
        }
 
        /// <summary>
        /// 单击按钮时，提示是否删除已采集数据
        /// </summary>
        /// <returns></returns>
        private bool ClickIsGather()
        {
            bool returen = false;
            // A count above zero means gathered data exists: OK clears it and allows the switch,
            // Cancel keeps the old panel; with a count of zero or less the switch is allowed
            // without asking.
            int countMsg = ChooseSourcesShopPresenter.GetGatherMessageCount();

            if (countMsg > 0)
            {
                DialogResult rult = XtraMessageBox.Show("删除已采集数据吗？", "提示信息", MessageBoxButtons.OKCancel);
                if (rult == DialogResult.OK)
                {
                    ChooseSourcesShopPresenter.ClearGatherSavaData();
                    returen = true;
                }
                else
                {
                    // Needed because the click has already moved the check to the new radio button
                    // while the old panel is still shown.
                    RestoreCheckedSource();
                    returen = false;
                }
            }
            else
            {
                returen = true;
            }
            return returen;
        }

        /// <summary>
        /// 按当前显示的面板恢复单选按钮
        /// </summary>
        private void RestoreCheckedSource()
        {
            if (pnlMain.Controls.Count == 0)
            {
                return;
            }
            // Only the first control is inspected, which is enough since ShowPanelControl keeps a
            // single one; anything not matched below, ISBNGatheUC included, maps back to the ISBN
            // button.
            Control current = pnlMain.Controls[0];
            if (current is ExcelGatheUC)
            {
                rdoExcelGathe.Checked = true;
            }
            else if (current is URLGatheUC)
            {
                rdoURLGathe.Checked = true;
            }
            else if (current is ConditionGatheUC)
            {
                rdoConditionGathe.Checked = true;
            }
            else if (current is DangDangActivityGatheUC)
            {
                rdoDangDangActivityGathe.Checked = true;
            }
            else
            {
                rdoISBNGathe.Checked = true;
            }
        }
        /// <summary>
        /// 点击按钮时，提示是否清楚已输入地址，
        /// </summary>
        /// <returns></returns>
        private bool ClickIsClearTxtUrl()
        {
            // The fresh instance is not added to pnlMain; the text read below still comes from the
            // field taken from the earlier shown DangDang panel, so that field must be non-null
            // here.
            _dangDangActivityGathe = new DangDangActivityGatheUC();
            bool returen = false;
            string txtMsg = rtxtDDActiBUrls_CHF.Text;
            if (!string.IsNullOrEmpty(txtMsg))
            {
                DialogResult rult = XtraMessageBox.Show("清除已输入地址吗？", "提示信息", MessageBoxButtons.OKCancel);
                if (rult == DialogResult.OK)
                {
                    rtxtDDActiBUrls_CHF.Text = "";
                    returen = true;
                }
                else
                {
                    returen = false;
                }
            }
            else
            {
                returen = true;
            }
            return returen;
        }

        #endregion
        // 存储上个主窗口size.Height值
        private int spCH;
        /// <summary>
        /// 主窗口SIZECHANGE
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void splitContainer2_Panel1_SizeChanged(object sender, EventArgs e)
        {
            // Takes the height of the whole control, not of the panel that raised the event.
            spCH = Height;
            FromInitialize();
        }

        private void FromInitialize()
        {
            // Below 570 nothing is resized. At 570 the height is 394 and each extra pixel adds
            // one, so a height of 700 gives 700 - 570 + 394 = 524; the width is fixed at 575.
            if (spCH >= 570)
            {
                if (_iSBNGathe != null)
                {
                    _iSBNGathe.Size = new Size(575, spCH - 570 + 394);
                }
                if (_excelGathe != null)
                {
                    _excelGathe.Size = new Size(575, spCH - 570 + 394);
                }
                if (_urlGathe != null)
                {
                    _urlGathe.Size = new Size(575, spCH - 570 + 394);
                }
                if (_conditionGathe != null)
                {
                    _conditionGathe.Size = new Size(575, spCH - 570 + 394);
                }
                if (_dangDangActivityGathe != null)
                {
                    _dangDangActivityGathe.Size = new Size(575, spCH - 570 + 394);
                }
              
            }
        }


    }
}
