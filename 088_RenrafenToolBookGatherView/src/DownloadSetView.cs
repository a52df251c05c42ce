/*
 * Settings page for the download step. It covers which data packages to export, which platforms to
 * import into, the shop for each import platform, an ISBN filter and the export folder, all saved
 * in user config AppConfig/DownloadSet. The Options table drives both the controls and the config
 * keys, so chkOptions and cmbShops share its indexes. ShowView reloads every control from config
 * and from the presenter's shop lists each time it shows. Next validates and saves every key,
 * sends the first chosen import shop to the presenter, then calls NextStep.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.Tool.BookGather.IView;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.BookGather.View
{
    /// <summary>
    /// 下载和导出设置：导出哪些平台的数据包（淘宝助理、拍拍助理、亚马逊），导入易掌柜的平台和网店，导出文件夹，
    /// 各平台的导出默认值、违禁词、商家编码。设置保存在用户设置 AppConfig/DownloadSet。
    /// </summary>
    public class DownloadSetView : XtraUserControl, IDownloadSetView, IViewBase
    {
        /// <summary>
        /// Each row is config key, check box text and platform sysId as a string; rows 0 to 2 are
        /// exports and 3 to 5 imports, which btnNext_Click relies on by index.
        /// </summary>
        private static readonly string[][] Options =
        {
            new[] { "isExportTaobao", "导出淘宝助理数据包", "1" }, new[] { "isExportPaipai", "导出拍拍助理数据包", "2" },
            new[] { "isExportAmazon", "导出亚马逊上传文件", "5" }, new[] { "isImportTaobao", "导入易掌柜（淘宝）", "1" },
            new[] { "isImportPaipai", "导入易掌柜（拍拍）", "2" }, new[] { "isImportJingdong", "导入易掌柜（京东）", "9" }
        };

        /// <summary>
        /// One check box per Options row, created in the constructor.
        /// </summary>
        private CheckBox[] chkOptions = new CheckBox[Options.Length];
        /// <summary>
        /// 导入易掌柜的各平台的网店（导出的选项没有）
        /// </summary>
        private ComboBox[] cmbShops = new ComboBox[Options.Length];
        private CheckBox chkFilterISBN;
        private TextEdit txtPath;
        private SimpleButton btnBrowse;
        private SimpleButton btnForbiddenTerm;
        private SimpleButton btnCustomCode;
        private SimpleButton btnLast;
        private SimpleButton btnNext;
        private IDownloadSetPresenter _downloadSetPresenter;

        public DownloadSetView()
        {
            for (int i = 0; i < Options.Length; i++)
            {
                // Declared inside the loop body so each link's handler captures its own sysId
                // instead of the shared loop variable.
                int sysId = DataConvert.ToInt(Options[i][2]);
                this.chkOptions[i] = new CheckBox { Location = new Point(20, 20 + i * 30), Size = new Size(200, 22), Text = Options[i][1], Name = "chk_" + Options[i][0] };
                LinkLabel lnkSet = new LinkLabel { Location = new Point(230, 22 + i * 30), Size = new Size(100, 20), Text = "导出默认值设置" };
                lnkSet.LinkClicked += delegate { DownloadSetPresenter.OnExportClick(sysId); };
                this.Controls.Add(this.chkOptions[i]);
                this.Controls.Add(lnkSet);
                // Only rows whose key starts with isImport get a shop combo box; export rows leave
                // a null slot that later loops test for.
                if (Options[i][0].StartsWith("isImport"))
                {
                    // DisplayMember makes each Sys_shop item show its Name property.
                    this.cmbShops[i] = new ComboBox { Location = new Point(340, 20 + i * 30), Size = new Size(200, 22), DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name" };
                    this.Controls.Add(this.cmbShops[i]);
                }
            }
            this.chkFilterISBN = new CheckBox { Location = new Point(20, 210), Size = new Size(300, 22), Text = "已采集过的ISBN不再采集" };
            LabelControl lblPath = new LabelControl { Location = new Point(20, 248), Text = "导出文件夹" };
            this.txtPath = new TextEdit { Location = new Point(100, 245), Size = new Size(440, 21), Name = "txtPath" };
            this.btnBrowse = new SimpleButton { Location = new Point(550, 243), Size = new Size(90, 25), Text = "浏览..." };
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            this.btnForbiddenTerm = new SimpleButton { Location = new Point(20, 280), Size = new Size(110, 26), Text = "违禁词设置" };
            this.btnForbiddenTerm.Click += delegate { DownloadSetPresenter.OnForbiddenTermSetClick(); };
            this.btnCustomCode = new SimpleButton { Location = new Point(140, 280), Size = new Size(110, 26), Text = "商家编码设置" };
            this.btnCustomCode.Click += delegate { DownloadSetPresenter.OnCustomCodeSetClick(); };
            this.btnLast = new SimpleButton { Location = new Point(470, 320), Size = new Size(80, 26), Text = "上一步" };
            this.btnLast.Click += delegate { DownloadSetPresenter.LastStep(); };
            this.btnNext = new SimpleButton { Location = new Point(560, 320), Size = new Size(80, 26), Text = "下一步", Name = "btnNext" };
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            this.Controls.AddRange(new Control[] { this.chkFilterISBN, lblPath, this.txtPath, this.btnBrowse, this.btnForbiddenTerm, this.btnCustomCode, this.btnLast, this.btnNext });
            this.Name = "DownloadSetView";
            this.Size = new Size(660, 360);
        }

        private IDownloadSetPresenter DownloadSetPresenter
        {
            get
            {
                // Fetched on first use rather than in the constructor; every button handler and
                // ShowView go through this getter.
                if (_downloadSetPresenter == null)
                {
                    _downloadSetPresenter = ObjectGetter.GetPresenter<IDownloadSetPresenter>();
                }
                return _downloadSetPresenter;
            }
        }

        public void ShowView()
        {
            for (int i = 0; i < Options.Length; i++)
            {
                // Unsaved keys default to the text false, so those boxes start unticked.
                this.chkOptions[i].Checked = DataConvert.ToBoolean(GetConfig(Options[i][0], "false"));
                if (this.cmbShops[i] != null)
                {
                    // Cleared and refilled on every show so the list follows the presenter's
                    // current shops; the first shop is selected when any exist, otherwise nothing
                    // is selected.
                    this.cmbShops[i].Items.Clear();
                    foreach (Sys_shop shop in DownloadSetPresenter.ListShopBySysId(DataConvert.ToInt(Options[i][2])))
                    {
                        this.cmbShops[i].Items.Add(shop);
                    }
                    if (this.cmbShops[i].Items.Count > 0)
                    {
                        this.cmbShops[i].SelectedIndex = 0;
                    }
                }
            }
            this.chkFilterISBN.Checked = DataConvert.ToBoolean(GetConfig("isFilterISBN", "false"));
            // Without a saved path, the folder defaults to ExportPackage under
            // AppConfig.CurrentDomainDirectory.
            this.txtPath.Text = GetConfig("filePath", Path.Combine(AppConfig.CurrentDomainDirectory, "ExportPackage"));
            ToolViewDisplay.Display(this);
        }

        private static string GetConfig(string key, string defaultValue)
        {
            string value = ToolServer.ConfigData.GetUserConfig("AppConfig", "DownloadSet", key, defaultValue);
            // A stored empty string counts as unset and also yields the default.
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                // The browser starts at the current text; on Cancel the text box keeps its value.
                dialog.SelectedPath = this.txtPath.Text;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.txtPath.Text = dialog.SelectedPath;
                }
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Indexes 0 to 2 are the export rows and 3 to 5 the import rows of Options; reordering
            // Options would break these two checks.
            bool isExport = this.chkOptions[0].Checked || this.chkOptions[1].Checked || this.chkOptions[2].Checked;
            bool isImport = this.chkOptions[3].Checked || this.chkOptions[4].Checked || this.chkOptions[5].Checked;
            if (!isExport && !isImport)
            {
                XtraMessageBox.Show("请选择导出的数据包或导入的平台", "提示信息", MessageBoxButtons.OK);
                return;
            }
            // The folder is required only when some export is chosen; an import-only setup may
            // leave it empty.
            if (isExport && string.IsNullOrEmpty(this.txtPath.Text.Trim()))
            {
                XtraMessageBox.Show("请选择导出文件夹", "提示信息", MessageBoxButtons.OK);
                return;
            }
            // Saving happens only after both checks pass, so a rejected click leaves the config
            // untouched.
            for (int i = 0; i < Options.Length; i++)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "DownloadSet", Options[i][0], this.chkOptions[i].Checked.ToString());
            }
            // Summary flags derived from the check boxes, stored beside the per-option keys.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "DownloadSet", "isExportSet", isExport.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "DownloadSet", "isImportUploadSet", isImport.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "DownloadSet", "isFilterISBN", this.chkFilterISBN.Checked.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "DownloadSet", "filePath", this.txtPath.Text.Trim());
            //导入易掌柜的网店：第一个选中的导入平台所选的网店
            for (int i = 0; i < Options.Length; i++)
            {
                // Row order decides which shop is sent: with rows 3 and 5 both ticked, only row
                // 3's shop goes to the presenter. A ticked row whose combo box is empty yields
                // null and is passed over.
                Sys_shop shop = this.cmbShops[i] != null && this.chkOptions[i].Checked ? this.cmbShops[i].SelectedItem as Sys_shop : null;
                if (shop != null)
                {
                    DownloadSetPresenter.UpdateOperationData(new OperationData { ShopId = shop.Id, ShopName = shop.Name, RenrafenUserName = CurrentLoginUser.UserName });
                    break;
                }
            }
            // Reached even when no shop was sent, e.g. with export-only settings.
            DownloadSetPresenter.NextStep();
        }
    }
}
