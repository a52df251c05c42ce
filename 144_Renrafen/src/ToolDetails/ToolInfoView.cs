/*
 * Shows one tool's summary row and turns clicks on it into calls to subscribers. UpdateTool stores
 * the tool's code and name, picks a platform badge string from the code and the seller name, and
 * pushes the name, pictures, seller text, order count and launch settings into the child controls.
 * Clicks on the name link, the launch panel and the banner's more request each call a subscriber
 * delegate with the stored code. Until UpdateTool has stored a non-empty code, those clicks call
 * nothing.
 */
using DevExpress.XtraEditors;
using Renrafen.ToolBox.View.FindToolViewUCL;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ToolDetails
{
    internal partial class ToolInfoView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Set only by UpdateTool; while null or empty, every click handler below returns without
        /// calling out.
        /// </summary>
        private string currentToolCode;
        private string currentToolName;
        /// <summary>
        /// Built by the Add/Remove pairs below and null when nobody is subscribed, which each
        /// handler checks before invoking.
        /// </summary>
        private ToolNameClickEventHandler toolNameClickHandler;
        private OpenToolClickEventHandler openToolClickHandler;

        public ToolInfoView()
        {
            currentToolCode = null;
            currentToolName = null;
            components = null;
            this.InitializeComponent();
            SetDividerVisible(true);
            // Must follow InitializeComponent, because launchPanel and noticeBanner are created
            // there. Both routes end in the same open-tool call.
            this.launchPanel.AddActivatedHandler(new System.EventHandler(this.OnLaunchPanelClicked));
            this.noticeBanner.AddMoreRequestedHandler(new System.EventHandler(this.OnNoticeMoreRequested));
        }

        public void AddToolNameClick(ToolNameClickEventHandler handler)
        {
            this.toolNameClickHandler += handler;
        }

        public void RemoveToolNameClick(ToolNameClickEventHandler handler)
        {
            this.toolNameClickHandler -= handler;
        }

        public void AddOpenToolClick(OpenToolClickEventHandler handler)
        {
            this.openToolClickHandler += handler;
        }

        public void RemoveOpenToolClick(OpenToolClickEventHandler handler)
        {
            this.openToolClickHandler -= handler;
        }

        /// <summary>
        /// Same checks and call as OnLaunchPanelClicked, so the banner and the launch panel open
        /// the tool the same way.
        /// </summary>
        private void OnNoticeMoreRequested(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.currentToolCode) && this.openToolClickHandler != null)
            {
                this.openToolClickHandler(this.currentToolCode, this.currentToolName);
            }
        }

        private void OnLaunchPanelClicked(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.currentToolCode) && this.openToolClickHandler != null)
            {
                this.openToolClickHandler(this.currentToolCode, this.currentToolName);
            }
        }

        public bool IsDividerVisible()
        {
            return this.dividerPicture.Visible;
        }

        public void SetDividerVisible(bool value)
        {
            this.dividerPicture.Visible = value;
        }

        public void UpdateTool(string toolCode, string name, string shortName, string wangwang, int orderCount, Image picture, IList<Image> toolPictures, IList<Image> goodPictures, int privilegeDay, string privilegePackage)
        {
            // Stored first so that any later click reports this tool; a null toolCode here turns
            // off all three click routes.
            this.currentToolCode = toolCode; this.currentToolName = name;

            // Stays empty when toolCode is null, since the matching below is skipped and the
            // banner gets an empty badge string.
            string platformImage = string.Empty;
            if (toolCode != null)
            {
                // Upper-cases and trims the code, then strips one fixed substring everywhere it
                // occurs, so each comparison below works on that normalised form.
                string platformCode = toolCode.ToUpper().Trim().Replace(Resources2.StringTable.GetText2(28292), "");

                // The seller test runs first and wins over every platform match; when it hits, the
                // badge stays empty whatever the code is. A null seller never hits this test and
                // falls through to the platform matches.
                if (wangwang == Resources2.StringTable.GetText2(89130) || (wangwang != null && wangwang.IndexOf(Resources2.StringTable.GetText2(21704), StringComparison.OrdinalIgnoreCase) >= 0))
                {
                    platformImage = "";
                }
                else if (platformCode == Resources2.StringTable.GetText2(3736))
                {
                    platformImage = Resources2.StringTable.GetText2(89138);
                }
                else if (platformCode == Resources2.StringTable.GetText2(46794) || platformCode == Resources2.StringTable.GetText2(46814))
                {
                    platformImage = Resources2.StringTable.GetText2(89188);
                }
                else if (platformCode == Resources2.StringTable.GetText2(89226) || platformCode == Resources2.StringTable.GetText2(89252))
                {
                    platformImage = Resources2.StringTable.GetText2(89286);
                }
                else if (platformCode == Resources2.StringTable.GetText2(89322) || platformCode == Resources2.StringTable.GetText2(89348) || platformCode == Resources2.StringTable.GetText2(28308) || platformCode == Resources2.StringTable.GetText2(89374) || platformCode == Resources2.StringTable.GetText2(34546) || platformCode == Resources2.StringTable.GetText2(89396) || platformCode == Resources2.StringTable.GetText2(34546) || platformCode == Resources2.StringTable.GetText2(89424) || platformCode == Resources2.StringTable.GetText2(34578) || platformCode == Resources2.StringTable.GetText2(89462) || platformCode == Resources2.StringTable.GetText2(34608) || platformCode == Resources2.StringTable.GetText2(89348) || platformCode == Resources2.StringTable.GetText2(89486) || platformCode == Resources2.StringTable.GetText2(89524) || platformCode == Resources2.StringTable.GetText2(46860))
                {
                    // Every code in the long list above gets this one shared badge.
                    platformImage = Resources2.StringTable.GetText2(89546);
                }
                else
                {
                    // Any non-null code that matches none of the lists gets this default badge.
                    platformImage = Resources2.StringTable.GetText2(89572);
                }
            }

            // The badge goes to the banner as a string together with name, shortName and
            // goodPictures; toolPictures go separately to the strip.
            this.noticeBanner.ShowNotice(name, shortName, goodPictures, platformImage);
            this.toolImageStrip.SetImages(toolPictures);

            this.logoPicture.Image = picture;
            // The seller text is shown as given, so a null wangwang is written straight into the
            // label.
            this.sellerLabel.Text = wangwang;
            this.launchPanel.Configure(toolCode, name, privilegeDay, privilegePackage);
            // Two lines: a fixed prefix, then the count; orderCount 12 shows the prefix with "12"
            // on the line beneath.
            this.orderCountLabel.Text = Resources2.StringTable.GetText2(89612) + Environment.NewLine + orderCount.ToString();
        }

        /// <summary>
        /// Passes only the code, unlike the open-tool path, which also passes the stored name.
        /// </summary>
        private void OnToolNameLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.currentToolCode) && this.toolNameClickHandler != null)
            {
                this.toolNameClickHandler(this.currentToolCode);
            }
        }
    }
}
