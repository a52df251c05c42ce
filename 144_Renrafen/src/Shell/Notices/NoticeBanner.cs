/*
 * Fills a one-line notice: a keyword link, then an image strip, then an optional red hint, each
 * placed 3 pixels right of the one before. Content goes to a label with its full text as tooltip.
 * Clicking the link raises MoreRequested.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Shell.Notices
{
    partial class NoticeBanner : DevExpress.XtraEditors.XtraUserControl
    {
        public event EventHandler MoreRequested = null;
        public NoticeBanner()
        {
            InitializeComponent();
        }
        public void ShowNotice
        (
            string title, string content,
            IList<System.Drawing.Image> images, string hint)
        {
            if (title == Resources2.StringTable.GetText2(89914))
            {
                keywordLink.Text = Resources2.StringTable.GetText2(89928);
            }
            else
            {
                keywordLink.Text = title;
            }
            contentLabel.Text = content;
            contentLabel.AutoEllipsis = true;
            contentLabel.ToolTip = content;
            imageStrip.SetImages(images);
            // Set after the link text so the auto-sized width is current; a link at 0 with width
            // 55 puts the strip at 58.
            imageStrip.Left = keywordLink.Left + keywordLink.Width + 3;

            if (!string.IsNullOrEmpty(hint))
            {
                hintLabel.Visible = true;
                hintLabel.Top = keywordLink.Top;
                // Uses the strip's width after SetImages.
                hintLabel.Left = imageStrip.Left + imageStrip.Width + 3;
                hintLabel.Text = hint;
            }
            else
            {
                hintLabel.Visible = false;
            }
        }
        void keywordLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Without subscribers a click does nothing.
            if (MoreRequested != null) MoreRequested(this, new EventArgs());
        }
    }
}
