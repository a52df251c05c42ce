/*
 * Lets the user pick an Excel file and passes its trimmed path to the presenter's Import, which
 * returns the imported items plus an error message and a result message; the label then shows one
 * of these. The clear box starts from the user setting IsImportDataPre, which falls back to true.
 * When the box is checked, ClearGatherSavaData runs before the import so the new rows replace
 * earlier ones. The constructor stores the presenter before any button can be clicked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.BookGather.View
{
    /// <summary>
    /// 导入Excel采集：选择Excel文件（ISBN、书名、作者、出版社、价格、折扣、库存），导入要采集的图书；
    /// “导入前清空”复选框经 Tag 交给资料来源页面（用户设置 BookGather/IsImportDataPre）
    /// </summary>
    public class ExcelGatheUC : XtraUserControl
    {
        private TextEdit txtFile;
        private CheckEdit chkClear;
        private LabelControl lblResult;

        /// <summary>
        /// The presenter must be non-null, because btnImport_Click calls it without a check.
        /// </summary>
        public ExcelGatheUC(IChooseSourcesShopPresenter chooseSourcesShopPresenter)
        {
            ChooseSourcesShopPresenter = chooseSourcesShopPresenter;
            this.Controls.Add(new LabelControl { Location = new Point(20, 15), Text = "Excel文件" });
            this.txtFile = new TextEdit { Location = new Point(90, 12), Size = new Size(330, 21), Name = "txtFile" };
            SimpleButton btnBrowse = new SimpleButton { Location = new Point(430, 10), Size = new Size(50, 25), Text = "浏览" };
            btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            SimpleButton btnImport = new SimpleButton { Location = new Point(486, 10), Size = new Size(60, 25), Text = "导入", Name = "btnImport" };
            btnImport.Click += new EventHandler(this.btnImport_Click);
            this.chkClear = new CheckEdit { Location = new Point(20, 44), Size = new Size(300, 20), Text = "导入前清空已导入的图书" };
            // DataConvert.ToBoolean turns the stored string into the starting state; a missing
            // setting yields the string "true", so the box starts checked.
            this.chkClear.Checked = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "BookGather", "IsImportDataPre", "true"));
            this.lblResult = new LabelControl { Location = new Point(20, 74), Size = new Size(520, 60), Name = "lblResult" };
            this.lblResult.AutoSize = false;
            this.Controls.AddRange(new Control[] { this.txtFile, btnBrowse, btnImport, this.chkClear, this.lblResult });
            // Tag holds an array so the host can pick up several extra controls; here it holds
            // only the clear checkbox.
            this.Tag = new Control[] { this.chkClear };
            this.Name = "ExcelGatheUC";
            this.Size = new Size(560, 150);
        }

        public IChooseSourcesShopPresenter ChooseSourcesShopPresenter { get; set; }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Excel文件|*.xls;*.xlsx";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.txtFile.Text = dialog.FileName;
                }
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            // A path of only spaces counts as empty; the same trimmed text is what Import
            // receives.
            if (string.IsNullOrEmpty(this.txtFile.Text.Trim()))
            {
                XtraMessageBox.Show("请选择Excel文件", "提示信息", MessageBoxButtons.OK);
                return;
            }
            // Clearing runs before Import, so the earlier rows are removed whatever the import
            // then returns.
            if (this.chkClear.Checked)
            {
                ChooseSourcesShopPresenter.ClearGatherSavaData();
            }
            string errorMsg;
            string resultMsg;
            IList<Sp_importDefaultValueItem> items = ChooseSourcesShopPresenter.Import(this.txtFile.Text.Trim(), out errorMsg, out resultMsg);
            // An error message wins, then the presenter's result message, then a count; a null
            // list counts as 0, so 12 items show as 导入了12本图书.
            this.lblResult.Text = !string.IsNullOrEmpty(errorMsg) ? errorMsg
                : (!string.IsNullOrEmpty(resultMsg) ? resultMsg : "导入了" + (items == null ? 0 : items.Count) + "本图书");
        }
    }
}
