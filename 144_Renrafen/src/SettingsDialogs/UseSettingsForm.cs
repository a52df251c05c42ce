/*
 * Shows a modal settings dialog with one page per category: a tree on the left lists captions, and
 * selecting a caption shows the matching page while the others are hidden. ShowUseDialog keeps the
 * given view model, builds four pages from its sub-settings and opens the form modally. On save,
 * every built page's values are written back into that same view model, and any missing
 * sub-settings are created first. The result then goes to the presenter before the form closes.
 * Page switching works only while each page's Tag string equals a tree node caption exactly.
 */
namespace SettingsDialogs
{
    using App.Settings;
    using App.ShopEditPresentation;
    using App.UsageInfo;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using Downloads;
    using Filtering;
    using Navigation;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Business.View.SetUcl;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    internal class UseSettingsForm : XtraForm, ISettingsView, IViewBase
    {
        /// <summary>
        /// The model passed to ShowUseDialog. CollectSettings edits this same instance in place, or
        /// creates a new one if it is null, so the presenter receives the caller's object.
        /// </summary>
        private MainViewModel viewModel;
        /// <summary>
        /// Each page field stays null until LoadSettings builds that page. CollectSettings copies
        /// back only the pages whose field is set.
        /// </summary>
        private ExitBackSettingsControl exitBackControl;
        private PicSetUcl picSetControl;
        private FilterSetUcl filterSetControl;
        private ToolSpeedSetUcl toolSpeedSetControl;
        private IContainer components;
        private PanelControl mainPanel;
        private TreeList categoryTree;
        private GroupControl contentGroup;
        private SimpleButton saveButton;
        private SimpleButton closeButton;
        private TreeListColumn captionColumn;
        private RepositoryItemTextEdit captionEdit;

        /// <summary>
        /// The icon set after InitializeComponent replaces the one that InitializeComponent loads
        /// from resources.
        /// </summary>
        public UseSettingsForm()
        {
            this.viewModel = null;
            this.exitBackControl = null;
            this.picSetControl = null;
            this.filterSetControl = null;
            this.toolSpeedSetControl = null;
            this.components = null;
            this.InitializeComponent();
            base.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Adds pages in a fixed order: General, PicSet, Filter, Tool. With a null model only the
        /// general page is created, it keeps its control defaults, and no page is selected in code.
        /// Otherwise each page is filled only from a non-null sub-setting, so a missing one leaves
        /// that page at its defaults.
        /// </summary>
        private void LoadSettings(MainViewModel o)
        {
            // Clearing first stops pages from an earlier call from sitting beside the new ones in
            // the same docked area.
            this.contentGroup.Controls.Clear();
            ExitBackSettingsControl aa = new ExitBackSettingsControl {
                Dock = DockStyle.Fill,
                Tag = "General"
            };
            this.contentGroup.Controls.Add(aa);
            this.exitBackControl = aa;
            if (o != null)
            {
                if (o.ExitApp != null)
                {
                    aa.SetExitPrimaryOption(o.ExitApp.GetPrimaryOption());
                    aa.SetExitSecondaryOption(o.ExitApp.GetSecondaryOption());
                }
                if (o.BackData != null)
                {
                    aa.SetBackDataPrimaryOption(o.BackData.GetPrimaryOption());
                    aa.SetBackDataSecondaryOption(o.BackData.GetSecondaryOption());
                }
                PicSetUcl ab = new PicSetUcl {
                    Dock = DockStyle.Fill,
                    Tag = "PicSet"
                };
                if (o.GetDownloadOptions() != null)
                {
                    ab.KeepHighQuality = o.GetDownloadOptions().KeepHighQuality;
                    ab.DownloadSeepUp = o.GetDownloadOptions().DownloadSeepUp;
                    ab.SaveInOneDirectory = o.GetDownloadOptions().SaveInOneDirectory;
                    ab.FirstMianPic = o.GetDownloadOptions().FirstMianPic;
                    ab.SellProperyPic = o.GetDownloadOptions().SellProperyPic;
                }
                this.contentGroup.Controls.Add(ab);
                this.picSetControl = ab;
                FilterSetUcl ac = new FilterSetUcl {
                    Dock = DockStyle.Fill,
                    Tag = "Filter"
                };
                if (o.GetSmartFilter() != null)
                {
                    ac.SmartFilter = o.GetSmartFilter().SmartFilter;
                }
                this.contentGroup.Controls.Add(ac);
                this.filterSetControl = ac;
                ToolSpeedSetUcl ad = new ToolSpeedSetUcl {
                    Dock = DockStyle.Fill,
                    Tag = "Tool"
                };
                if (o.GetExtraProfile() != null)
                {
                    ad.MaxThreadNum = o.GetExtraProfile().MaxThreadNum;
                    ad.SNATCH = o.GetExtraProfile().SNATCH;
                    ad.COPYTOALIBABA = o.GetExtraProfile().IsReady();
                    ad.SNATCHJD = o.GetExtraProfile().SNATCHJD;
                }
                this.contentGroup.Controls.Add(ad);
                this.toolSpeedSetControl = ad;
                // Starts on the general page. Without this call all four filled pages would stay
                // visible, stacked over each other in the content group.
                this.ShowPage("General");
            }
        }

        /// <summary>
        /// Compares each control's Tag text with the caption, showing the match and hiding the
        /// rest. For example, "Filter" shows the filter page and hides the General, PicSet and Tool
        /// pages.
        /// </summary>
        private void ShowPage(string o)
        {
            foreach (UserControl aa in this.contentGroup.Controls)
            {
                if (DataConvert.ToString(aa.Tag) == o)
                {
                    aa.Show();
                    continue;
                }
                aa.Hide();
            }
        }

        private void CategoryTree_SelectionChanged(object o, EventArgs aa)
        {
            // The selected node's caption is the key that ShowPage looks for among the page tags.
            this.ShowPage(this.GetSelectedCategory());
        }

        public void ShowUseDialog(MainViewModel o)
        {
            // The model is stored before the pages are built so that a later save writes into the
            // caller's object. ShowDialog blocks until either button closes the form or the window
            // is closed.
            this.viewModel = o;
            this.LoadSettings(o);
            base.ShowDialog();
        }

        public ISettingsPresenter Presenter { get; set; }

        private void CloseButton_Click(object o, EventArgs aa)
        {
            base.Close();
        }

        /// <summary>
        /// Presenter must be assigned before this click, because it is used without a null check.
        /// </summary>
        private void SaveButton_Click(object o, EventArgs aa)
        {
            // Every loaded page is copied back into the view model before it goes to the
            // presenter.
            this.Presenter.OnSave(this.CollectSettings());
            base.Close();
        }

        /// <summary>
        /// Multi-select is on in the tree, so only the first selected node decides the page. With
        /// no selection the method returns an empty string.
        /// </summary>
        private string GetSelectedCategory()
        {
            if ((this.categoryTree.Selection != null) && (this.categoryTree.Selection.Count > 0))
            {
                return this.categoryTree.Selection[0].GetDisplayText("Caption");
            }
            return string.Empty;
        }

        /// <summary>
        /// Creates each missing sub-settings object before writing to it, so a model loaded with
        /// null parts comes back with those parts filled from the pages. The fourth page's ready
        /// flag is written through SetReady, mirroring the IsReady read in LoadSettings.
        /// </summary>
        private MainViewModel CollectSettings()
        {
            if (this.viewModel == null)
            {
                this.viewModel = new MainViewModel();
            }
            // Every page that was loaded is copied back, whichever caption is selected.
            if (this.exitBackControl != null)
            {
                // Both objects are created here because the general page feeds both the exit
                // options and the back-data options.
                if (this.viewModel.ExitApp == null)
                {
                    this.viewModel.ExitApp = new ExitAppSettings();
                }
                if (this.viewModel.BackData == null)
                {
                    this.viewModel.BackData = new BackDataSettings();
                }
                if (this.exitBackControl != null)
                {
                    this.viewModel.ExitApp.SetPrimaryOption(this.exitBackControl.GetExitPrimaryOption());
                    this.viewModel.ExitApp.SetSecondaryOption(this.exitBackControl.GetExitSecondaryOption());
                    this.viewModel.BackData.SetPrimaryOption(this.exitBackControl.GetBackDataPrimaryOption());
                    this.viewModel.BackData.SetSecondaryOption(this.exitBackControl.GetBackDataSecondaryOption());
                }
            }
            if (this.picSetControl != null)
            {
                if (this.viewModel.GetDownloadOptions() == null)
                {
                    this.viewModel.SetDownloadOptions(new DownloadOptions());
                }
                if (this.picSetControl != null)
                {
                    this.viewModel.GetDownloadOptions().DownloadSeepUp = this.picSetControl.DownloadSeepUp;
                    this.viewModel.GetDownloadOptions().KeepHighQuality = this.picSetControl.KeepHighQuality;
                    this.viewModel.GetDownloadOptions().SaveInOneDirectory = this.picSetControl.SaveInOneDirectory;
                    this.viewModel.GetDownloadOptions().FirstMianPic = this.picSetControl.FirstMianPic;
                    this.viewModel.GetDownloadOptions().SellProperyPic = this.picSetControl.SellProperyPic;
                }
            }
            if (this.filterSetControl != null)
            {
                if (this.viewModel.GetSmartFilter() == null)
                {
                    this.viewModel.SetSmartFilter(new SmartFilterView());
                }
                if (this.filterSetControl != null)
                {
                    this.viewModel.GetSmartFilter().SmartFilter = this.filterSetControl.SmartFilter;
                }
            }
            if (this.toolSpeedSetControl != null)
            {
                if (this.viewModel.GetExtraProfile() == null)
                {
                    this.viewModel.SetExtraProfile(new ThreadSettings());
                }
                if (this.toolSpeedSetControl != null)
                {
                    this.viewModel.GetExtraProfile().MaxThreadNum = this.toolSpeedSetControl.MaxThreadNum;
                    this.viewModel.GetExtraProfile().SNATCH = this.toolSpeedSetControl.SNATCH;
                    this.viewModel.GetExtraProfile().SetReady(this.toolSpeedSetControl.COPYTOALIBABA);
                    this.viewModel.GetExtraProfile().SNATCHJD = this.toolSpeedSetControl.SNATCHJD;
                }
            }
            return this.viewModel;
        }

        /// <summary>
        /// Disposes the designer component container only on an explicit dispose, then lets the
        /// base form release its controls.
        /// </summary>
        protected override void Dispose(bool o)
        {
            if (o && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(o);
        }

        /// <summary>
        /// Builds the tree with five root nodes: four captions that match the page tags, and a
        /// fifth whose caption value is null. GetSelectedCategory reads its text from the "Caption"
        /// column. Editing is turned off so the captions stay fixed strings that keep matching the
        /// tags.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(UseSettingsForm));
            this.mainPanel = new PanelControl();
            this.closeButton = new SimpleButton();
            this.saveButton = new SimpleButton();
            this.categoryTree = new TreeList();
            this.captionColumn = new TreeListColumn();
            this.captionEdit = new RepositoryItemTextEdit();
            this.contentGroup = new GroupControl();
            ((ISupportInitialize) this.mainPanel).BeginInit();
            this.mainPanel.SuspendLayout();
            ((ISupportInitialize) this.categoryTree).BeginInit();
            ((ISupportInitialize) this.captionEdit).BeginInit();
            ((ISupportInitialize) this.contentGroup).BeginInit();
            base.SuspendLayout();
            this.mainPanel.BorderStyle = BorderStyles.NoBorder;
            this.mainPanel.Controls.Add(this.closeButton);
            this.mainPanel.Controls.Add(this.saveButton);
            this.mainPanel.Controls.Add(this.categoryTree);
            this.mainPanel.Controls.Add(this.contentGroup);
            this.mainPanel.Dock = DockStyle.Fill;
            this.mainPanel.Location = new Point(3, 3);
            this.mainPanel.Name = "sAfaUsK2QwDiactnR3n";
            this.mainPanel.Size = new Size(0x1be, 0x120);
            this.mainPanel.TabIndex = 0;
            this.closeButton.Location = new Point(0x170, 0xff);
            this.closeButton.Name = "wNayBUna7BXdJHHijtf";
            this.closeButton.Size = new Size(0x4b, 0x17);
            this.closeButton.TabIndex = 3;
            this.closeButton.Text = "t3caWCbD17QtH9mErRG";
            this.closeButton.Click += new EventHandler(this.CloseButton_Click);
            this.saveButton.Location = new Point(0x11f, 0xff);
            this.saveButton.Name = "RVEazM1LX8Tg24XPj4l";
            this.saveButton.Size = new Size(0x4b, 0x17);
            this.saveButton.TabIndex = 2;
            this.saveButton.Text = "rQObC9IWQAHzKAPm9ir";
            this.saveButton.Click += new EventHandler(this.SaveButton_Click);
            this.categoryTree.Columns.AddRange(new TreeListColumn[] { this.captionColumn });
            this.categoryTree.Location = new Point(2, 0);
            this.categoryTree.Name = "b2cXYfiiMR9nX9waLJO";
            this.categoryTree.BeginUnboundLoad();
            this.categoryTree.AppendNode(new object[] { "General" }, -1);
            this.categoryTree.AppendNode(new object[] { "PicSet" }, -1);
            this.categoryTree.AppendNode(new object[] { "Filter" }, -1);
            this.categoryTree.AppendNode(new object[] { "Tool" }, -1);
            this.categoryTree.AppendNode(new object[1], -1);
            this.categoryTree.EndUnboundLoad();
            this.categoryTree.OptionsBehavior.Editable = false;
            this.categoryTree.OptionsBehavior.ResizeNodes = false;
            this.categoryTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.categoryTree.OptionsSelection.MultiSelect = true;
            this.categoryTree.OptionsSelection.UseIndicatorForSelection = true;
            this.categoryTree.OptionsView.ShowButtons = false;
            this.categoryTree.OptionsView.ShowColumns = false;
            this.categoryTree.OptionsView.ShowHorzLines = false;
            this.categoryTree.OptionsView.ShowIndicator = false;
            this.categoryTree.OptionsView.ShowRoot = false;
            this.categoryTree.OptionsView.ShowVertLines = false;
            this.categoryTree.RepositoryItems.AddRange(new RepositoryItem[] { this.captionEdit });
            this.categoryTree.Size = new Size(0xa9, 0xf9);
            this.categoryTree.TabIndex = 0;
            this.categoryTree.SelectionChanged += new EventHandler(this.CategoryTree_SelectionChanged);
            this.captionColumn.Caption = "Caption";
            this.captionColumn.FieldName = "Caption";
            this.captionColumn.Name = "Caption";
            this.captionColumn.Visible = true;
            this.captionColumn.VisibleIndex = 0;
            this.captionEdit.AutoHeight = false;
            this.captionEdit.Name = "tQhlg4l2bMP0Yt1enlu";
            this.contentGroup.Location = new Point(0xb0, 0);
            this.contentGroup.Name = "SY5oQ2SazNJKTTkCeoj";
            this.contentGroup.Padding = new Padding(3);
            this.contentGroup.ShowCaption = false;
            this.contentGroup.Size = new Size(0x10b, 0xf9);
            this.contentGroup.TabIndex = 1;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x1c4, 0x126);
            base.Controls.Add(this.mainPanel);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon) manager.GetObject("6czCOKtLYMfl0ZtarRM");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "sMzfvEtBttclJi2KgoR";
            base.Padding = new Padding(3);
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "qFwbLxf8OX19tn4Pt3R";
            ((ISupportInitialize) this.mainPanel).EndInit();
            this.mainPanel.ResumeLayout(false);
            ((ISupportInitialize) this.categoryTree).EndInit();
            ((ISupportInitialize) this.captionEdit).EndInit();
            ((ISupportInitialize) this.contentGroup).EndInit();
            base.ResumeLayout(false);
        }
    }
}
